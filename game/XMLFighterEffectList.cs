/*
 * Loads a table of per-fighter effect settings from an XML text asset and indexes its rows by
 * i_FighterID. Load deserializes the text with XmlSerializer into an XMLFighterEffectListData,
 * whose Data array holds one XMLFighterEffectListDataSetEntity per row, and then builds _MapData
 * from those same rows. Load must run before any other member is used. Rows can then be read by
 * fighter ID through GetEntityDataByKey, or by zero-based position through Get and the per-column
 * getters. Each entity is a flat set of string and float columns taken straight from XML
 * attributes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

 

/// <summary>
/// XmlRoot only names the element when an entity is the document root; as a nested element its name
/// is set by the member that contains it.
/// </summary>
[XmlRoot("DataSet")]
public class XMLFighterEffectListDataSetEntity
{
	// i_FighterID;
	private int _i_FighterID;
	/// <summary>
	/// Each property binds to the attribute of the same name on the row element. An absent
	/// attribute leaves the default: 0 for numbers and null for strings.
	/// </summary>
	[XmlAttribute("i_FighterID")]
	public int i_FighterID
	{
		get {return _i_FighterID; }
		set {_i_FighterID = value; }
	}

	// Str_Desc;
	private string _Str_Desc;
	[XmlAttribute("Str_Desc")]
	public string Str_Desc
	{
		get {return _Str_Desc; }
		set {_Str_Desc = value; }
	}

	// Str_CriticalDamageEffect;
	private string _Str_CriticalDamageEffect;
	[XmlAttribute("Str_CriticalDamageEffect")]
	public string Str_CriticalDamageEffect
	{
		get {return _Str_CriticalDamageEffect; }
		set {_Str_CriticalDamageEffect = value; }
	}

	// f_CriticalDamageEffectDuration;
	private float _f_CriticalDamageEffectDuration;
	/// <summary>
	/// XmlSerializer parses float attributes in invariant culture, so the XML must use a dot
	/// separator ("1.5", not "1,5"). Text that does not parse makes Deserialize throw
	/// InvalidOperationException.
	/// </summary>
	[XmlAttribute("f_CriticalDamageEffectDuration")]
	public float f_CriticalDamageEffectDuration
	{
		get {return _f_CriticalDamageEffectDuration; }
		set {_f_CriticalDamageEffectDuration = value; }
	}

	// Str_DeadEffect;
	private string _Str_DeadEffect;
	[XmlAttribute("Str_DeadEffect")]
	public string Str_DeadEffect
	{
		get {return _Str_DeadEffect; }
		set {_Str_DeadEffect = value; }
	}

	// f_DeadEffectDuration;
	private float _f_DeadEffectDuration;
	[XmlAttribute("f_DeadEffectDuration")]
	public float f_DeadEffectDuration
	{
		get {return _f_DeadEffectDuration; }
		set {_f_DeadEffectDuration = value; }
	}

	// Str_AttackEffect;
	private string _Str_AttackEffect;
	[XmlAttribute("Str_AttackEffect")]
	public string Str_AttackEffect
	{
		get {return _Str_AttackEffect; }
		set {_Str_AttackEffect = value; }
	}

	// f_AttackEffectDuration;
	private float _f_AttackEffectDuration;
	[XmlAttribute("f_AttackEffectDuration")]
	public float f_AttackEffectDuration
	{
		get {return _f_AttackEffectDuration; }
		set {_f_AttackEffectDuration = value; }
	}

	// Str_AutoSkillEffect;
	private string _Str_AutoSkillEffect;
	[XmlAttribute("Str_AutoSkillEffect")]
	public string Str_AutoSkillEffect
	{
		get {return _Str_AutoSkillEffect; }
		set {_Str_AutoSkillEffect = value; }
	}

	// f_AutoSkillEffectDuration;
	private float _f_AutoSkillEffectDuration;
	[XmlAttribute("f_AutoSkillEffectDuration")]
	public float f_AutoSkillEffectDuration
	{
		get {return _f_AutoSkillEffectDuration; }
		set {_f_AutoSkillEffectDuration = value; }
	}

	// Str_AttackDamageEffect;
	private string _Str_AttackDamageEffect;
	[XmlAttribute("Str_AttackDamageEffect")]
	public string Str_AttackDamageEffect
	{
		get {return _Str_AttackDamageEffect; }
		set {_Str_AttackDamageEffect = value; }
	}

	// f_AttackDamageEffectDuration;
	private float _f_AttackDamageEffectDuration;
	[XmlAttribute("f_AttackDamageEffectDuration")]
	public float f_AttackDamageEffectDuration
	{
		get {return _f_AttackDamageEffectDuration; }
		set {_f_AttackDamageEffectDuration = value; }
	}

	// Str_ActiveSkillStartEff;
	private string _Str_ActiveSkillStartEff;
	[XmlAttribute("Str_ActiveSkillStartEff")]
	public string Str_ActiveSkillStartEff
	{
		get {return _Str_ActiveSkillStartEff; }
		set {_Str_ActiveSkillStartEff = value; }
	}

	// f_ActiveSkillStartEffDuration;
	private float _f_ActiveSkillStartEffDuration;
	[XmlAttribute("f_ActiveSkillStartEffDuration")]
	public float f_ActiveSkillStartEffDuration
	{
		get {return _f_ActiveSkillStartEffDuration; }
		set {_f_ActiveSkillStartEffDuration = value; }
	}

	// Str_ActiveSkillAttEff;
	private string _Str_ActiveSkillAttEff;
	[XmlAttribute("Str_ActiveSkillAttEff")]
	public string Str_ActiveSkillAttEff
	{
		get {return _Str_ActiveSkillAttEff; }
		set {_Str_ActiveSkillAttEff = value; }
	}

	// f_ActiveSkillAttEff_Duration;
	private float _f_ActiveSkillAttEff_Duration;
	[XmlAttribute("f_ActiveSkillAttEff_Duration")]
	public float f_ActiveSkillAttEff_Duration
	{
		get {return _f_ActiveSkillAttEff_Duration; }
		set {_f_ActiveSkillAttEff_Duration = value; }
	}

}
 
public class XMLFighterEffectList
{	
	/// <summary>
	/// A TextAsset assigned here before Load is used as it is; only when this is null does Load
	/// fetch the default resource.
	/// </summary>
	public TextAsset						_XMLData				= null;	
	/// <summary>
	/// Stays null until Load succeeds, and every position-based getter dereferences it, so calling
	/// them earlier throws NullReferenceException.
	/// </summary>
	public XMLFighterEffectListData			_Data					= null;
	
	/// <summary>
	/// Filled by CreateDictionaryData from the same entity objects as _Data, so both views share
	/// rows; it is never cleared.
	/// </summary>
	public Dictionary<int,  XMLFighterEffectListDataSetEntity> _MapData = new Dictionary<int,  XMLFighterEffectListDataSetEntity>();

	public void Load()
	{
		// Resources.Load returns null when nothing exists at that path, and the as cast gives null
		// for an asset that is not a TextAsset.
		if (null == _XMLData) {
			_XMLData = Resources.Load("XML/XMLFighterEffectList") as TextAsset;			
		}
		
		// On a missing asset Load returns quietly, leaving _Data null and _MapData empty.
		if ( _XMLData == null )
		{
			return;
		}
		
		string xmlcode = _XMLData.text;
					
		// Malformed XML or an unparseable attribute makes Deserialize throw
		// InvalidOperationException, which is not caught here; _Data is then left unassigned and
		// the map is left unfilled.
		XmlSerializer xs = new XmlSerializer(typeof(XMLFighterEffectListData));
		StringReader reader = new StringReader(xmlcode);
		
		_Data = xs.Deserialize(reader) as XMLFighterEffectListData;	
	
		// Must come after _Data is assigned, because the map is built from its rows.
		CreateDictionaryData();
	}
	
	private void CreateDictionaryData()
	{
		foreach( XMLFighterEffectListDataSetEntity Entity in _Data.Data ) {
		 	// Dictionary.Add throws ArgumentException on a repeated key. Two rows with the same
		 	// i_FighterID, or a second Load on the same instance, therefore stop the build
		 	// partway, with the earlier rows already inserted.
		 	_MapData.Add( Entity.i_FighterID , Entity );
		}
	}
	
	public  XMLFighterEffectListDataSetEntity GetEntityDataByKey(int Key)
	{  
		XMLFighterEffectListDataSetEntity tmpP = null;
		// Gives null for an unknown ID. With rows for IDs 101 and 102, a call with 103 returns
		// null, so callers must check the result before use.
		if ( _MapData.TryGetValue(Key, out tmpP) ) return tmpP;
		return null;
	}

	public int GetSize()
	{
		return _Data.Data.Length;
	}
	
	public  XMLFighterEffectListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}
	
	/// <summary>
	/// Idx is a zero-based position in file order, not a fighter ID. Outside 0..GetSize()-1 the
	/// array access throws IndexOutOfRangeException, and every column getter below follows the same
	/// rule.
	/// </summary>
	public  XMLFighterEffectListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}
	
	public  int Geti_FighterID(int Idx)
	{
		return _Data.Data[Idx].i_FighterID;
	}
	
	public  string GetStr_Desc(int Idx)
	{
		return _Data.Data[Idx].Str_Desc;
	}
	
	public  string GetStr_CriticalDamageEffect(int Idx)
	{
		return _Data.Data[Idx].Str_CriticalDamageEffect;
	}
	
	public  float Getf_CriticalDamageEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_CriticalDamageEffectDuration;
	}
	
	public  string GetStr_DeadEffect(int Idx)
	{
		return _Data.Data[Idx].Str_DeadEffect;
	}
	
	public  float Getf_DeadEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_DeadEffectDuration;
	}
	
	public  string GetStr_AttackEffect(int Idx)
	{
		return _Data.Data[Idx].Str_AttackEffect;
	}
	
	public  float Getf_AttackEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_AttackEffectDuration;
	}
	
	public  string GetStr_AutoSkillEffect(int Idx)
	{
		return _Data.Data[Idx].Str_AutoSkillEffect;
	}
	
	public  float Getf_AutoSkillEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_AutoSkillEffectDuration;
	}
	
	public  string GetStr_AttackDamageEffect(int Idx)
	{
		return _Data.Data[Idx].Str_AttackDamageEffect;
	}
	
	public  float Getf_AttackDamageEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_AttackDamageEffectDuration;
	}
	
	public  string GetStr_ActiveSkillStartEff(int Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkillStartEff;
	}
	
	public  float Getf_ActiveSkillStartEffDuration(int Idx)
	{
		return _Data.Data[Idx].f_ActiveSkillStartEffDuration;
	}
	
	public  string GetStr_ActiveSkillAttEff(int Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkillAttEff;
	}
	
	public  float Getf_ActiveSkillAttEff_Duration(int Idx)
	{
		return _Data.Data[Idx].f_ActiveSkillAttEff_Duration;
	}
}
