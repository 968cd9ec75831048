/*
 * Loads a table of per-fighter display names, damage timing, sound names and projectile settings
 * from an XML text asset. It serves the rows in two ways: by fighter ID through a dictionary, or
 * by array position through one getter per column. Load must run before any getter. It finds the
 * asset, deserializes it with XmlSerializer into _Data, and then CreateDictionaryData indexes
 * every row by i_FighterID into _MapData. The entity class maps each XML attribute of a row onto
 * one property of the same name.
 */
using UnityEngine;

using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// One row of the table. XmlSerializer creates it with the public parameterless constructor and
/// fills it through the property setters, matching XML attributes by the exact string in each
/// XmlAttributeAttribute. A property can be renamed without touching the data. If an attribute
/// string is changed, that column is no longer read and silently keeps its default.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLFighterPrefabListDataSetEntity
{
    /// <summary>
    /// Backing fields for the properties below. An attribute that is absent from a row leaves its
    /// field at the type default: 0 for numbers, false for flags and null for strings.
    /// </summary>
    private Int32 _i_FighterID;
    private String _Str_IconName;
    private String _Str_Portrait_SpriteName;
    private String _Str_MainLobbyImg;
    private String _Str_Desc;
    private Int32 _i_Attack_DamageCount;
    private Single _f_Attack_DamageInterval;
    private Int32 _i_AutoSkill_DamageCount;
    private Single _f_AutoSkill_DamageInterval;
    private Int32 _i_ActiveSkill_DamageCount;
    private Single _f_ActiveSkill_DamageInterval;
    private String _Str_Att1Sound;
    private String _Str_AutoSkillSound;
    private String _Str_DamageSound;
    private String _Str_SkillStartSound;
    private Boolean _b_IsRangeAttack;
    private String _Str_Attack_Projectile;
    private Single _f_Attack_Projectile_Speed;
    private Boolean _b_IsRangeAutoSkill;
    private String _Str_AutoSkill_Projectile;
    private Single _f_AutoSkill_Projectile_Speed;
    private Boolean _b_IsRangeActiveSkill;
    private String _Str_ActiveSkill_ProjectileObject;
    private Single _f_ActiveSkill_Projectile_Speed;
    
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create each row. It does
    /// nothing, so every field keeps its default until the attributes are applied.
    /// </summary>
    public XMLFighterPrefabListDataSetEntity()
    {
    }
    
    /// <summary>
    /// Key column. CreateDictionaryData uses this value as the _MapData key, so two rows with the
    /// same value make Load throw.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("i_FighterID")]
    public Int32 i_FighterID
    {
        get
        {
            return _i_FighterID;
        }
        set
        {
            _i_FighterID = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_IconName")]
    public String Str_IconName
    {
        get
        {
            return _Str_IconName;
        }
        set
        {
            _Str_IconName = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_Portrait_SpriteName")]
    public String Str_Portrait_SpriteName
    {
        get
        {
            return _Str_Portrait_SpriteName;
        }
        set
        {
            _Str_Portrait_SpriteName = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_MainLobbyImg")]
    public String Str_MainLobbyImg
    {
        get
        {
            return _Str_MainLobbyImg;
        }
        set
        {
            _Str_MainLobbyImg = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_Desc")]
    public String Str_Desc
    {
        get
        {
            return _Str_Desc;
        }
        set
        {
            _Str_Desc = value;
        }
    }
    /// <summary>
    /// Attack, AutoSkill and ActiveSkill each have a count and an interval column. Single
    /// attributes are parsed in the culture-independent XML schema format, so "0.25" reads as a
    /// quarter, while "0,25" makes Deserialize throw.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("i_Attack_DamageCount")]
    public Int32 i_Attack_DamageCount
    {
        get
        {
            return _i_Attack_DamageCount;
        }
        set
        {
            _i_Attack_DamageCount = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Attack_DamageInterval")]
    public Single f_Attack_DamageInterval
    {
        get
        {
            return _f_Attack_DamageInterval;
        }
        set
        {
            _f_Attack_DamageInterval = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("i_AutoSkill_DamageCount")]
    public Int32 i_AutoSkill_DamageCount
    {
        get
        {
            return _i_AutoSkill_DamageCount;
        }
        set
        {
            _i_AutoSkill_DamageCount = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_AutoSkill_DamageInterval")]
    public Single f_AutoSkill_DamageInterval
    {
        get
        {
            return _f_AutoSkill_DamageInterval;
        }
        set
        {
            _f_AutoSkill_DamageInterval = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("i_ActiveSkill_DamageCount")]
    public Int32 i_ActiveSkill_DamageCount
    {
        get
        {
            return _i_ActiveSkill_DamageCount;
        }
        set
        {
            _i_ActiveSkill_DamageCount = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_ActiveSkill_DamageInterval")]
    public Single f_ActiveSkill_DamageInterval
    {
        get
        {
            return _f_ActiveSkill_DamageInterval;
        }
        set
        {
            _f_ActiveSkill_DamageInterval = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_Att1Sound")]
    public String Str_Att1Sound
    {
        get
        {
            return _Str_Att1Sound;
        }
        set
        {
            _Str_Att1Sound = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_AutoSkillSound")]
    public String Str_AutoSkillSound
    {
        get
        {
            return _Str_AutoSkillSound;
        }
        set
        {
            _Str_AutoSkillSound = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_DamageSound")]
    public String Str_DamageSound
    {
        get
        {
            return _Str_DamageSound;
        }
        set
        {
            _Str_DamageSound = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_SkillStartSound")]
    public String Str_SkillStartSound
    {
        get
        {
            return _Str_SkillStartSound;
        }
        set
        {
            _Str_SkillStartSound = value;
        }
    }
    /// <summary>
    /// Boolean attributes use the XML schema boolean form: "true", "false", "1" and "0" are
    /// accepted, and "True" makes Deserialize throw.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("b_IsRangeAttack")]
    public Boolean b_IsRangeAttack
    {
        get
        {
            return _b_IsRangeAttack;
        }
        set
        {
            _b_IsRangeAttack = value;
        }
    }
    /// <summary>
    /// Each attack kind has a flag, a projectile name and a speed. These are independent columns,
    /// and nothing here checks that a name or speed is present when the flag is set.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Str_Attack_Projectile")]
    public String Str_Attack_Projectile
    {
        get
        {
            return _Str_Attack_Projectile;
        }
        set
        {
            _Str_Attack_Projectile = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Attack_Projectile_Speed")]
    public Single f_Attack_Projectile_Speed
    {
        get
        {
            return _f_Attack_Projectile_Speed;
        }
        set
        {
            _f_Attack_Projectile_Speed = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("b_IsRangeAutoSkill")]
    public Boolean b_IsRangeAutoSkill
    {
        get
        {
            return _b_IsRangeAutoSkill;
        }
        set
        {
            _b_IsRangeAutoSkill = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_AutoSkill_Projectile")]
    public String Str_AutoSkill_Projectile
    {
        get
        {
            return _Str_AutoSkill_Projectile;
        }
        set
        {
            _Str_AutoSkill_Projectile = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_AutoSkill_Projectile_Speed")]
    public Single f_AutoSkill_Projectile_Speed
    {
        get
        {
            return _f_AutoSkill_Projectile_Speed;
        }
        set
        {
            _f_AutoSkill_Projectile_Speed = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("b_IsRangeActiveSkill")]
    public Boolean b_IsRangeActiveSkill
    {
        get
        {
            return _b_IsRangeActiveSkill;
        }
        set
        {
            _b_IsRangeActiveSkill = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_ActiveSkill_ProjectileObject")]
    public String Str_ActiveSkill_ProjectileObject
    {
        get
        {
            return _Str_ActiveSkill_ProjectileObject;
        }
        set
        {
            _Str_ActiveSkill_ProjectileObject = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_ActiveSkill_Projectile_Speed")]
    public Single f_ActiveSkill_Projectile_Speed
    {
        get
        {
            return _f_ActiveSkill_Projectile_Speed;
        }
        set
        {
            _f_ActiveSkill_Projectile_Speed = value;
        }
    }
}


/// <summary>
/// Holds one loaded table. It is a plain class rather than a component, so the caller creates it,
/// may assign _XMLData first, and calls Load once before using any getter.
/// </summary>
public class XMLFighterPrefabList
{
	/// <summary>
	/// Source asset. When it is left null, Load fills it from Resources at
	/// XML/XMLFighterPrefabList. A value assigned beforehand is used instead of that path.
	/// </summary>
	public TextAsset _XMLData;
	
	/// <summary>
	/// Deserialized table. It stays null until Load succeeds, so until then every index getter
	/// below throws NullReferenceException.
	/// </summary>
	public XMLFighterPrefabListData _Data;
	/// <summary>
	/// Fighter-ID index built by CreateDictionaryData. It is created empty with the object and is
	/// never cleared.
	/// </summary>
	public Dictionary<Int32, XMLFighterPrefabListDataSetEntity> _MapData = new Dictionary<Int32, XMLFighterPrefabListDataSetEntity>();
	
	//초기화
	public void Load()
	{
		// Resources.Load returns null for a path with no asset, and the as-cast also yields null
		// if the asset at that path is not a TextAsset.
		if(null == _XMLData)
		{
			_XMLData = Resources.Load("XML/XMLFighterPrefabList") as TextAsset;
		}
		
		// A missing asset ends Load with no exception or log. _Data stays null and _MapData stays
		// empty, so GetEntityDataByKey returns null for every key while the index getters throw.
		if(null == _XMLData)
		{
			return;
		}
		
		String text = _XMLData.text;
		
		XmlSerializer serializer = new XmlSerializer(typeof(XMLFighterPrefabListData));
		
		StringReader reader = new StringReader(text);
		// Malformed XML makes Deserialize throw before the assignment. _Data then keeps its
		// previous value and the dictionary is not built.
		_Data = serializer.Deserialize(reader) as XMLFighterPrefabListData;
		// Indexing has to come after deserialization because it walks _Data.Data. A second Load on
		// the same instance adds the same IDs again to the uncleared map, and Add throws.
		CreateDictionaryData();
	}
	
	private void CreateDictionaryData()
	{
		foreach (XMLFighterPrefabListDataSetEntity entity in _Data.Data)
		{
			// Dictionary.Add throws ArgumentException on a repeated ID, and rows added before that
			// point stay in the map. For example, rows with IDs 1, 2, 2 leave keys 1 and 2 in
			// _MapData, then Load throws on the third row.
			_MapData.Add(entity.i_FighterID, entity);
		}
	}
	
	public XMLFighterPrefabListDataSetEntity GetEntityDataByKey(Int32 Key)
	{
		XMLFighterPrefabListDataSetEntity entity = null;
		
		// Lookup by fighter ID. A missing key returns null instead of throwing, so callers must
		// check the result.
		if(_MapData.TryGetValue(Key, out entity))
		{
			return entity;
		}
		
		return null;
	}
	
	//You Can Use this Function Automation Func length To _Array[Idx].Get Data
	
	public Int32 GetSize()
	{
		// Row count. Valid Idx values for the getters below run from 0 to GetSize() - 1.
		return _Data.Data.Length;
	}
	
	public XMLFighterPrefabListDataSetEntity[] GetArray()
	{
		// Row array for iteration together with GetSize(). Like Get, it needs a successful Load
		// first.
		return _Data.Data;
	}

	public XMLFighterPrefabListDataSetEntity Get(Int32 Idx)
	{
		// An index out of range throws IndexOutOfRangeException. That includes any negative Idx,
		// or Idx 5 on a five-row table. There is no null fallback like the one in
		// GetEntityDataByKey.
		return _Data.Data[Idx];
	}
	
	/// <summary>
	/// Each per-column getter reads one property from the row at array position Idx, not from the
	/// row with that fighter ID. If the first row has ID 1001, Geti_FighterID(0) returns 1001,
	/// while GetEntityDataByKey(0) returns null unless some row has ID 0.
	/// </summary>
	public Int32 Geti_FighterID(Int32 Idx)
	{
		return _Data.Data[Idx].i_FighterID;
	}
	
	public String GetStr_IconName(Int32 Idx)
	{
		return _Data.Data[Idx].Str_IconName;
	}
	
	public String GetStr_Portrait_SpriteName(Int32 Idx)
	{
		return _Data.Data[Idx].Str_Portrait_SpriteName;
	}
	
	public String GetStr_MainLobbyImg(Int32 Idx)
	{
		return _Data.Data[Idx].Str_MainLobbyImg;
	}
	
	public String GetStr_Desc(Int32 Idx)
	{
		return _Data.Data[Idx].Str_Desc;
	}
	
	public Int32 Geti_Attack_DamageCount(Int32 Idx)
	{
		return _Data.Data[Idx].i_Attack_DamageCount;
	}
	
	public Single Getf_Attack_DamageInterval(Int32 Idx)
	{
		return _Data.Data[Idx].f_Attack_DamageInterval;
	}
	
	public Int32 Geti_AutoSkill_DamageCount(Int32 Idx)
	{
		return _Data.Data[Idx].i_AutoSkill_DamageCount;
	}
	
	public Single Getf_AutoSkill_DamageInterval(Int32 Idx)
	{
		return _Data.Data[Idx].f_AutoSkill_DamageInterval;
	}
	
	public Int32 Geti_ActiveSkill_DamageCount(Int32 Idx)
	{
		return _Data.Data[Idx].i_ActiveSkill_DamageCount;
	}
	
	public Single Getf_ActiveSkill_DamageInterval(Int32 Idx)
	{
		return _Data.Data[Idx].f_ActiveSkill_DamageInterval;
	}
	
	/// <summary>
	/// Sound columns come back as the stored strings. A row without the attribute gives null.
	/// </summary>
	public String GetStr_Att1Sound(Int32 Idx)
	{
		return _Data.Data[Idx].Str_Att1Sound;
	}
	
	public String GetStr_AutoSkillSound(Int32 Idx)
	{
		return _Data.Data[Idx].Str_AutoSkillSound;
	}
	
	public String GetStr_DamageSound(Int32 Idx)
	{
		return _Data.Data[Idx].Str_DamageSound;
	}
	
	public String GetStr_SkillStartSound(Int32 Idx)
	{
		return _Data.Data[Idx].Str_SkillStartSound;
	}
	
	public Boolean Getb_IsRangeAttack(Int32 Idx)
	{
		return _Data.Data[Idx].b_IsRangeAttack;
	}
	
	/// <summary>
	/// The projectile name is returned as stored. Its speed and flag have their own getters at the
	/// same Idx.
	/// </summary>
	public String GetStr_Attack_Projectile(Int32 Idx)
	{
		return _Data.Data[Idx].Str_Attack_Projectile;
	}
	
	public Single Getf_Attack_Projectile_Speed(Int32 Idx)
	{
		return _Data.Data[Idx].f_Attack_Projectile_Speed;
	}
	
	public Boolean Getb_IsRangeAutoSkill(Int32 Idx)
	{
		return _Data.Data[Idx].b_IsRangeAutoSkill;
	}
	
	public String GetStr_AutoSkill_Projectile(Int32 Idx)
	{
		return _Data.Data[Idx].Str_AutoSkill_Projectile;
	}
	
	public Single Getf_AutoSkill_Projectile_Speed(Int32 Idx)
	{
		return _Data.Data[Idx].f_AutoSkill_Projectile_Speed;
	}
	
	public Boolean Getb_IsRangeActiveSkill(Int32 Idx)
	{
		return _Data.Data[Idx].b_IsRangeActiveSkill;
	}
	
	public String GetStr_ActiveSkill_ProjectileObject(Int32 Idx)
	{
		return _Data.Data[Idx].Str_ActiveSkill_ProjectileObject;
	}
	
	/// <summary>
	/// Last column getter. It has the same Idx range and Load precondition as Get.
	/// </summary>
	public Single Getf_ActiveSkill_Projectile_Speed(Int32 Idx)
	{
		return _Data.Data[Idx].f_ActiveSkill_Projectile_Speed;
	}
}
