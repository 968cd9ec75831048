/*
 * Reads a stage table from an XML TextAsset into an array of XMLStageListDataSetEntity rows and
 * indexes them in a dictionary keyed by i_ID. Load first uses _XMLData if a caller has already set
 * it, otherwise it loads the asset from Resources. XmlSerializer then turns the text into an
 * XMLStageListData object, and CreateDictionaryData fills _MapData from its Data array. Rows can
 * then be read two ways: by i_ID through GetEntityDataByKey, or by array position through Get and
 * the per-field getters. Every reader except GetEntityDataByKey needs a successful Load first,
 * because _Data stays null until then.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One stage row. Each public property maps to an XML attribute of the same name, so an attribute
/// missing from a row leaves the int at 0 and the string at null.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLStageListDataSetEntity
{
	/// <summary>
	/// Backing fields that hold the values XmlSerializer sets through the matching public
	/// properties; i_ID is the key that XMLStageList uses in _MapData.
	/// </summary>
	private int    _i_ID;
	private int    _i_Episode;
	private int    _i_StageNum;
	private int    _i_Round;
	private int    _i_GoldMin;
	private int    _i_GoldMax;
	/// <summary>
	/// Three variants of each episode name, stage name and description, stored separately and told
	/// apart only by the E, K and C suffixes.
	/// </summary>
	private string _Str_EpisodeNameE;
	private string _Str_EpisodeNameK;
	private string _Str_EpisodeNameC;
	private string _Str_StageNameE;
	private string _Str_StageNameK;
	private string _Str_StageNameC;
	private int    _i_Env_Attribute;
	private string _Str_GroundPrefab;
	/// <summary>
	/// Five NPC slots, numbered 1 to 5. Each slot has the same six ints: fighter ID, grade, level,
	/// and auto, active and passive skill levels. Slot data lives only in these flat fields and not
	/// in an array, so any loop over slots has to name each slot's properties.
	/// </summary>
	private int    _i_NPCFighterID1;
	private int    _i_NPCFighterGrade1;
	private int    _i_NPCFighterID1Level;
	private int    _i_NPC1AutoSkillLv;
	private int    _i_NPC1ActiveSkillLv;
	private int    _i_NPC1PassiveSkillLv;
	private int    _i_NPCFighterID2;
	private int    _i_NPCFighterGrade2;
	private int    _i_NPCFighterID2Level;
	private int    _i_NPC2AutoSkillLv;
	private int    _i_NPC2ActiveSkillLv;
	private int    _i_NPC2PassiveSkillLv;
	private int    _i_NPCFighterID3;
	private int    _i_NPCFighterGrade3;
	private int    _i_NPCFighterID3Level;
	private int    _i_NPC3AutoSkillLv;
	private int    _i_NPC3ActiveSkillLv;
	private int    _i_NPC3PassiveSkillLv;
	private int    _i_NPCFighterID4;
	private int    _i_NPCFighterGrade4;
	private int    _i_NPCFighterID4Level;
	private int    _i_NPC4AutoSkillLv;
	private int    _i_NPC4ActiveSkillLv;
	private int    _i_NPC4PassiveSkillLv;
	private int    _i_NPCFighterID5;
	private int    _i_NPCFighterGrade5;
	private int    _i_NPCFighterID5Level;
	private int    _i_NPC5AutoSkillLv;
	private int    _i_NPC5ActiveSkillLv;
	private int    _i_NPC5PassiveSkillLv;
	private string _Str_DescE;
	private string _Str_DescK;
	private string _Str_DescC;
	
	/// <summary>
	/// The attribute name must match the XML exactly; renaming the attribute string breaks loading
	/// for that column without breaking the build.
	/// </summary>
	[XmlAttribute("i_ID")]
	public int i_ID{
		get{ return _i_ID; }
		set{ _i_ID = value;}
	}
	[XmlAttribute("i_Episode")]
	public int i_Episode{
		get{ return _i_Episode; }
		set{ _i_Episode = value;}
	}
	[XmlAttribute("i_StageNum")]
	public int i_StageNum{
		get{ return _i_StageNum; }
		set{ _i_StageNum = value;}
	}
	[XmlAttribute("i_Round")]
	public int i_Round{
		get{ return _i_Round; }
		set{ _i_Round = value;}
	}
	[XmlAttribute("i_GoldMin")]
	public int i_GoldMin{
		get{ return _i_GoldMin; }
		set{ _i_GoldMin = value;}
	}
	[XmlAttribute("i_GoldMax")]
	public int i_GoldMax{
		get{ return _i_GoldMax; }
		set{ _i_GoldMax = value;}
	}
	[XmlAttribute("Str_EpisodeNameE")]
	public string Str_EpisodeNameE{
		get{ return _Str_EpisodeNameE; }
		set{ _Str_EpisodeNameE = value;}
	}
	[XmlAttribute("Str_EpisodeNameK")]
	public string Str_EpisodeNameK{
		get{ return _Str_EpisodeNameK; }
		set{ _Str_EpisodeNameK = value;}
	}
	[XmlAttribute("Str_EpisodeNameC")]
	public string Str_EpisodeNameC{
		get{ return _Str_EpisodeNameC; }
		set{ _Str_EpisodeNameC = value;}
	}
	[XmlAttribute("Str_StageNameE")]
	public string Str_StageNameE{
		get{ return _Str_StageNameE; }
		set{ _Str_StageNameE = value;}
	}
	[XmlAttribute("Str_StageNameK")]
	public string Str_StageNameK{
		get{ return _Str_StageNameK; }
		set{ _Str_StageNameK = value;}
	}
	[XmlAttribute("Str_StageNameC")]
	public string Str_StageNameC{
		get{ return _Str_StageNameC; }
		set{ _Str_StageNameC = value;}
	}
	[XmlAttribute("i_Env_Attribute")]
	public int i_Env_Attribute{
		get{ return _i_Env_Attribute; }
		set{ _i_Env_Attribute = value;}
	}
	[XmlAttribute("Str_GroundPrefab")]
	public string Str_GroundPrefab{
		get{ return _Str_GroundPrefab; }
		set{ _Str_GroundPrefab = value;}
	}
	[XmlAttribute("i_NPCFighterID1")]
	public int i_NPCFighterID1{
		get{ return _i_NPCFighterID1; }
		set{ _i_NPCFighterID1 = value;}
	}
	[XmlAttribute("i_NPCFighterGrade1")]
	public int i_NPCFighterGrade1{
		get{ return _i_NPCFighterGrade1; }
		set{ _i_NPCFighterGrade1 = value;}
	}
	[XmlAttribute("i_NPCFighterID1Level")]
	public int i_NPCFighterID1Level{
		get{ return _i_NPCFighterID1Level; }
		set{ _i_NPCFighterID1Level = value;}
	}
	[XmlAttribute("i_NPC1AutoSkillLv")]
	public int i_NPC1AutoSkillLv{
		get{ return _i_NPC1AutoSkillLv; }
		set{ _i_NPC1AutoSkillLv = value;}
	}
	[XmlAttribute("i_NPC1ActiveSkillLv")]
	public int i_NPC1ActiveSkillLv{
		get{ return _i_NPC1ActiveSkillLv; }
		set{ _i_NPC1ActiveSkillLv = value;}
	}
	[XmlAttribute("i_NPC1PassiveSkillLv")]
	public int i_NPC1PassiveSkillLv{
		get{ return _i_NPC1PassiveSkillLv; }
		set{ _i_NPC1PassiveSkillLv = value;}
	}
	[XmlAttribute("i_NPCFighterID2")]
	public int i_NPCFighterID2{
		get{ return _i_NPCFighterID2; }
		set{ _i_NPCFighterID2 = value;}
	}
	[XmlAttribute("i_NPCFighterGrade2")]
	public int i_NPCFighterGrade2{
		get{ return _i_NPCFighterGrade2; }
		set{ _i_NPCFighterGrade2 = value;}
	}
	[XmlAttribute("i_NPCFighterID2Level")]
	public int i_NPCFighterID2Level{
		get{ return _i_NPCFighterID2Level; }
		set{ _i_NPCFighterID2Level = value;}
	}
	[XmlAttribute("i_NPC2AutoSkillLv")]
	public int i_NPC2AutoSkillLv{
		get{ return _i_NPC2AutoSkillLv; }
		set{ _i_NPC2AutoSkillLv = value;}
	}
	[XmlAttribute("i_NPC2ActiveSkillLv")]
	public int i_NPC2ActiveSkillLv{
		get{ return _i_NPC2ActiveSkillLv; }
		set{ _i_NPC2ActiveSkillLv = value;}
	}
	[XmlAttribute("i_NPC2PassiveSkillLv")]
	public int i_NPC2PassiveSkillLv{
		get{ return _i_NPC2PassiveSkillLv; }
		set{ _i_NPC2PassiveSkillLv = value;}
	}
	[XmlAttribute("i_NPCFighterID3")]
	public int i_NPCFighterID3{
		get{ return _i_NPCFighterID3; }
		set{ _i_NPCFighterID3 = value;}
	}
	[XmlAttribute("i_NPCFighterGrade3")]
	public int i_NPCFighterGrade3{
		get{ return _i_NPCFighterGrade3; }
		set{ _i_NPCFighterGrade3 = value;}
	}
	[XmlAttribute("i_NPCFighterID3Level")]
	public int i_NPCFighterID3Level{
		get{ return _i_NPCFighterID3Level; }
		set{ _i_NPCFighterID3Level = value;}
	}
	[XmlAttribute("i_NPC3AutoSkillLv")]
	public int i_NPC3AutoSkillLv{
		get{ return _i_NPC3AutoSkillLv; }
		set{ _i_NPC3AutoSkillLv = value;}
	}
	[XmlAttribute("i_NPC3ActiveSkillLv")]
	public int i_NPC3ActiveSkillLv{
		get{ return _i_NPC3ActiveSkillLv; }
		set{ _i_NPC3ActiveSkillLv = value;}
	}
	[XmlAttribute("i_NPC3PassiveSkillLv")]
	public int i_NPC3PassiveSkillLv{
		get{ return _i_NPC3PassiveSkillLv; }
		set{ _i_NPC3PassiveSkillLv = value;}
	}
	[XmlAttribute("i_NPCFighterID4")]
	public int i_NPCFighterID4{
		get{ return _i_NPCFighterID4; }
		set{ _i_NPCFighterID4 = value;}
	}
	[XmlAttribute("i_NPCFighterGrade4")]
	public int i_NPCFighterGrade4{
		get{ return _i_NPCFighterGrade4; }
		set{ _i_NPCFighterGrade4 = value;}
	}
	[XmlAttribute("i_NPCFighterID4Level")]
	public int i_NPCFighterID4Level{
		get{ return _i_NPCFighterID4Level; }
		set{ _i_NPCFighterID4Level = value;}
	}
	[XmlAttribute("i_NPC4AutoSkillLv")]
	public int i_NPC4AutoSkillLv{
		get{ return _i_NPC4AutoSkillLv; }
		set{ _i_NPC4AutoSkillLv = value;}
	}
	[XmlAttribute("i_NPC4ActiveSkillLv")]
	public int i_NPC4ActiveSkillLv{
		get{ return _i_NPC4ActiveSkillLv; }
		set{ _i_NPC4ActiveSkillLv = value;}
	}
	[XmlAttribute("i_NPC4PassiveSkillLv")]
	public int i_NPC4PassiveSkillLv{
		get{ return _i_NPC4PassiveSkillLv; }
		set{ _i_NPC4PassiveSkillLv = value;}
	}
	[XmlAttribute("i_NPCFighterID5")]
	public int i_NPCFighterID5{
		get{ return _i_NPCFighterID5; }
		set{ _i_NPCFighterID5 = value;}
	}
	[XmlAttribute("i_NPCFighterGrade5")]
	public int i_NPCFighterGrade5{
		get{ return _i_NPCFighterGrade5; }
		set{ _i_NPCFighterGrade5 = value;}
	}
	[XmlAttribute("i_NPCFighterID5Level")]
	public int i_NPCFighterID5Level{
		get{ return _i_NPCFighterID5Level; }
		set{ _i_NPCFighterID5Level = value;}
	}
	[XmlAttribute("i_NPC5AutoSkillLv")]
	public int i_NPC5AutoSkillLv{
		get{ return _i_NPC5AutoSkillLv; }
		set{ _i_NPC5AutoSkillLv = value;}
	}
	[XmlAttribute("i_NPC5ActiveSkillLv")]
	public int i_NPC5ActiveSkillLv{
		get{ return _i_NPC5ActiveSkillLv; }
		set{ _i_NPC5ActiveSkillLv = value;}
	}
	[XmlAttribute("i_NPC5PassiveSkillLv")]
	public int i_NPC5PassiveSkillLv{
		get{ return _i_NPC5PassiveSkillLv; }
		set{ _i_NPC5PassiveSkillLv = value;}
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

/// <summary>
/// Loads the stage rows and gives access to them. _Data keeps the rows in file order for index
/// access, and _MapData points to the same entity objects by i_ID.
/// </summary>
public class XMLStageList
{
	/// <summary>
	/// Source asset. If it is set before Load, Load uses it and skips the Resources lookup.
	/// </summary>
	public TextAsset                 _XMLData;
	/// <summary>
	/// Null until Load deserializes the asset; GetSize, GetArray and every Idx getter dereference
	/// it without a check.
	/// </summary>
	public XMLStageListData          _Data;
	/// <summary>
	/// Filled only by CreateDictionaryData and never cleared, so its contents build up across Load
	/// calls on one instance.
	/// </summary>
	public Dictionary <int, XMLStageListDataSetEntity> _MapData = new Dictionary <int, XMLStageListDataSetEntity>();

	/// <summary>
	/// With no asset found, Load returns quietly and leaves _Data null and _MapData empty, so
	/// callers get no error at this point. Malformed XML makes Deserialize throw instead.
	/// </summary>
	public void                      Load()
	{
		if(null == _XMLData)
		{
			// The path is relative to a Resources folder and has no file extension, so it finds a
			// TextAsset such as XML/XMLStageList.xml.
			_XMLData = Resources.Load("XML/XMLStageList") as TextAsset;
		}

		// Reached when the Resources lookup also failed or the asset is not a TextAsset, since the
		// as cast gives null in both cases.
		if(null == _XMLData)
			return;

		String _XMLString = _XMLData.text;
		
		// The serializer reads the root element and array layout from the attributes on
		// XMLStageListData; each row element becomes an XMLStageListDataSetEntity.
		XmlSerializer  serializer = new XmlSerializer(typeof(XMLStageListData));
		StringReader   reader     = new StringReader(_XMLString);

		// The as cast gives null if the result is not XMLStageListData; CreateDictionaryData would
		// then fail when it reads _Data.Data.
		_Data = serializer.Deserialize(reader) as XMLStageListData;
		
		// The dictionary is built only after deserialization, so any row reached by key is the
		// same object as the one at its array index.
		CreateDictionaryData();
	}

	/// <summary>
	/// Adds every row under its i_ID. Dictionary.Add throws ArgumentException on a repeated key, so
	/// two rows that share an i_ID stop Load partway. Calling Load a second time on the same
	/// instance also throws on the first row, because _MapData still holds the earlier keys.
	/// </summary>
	void                             CreateDictionaryData()
	{
		foreach(XMLStageListDataSetEntity tmpEntity in _Data.Data)
		{
			_MapData.Add (tmpEntity.i_ID, tmpEntity);
		}
	}

	/// <summary>
	/// Looks up a row by i_ID, not by array position. An unknown key gives null instead of an
	/// exception, so callers must check the result. This works before Load as well and returns null
	/// then, because _MapData starts out empty.
	/// </summary>
	public XMLStageListDataSetEntity GetEntityDataByKey(int Key)
	{
		XMLStageListDataSetEntity returnData = null;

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
	/// Number of rows; valid Idx values for the getters below run from 0 to GetSize() - 1.
	/// </summary>
	public int                       GetSize() { return _Data.Data.Length; }

	/// <summary>
	/// Returns whatever _Data.Data returns, so the entity objects are the same ones held in
	/// _MapData; changing a field through either path shows in both.
	/// </summary>
	public XMLStageListDataSetEntity[] GetArray(){ return _Data.Data; }

	/// <summary>
	/// Idx is a position in file order, not an i_ID. For example, if the first row in the file has
	/// i_ID 101, Get(0) returns it and Get(101) is out of range unless the file has at least 102
	/// rows. An Idx outside the range throws.
	/// </summary>
	public XMLStageListDataSetEntity Get(int Idx) { return _Data.Data[Idx]; }
	/// <summary>
	/// Each of the following getters reads one field of the row at Idx, with the same range rule
	/// and the same need for a prior Load as Get.
	/// </summary>
	public int                       Geti_ID(int Idx) { return _Data.Data[Idx].i_ID; }
	public int                       Geti_Episode(int Idx) { return _Data.Data[Idx].i_Episode; }
	public int                       Geti_StageNum(int Idx) { return _Data.Data[Idx].i_StageNum; }
	public int                       Geti_Round(int Idx) { return _Data.Data[Idx].i_Round; }
	public int                       Geti_GoldMin(int Idx) { return _Data.Data[Idx].i_GoldMin; }
	public int                       Geti_GoldMax(int Idx) { return _Data.Data[Idx].i_GoldMax; }
	public string                    GetStr_EpisodeNameE(int Idx) { return _Data.Data[Idx].Str_EpisodeNameE; }
	public string                    GetStr_EpisodeNameK(int Idx) { return _Data.Data[Idx].Str_EpisodeNameK; }
	public string                    GetStr_EpisodeNameC(int Idx) { return _Data.Data[Idx].Str_EpisodeNameC; }
	public string                    GetStr_StageNameE(int Idx) { return _Data.Data[Idx].Str_StageNameE; }
	public string                    GetStr_StageNameK(int Idx) { return _Data.Data[Idx].Str_StageNameK; }
	public string                    GetStr_StageNameC(int Idx) { return _Data.Data[Idx].Str_StageNameC; }
	public int                       Geti_Env_Attribute(int Idx) { return _Data.Data[Idx].i_Env_Attribute; }
	public string                    GetStr_GroundPrefab(int Idx) { return _Data.Data[Idx].Str_GroundPrefab; }
	/// <summary>
	/// NPC slot getters follow a fixed pattern of six per slot, in the order ID, grade, level,
	/// auto, active, passive, for slots 1 to 5.
	/// </summary>
	public int                       Geti_NPCFighterID1(int Idx) { return _Data.Data[Idx].i_NPCFighterID1; }
	public int                       Geti_NPCFighterGrade1(int Idx) { return _Data.Data[Idx].i_NPCFighterGrade1; }
	public int                       Geti_NPCFighterID1Level(int Idx) { return _Data.Data[Idx].i_NPCFighterID1Level; }
	public int                       Geti_NPC1AutoSkillLv(int Idx) { return _Data.Data[Idx].i_NPC1AutoSkillLv; }
	public int                       Geti_NPC1ActiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC1ActiveSkillLv; }
	public int                       Geti_NPC1PassiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC1PassiveSkillLv; }
	public int                       Geti_NPCFighterID2(int Idx) { return _Data.Data[Idx].i_NPCFighterID2; }
	public int                       Geti_NPCFighterGrade2(int Idx) { return _Data.Data[Idx].i_NPCFighterGrade2; }
	public int                       Geti_NPCFighterID2Level(int Idx) { return _Data.Data[Idx].i_NPCFighterID2Level; }
	public int                       Geti_NPC2AutoSkillLv(int Idx) { return _Data.Data[Idx].i_NPC2AutoSkillLv; }
	public int                       Geti_NPC2ActiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC2ActiveSkillLv; }
	public int                       Geti_NPC2PassiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC2PassiveSkillLv; }
	public int                       Geti_NPCFighterID3(int Idx) { return _Data.Data[Idx].i_NPCFighterID3; }
	public int                       Geti_NPCFighterGrade3(int Idx) { return _Data.Data[Idx].i_NPCFighterGrade3; }
	public int                       Geti_NPCFighterID3Level(int Idx) { return _Data.Data[Idx].i_NPCFighterID3Level; }
	public int                       Geti_NPC3AutoSkillLv(int Idx) { return _Data.Data[Idx].i_NPC3AutoSkillLv; }
	public int                       Geti_NPC3ActiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC3ActiveSkillLv; }
	public int                       Geti_NPC3PassiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC3PassiveSkillLv; }
	public int                       Geti_NPCFighterID4(int Idx) { return _Data.Data[Idx].i_NPCFighterID4; }
	public int                       Geti_NPCFighterGrade4(int Idx) { return _Data.Data[Idx].i_NPCFighterGrade4; }
	public int                       Geti_NPCFighterID4Level(int Idx) { return _Data.Data[Idx].i_NPCFighterID4Level; }
	public int                       Geti_NPC4AutoSkillLv(int Idx) { return _Data.Data[Idx].i_NPC4AutoSkillLv; }
	public int                       Geti_NPC4ActiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC4ActiveSkillLv; }
	public int                       Geti_NPC4PassiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC4PassiveSkillLv; }
	public int                       Geti_NPCFighterID5(int Idx) { return _Data.Data[Idx].i_NPCFighterID5; }
	public int                       Geti_NPCFighterGrade5(int Idx) { return _Data.Data[Idx].i_NPCFighterGrade5; }
	public int                       Geti_NPCFighterID5Level(int Idx) { return _Data.Data[Idx].i_NPCFighterID5Level; }
	public int                       Geti_NPC5AutoSkillLv(int Idx) { return _Data.Data[Idx].i_NPC5AutoSkillLv; }
	public int                       Geti_NPC5ActiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC5ActiveSkillLv; }
	public int                       Geti_NPC5PassiveSkillLv(int Idx) { return _Data.Data[Idx].i_NPC5PassiveSkillLv; }
	/// <summary>
	/// Description variants, read straight from the row with no fallback between suffixes, so a
	/// missing attribute gives null.
	/// </summary>
	public string                    GetStr_DescE(int Idx) { return _Data.Data[Idx].Str_DescE; }
	public string                    GetStr_DescK(int Idx) { return _Data.Data[Idx].Str_DescK; }
	public string                    GetStr_DescC(int Idx) { return _Data.Data[Idx].Str_DescC; }
}
