/// <summary>
/// Reads a PVP player list from an XML text asset into rows with an i_ID, a nickname, five numbered
/// fighter slots and a gold minimum and maximum. Each slot holds an ID, grade, level and three
/// skill levels. XMLPVP_PlayerList fetches the asset, deserializes it through XMLPVP_PlayerListData
/// into these rows, then indexes them by i_ID. Callers call Load once, then read rows either by
/// i_ID or by position, where each positional getter rebuilds the row array.
/// </summary>
[System.Xml.Serialization.XmlRoot("Data")]
public class XMLPVP_PlayerListData
{
	/// <summary>
	/// Backing store for the rows; because it starts as an empty list, Data yields an empty array
	/// rather than null until the serializer or a caller sets it.
	/// </summary>
	System.Collections.Generic.List<XMLPVP_PlayerListDataSetEntity> _Row = new System.Collections.Generic.List<XMLPVP_PlayerListDataSetEntity>();
	[System.Xml.Serialization.XmlArray("Fields")]
	[System.Xml.Serialization.XmlArrayItem("DataSet")]
	public XMLPVP_PlayerListDataSetEntity[] Data
	{
		get
		{
			// ToArray returns a new array on each read, so edits to the returned array's slots
			// never reach _Row, though the row objects themselves are shared.
			return _Row.ToArray();
		}
		set
		{
			// The incoming array is copied, so later changes to it do not affect the stored rows;
			// passing null throws from the List constructor.
			_Row = new System.Collections.Generic.List<XMLPVP_PlayerListDataSetEntity>(value);
		}
	}
}
[System.Xml.Serialization.XmlRoot("DataSet")]
public class XMLPVP_PlayerListDataSetEntity
{
	int _i_ID;
	/// <summary>
	/// Every property in this class is bound to a same-named XML attribute of a DataSet element; an
	/// attribute absent from a row leaves its int at 0 and its string at null.
	/// </summary>
	[System.Xml.Serialization.XmlAttribute("i_ID")]
	public int i_ID
	{
		set
		{
			_i_ID = value;
		}
		get
		{
			return _i_ID;
		}
	}
	string _Str_NickName;
	[System.Xml.Serialization.XmlAttribute("Str_NickName")]
	public string Str_NickName
	{
		set
		{
			_Str_NickName = value;
		}
		get
		{
			return _Str_NickName;
		}
	}
	/// <summary>
	/// Slot 1 of five fighter slots. Slots 2 to 5 below repeat the same six fields with the digit
	/// changed, and each attribute name must match the XML exactly, digit included.
	/// </summary>
	int _i_FighterID1;
	[System.Xml.Serialization.XmlAttribute("i_FighterID1")]
	public int i_FighterID1
	{
		set
		{
			_i_FighterID1 = value;
		}
		get
		{
			return _i_FighterID1;
		}
	}
	int _i_FighterGrade1;
	[System.Xml.Serialization.XmlAttribute("i_FighterGrade1")]
	public int i_FighterGrade1
	{
		set
		{
			_i_FighterGrade1 = value;
		}
		get
		{
			return _i_FighterGrade1;
		}
	}
	int _i_FighterLv1;
	[System.Xml.Serialization.XmlAttribute("i_FighterLv1")]
	public int i_FighterLv1
	{
		set
		{
			_i_FighterLv1 = value;
		}
		get
		{
			return _i_FighterLv1;
		}
	}
	int _i_AutoSkillLv1;
	[System.Xml.Serialization.XmlAttribute("i_AutoSkillLv1")]
	public int i_AutoSkillLv1
	{
		set
		{
			_i_AutoSkillLv1 = value;
		}
		get
		{
			return _i_AutoSkillLv1;
		}
	}
	int _i_ActiveSkillLv1;
	[System.Xml.Serialization.XmlAttribute("i_ActiveSkillLv1")]
	public int i_ActiveSkillLv1
	{
		set
		{
			_i_ActiveSkillLv1 = value;
		}
		get
		{
			return _i_ActiveSkillLv1;
		}
	}
	int _i_PassiveSkillLv1;
	[System.Xml.Serialization.XmlAttribute("i_PassiveSkillLv1")]
	public int i_PassiveSkillLv1
	{
		set
		{
			_i_PassiveSkillLv1 = value;
		}
		get
		{
			return _i_PassiveSkillLv1;
		}
	}
	int _i_FighterID2;
	[System.Xml.Serialization.XmlAttribute("i_FighterID2")]
	public int i_FighterID2
	{
		set
		{
			_i_FighterID2 = value;
		}
		get
		{
			return _i_FighterID2;
		}
	}
	int _i_FighterGrade2;
	[System.Xml.Serialization.XmlAttribute("i_FighterGrade2")]
	public int i_FighterGrade2
	{
		set
		{
			_i_FighterGrade2 = value;
		}
		get
		{
			return _i_FighterGrade2;
		}
	}
	int _i_FighterLv2;
	[System.Xml.Serialization.XmlAttribute("i_FighterLv2")]
	public int i_FighterLv2
	{
		set
		{
			_i_FighterLv2 = value;
		}
		get
		{
			return _i_FighterLv2;
		}
	}
	int _i_AutoSkillLv2;
	[System.Xml.Serialization.XmlAttribute("i_AutoSkillLv2")]
	public int i_AutoSkillLv2
	{
		set
		{
			_i_AutoSkillLv2 = value;
		}
		get
		{
			return _i_AutoSkillLv2;
		}
	}
	int _i_ActiveSkillLv2;
	[System.Xml.Serialization.XmlAttribute("i_ActiveSkillLv2")]
	public int i_ActiveSkillLv2
	{
		set
		{
			_i_ActiveSkillLv2 = value;
		}
		get
		{
			return _i_ActiveSkillLv2;
		}
	}
	int _i_PassiveSkillLv2;
	[System.Xml.Serialization.XmlAttribute("i_PassiveSkillLv2")]
	public int i_PassiveSkillLv2
	{
		set
		{
			_i_PassiveSkillLv2 = value;
		}
		get
		{
			return _i_PassiveSkillLv2;
		}
	}
	int _i_FighterID3;
	[System.Xml.Serialization.XmlAttribute("i_FighterID3")]
	public int i_FighterID3
	{
		set
		{
			_i_FighterID3 = value;
		}
		get
		{
			return _i_FighterID3;
		}
	}
	int _i_FighterGrade3;
	[System.Xml.Serialization.XmlAttribute("i_FighterGrade3")]
	public int i_FighterGrade3
	{
		set
		{
			_i_FighterGrade3 = value;
		}
		get
		{
			return _i_FighterGrade3;
		}
	}
	int _i_FighterLv3;
	[System.Xml.Serialization.XmlAttribute("i_FighterLv3")]
	public int i_FighterLv3
	{
		set
		{
			_i_FighterLv3 = value;
		}
		get
		{
			return _i_FighterLv3;
		}
	}
	int _i_AutoSkillLv3;
	[System.Xml.Serialization.XmlAttribute("i_AutoSkillLv3")]
	public int i_AutoSkillLv3
	{
		set
		{
			_i_AutoSkillLv3 = value;
		}
		get
		{
			return _i_AutoSkillLv3;
		}
	}
	int _i_ActiveSkillLv3;
	[System.Xml.Serialization.XmlAttribute("i_ActiveSkillLv3")]
	public int i_ActiveSkillLv3
	{
		set
		{
			_i_ActiveSkillLv3 = value;
		}
		get
		{
			return _i_ActiveSkillLv3;
		}
	}
	int _i_PassiveSkillLv3;
	[System.Xml.Serialization.XmlAttribute("i_PassiveSkillLv3")]
	public int i_PassiveSkillLv3
	{
		set
		{
			_i_PassiveSkillLv3 = value;
		}
		get
		{
			return _i_PassiveSkillLv3;
		}
	}
	int _i_FighterID4;
	[System.Xml.Serialization.XmlAttribute("i_FighterID4")]
	public int i_FighterID4
	{
		set
		{
			_i_FighterID4 = value;
		}
		get
		{
			return _i_FighterID4;
		}
	}
	int _i_FighterGrade4;
	[System.Xml.Serialization.XmlAttribute("i_FighterGrade4")]
	public int i_FighterGrade4
	{
		set
		{
			_i_FighterGrade4 = value;
		}
		get
		{
			return _i_FighterGrade4;
		}
	}
	int _i_FighterLv4;
	[System.Xml.Serialization.XmlAttribute("i_FighterLv4")]
	public int i_FighterLv4
	{
		set
		{
			_i_FighterLv4 = value;
		}
		get
		{
			return _i_FighterLv4;
		}
	}
	int _i_AutoSkillLv4;
	[System.Xml.Serialization.XmlAttribute("i_AutoSkillLv4")]
	public int i_AutoSkillLv4
	{
		set
		{
			_i_AutoSkillLv4 = value;
		}
		get
		{
			return _i_AutoSkillLv4;
		}
	}
	int _i_ActiveSkillLv4;
	[System.Xml.Serialization.XmlAttribute("i_ActiveSkillLv4")]
	public int i_ActiveSkillLv4
	{
		set
		{
			_i_ActiveSkillLv4 = value;
		}
		get
		{
			return _i_ActiveSkillLv4;
		}
	}
	int _i_PassiveSkillLv4;
	[System.Xml.Serialization.XmlAttribute("i_PassiveSkillLv4")]
	public int i_PassiveSkillLv4
	{
		set
		{
			_i_PassiveSkillLv4 = value;
		}
		get
		{
			return _i_PassiveSkillLv4;
		}
	}
	/// <summary>
	/// Slot 5 is the last slot: no sixth set of attributes is read, and XmlSerializer skips
	/// attributes it has no property for.
	/// </summary>
	int _i_FighterID5;
	[System.Xml.Serialization.XmlAttribute("i_FighterID5")]
	public int i_FighterID5
	{
		set
		{
			_i_FighterID5 = value;
		}
		get
		{
			return _i_FighterID5;
		}
	}
	int _i_FighterGrade5;
	[System.Xml.Serialization.XmlAttribute("i_FighterGrade5")]
	public int i_FighterGrade5
	{
		set
		{
			_i_FighterGrade5 = value;
		}
		get
		{
			return _i_FighterGrade5;
		}
	}
	int _i_FighterLv5;
	[System.Xml.Serialization.XmlAttribute("i_FighterLv5")]
	public int i_FighterLv5
	{
		set
		{
			_i_FighterLv5 = value;
		}
		get
		{
			return _i_FighterLv5;
		}
	}
	int _i_AutoSkillLv5;
	[System.Xml.Serialization.XmlAttribute("i_AutoSkillLv5")]
	public int i_AutoSkillLv5
	{
		set
		{
			_i_AutoSkillLv5 = value;
		}
		get
		{
			return _i_AutoSkillLv5;
		}
	}
	int _i_ActiveSkillLv5;
	[System.Xml.Serialization.XmlAttribute("i_ActiveSkillLv5")]
	public int i_ActiveSkillLv5
	{
		set
		{
			_i_ActiveSkillLv5 = value;
		}
		get
		{
			return _i_ActiveSkillLv5;
		}
	}
	int _i_PassiveSkillLv5;
	[System.Xml.Serialization.XmlAttribute("i_PassiveSkillLv5")]
	public int i_PassiveSkillLv5
	{
		set
		{
			_i_PassiveSkillLv5 = value;
		}
		get
		{
			return _i_PassiveSkillLv5;
		}
	}
	/// <summary>
	/// The gold bounds are read as two independent attributes and stored as given, with no check
	/// relating i_GoldMin to i_GoldMax.
	/// </summary>
	int _i_GoldMin;
	[System.Xml.Serialization.XmlAttribute("i_GoldMin")]
	public int i_GoldMin
	{
		set
		{
			_i_GoldMin = value;
		}
		get
		{
			return _i_GoldMin;
		}
	}
	int _i_GoldMax;
	[System.Xml.Serialization.XmlAttribute("i_GoldMax")]
	public int i_GoldMax
	{
		set
		{
			_i_GoldMax = value;
		}
		get
		{
			return _i_GoldMax;
		}
	}
}
/// <summary>
/// Owns loading and lookup for the PVP player rows: _XMLData is the source, _Data the deserialized
/// rows, _MapData the i_ID index, and Load fills them in that order.
/// </summary>
public class XMLPVP_PlayerList
{
	public UnityEngine.TextAsset _XMLData;
	public XMLPVP_PlayerListData _Data;
	/// <summary>
	/// Filled only by CreateDictionaryData and never cleared, so it reflects the rows of the first
	/// Load.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, XMLPVP_PlayerListDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<int, XMLPVP_PlayerListDataSetEntity>();
	public XMLPVP_PlayerList()
	{
	}
	public void Load()
	{
		if (null == _XMLData)
		{
			_XMLData = UnityEngine.Resources.Load("XML/XMLPVP_PlayerList") as UnityEngine.TextAsset;
		}
		// If the resource is missing too, Load returns quietly with _Data null and _MapData empty.
		// GetEntityDataByKey then returns null for every key, while the positional getters throw
		// NullReferenceException.
		if (null == _XMLData)
		{
			return;
		}
		System.String Text = _XMLData.text;
		// The serializer is built for XMLPVP_PlayerListData, whose XmlRoot expects a root element
		// named Data; malformed XML or a different root makes Deserialize throw
		// InvalidOperationException.
		System.Xml.Serialization.XmlSerializer Ser = new System.Xml.Serialization.XmlSerializer(typeof(XMLPVP_PlayerListData));
		System.IO.StringReader Reader = new System.IO.StringReader(Text);
		_Data = Ser.Deserialize(Reader) as XMLPVP_PlayerListData;
		// The index has to be built after _Data is set, because CreateDictionaryData walks
		// _Data.Data.
		CreateDictionaryData();
	}
	void CreateDictionaryData()
	{
		foreach (XMLPVP_PlayerListDataSetEntity Entity in _Data.Data)
		{
			// Dictionary.Add throws ArgumentException on a repeated key, so every row needs a
			// distinct i_ID. A second Load on the same instance throws at the first row already
			// indexed.
			_MapData.Add(Entity.i_ID, Entity);
		}
	}
	public XMLPVP_PlayerListDataSetEntity GetEntityDataByKey(System.Int32 Key)
	{
		XMLPVP_PlayerListDataSetEntity Entity = null;
		// TryGetValue avoids an exception for absent IDs: with rows whose i_ID values are 7 and 3,
		// key 3 returns the second row and key 5 returns null.
		if (_MapData.TryGetValue(Key, out Entity))
		{
			return Entity;
		}
		return null;
	}
	public int GetSize()
	{
		return _Data.Data.Length;
	}
	public XMLPVP_PlayerListDataSetEntity[] GetArray()
	{
		// Each call builds a new array; reading it once and indexing that copy avoids a full copy
		// per element.
		return _Data.Data;
	}
	public XMLPVP_PlayerListDataSetEntity Get(int Idx)
	{
		// Position follows the XML order of the DataSet elements, not i_ID: with i_ID values 7
		// then 3, Get(0) is the row with ID 7. An index outside 0 to GetSize() - 1 throws
		// IndexOutOfRangeException.
		return _Data.Data[Idx];
	}
	public int Geti_ID(int Idx)
	{
		return _Data.Data[Idx].i_ID;
	}
	public string GetStr_NickName(int Idx)
	{
		return _Data.Data[Idx].Str_NickName;
	}
	/// <summary>
	/// Each slot getter reads one field of the row at position Idx, copying the whole row array
	/// first through the Data getter.
	/// </summary>
	public int Geti_FighterID1(int Idx)
	{
		return _Data.Data[Idx].i_FighterID1;
	}
	public int Geti_FighterGrade1(int Idx)
	{
		return _Data.Data[Idx].i_FighterGrade1;
	}
	public int Geti_FighterLv1(int Idx)
	{
		return _Data.Data[Idx].i_FighterLv1;
	}
	public int Geti_AutoSkillLv1(int Idx)
	{
		return _Data.Data[Idx].i_AutoSkillLv1;
	}
	public int Geti_ActiveSkillLv1(int Idx)
	{
		return _Data.Data[Idx].i_ActiveSkillLv1;
	}
	public int Geti_PassiveSkillLv1(int Idx)
	{
		return _Data.Data[Idx].i_PassiveSkillLv1;
	}
	public int Geti_FighterID2(int Idx)
	{
		return _Data.Data[Idx].i_FighterID2;
	}
	public int Geti_FighterGrade2(int Idx)
	{
		return _Data.Data[Idx].i_FighterGrade2;
	}
	public int Geti_FighterLv2(int Idx)
	{
		return _Data.Data[Idx].i_FighterLv2;
	}
	public int Geti_AutoSkillLv2(int Idx)
	{
		return _Data.Data[Idx].i_AutoSkillLv2;
	}
	public int Geti_ActiveSkillLv2(int Idx)
	{
		return _Data.Data[Idx].i_ActiveSkillLv2;
	}
	public int Geti_PassiveSkillLv2(int Idx)
	{
		return _Data.Data[Idx].i_PassiveSkillLv2;
	}
	public int Geti_FighterID3(int Idx)
	{
		return _Data.Data[Idx].i_FighterID3;
	}
	public int Geti_FighterGrade3(int Idx)
	{
		return _Data.Data[Idx].i_FighterGrade3;
	}
	public int Geti_FighterLv3(int Idx)
	{
		return _Data.Data[Idx].i_FighterLv3;
	}
	public int Geti_AutoSkillLv3(int Idx)
	{
		return _Data.Data[Idx].i_AutoSkillLv3;
	}
	public int Geti_ActiveSkillLv3(int Idx)
	{
		return _Data.Data[Idx].i_ActiveSkillLv3;
	}
	public int Geti_PassiveSkillLv3(int Idx)
	{
		return _Data.Data[Idx].i_PassiveSkillLv3;
	}
	public int Geti_FighterID4(int Idx)
	{
		return _Data.Data[Idx].i_FighterID4;
	}
	public int Geti_FighterGrade4(int Idx)
	{
		return _Data.Data[Idx].i_FighterGrade4;
	}
	public int Geti_FighterLv4(int Idx)
	{
		return _Data.Data[Idx].i_FighterLv4;
	}
	public int Geti_AutoSkillLv4(int Idx)
	{
		return _Data.Data[Idx].i_AutoSkillLv4;
	}
	public int Geti_ActiveSkillLv4(int Idx)
	{
		return _Data.Data[Idx].i_ActiveSkillLv4;
	}
	public int Geti_PassiveSkillLv4(int Idx)
	{
		return _Data.Data[Idx].i_PassiveSkillLv4;
	}
	public int Geti_FighterID5(int Idx)
	{
		return _Data.Data[Idx].i_FighterID5;
	}
	public int Geti_FighterGrade5(int Idx)
	{
		return _Data.Data[Idx].i_FighterGrade5;
	}
	public int Geti_FighterLv5(int Idx)
	{
		return _Data.Data[Idx].i_FighterLv5;
	}
	public int Geti_AutoSkillLv5(int Idx)
	{
		return _Data.Data[Idx].i_AutoSkillLv5;
	}
	public int Geti_ActiveSkillLv5(int Idx)
	{
		return _Data.Data[Idx].i_ActiveSkillLv5;
	}
	public int Geti_PassiveSkillLv5(int Idx)
	{
		return _Data.Data[Idx].i_PassiveSkillLv5;
	}
	/// <summary>
	/// The two gold getters each read their row separately, so fetching min and max for one row
	/// copies the row array twice.
	/// </summary>
	public int Geti_GoldMin(int Idx)
	{
		return _Data.Data[Idx].i_GoldMin;
	}
	public int Geti_GoldMax(int Idx)
	{
		return _Data.Data[Idx].i_GoldMax;
	}
}
