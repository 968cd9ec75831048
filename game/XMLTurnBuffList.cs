/*
 * Loads a turn-buff table from XML into an array of entities and a dictionary keyed by i_Index,
 * following the same path as the stage list. Load picks the TextAsset, XmlSerializer fills
 * XMLTurnBuffListData, and CreateDictionaryData indexes each row. Rows are then read by key
 * through _MapData or by position through the Get methods.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Maps a Data root element holding a Fields element, with one DataSet child per row.
/// </summary>
[XmlRootAttribute("Data")]
public class XMLTurnBuffListData
{
	/// <summary>
	/// The rows live in a List, but they are exposed only as an array through Data.
	/// </summary>
	private List <XMLTurnBuffListDataSetEntity> _Row = new List <XMLTurnBuffListDataSetEntity>();
	
	[XmlArray("Fields")]
	[XmlArrayItem("DataSet")]
	public XMLTurnBuffListDataSetEntity[] Data {
		// ToArray builds a new array on every read. Each Get or GetSize call on XMLTurnBuffList
		// therefore copies the whole row list, though the entities inside are shared.
		get{ return _Row.ToArray() ; }
		// During deserialization XmlSerializer builds the array and then passes it here; the
		// setter copies it into a fresh List. A null value would throw in the List constructor.
		set{ _Row = new List<XMLTurnBuffListDataSetEntity>(value);}
	}
}

/// <summary>
/// One buff row. Each property maps to the XML attribute of the same name, and missing attributes
/// leave 0, 0.0 or null.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLTurnBuffListDataSetEntity
{
	private int    _i_Index;
	private int    _i_BuffLevel;
	private int    _i_SkillType;
	private int    _i_BuffType;
	/// <summary>
	/// Three float values whose meaning depends on the row; nothing in this file reads them beyond
	/// returning them.
	/// </summary>
	private float  _f_Val1;
	private float  _f_Val2;
	private float  _f_Val3;
	private string _Str_DescE;
	private string _Str_DescK;
	private string _Str_DescC;
	
	[XmlAttribute("i_Index")]
	public int i_Index{
		get{ return _i_Index; }
		set{ _i_Index = value;}
	}
	[XmlAttribute("i_BuffLevel")]
	public int i_BuffLevel{
		get{ return _i_BuffLevel; }
		set{ _i_BuffLevel = value;}
	}
	[XmlAttribute("i_SkillType")]
	public int i_SkillType{
		get{ return _i_SkillType; }
		set{ _i_SkillType = value;}
	}
	[XmlAttribute("i_BuffType")]
	public int i_BuffType{
		get{ return _i_BuffType; }
		set{ _i_BuffType = value;}
	}
	[XmlAttribute("f_Val1")]
	public float f_Val1{
		get{ return _f_Val1; }
		set{ _f_Val1 = value;}
	}
	[XmlAttribute("f_Val2")]
	public float f_Val2{
		get{ return _f_Val2; }
		set{ _f_Val2 = value;}
	}
	[XmlAttribute("f_Val3")]
	public float f_Val3{
		get{ return _f_Val3; }
		set{ _f_Val3 = value;}
	}
	[XmlAttribute("Str_DescE")]
	public string Str_DescE{
		get{ return _Str_DescE; }
		set{ _Str_DescE = value;}
	}
	[XmlAttribute("Str_DescK")]
	public string Str_DescK{
		get{ return _Str_DescK; }
		set{ _Str_DescK = value;}
	}
	[XmlAttribute("Str_DescC")]
	public string Str_DescC{
		get{ return _Str_DescC; }
		set{ _Str_DescC = value;}
	}

}

public class XMLTurnBuffList
{
	public TextAsset                 _XMLData;
	public XMLTurnBuffListData          _Data;
	public Dictionary <int, XMLTurnBuffListDataSetEntity> _MapData = new Dictionary <int, XMLTurnBuffListDataSetEntity>();

	/// <summary>
	/// Same path as the stage list. A missing asset leaves _Data null, and any later GetSize,
	/// GetArray or Idx getter call dereferences it and throws.
	/// </summary>
	public void                      Load()
	{
		if(null == _XMLData)
		{
			_XMLData = Resources.Load("XML/XMLTurnBuffList") as TextAsset;
		}

		if(null == _XMLData)
			return;

		String _XMLString = _XMLData.text;
		
		XmlSerializer  serializer = new XmlSerializer(typeof(XMLTurnBuffListData));
		StringReader   reader     = new StringReader(_XMLString);

		_Data = serializer.Deserialize(reader) as XMLTurnBuffListData;
		
		CreateDictionaryData();
	}

	/// <summary>
	/// Keys rows by i_Index; a repeated i_Index, or a second Load on the same instance, makes
	/// Dictionary.Add throw.
	/// </summary>
	void                             CreateDictionaryData()
	{
		foreach(XMLTurnBuffListDataSetEntity tmpEntity in _Data.Data)
		{
			_MapData.Add (tmpEntity.i_Index, tmpEntity);
		}
	}

	/// <summary>
	/// An unknown i_Index returns null.
	/// </summary>
	public XMLTurnBuffListDataSetEntity GetEntityDataByKey(int Key)
	{
		XMLTurnBuffListDataSetEntity returnData = null;

		if(_MapData.TryGetValue (Key, out returnData))
		{
			return returnData;
		}
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Row count, taken from a fresh copy of the list.
	/// </summary>
	public int                       GetSize() { return _Data.Data.Length; }

	/// <summary>
	/// Each call returns a new array, so reordering it leaves _Data unchanged, but changes to its
	/// entities also show in _MapData.
	/// </summary>
	public XMLTurnBuffListDataSetEntity[] GetArray(){ return _Data.Data; }

	/// <summary>
	/// Idx is a position in file order, not i_Index, and must be from 0 to GetSize() - 1.
	/// </summary>
	public XMLTurnBuffListDataSetEntity Get(int Idx) { return _Data.Data[Idx]; }
	public int                       Geti_Index(int Idx) { return _Data.Data[Idx].i_Index; }
	public int                       Geti_BuffLevel(int Idx) { return _Data.Data[Idx].i_BuffLevel; }
	public int                       Geti_SkillType(int Idx) { return _Data.Data[Idx].i_SkillType; }
	public int                       Geti_BuffType(int Idx) { return _Data.Data[Idx].i_BuffType; }
	public float                     Getf_Val1(int Idx) { return _Data.Data[Idx].f_Val1; }
	public float                     Getf_Val2(int Idx) { return _Data.Data[Idx].f_Val2; }
	public float                     Getf_Val3(int Idx) { return _Data.Data[Idx].f_Val3; }
	public string                    GetStr_DescE(int Idx) { return _Data.Data[Idx].Str_DescE; }
	public string                    GetStr_DescK(int Idx) { return _Data.Data[Idx].Str_DescK; }
	public string                    GetStr_DescC(int Idx) { return _Data.Data[Idx].Str_DescC; }
}
