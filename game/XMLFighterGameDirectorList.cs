/*
 * Reads per-fighter settings from the XML resource "XML/XMLFighterGameDirectorList". XmlSerializer
 * turns the Fields/DataSet elements into XMLFighterGameDirectorListDataSetEntity rows held by
 * XMLFighterGameDirectorListData, and XMLFighterGameDirectorList indexes those rows by
 * i_FighterID. Load must run before any getter; rows are then reached by fighter ID or by
 * zero-based position. Each row holds message strings, bool flags, three byte color channels, and
 * pairs of float duration and value columns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

/// <summary>
/// Maps a document shaped &lt;Data&gt;&lt;Fields&gt;&lt;DataSet
/// .../&gt;...&lt;/Fields&gt;&lt;/Data&gt;; the element names come from XmlRoot, XmlArray and
/// XmlArrayItem.
/// </summary>
[XmlRoot("Data")]
public class XMLFighterGameDirectorListData
{
	/// <summary>
	/// Starts as an empty list, so Data yields an empty array until the serializer assigns rows.
	/// </summary>
	private List<XMLFighterGameDirectorListDataSetEntity> _Row = new List<XMLFighterGameDirectorListDataSetEntity>();
	
	[XmlArray("Fields"), XmlArrayItem("DataSet")]
	public XMLFighterGameDirectorListDataSetEntity[] Data
	{
		// ToArray builds a new array on every read. Changes to the returned array do not reach
		// _Row, although the entity objects inside are shared. Each position-based getter in
		// XMLFighterGameDirectorList reads Data once, so every such call copies the whole row
		// list; a loop over n rows makes n copies.
		get {return _Row.ToArray(); }
		// XmlSerializer builds the whole array and then calls this setter, which copies it into a
		// fresh list and drops any earlier rows. Passing null makes the List constructor throw
		// ArgumentNullException.
		set {_Row = new List<XMLFighterGameDirectorListDataSetEntity>( value ); }
	}
}

[XmlRoot("DataSet")]
public class XMLFighterGameDirectorListDataSetEntity
{
	// i_FighterID;
	private int _i_FighterID;
	/// <summary>
	/// Serves as the _MapData key, so it must be unique across rows.
	/// </summary>
	[XmlAttribute("i_FighterID")]
	public int i_FighterID
	{
		get {return _i_FighterID; }
		set {_i_FighterID = value; }
	}

	// Str_MsgDescE;
	private string _Str_MsgDescE;
	/// <summary>
	/// An absent attribute leaves this null; the getters return it without substitution.
	/// </summary>
	[XmlAttribute("Str_MsgDescE")]
	public string Str_MsgDescE
	{
		get {return _Str_MsgDescE; }
		set {_Str_MsgDescE = value; }
	}

	// Str_MsgDescK;
	private string _Str_MsgDescK;
	[XmlAttribute("Str_MsgDescK")]
	public string Str_MsgDescK
	{
		get {return _Str_MsgDescK; }
		set {_Str_MsgDescK = value; }
	}

	// Str_MsgDescC;
	private string _Str_MsgDescC;
	[XmlAttribute("Str_MsgDescC")]
	public string Str_MsgDescC
	{
		get {return _Str_MsgDescC; }
		set {_Str_MsgDescC = value; }
	}

	// Str_LobbyMsgE;
	private string _Str_LobbyMsgE;
	[XmlAttribute("Str_LobbyMsgE")]
	public string Str_LobbyMsgE
	{
		get {return _Str_LobbyMsgE; }
		set {_Str_LobbyMsgE = value; }
	}

	// Str_LobbyMsgK;
	private string _Str_LobbyMsgK;
	[XmlAttribute("Str_LobbyMsgK")]
	public string Str_LobbyMsgK
	{
		get {return _Str_LobbyMsgK; }
		set {_Str_LobbyMsgK = value; }
	}

	// Str_LobbyMsgC;
	private string _Str_LobbyMsgC;
	[XmlAttribute("Str_LobbyMsgC")]
	public string Str_LobbyMsgC
	{
		get {return _Str_LobbyMsgC; }
		set {_Str_LobbyMsgC = value; }
	}

	// Str_AutoSkillMsgE;
	private string _Str_AutoSkillMsgE;
	[XmlAttribute("Str_AutoSkillMsgE")]
	public string Str_AutoSkillMsgE
	{
		get {return _Str_AutoSkillMsgE; }
		set {_Str_AutoSkillMsgE = value; }
	}

	// Str_AutoSkillMsgK;
	private string _Str_AutoSkillMsgK;
	[XmlAttribute("Str_AutoSkillMsgK")]
	public string Str_AutoSkillMsgK
	{
		get {return _Str_AutoSkillMsgK; }
		set {_Str_AutoSkillMsgK = value; }
	}

	// Str_AutoSkillMsgC;
	private string _Str_AutoSkillMsgC;
	[XmlAttribute("Str_AutoSkillMsgC")]
	public string Str_AutoSkillMsgC
	{
		get {return _Str_AutoSkillMsgC; }
		set {_Str_AutoSkillMsgC = value; }
	}

	// Str_ActiveSkillMsgE;
	private string _Str_ActiveSkillMsgE;
	[XmlAttribute("Str_ActiveSkillMsgE")]
	public string Str_ActiveSkillMsgE
	{
		get {return _Str_ActiveSkillMsgE; }
		set {_Str_ActiveSkillMsgE = value; }
	}

	// Str_ActiveSkillMsgK;
	private string _Str_ActiveSkillMsgK;
	[XmlAttribute("Str_ActiveSkillMsgK")]
	public string Str_ActiveSkillMsgK
	{
		get {return _Str_ActiveSkillMsgK; }
		set {_Str_ActiveSkillMsgK = value; }
	}

	// Str_ActiveSkillMsgC;
	private string _Str_ActiveSkillMsgC;
	[XmlAttribute("Str_ActiveSkillMsgC")]
	public string Str_ActiveSkillMsgC
	{
		get {return _Str_ActiveSkillMsgC; }
		set {_Str_ActiveSkillMsgC = value; }
	}

	// b_Skill_BlackBG;
	private bool _b_Skill_BlackBG;
	/// <summary>
	/// Bool attributes accept only "true", "false", "1" or "0". Any other text, including "True",
	/// makes Deserialize throw.
	/// </summary>
	[XmlAttribute("b_Skill_BlackBG")]
	public bool b_Skill_BlackBG
	{
		get {return _b_Skill_BlackBG; }
		set {_b_Skill_BlackBG = value; }
	}

	// by_BGColorR;
	private byte _by_BGColorR;
	/// <summary>
	/// Byte attributes must be whole numbers from 0 to 255. A value such as 256 or -1 fails to
	/// parse and makes Deserialize throw.
	/// </summary>
	[XmlAttribute("by_BGColorR")]
	public byte by_BGColorR
	{
		get {return _by_BGColorR; }
		set {_by_BGColorR = value; }
	}

	// by_BGColorG;
	private byte _by_BGColorG;
	[XmlAttribute("by_BGColorG")]
	public byte by_BGColorG
	{
		get {return _by_BGColorG; }
		set {_by_BGColorG = value; }
	}

	// by_BGColorB;
	private byte _by_BGColorB;
	[XmlAttribute("by_BGColorB")]
	public byte by_BGColorB
	{
		get {return _by_BGColorB; }
		set {_by_BGColorB = value; }
	}

	// b_Up_Att_TimeScale;
	private bool _b_Up_Att_TimeScale;
	/// <summary>
	/// Each b_ flag here is followed by f_ Duration and Val floats, and nothing in this code checks
	/// those floats against the flag.
	/// </summary>
	[XmlAttribute("b_Up_Att_TimeScale")]
	public bool b_Up_Att_TimeScale
	{
		get {return _b_Up_Att_TimeScale; }
		set {_b_Up_Att_TimeScale = value; }
	}

	// f_Up_Att_TimeScaleDuration;
	private float _f_Up_Att_TimeScaleDuration;
	/// <summary>
	/// Parsed in invariant culture like every float attribute; a missing attribute reads as 0.
	/// </summary>
	[XmlAttribute("f_Up_Att_TimeScaleDuration")]
	public float f_Up_Att_TimeScaleDuration
	{
		get {return _f_Up_Att_TimeScaleDuration; }
		set {_f_Up_Att_TimeScaleDuration = value; }
	}

	// f_Up_Att_TimeScaleVal;
	private float _f_Up_Att_TimeScaleVal;
	[XmlAttribute("f_Up_Att_TimeScaleVal")]
	public float f_Up_Att_TimeScaleVal
	{
		get {return _f_Up_Att_TimeScaleVal; }
		set {_f_Up_Att_TimeScaleVal = value; }
	}

	// b_Down_Att_TimeScale;
	private bool _b_Down_Att_TimeScale;
	[XmlAttribute("b_Down_Att_TimeScale")]
	public bool b_Down_Att_TimeScale
	{
		get {return _b_Down_Att_TimeScale; }
		set {_b_Down_Att_TimeScale = value; }
	}

	// f_Down_Att_TimeScaleDuration;
	private float _f_Down_Att_TimeScaleDuration;
	[XmlAttribute("f_Down_Att_TimeScaleDuration")]
	public float f_Down_Att_TimeScaleDuration
	{
		get {return _f_Down_Att_TimeScaleDuration; }
		set {_f_Down_Att_TimeScaleDuration = value; }
	}

	// f_Down_Att_TimeScaleVal;
	private float _f_Down_Att_TimeScaleVal;
	[XmlAttribute("f_Down_Att_TimeScaleVal")]
	public float f_Down_Att_TimeScaleVal
	{
		get {return _f_Down_Att_TimeScaleVal; }
		set {_f_Down_Att_TimeScaleVal = value; }
	}

	// b_Skill_TimeScale;
	private bool _b_Skill_TimeScale;
	[XmlAttribute("b_Skill_TimeScale")]
	public bool b_Skill_TimeScale
	{
		get {return _b_Skill_TimeScale; }
		set {_b_Skill_TimeScale = value; }
	}

	// f_Skill_TimeScaleDuration;
	private float _f_Skill_TimeScaleDuration;
	[XmlAttribute("f_Skill_TimeScaleDuration")]
	public float f_Skill_TimeScaleDuration
	{
		get {return _f_Skill_TimeScaleDuration; }
		set {_f_Skill_TimeScaleDuration = value; }
	}

	// f_Skill_TimeScaleVal;
	private float _f_Skill_TimeScaleVal;
	[XmlAttribute("f_Skill_TimeScaleVal")]
	public float f_Skill_TimeScaleVal
	{
		get {return _f_Skill_TimeScaleVal; }
		set {_f_Skill_TimeScaleVal = value; }
	}

}
 
public class XMLFighterGameDirectorList
{	
	/// <summary>
	/// A preassigned TextAsset is used as it is; Load falls back to the resource path only when
	/// this is null.
	/// </summary>
	public TextAsset						_XMLData				= null;	
	public XMLFighterGameDirectorListData			_Data					= null;
	
	/// <summary>
	/// Never cleared, so Load must run at most once per instance, or Add meets keys that are
	/// already present.
	/// </summary>
	public Dictionary<int,  XMLFighterGameDirectorListDataSetEntity> _MapData = new Dictionary<int,  XMLFighterGameDirectorListDataSetEntity>();

	public void Load()
	{
		if (null == _XMLData) {
			_XMLData = Resources.Load("XML/XMLFighterGameDirectorList") as TextAsset;			
		}
		
		// Resources.Load or the as cast yields null for a missing or non-text asset; Load then
		// returns, leaving _Data null.
		if ( _XMLData == null )
		{
			return;
		}
		
		string xmlcode = _XMLData.text;
					
		// Invalid XML, or a bool or byte attribute out of range, makes Deserialize throw
		// InvalidOperationException, which propagates out of Load.
		XmlSerializer xs = new XmlSerializer(typeof(XMLFighterGameDirectorListData));
		StringReader reader = new StringReader(xmlcode);
		
		_Data = xs.Deserialize(reader) as XMLFighterGameDirectorListData;	
	
		// Runs only after _Data is set, since the map is built from _Data.Data.
		CreateDictionaryData();
	}
	
	private void CreateDictionaryData()
	{
		foreach( XMLFighterGameDirectorListDataSetEntity Entity in _Data.Data ) {
		 	// A repeated i_FighterID makes Add throw ArgumentException, leaving the map holding
		 	// only the rows before it.
		 	_MapData.Add( Entity.i_FighterID , Entity );
		}
	}
	
	public  XMLFighterGameDirectorListDataSetEntity GetEntityDataByKey(int Key)
	{  
		XMLFighterGameDirectorListDataSetEntity tmpP = null;
		// Returns null when no row has that ID.
		if ( _MapData.TryGetValue(Key, out tmpP) ) return tmpP;
		return null;
	}

	public int GetSize()
	{
		// Reads Data, which copies every row into a new array just to take its Length; the result
		// is 0 when the file has no DataSet elements.
		return _Data.Data.Length;
	}
	
	public  XMLFighterGameDirectorListDataSetEntity[] GetArray()
	{
		// A fresh copy is returned on each call, so cache it rather than calling inside a loop.
		return _Data.Data;
	}
	
	public  XMLFighterGameDirectorListDataSetEntity Get(int Idx)
	{
		// Idx is a zero-based position; out of range throws IndexOutOfRangeException, and before
		// Load it throws NullReferenceException.
		return _Data.Data[Idx];
	}
	
	public  int Geti_FighterID(int Idx)
	{
		return _Data.Data[Idx].i_FighterID;
	}
	
	public  string GetStr_MsgDescE(int Idx)
	{
		return _Data.Data[Idx].Str_MsgDescE;
	}
	
	public  string GetStr_MsgDescK(int Idx)
	{
		return _Data.Data[Idx].Str_MsgDescK;
	}
	
	public  string GetStr_MsgDescC(int Idx)
	{
		return _Data.Data[Idx].Str_MsgDescC;
	}
	
	public  string GetStr_LobbyMsgE(int Idx)
	{
		return _Data.Data[Idx].Str_LobbyMsgE;
	}
	
	public  string GetStr_LobbyMsgK(int Idx)
	{
		return _Data.Data[Idx].Str_LobbyMsgK;
	}
	
	public  string GetStr_LobbyMsgC(int Idx)
	{
		return _Data.Data[Idx].Str_LobbyMsgC;
	}
	
	public  string GetStr_AutoSkillMsgE(int Idx)
	{
		return _Data.Data[Idx].Str_AutoSkillMsgE;
	}
	
	public  string GetStr_AutoSkillMsgK(int Idx)
	{
		return _Data.Data[Idx].Str_AutoSkillMsgK;
	}
	
	public  string GetStr_AutoSkillMsgC(int Idx)
	{
		return _Data.Data[Idx].Str_AutoSkillMsgC;
	}
	
	public  string GetStr_ActiveSkillMsgE(int Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkillMsgE;
	}
	
	public  string GetStr_ActiveSkillMsgK(int Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkillMsgK;
	}
	
	public  string GetStr_ActiveSkillMsgC(int Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkillMsgC;
	}
	
	public  bool Getb_Skill_BlackBG(int Idx)
	{
		return _Data.Data[Idx].b_Skill_BlackBG;
	}
	
	public  byte Getby_BGColorR(int Idx)
	{
		return _Data.Data[Idx].by_BGColorR;
	}
	
	public  byte Getby_BGColorG(int Idx)
	{
		return _Data.Data[Idx].by_BGColorG;
	}
	
	public  byte Getby_BGColorB(int Idx)
	{
		return _Data.Data[Idx].by_BGColorB;
	}
	
	public  bool Getb_Up_Att_TimeScale(int Idx)
	{
		return _Data.Data[Idx].b_Up_Att_TimeScale;
	}
	
	public  float Getf_Up_Att_TimeScaleDuration(int Idx)
	{
		return _Data.Data[Idx].f_Up_Att_TimeScaleDuration;
	}
	
	public  float Getf_Up_Att_TimeScaleVal(int Idx)
	{
		return _Data.Data[Idx].f_Up_Att_TimeScaleVal;
	}
	
	public  bool Getb_Down_Att_TimeScale(int Idx)
	{
		return _Data.Data[Idx].b_Down_Att_TimeScale;
	}
	
	public  float Getf_Down_Att_TimeScaleDuration(int Idx)
	{
		return _Data.Data[Idx].f_Down_Att_TimeScaleDuration;
	}
	
	public  float Getf_Down_Att_TimeScaleVal(int Idx)
	{
		return _Data.Data[Idx].f_Down_Att_TimeScaleVal;
	}
	
	public  bool Getb_Skill_TimeScale(int Idx)
	{
		return _Data.Data[Idx].b_Skill_TimeScale;
	}
	
	public  float Getf_Skill_TimeScaleDuration(int Idx)
	{
		return _Data.Data[Idx].f_Skill_TimeScaleDuration;
	}
	
	public  float Getf_Skill_TimeScaleVal(int Idx)
	{
		return _Data.Data[Idx].f_Skill_TimeScaleVal;
	}
}
