/*
 * Loads level-up rows from the XML resource "XML/XMLFighterLevelupList" and indexes them by their
 * own i_ID. XMLFighterLevelupListData holds the deserialized array, and XMLFighterLevelupList
 * offers lookup by ID or by position. Each row names a target fighter through i_TargetFighterID
 * along with integer and float stat columns. Load must run before any getter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

[XmlRoot("Data")]
public class XMLFighterLevelupListData
{
	private List<XMLFighterLevelupListDataSetEntity> _Row = new List<XMLFighterLevelupListDataSetEntity>();
	
	[XmlArray("Fields"), XmlArrayItem("DataSet")]
	public XMLFighterLevelupListDataSetEntity[] Data
	{
		// Copies the row list into a new array on each read, so every getter call below pays for a
		// full copy.
		get {return _Row.ToArray(); }
		// The serializer assigns the finished array once; this copies it into a new list.
		set {_Row = new List<XMLFighterLevelupListDataSetEntity>( value ); }
	}
}

[XmlRoot("DataSet")]
public class XMLFighterLevelupListDataSetEntity
{
	// i_ID;
	private int _i_ID;
	[XmlAttribute("i_ID")]
	public int i_ID
	{
		get {return _i_ID; }
		set {_i_ID = value; }
	}

	// i_TargetFighterID;
	private int _i_TargetFighterID;
	/// <summary>
	/// This is not the dictionary key, so several rows may name the same fighter, and finding them
	/// all means scanning GetArray.
	/// </summary>
	[XmlAttribute("i_TargetFighterID")]
	public int i_TargetFighterID
	{
		get {return _i_TargetFighterID; }
		set {_i_TargetFighterID = value; }
	}

	// Str_DescK;
	private string _Str_DescK;
	[XmlAttribute("Str_DescK")]
	public string Str_DescK
	{
		get {return _Str_DescK; }
		set {_Str_DescK = value; }
	}

	// i_ReqSoulStone;
	private int _i_ReqSoulStone;
	[XmlAttribute("i_ReqSoulStone")]
	public int i_ReqSoulStone
	{
		get {return _i_ReqSoulStone; }
		set {_i_ReqSoulStone = value; }
	}

	// i_Grade;
	private int _i_Grade;
	[XmlAttribute("i_Grade")]
	public int i_Grade
	{
		get {return _i_Grade; }
		set {_i_Grade = value; }
	}

	// f_Power;
	private float _f_Power;
	[XmlAttribute("f_Power")]
	public float f_Power
	{
		get {return _f_Power; }
		set {_f_Power = value; }
	}

	// f_Intelligence;
	private float _f_Intelligence;
	[XmlAttribute("f_Intelligence")]
	public float f_Intelligence
	{
		get {return _f_Intelligence; }
		set {_f_Intelligence = value; }
	}

	// f_Agility;
	private float _f_Agility;
	[XmlAttribute("f_Agility")]
	public float f_Agility
	{
		get {return _f_Agility; }
		set {_f_Agility = value; }
	}

	// f_Health;
	private float _f_Health;
	[XmlAttribute("f_Health")]
	public float f_Health
	{
		get {return _f_Health; }
		set {_f_Health = value; }
	}

	// f_Mental;
	private float _f_Mental;
	[XmlAttribute("f_Mental")]
	public float f_Mental
	{
		get {return _f_Mental; }
		set {_f_Mental = value; }
	}

	// f_HP;
	private float _f_HP;
	[XmlAttribute("f_HP")]
	public float f_HP
	{
		get {return _f_HP; }
		set {_f_HP = value; }
	}

}
 
public class XMLFighterLevelupList
{	
	public TextAsset						_XMLData				= null;	
	public XMLFighterLevelupListData			_Data					= null;
	
	public Dictionary<int,  XMLFighterLevelupListDataSetEntity> _MapData = new Dictionary<int,  XMLFighterLevelupListDataSetEntity>();

	public void Load()
	{
		if (null == _XMLData) {
			// Falls back to this resource only when no TextAsset was assigned beforehand; a
			// missing asset makes Load return with _Data null.
			_XMLData = Resources.Load("XML/XMLFighterLevelupList") as TextAsset;			
		}
		
		if ( _XMLData == null )
		{
			return;
		}
		
		string xmlcode = _XMLData.text;
					
		XmlSerializer xs = new XmlSerializer(typeof(XMLFighterLevelupListData));
		StringReader reader = new StringReader(xmlcode);
		
		// Bad XML or an unparseable attribute throws InvalidOperationException out of Load.
		_Data = xs.Deserialize(reader) as XMLFighterLevelupListData;	
	
		CreateDictionaryData();
	}
	
	private void CreateDictionaryData()
	{
		foreach( XMLFighterLevelupListDataSetEntity Entity in _Data.Data ) {
		 	// Keyed by i_ID, not by a fighter ID. A repeated i_ID, or a second Load on the same
		 	// instance, makes Add throw ArgumentException.
		 	_MapData.Add( Entity.i_ID , Entity );
		}
	}
	
	public  XMLFighterLevelupListDataSetEntity GetEntityDataByKey(int Key)
	{  
		XMLFighterLevelupListDataSetEntity tmpP = null;
		// Gives null for an i_ID that no row has.
		if ( _MapData.TryGetValue(Key, out tmpP) ) return tmpP;
		return null;
	}

	public int GetSize()
	{
		return _Data.Data.Length;
	}
	
	public  XMLFighterLevelupListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}
	
	public  XMLFighterLevelupListDataSetEntity Get(int Idx)
	{
		// Idx is a zero-based position in file order, valid from 0 to GetSize()-1.
		return _Data.Data[Idx];
	}
	
	public  int Geti_ID(int Idx)
	{
		return _Data.Data[Idx].i_ID;
	}
	
	public  int Geti_TargetFighterID(int Idx)
	{
		return _Data.Data[Idx].i_TargetFighterID;
	}
	
	public  string GetStr_DescK(int Idx)
	{
		return _Data.Data[Idx].Str_DescK;
	}
	
	public  int Geti_ReqSoulStone(int Idx)
	{
		return _Data.Data[Idx].i_ReqSoulStone;
	}
	
	public  int Geti_Grade(int Idx)
	{
		return _Data.Data[Idx].i_Grade;
	}
	
	public  float Getf_Power(int Idx)
	{
		return _Data.Data[Idx].f_Power;
	}
	
	public  float Getf_Intelligence(int Idx)
	{
		return _Data.Data[Idx].f_Intelligence;
	}
	
	public  float Getf_Agility(int Idx)
	{
		return _Data.Data[Idx].f_Agility;
	}
	
	public  float Getf_Health(int Idx)
	{
		return _Data.Data[Idx].f_Health;
	}
	
	public  float Getf_Mental(int Idx)
	{
		return _Data.Data[Idx].f_Mental;
	}
	
	public  float Getf_HP(int Idx)
	{
		return _Data.Data[Idx].f_HP;
	}
}
