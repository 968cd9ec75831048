/*
 * Turns XML text assets into typed, in-memory game tables. Each table class loads its XML text,
 * either preassigned or from a fixed Resources path, and deserializes it with XmlSerializer into a
 * wrapper whose Data array holds one entity per DataSet element. It then indexes those entities by
 * i_ID in a dictionary. Callers can read rows by ID through GetEntityDataByKey, or by position
 * through Get and the per-field accessors. Load has to run first: until it does, _Data is null and
 * _MapData is empty.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// One row of the skill table. XmlRoot only names the element when an entity is the document root;
/// inside a list, the XmlArrayItem name of the containing wrapper decides the element name.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLSkillListDataSetEntity
{
	/// <summary>
	/// XmlSerializer builds each row through a public parameterless constructor and then assigns
	/// the properties one attribute at a time.
	/// </summary>
	public XMLSkillListDataSetEntity() { }

	/// <summary>
	/// Each property below only passes values to and from its backing field, and is bound to the
	/// attribute of the same name. If an attribute is missing, the field keeps its default, 0 or
	/// null. If the attribute text is not a valid number, Deserialize throws
	/// InvalidOperationException.
	/// </summary>
	private int _i_ID;
	[XmlAttribute("i_ID")]
	public int i_ID
	{
		get { return _i_ID; }
		set { _i_ID = value;}
	}

	private int _i_SkillID;
	[XmlAttribute("i_SkillID")]
	public int i_SkillID
	{
		get { return _i_SkillID; }
		set { _i_SkillID = value;}
	}

	private string _Str_NameE;
	[XmlAttribute("Str_NameE")]
	public string Str_NameE
	{
		get { return _Str_NameE; }
		set { _Str_NameE = value;}
	}

	private string _Str_NameC;
	[XmlAttribute("Str_NameC")]
	public string Str_NameC
	{
		get { return _Str_NameC; }
		set { _Str_NameC = value;}
	}

	private string _Str_NameK;
	[XmlAttribute("Str_NameK")]
	public string Str_NameK
	{
		get { return _Str_NameK; }
		set { _Str_NameK = value;}
	}

	private string _Str_DescE;
	[XmlAttribute("Str_DescE")]
	public string Str_DescE
	{
		get { return _Str_DescE; }
		set { _Str_DescE = value;}
	}

	private string _Str_DescC;
	[XmlAttribute("Str_DescC")]
	public string Str_DescC
	{
		get { return _Str_DescC; }
		set { _Str_DescC = value;}
	}

	private string _Str_DescK;
	[XmlAttribute("Str_DescK")]
	public string Str_DescK
	{
		get { return _Str_DescK; }
		set { _Str_DescK = value;}
	}

	private int _i_Level;
	[XmlAttribute("i_Level")]
	public int i_Level
	{
		get { return _i_Level; }
		set { _i_Level = value;}
	}

	private int _i_GoldCost;
	[XmlAttribute("i_GoldCost")]
	public int i_GoldCost
	{
		get { return _i_GoldCost; }
		set { _i_GoldCost = value;}
	}

	private int _i_SkillType;
	[XmlAttribute("i_SkillType")]
	public int i_SkillType
	{
		get { return _i_SkillType; }
		set { _i_SkillType = value;}
	}

	private int _i_TargetType;
	[XmlAttribute("i_TargetType")]
	public int i_TargetType
	{
		get { return _i_TargetType; }
		set { _i_TargetType = value;}
	}

	/// <summary>
	/// The five buff slots follow one pattern: a type plus its values. Slot 1 also carries
	/// i_Att_TargetTy1 and has four values; slots 2 to 5 have three values each.
	/// </summary>
	private int _i_BuffType1;
	[XmlAttribute("i_BuffType1")]
	public int i_BuffType1
	{
		get { return _i_BuffType1; }
		set { _i_BuffType1 = value;}
	}

	private int _i_Att_TargetTy1;
	[XmlAttribute("i_Att_TargetTy1")]
	public int i_Att_TargetTy1
	{
		get { return _i_Att_TargetTy1; }
		set { _i_Att_TargetTy1 = value;}
	}

	/// <summary>
	/// Floats are parsed with XmlConvert rules, which do not depend on culture, so "1.5" reads the
	/// same whatever the device locale.
	/// </summary>
	private float _f_Val1_1;
	[XmlAttribute("f_Val1_1")]
	public float f_Val1_1
	{
		get { return _f_Val1_1; }
		set { _f_Val1_1 = value;}
	}

	private float _f_Val1_2;
	[XmlAttribute("f_Val1_2")]
	public float f_Val1_2
	{
		get { return _f_Val1_2; }
		set { _f_Val1_2 = value;}
	}

	private float _f_Val1_3;
	[XmlAttribute("f_Val1_3")]
	public float f_Val1_3
	{
		get { return _f_Val1_3; }
		set { _f_Val1_3 = value;}
	}

	private float _f_Val1_4;
	[XmlAttribute("f_Val1_4")]
	public float f_Val1_4
	{
		get { return _f_Val1_4; }
		set { _f_Val1_4 = value;}
	}

	private int _i_BuffType2;
	[XmlAttribute("i_BuffType2")]
	public int i_BuffType2
	{
		get { return _i_BuffType2; }
		set { _i_BuffType2 = value;}
	}

	private float _f_Val2_1;
	[XmlAttribute("f_Val2_1")]
	public float f_Val2_1
	{
		get { return _f_Val2_1; }
		set { _f_Val2_1 = value;}
	}

	private float _f_Val2_2;
	[XmlAttribute("f_Val2_2")]
	public float f_Val2_2
	{
		get { return _f_Val2_2; }
		set { _f_Val2_2 = value;}
	}

	private float _f_Val2_3;
	[XmlAttribute("f_Val2_3")]
	public float f_Val2_3
	{
		get { return _f_Val2_3; }
		set { _f_Val2_3 = value;}
	}

	private int _i_BuffType3;
	[XmlAttribute("i_BuffType3")]
	public int i_BuffType3
	{
		get { return _i_BuffType3; }
		set { _i_BuffType3 = value;}
	}

	private float _f_Val3_1;
	[XmlAttribute("f_Val3_1")]
	public float f_Val3_1
	{
		get { return _f_Val3_1; }
		set { _f_Val3_1 = value;}
	}

	private float _f_Val3_2;
	[XmlAttribute("f_Val3_2")]
	public float f_Val3_2
	{
		get { return _f_Val3_2; }
		set { _f_Val3_2 = value;}
	}

	private float _f_Val3_3;
	[XmlAttribute("f_Val3_3")]
	public float f_Val3_3
	{
		get { return _f_Val3_3; }
		set { _f_Val3_3 = value;}
	}

	private int _i_BuffType4;
	[XmlAttribute("i_BuffType4")]
	public int i_BuffType4
	{
		get { return _i_BuffType4; }
		set { _i_BuffType4 = value;}
	}

	private float _f_Val4_1;
	[XmlAttribute("f_Val4_1")]
	public float f_Val4_1
	{
		get { return _f_Val4_1; }
		set { _f_Val4_1 = value;}
	}

	private float _f_Val4_2;
	[XmlAttribute("f_Val4_2")]
	public float f_Val4_2
	{
		get { return _f_Val4_2; }
		set { _f_Val4_2 = value;}
	}

	private float _f_Val4_3;
	[XmlAttribute("f_Val4_3")]
	public float f_Val4_3
	{
		get { return _f_Val4_3; }
		set { _f_Val4_3 = value;}
	}

	private int _i_BuffType5;
	[XmlAttribute("i_BuffType5")]
	public int i_BuffType5
	{
		get { return _i_BuffType5; }
		set { _i_BuffType5 = value;}
	}

	private float _f_Val5_1;
	[XmlAttribute("f_Val5_1")]
	public float f_Val5_1
	{
		get { return _f_Val5_1; }
		set { _f_Val5_1 = value;}
	}

	private float _f_Val5_2;
	[XmlAttribute("f_Val5_2")]
	public float f_Val5_2
	{
		get { return _f_Val5_2; }
		set { _f_Val5_2 = value;}
	}

	private float _f_Val5_3;
	[XmlAttribute("f_Val5_3")]
	public float f_Val5_3
	{
		get { return _f_Val5_3; }
		set { _f_Val5_3 = value;}
	}
}

/// <summary>
/// Loader and lookup for the skill table. It keeps the deserialized rows in _Data and an i_ID index
/// in _MapData, and both share the same entity objects.
/// </summary>
public class XMLSkillList
{
	/// <summary>
	/// Public so the asset can be assigned before Load; if it is left null, Load falls back to
	/// Resources.
	/// </summary>
	public TextAsset _XMLData;
	public XMLSkillListData _Data;
	/// <summary>
	/// Filled only by CreateDictionaryData and never cleared, so a second Load over the same data
	/// hits duplicate keys.
	/// </summary>
	public Dictionary<int, XMLSkillListDataSetEntity> _MapData = new Dictionary<int, XMLSkillListDataSetEntity>();

	/// <summary>
	/// If no asset is found at either source, the method returns quietly and leaves _Data null. Any
	/// later call to GetSize, Get or the field accessors then throws NullReferenceException.
	/// </summary>
	public void Load()
	{
		if (null == _XMLData)
			_XMLData = Resources.Load("XML/XMLSkillList") as TextAsset;

		// Resources.Load returns null for a missing path, and the as cast also gives null if the
		// asset is not a TextAsset.
		if (null == _XMLData)
			return;

		string p_strData = _XMLData.text;
		XmlSerializer p_XmlSerializer = new XmlSerializer(typeof(XMLSkillListData));
		StringReader p_StringReader = new StringReader(p_strData);
		// The as cast means a root of the wrong type gives null rather than an exception, while
		// malformed XML makes Deserialize throw InvalidOperationException. The index has to be
		// built after _Data is set, because CreateDictionaryData reads it.
		_Data = p_XmlSerializer.Deserialize(p_StringReader) as XMLSkillListData;
		CreateDictionaryData ();
	}

	/// <summary>
	/// Maps each row's i_ID to the row object itself, so entities reached through the map and
	/// through the array are the same instances. Dictionary.Add throws ArgumentException on a
	/// repeated i_ID, which stops Load partway with the map partly filled.
	/// </summary>
	private void CreateDictionaryData()
	{
		foreach (XMLSkillListDataSetEntity data  in _Data.Data) 
		{
			_MapData.Add (data.i_ID, data);
		}
	}

	/// <summary>
	/// Lookup is by i_ID, not by position. For rows with IDs 10 and 20, a key of 20 returns the
	/// second row and a key of 1 returns null. A missing key returns null instead of throwing, so
	/// callers must check the result.
	/// </summary>
	public XMLSkillListDataSetEntity GetEntityDataByKey(int Key)
	{
		XMLSkillListDataSetEntity res = null;
		if (_MapData.TryGetValue (Key, out res)) {
			return res;
		}
		return null;
	}

	/// <summary>
	/// Counts rows in file order. This is the upper bound for the Idx used by Get and the field
	/// accessors.
	/// </summary>
	public int GetSize()
	{
		return _Data.Data.Length;
	}

	public XMLSkillListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Idx is a zero-based position in file order, not an i_ID. Anything outside 0 to GetSize()-1
	/// throws IndexOutOfRangeException.
	/// </summary>
	public XMLSkillListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	/// <summary>
	/// Every accessor from here down reads one field of the row at position Idx. Each one re-reads
	/// _Data.Data, so it has the same range rules as Get.
	/// </summary>
	public int Geti_ID(int Idx)
	{
		return _Data.Data[Idx].i_ID;
	}

	public int Geti_SkillID(int Idx)
	{
		return _Data.Data[Idx].i_SkillID;
	}

	public string GetStr_NameE(int Idx)
	{
		return _Data.Data[Idx].Str_NameE;
	}

	public string GetStr_NameC(int Idx)
	{
		return _Data.Data[Idx].Str_NameC;
	}

	public string GetStr_NameK(int Idx)
	{
		return _Data.Data[Idx].Str_NameK;
	}

	public string GetStr_DescE(int Idx)
	{
		return _Data.Data[Idx].Str_DescE;
	}

	public string GetStr_DescC(int Idx)
	{
		return _Data.Data[Idx].Str_DescC;
	}

	public string GetStr_DescK(int Idx)
	{
		return _Data.Data[Idx].Str_DescK;
	}

	public int Geti_Level(int Idx)
	{
		return _Data.Data[Idx].i_Level;
	}

	public int Geti_GoldCost(int Idx)
	{
		return _Data.Data[Idx].i_GoldCost;
	}

	public int Geti_SkillType(int Idx)
	{
		return _Data.Data[Idx].i_SkillType;
	}

	public int Geti_TargetType(int Idx)
	{
		return _Data.Data[Idx].i_TargetType;
	}

	public int Geti_BuffType1(int Idx)
	{
		return _Data.Data[Idx].i_BuffType1;
	}

	public int Geti_Att_TargetTy1(int Idx)
	{
		return _Data.Data[Idx].i_Att_TargetTy1;
	}

	public float Getf_Val1_1(int Idx)
	{
		return _Data.Data[Idx].f_Val1_1;
	}

	public float Getf_Val1_2(int Idx)
	{
		return _Data.Data[Idx].f_Val1_2;
	}

	public float Getf_Val1_3(int Idx)
	{
		return _Data.Data[Idx].f_Val1_3;
	}

	public float Getf_Val1_4(int Idx)
	{
		return _Data.Data[Idx].f_Val1_4;
	}

	public int Geti_BuffType2(int Idx)
	{
		return _Data.Data[Idx].i_BuffType2;
	}

	public float Getf_Val2_1(int Idx)
	{
		return _Data.Data[Idx].f_Val2_1;
	}

	public float Getf_Val2_2(int Idx)
	{
		return _Data.Data[Idx].f_Val2_2;
	}

	public float Getf_Val2_3(int Idx)
	{
		return _Data.Data[Idx].f_Val2_3;
	}

	public int Geti_BuffType3(int Idx)
	{
		return _Data.Data[Idx].i_BuffType3;
	}

	public float Getf_Val3_1(int Idx)
	{
		return _Data.Data[Idx].f_Val3_1;
	}

	public float Getf_Val3_2(int Idx)
	{
		return _Data.Data[Idx].f_Val3_2;
	}

	public float Getf_Val3_3(int Idx)
	{
		return _Data.Data[Idx].f_Val3_3;
	}

	public int Geti_BuffType4(int Idx)
	{
		return _Data.Data[Idx].i_BuffType4;
	}

	public float Getf_Val4_1(int Idx)
	{
		return _Data.Data[Idx].f_Val4_1;
	}

	public float Getf_Val4_2(int Idx)
	{
		return _Data.Data[Idx].f_Val4_2;
	}

	public float Getf_Val4_3(int Idx)
	{
		return _Data.Data[Idx].f_Val4_3;
	}

	public int Geti_BuffType5(int Idx)
	{
		return _Data.Data[Idx].i_BuffType5;
	}

	public float Getf_Val5_1(int Idx)
	{
		return _Data.Data[Idx].f_Val5_1;
	}

	public float Getf_Val5_2(int Idx)
	{
		return _Data.Data[Idx].f_Val5_2;
	}

	public float Getf_Val5_3(int Idx)
	{
		return _Data.Data[Idx].f_Val5_3;
	}
}
 
/// <summary>
/// Root wrapper for the stage balance table. The expected shape is
/// &lt;Data&gt;&lt;Fields&gt;&lt;DataSet .../&gt;...&lt;/Fields&gt;&lt;/Data&gt;, with one entity
/// per DataSet element.
/// </summary>
[XmlRootAttribute("Data")]
public class XMLStageBalanceListData
{
	/// <summary>
	/// Rows are held in a list, and the Data property converts to and from arrays at the boundary.
	/// </summary>
	private List<XMLStageBalanceListDataSetEntity> _Row = new List<XMLStageBalanceListDataSetEntity>();
	[XmlArray("Fields"), XmlArrayItem("DataSet")]
	public XMLStageBalanceListDataSetEntity[] Data
	{
		// ToArray builds a new array on every read, so changing the returned array does not change
		// the stored rows. The entities inside are shared references, though, so edits to their
		// fields do persist.
		get { return _Row.ToArray (); }
		// The incoming array is copied into a new list, so later changes to the caller's array do
		// not reach the stored rows.
		set { _Row = new List<XMLStageBalanceListDataSetEntity> (value);}
	}
}
 
/// <summary>
/// One row of the stage balance table, keyed by i_ID. Each property maps to the attribute of the
/// same name, following the same default and parse rules as the skill row.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLStageBalanceListDataSetEntity
{
	public XMLStageBalanceListDataSetEntity() { }

	private int _i_ID;
	[XmlAttribute("i_ID")]
	public int i_ID
	{
		get { return _i_ID; }
		set { _i_ID = value;}
	}

	private int _i_Episode;
	[XmlAttribute("i_Episode")]
	public int i_Episode
	{
		get { return _i_Episode; }
		set { _i_Episode = value;}
	}

	private int _i_Stage;
	[XmlAttribute("i_Stage")]
	public int i_Stage
	{
		get { return _i_Stage; }
		set { _i_Stage = value;}
	}

	private int _i_Round;
	[XmlAttribute("i_Round")]
	public int i_Round
	{
		get { return _i_Round; }
		set { _i_Round = value;}
	}

	private string _Str_Desc;
	[XmlAttribute("Str_Desc")]
	public string Str_Desc
	{
		get { return _Str_Desc; }
		set { _Str_Desc = value;}
	}

	private float _f_Exp;
	[XmlAttribute("f_Exp")]
	public float f_Exp
	{
		get { return _f_Exp; }
		set { _f_Exp = value;}
	}

	private float _f_Power;
	[XmlAttribute("f_Power")]
	public float f_Power
	{
		get { return _f_Power; }
		set { _f_Power = value;}
	}

	private float _f_Intelligence;
	[XmlAttribute("f_Intelligence")]
	public float f_Intelligence
	{
		get { return _f_Intelligence; }
		set { _f_Intelligence = value;}
	}

	private float _f_Agility;
	[XmlAttribute("f_Agility")]
	public float f_Agility
	{
		get { return _f_Agility; }
		set { _f_Agility = value;}
	}

	private float _f_Health;
	[XmlAttribute("f_Health")]
	public float f_Health
	{
		get { return _f_Health; }
		set { _f_Health = value;}
	}

	private float _f_Mental;
	[XmlAttribute("f_Mental")]
	public float f_Mental
	{
		get { return _f_Mental; }
		set { _f_Mental = value;}
	}

	private float _f_Speed;
	[XmlAttribute("f_Speed")]
	public float f_Speed
	{
		get { return _f_Speed; }
		set { _f_Speed = value;}
	}

	private float _f_HP;
	[XmlAttribute("f_HP")]
	public float f_HP
	{
		get { return _f_HP; }
		set { _f_HP = value;}
	}

	/// <summary>
	/// Min and max are read as separate attributes. Nothing in this class relates them to each
	/// other.
	/// </summary>
	private float _f_Physic_Attack_Min;
	[XmlAttribute("f_Physic_Attack_Min")]
	public float f_Physic_Attack_Min
	{
		get { return _f_Physic_Attack_Min; }
		set { _f_Physic_Attack_Min = value;}
	}

	private float _f_Physic_Attack_Max;
	[XmlAttribute("f_Physic_Attack_Max")]
	public float f_Physic_Attack_Max
	{
		get { return _f_Physic_Attack_Max; }
		set { _f_Physic_Attack_Max = value;}
	}

	private int _i_PhysicAttack_Count;
	[XmlAttribute("i_PhysicAttack_Count")]
	public int i_PhysicAttack_Count
	{
		get { return _i_PhysicAttack_Count; }
		set { _i_PhysicAttack_Count = value;}
	}

	private float _f_Magic_Attack_Min;
	[XmlAttribute("f_Magic_Attack_Min")]
	public float f_Magic_Attack_Min
	{
		get { return _f_Magic_Attack_Min; }
		set { _f_Magic_Attack_Min = value;}
	}

	private float _f_Magic_Attack_Max;
	[XmlAttribute("f_Magic_Attack_Max")]
	public float f_Magic_Attack_Max
	{
		get { return _f_Magic_Attack_Max; }
		set { _f_Magic_Attack_Max = value;}
	}

	private int _i_Magic_Attack_Count;
	[XmlAttribute("i_Magic_Attack_Count")]
	public int i_Magic_Attack_Count
	{
		get { return _i_Magic_Attack_Count; }
		set { _i_Magic_Attack_Count = value;}
	}

	private float _f_Physic_Defense;
	[XmlAttribute("f_Physic_Defense")]
	public float f_Physic_Defense
	{
		get { return _f_Physic_Defense; }
		set { _f_Physic_Defense = value;}
	}

	private float _f_PhysicCriticalRate;
	[XmlAttribute("f_PhysicCriticalRate")]
	public float f_PhysicCriticalRate
	{
		get { return _f_PhysicCriticalRate; }
		set { _f_PhysicCriticalRate = value;}
	}

	private float _f_Magic_Defense;
	[XmlAttribute("f_Magic_Defense")]
	public float f_Magic_Defense
	{
		get { return _f_Magic_Defense; }
		set { _f_Magic_Defense = value;}
	}

	private float _f_MagicCriticalRate;
	[XmlAttribute("f_MagicCriticalRate")]
	public float f_MagicCriticalRate
	{
		get { return _f_MagicCriticalRate; }
		set { _f_MagicCriticalRate = value;}
	}

	private float _f_PhysicDodgeDrop;
	[XmlAttribute("f_PhysicDodgeDrop")]
	public float f_PhysicDodgeDrop
	{
		get { return _f_PhysicDodgeDrop; }
		set { _f_PhysicDodgeDrop = value;}
	}

	private float _f_MagicDodgeDrop;
	[XmlAttribute("f_MagicDodgeDrop")]
	public float f_MagicDodgeDrop
	{
		get { return _f_MagicDodgeDrop; }
		set { _f_MagicDodgeDrop = value;}
	}

	private float _f_PhysicDamageDrop;
	[XmlAttribute("f_PhysicDamageDrop")]
	public float f_PhysicDamageDrop
	{
		get { return _f_PhysicDamageDrop; }
		set { _f_PhysicDamageDrop = value;}
	}

	private float _f_MagicDamageDrop;
	[XmlAttribute("f_MagicDamageDrop")]
	public float f_MagicDamageDrop
	{
		get { return _f_MagicDamageDrop; }
		set { _f_MagicDamageDrop = value;}
	}

	private float _f_PhysicHit;
	[XmlAttribute("f_PhysicHit")]
	public float f_PhysicHit
	{
		get { return _f_PhysicHit; }
		set { _f_PhysicHit = value;}
	}

	private float _f_MagicHit;
	[XmlAttribute("f_MagicHit")]
	public float f_MagicHit
	{
		get { return _f_MagicHit; }
		set { _f_MagicHit = value;}
	}
}

/// <summary>
/// Loader and lookup for the stage balance table. It has the same structure and load order as the
/// skill list, but reads from its own Resources path.
/// </summary>
public class XMLStageBalanceList
{
	public TextAsset _XMLData;
	public XMLStageBalanceListData _Data;
	public Dictionary<int, XMLStageBalanceListDataSetEntity> _MapData = new Dictionary<int, XMLStageBalanceListDataSetEntity>();

	/// <summary>
	/// Load must run before any accessor. If the asset is missing, the method returns early with
	/// _Data null, and the later array accessors then throw NullReferenceException.
	/// </summary>
	public void Load()
	{
		if (null == _XMLData)
			_XMLData = Resources.Load("XML/XMLStageBalanceList") as TextAsset;

		if (null == _XMLData)
			return;

		string p_strData = _XMLData.text;
		XmlSerializer p_XmlSerializer = new XmlSerializer(typeof(XMLStageBalanceListData));
		StringReader p_StringReader = new StringReader(p_strData);
		// If Deserialize throws, _Data keeps its earlier value and the index is not rebuilt.
		_Data = p_XmlSerializer.Deserialize(p_StringReader) as XMLStageBalanceListData;
		CreateDictionaryData ();
	}

	/// <summary>
	/// A duplicate i_ID makes Add throw. Calling Load again on the same instance adds every ID a
	/// second time and throws on the first one.
	/// </summary>
	private void CreateDictionaryData()
	{
		foreach (XMLStageBalanceListDataSetEntity data  in _Data.Data) 
		{
			_MapData.Add (data.i_ID, data);
		}
	}

	/// <summary>
	/// Returns null for an unknown i_ID rather than throwing.
	/// </summary>
	public XMLStageBalanceListDataSetEntity GetEntityDataByKey(int Key)
	{
		XMLStageBalanceListDataSetEntity res = null;
		if (_MapData.TryGetValue (Key, out res)) {
			return res;
		}
		return null;
	}

	/// <summary>
	/// Because the Data getter copies the list, even counting rows allocates a new array here.
	/// </summary>
	public int GetSize()
	{
		return _Data.Data.Length;
	}

	/// <summary>
	/// Returns a fresh copy on each call, as shown by the getter of XMLStageBalanceListData.
	/// Reordering or replacing elements in it leaves the table unchanged.
	/// </summary>
	public XMLStageBalanceListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Position-based access. For rows with IDs 5, 7 and 9, Get(1) returns the row with ID 7.
	/// </summary>
	public XMLStageBalanceListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	/// <summary>
	/// Each accessor below copies the whole row list before indexing it. A loop over 100 rows that
	/// calls one accessor per row makes 100 arrays of 100 references each, while one GetArray call
	/// makes a single copy to iterate.
	/// </summary>
	public int Geti_ID(int Idx)
	{
		return _Data.Data[Idx].i_ID;
	}

	public int Geti_Episode(int Idx)
	{
		return _Data.Data[Idx].i_Episode;
	}

	public int Geti_Stage(int Idx)
	{
		return _Data.Data[Idx].i_Stage;
	}

	public int Geti_Round(int Idx)
	{
		return _Data.Data[Idx].i_Round;
	}

	public string GetStr_Desc(int Idx)
	{
		return _Data.Data[Idx].Str_Desc;
	}

	public float Getf_Exp(int Idx)
	{
		return _Data.Data[Idx].f_Exp;
	}

	public float Getf_Power(int Idx)
	{
		return _Data.Data[Idx].f_Power;
	}

	public float Getf_Intelligence(int Idx)
	{
		return _Data.Data[Idx].f_Intelligence;
	}

	public float Getf_Agility(int Idx)
	{
		return _Data.Data[Idx].f_Agility;
	}

	public float Getf_Health(int Idx)
	{
		return _Data.Data[Idx].f_Health;
	}

	public float Getf_Mental(int Idx)
	{
		return _Data.Data[Idx].f_Mental;
	}

	public float Getf_Speed(int Idx)
	{
		return _Data.Data[Idx].f_Speed;
	}

	public float Getf_HP(int Idx)
	{
		return _Data.Data[Idx].f_HP;
	}

	public float Getf_Physic_Attack_Min(int Idx)
	{
		return _Data.Data[Idx].f_Physic_Attack_Min;
	}

	public float Getf_Physic_Attack_Max(int Idx)
	{
		return _Data.Data[Idx].f_Physic_Attack_Max;
	}

	public int Geti_PhysicAttack_Count(int Idx)
	{
		return _Data.Data[Idx].i_PhysicAttack_Count;
	}

	public float Getf_Magic_Attack_Min(int Idx)
	{
		return _Data.Data[Idx].f_Magic_Attack_Min;
	}

	public float Getf_Magic_Attack_Max(int Idx)
	{
		return _Data.Data[Idx].f_Magic_Attack_Max;
	}

	public int Geti_Magic_Attack_Count(int Idx)
	{
		return _Data.Data[Idx].i_Magic_Attack_Count;
	}

	public float Getf_Physic_Defense(int Idx)
	{
		return _Data.Data[Idx].f_Physic_Defense;
	}

	public float Getf_PhysicCriticalRate(int Idx)
	{
		return _Data.Data[Idx].f_PhysicCriticalRate;
	}

	public float Getf_Magic_Defense(int Idx)
	{
		return _Data.Data[Idx].f_Magic_Defense;
	}

	public float Getf_MagicCriticalRate(int Idx)
	{
		return _Data.Data[Idx].f_MagicCriticalRate;
	}

	public float Getf_PhysicDodgeDrop(int Idx)
	{
		return _Data.Data[Idx].f_PhysicDodgeDrop;
	}

	public float Getf_MagicDodgeDrop(int Idx)
	{
		return _Data.Data[Idx].f_MagicDodgeDrop;
	}

	public float Getf_PhysicDamageDrop(int Idx)
	{
		return _Data.Data[Idx].f_PhysicDamageDrop;
	}

	public float Getf_MagicDamageDrop(int Idx)
	{
		return _Data.Data[Idx].f_MagicDamageDrop;
	}

	public float Getf_PhysicHit(int Idx)
	{
		return _Data.Data[Idx].f_PhysicHit;
	}

	public float Getf_MagicHit(int Idx)
	{
		return _Data.Data[Idx].f_MagicHit;
	}
}
 
/// <summary>
/// Root wrapper for the stage table, with the same Data/Fields/DataSet shape as the balance
/// wrapper.
/// </summary>
[XmlRootAttribute("Data")]
public class XMLStageListData
{
	private List<XMLStageListDataSetEntity> _Row = new List<XMLStageListDataSetEntity>();
	[XmlArray("Fields"), XmlArrayItem("DataSet")]
	public XMLStageListDataSetEntity[] Data
	{
		// Like the balance wrapper, this returns a new array on each read and copies the incoming
		// array on write.
		get { return _Row.ToArray (); }
		set { _Row = new List<XMLStageListDataSetEntity> (value);}
	}
}
