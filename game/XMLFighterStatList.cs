/*
 * Loads the fighter stat table from an XML text asset and serves its rows by fighter ID or by
 * array position. XMLFighterStatListData is the deserialization container. XmlSerializer reads the
 * Fields element under a Data root and builds one entity per DataSet child, with each attribute
 * filling the property of the same name. XMLFighterStatList.Load finds the asset and deserializes
 * it into _Data, and CreateDictionaryData then indexes every row by i_FighterID into _MapData. The
 * container keeps its rows in a private list and returns a fresh array copy on every read of Data,
 * so each index getter pays for a full copy.
 */
using UnityEngine;

using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;


/// <summary>
/// The root element must be named Data, or Deserialize throws InvalidOperationException.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLFighterStatListData
{
    /// <summary>
    /// Rows in the order they were set. The list starts empty, so a document with no DataSet rows
    /// gives GetSize() of 0 rather than a null array.
    /// </summary>
    private List<XMLFighterStatListDataSetEntity> _Row = new List<XMLFighterStatListDataSetEntity>();
    
    [System.Xml.Serialization.XmlArrayAttribute("Fields")]
    [System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
    public XMLFighterStatListDataSetEntity[] Data
    {
        get
        {
            // ToArray copies the list into a new array on every read. A loop calling Get(i) over
            // 50 rows therefore builds 50 arrays of 50 references each. Changing elements of a
            // returned array never changes _Row, but the entity objects themselves are shared.
            return _Row.ToArray();
        }
        set
        {
            // The setter copies the given array into a new list, so later changes to that array do
            // not reach _Row. A null value makes the List constructor throw ArgumentNullException.
            _Row = new List<XMLFighterStatListDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One fighter's stats. This XmlRoot names the element only when an entity is serialized on its
/// own; inside the table, the element name comes from the XmlArrayItem on Data.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLFighterStatListDataSetEntity
{
    /// <summary>
    /// Backing fields for the properties below. A missing attribute leaves 0 for numbers and null
    /// for strings.
    /// </summary>
    private Int32 _i_FighterID;
    private String _Str_NameK;
    private String _Str_NameE;
    private String _Str_NameC;
    private String _Str_Job;
    private Int32 _i_Exp;
    private Single _f_ScorePoint;
    private Single _f_ScoreKillPoint;
    private Single _f_Power;
    private Single _f_Intelligence;
    private Single _f_Agility;
    private Single _f_Health;
    private Single _f_Mental;
    private Single _f_Speed;
    private Single _f_HP;
    private Single _f_AP;
    private Single _f_MoveSpeed;
    private Single _f_Physic_Attack_Min;
    private Single _f_Physic_Attack_Max;
    private Single _f_Magic_Attack_Min;
    private Single _f_Magic_Attack_Max;
    private Single _f_Physic_Defense;
    private Single _f_PhysicCriticalRate;
    private Single _f_Magic_Defense;
    private Single _f_MagicCriticalRate;
    private Single _f_PhysicDodgeDrop;
    private Single _f_MagicDodgeDrop;
    private Single _f_PhysicDamageDrop;
    private Single _f_MagicDamageDrop;
    private Single _f_PhysicHit;
    private Single _f_MagicHit;
    private Single _f_Normalcost;
    private Single _f_Autocost;
    private Single _f_Activelcost;
    private Byte _by_AutoCoolTurn;
    private Int32 _i_AutoActivateRate;
    private Byte _by_NormalAttack_SkillID;
    private Byte _by_AutoSkillID;
    private Byte _by_ActiveSkillID;
    private Byte _by_PassiveSkillID;
    
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor to create each row before it
    /// applies the attributes.
    /// </summary>
    public XMLFighterStatListDataSetEntity()
    {
    }
    
    /// <summary>
    /// Key column. CreateDictionaryData uses it as the _MapData key, so duplicate values make Load
    /// throw.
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
    /// <summary>
    /// The three name columns are separate attributes. Each is null when its attribute is missing,
    /// and none falls back to another.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("Str_NameK")]
    public String Str_NameK
    {
        get
        {
            return _Str_NameK;
        }
        set
        {
            _Str_NameK = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_NameE")]
    public String Str_NameE
    {
        get
        {
            return _Str_NameE;
        }
        set
        {
            _Str_NameE = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_NameC")]
    public String Str_NameC
    {
        get
        {
            return _Str_NameC;
        }
        set
        {
            _Str_NameC = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("Str_Job")]
    public String Str_Job
    {
        get
        {
            return _Str_Job;
        }
        set
        {
            _Str_Job = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("i_Exp")]
    public Int32 i_Exp
    {
        get
        {
            return _i_Exp;
        }
        set
        {
            _i_Exp = value;
        }
    }
    /// <summary>
    /// Single attributes are parsed in the culture-independent XML schema format, so "1.5" is
    /// accepted and "1,5" makes Deserialize throw for the whole table.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("f_ScorePoint")]
    public Single f_ScorePoint
    {
        get
        {
            return _f_ScorePoint;
        }
        set
        {
            _f_ScorePoint = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_ScoreKillPoint")]
    public Single f_ScoreKillPoint
    {
        get
        {
            return _f_ScoreKillPoint;
        }
        set
        {
            _f_ScoreKillPoint = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Power")]
    public Single f_Power
    {
        get
        {
            return _f_Power;
        }
        set
        {
            _f_Power = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Intelligence")]
    public Single f_Intelligence
    {
        get
        {
            return _f_Intelligence;
        }
        set
        {
            _f_Intelligence = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Agility")]
    public Single f_Agility
    {
        get
        {
            return _f_Agility;
        }
        set
        {
            _f_Agility = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Health")]
    public Single f_Health
    {
        get
        {
            return _f_Health;
        }
        set
        {
            _f_Health = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Mental")]
    public Single f_Mental
    {
        get
        {
            return _f_Mental;
        }
        set
        {
            _f_Mental = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Speed")]
    public Single f_Speed
    {
        get
        {
            return _f_Speed;
        }
        set
        {
            _f_Speed = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_HP")]
    public Single f_HP
    {
        get
        {
            return _f_HP;
        }
        set
        {
            _f_HP = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_AP")]
    public Single f_AP
    {
        get
        {
            return _f_AP;
        }
        set
        {
            _f_AP = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_MoveSpeed")]
    public Single f_MoveSpeed
    {
        get
        {
            return _f_MoveSpeed;
        }
        set
        {
            _f_MoveSpeed = value;
        }
    }
    /// <summary>
    /// Min and max are separate columns, and nothing here checks their order. A row with min 30 and
    /// max 20 loads exactly as written.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("f_Physic_Attack_Min")]
    public Single f_Physic_Attack_Min
    {
        get
        {
            return _f_Physic_Attack_Min;
        }
        set
        {
            _f_Physic_Attack_Min = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Physic_Attack_Max")]
    public Single f_Physic_Attack_Max
    {
        get
        {
            return _f_Physic_Attack_Max;
        }
        set
        {
            _f_Physic_Attack_Max = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Magic_Attack_Min")]
    public Single f_Magic_Attack_Min
    {
        get
        {
            return _f_Magic_Attack_Min;
        }
        set
        {
            _f_Magic_Attack_Min = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Magic_Attack_Max")]
    public Single f_Magic_Attack_Max
    {
        get
        {
            return _f_Magic_Attack_Max;
        }
        set
        {
            _f_Magic_Attack_Max = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Physic_Defense")]
    public Single f_Physic_Defense
    {
        get
        {
            return _f_Physic_Defense;
        }
        set
        {
            _f_Physic_Defense = value;
        }
    }
    /// <summary>
    /// Rate, dodge, damage-drop and hit columns are plain Singles with no range enforced. Whatever
    /// scale the data uses passes through unchanged.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("f_PhysicCriticalRate")]
    public Single f_PhysicCriticalRate
    {
        get
        {
            return _f_PhysicCriticalRate;
        }
        set
        {
            _f_PhysicCriticalRate = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Magic_Defense")]
    public Single f_Magic_Defense
    {
        get
        {
            return _f_Magic_Defense;
        }
        set
        {
            _f_Magic_Defense = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_MagicCriticalRate")]
    public Single f_MagicCriticalRate
    {
        get
        {
            return _f_MagicCriticalRate;
        }
        set
        {
            _f_MagicCriticalRate = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_PhysicDodgeDrop")]
    public Single f_PhysicDodgeDrop
    {
        get
        {
            return _f_PhysicDodgeDrop;
        }
        set
        {
            _f_PhysicDodgeDrop = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_MagicDodgeDrop")]
    public Single f_MagicDodgeDrop
    {
        get
        {
            return _f_MagicDodgeDrop;
        }
        set
        {
            _f_MagicDodgeDrop = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_PhysicDamageDrop")]
    public Single f_PhysicDamageDrop
    {
        get
        {
            return _f_PhysicDamageDrop;
        }
        set
        {
            _f_PhysicDamageDrop = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_MagicDamageDrop")]
    public Single f_MagicDamageDrop
    {
        get
        {
            return _f_MagicDamageDrop;
        }
        set
        {
            _f_MagicDamageDrop = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_PhysicHit")]
    public Single f_PhysicHit
    {
        get
        {
            return _f_PhysicHit;
        }
        set
        {
            _f_PhysicHit = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_MagicHit")]
    public Single f_MagicHit
    {
        get
        {
            return _f_MagicHit;
        }
        set
        {
            _f_MagicHit = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Normalcost")]
    public Single f_Normalcost
    {
        get
        {
            return _f_Normalcost;
        }
        set
        {
            _f_Normalcost = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Autocost")]
    public Single f_Autocost
    {
        get
        {
            return _f_Autocost;
        }
        set
        {
            _f_Autocost = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("f_Activelcost")]
    public Single f_Activelcost
    {
        get
        {
            return _f_Activelcost;
        }
        set
        {
            _f_Activelcost = value;
        }
    }
    /// <summary>
    /// Byte columns accept only whole numbers from 0 to 255. A value such as 256, -1 or 1.5 makes
    /// Deserialize throw, and the whole table fails to load.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("by_AutoCoolTurn")]
    public Byte by_AutoCoolTurn
    {
        get
        {
            return _by_AutoCoolTurn;
        }
        set
        {
            _by_AutoCoolTurn = value;
        }
    }
    /// <summary>
    /// Unlike the Byte columns around it, this column is Int32, so it can hold negative values and
    /// values above 255.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("i_AutoActivateRate")]
    public Int32 i_AutoActivateRate
    {
        get
        {
            return _i_AutoActivateRate;
        }
        set
        {
            _i_AutoActivateRate = value;
        }
    }
    /// <summary>
    /// The four skill ID columns have the same Byte limit of 0 to 255. A missing attribute reads as
    /// 0.
    /// </summary>
    [System.Xml.Serialization.XmlAttributeAttribute("by_NormalAttack_SkillID")]
    public Byte by_NormalAttack_SkillID
    {
        get
        {
            return _by_NormalAttack_SkillID;
        }
        set
        {
            _by_NormalAttack_SkillID = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("by_AutoSkillID")]
    public Byte by_AutoSkillID
    {
        get
        {
            return _by_AutoSkillID;
        }
        set
        {
            _by_AutoSkillID = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("by_ActiveSkillID")]
    public Byte by_ActiveSkillID
    {
        get
        {
            return _by_ActiveSkillID;
        }
        set
        {
            _by_ActiveSkillID = value;
        }
    }
    [System.Xml.Serialization.XmlAttributeAttribute("by_PassiveSkillID")]
    public Byte by_PassiveSkillID
    {
        get
        {
            return _by_PassiveSkillID;
        }
        set
        {
            _by_PassiveSkillID = value;
        }
    }
}


/// <summary>
/// Holds one loaded stat table. The caller creates it, may assign _XMLData first, and calls Load
/// once before using any getter.
/// </summary>
public class XMLFighterStatList
{
	/// <summary>
	/// Source asset. When it is left null, Load fills it from Resources at XML/XMLFighterStatList.
	/// </summary>
	public TextAsset _XMLData;
	
	/// <summary>
	/// Container filled by Load. It stays null until deserialization succeeds, and the index
	/// getters throw NullReferenceException before then.
	/// </summary>
	public XMLFighterStatListData _Data;
	/// <summary>
	/// Fighter-ID index. It is created empty with the object and is never cleared, so a second Load
	/// adds the same IDs again and throws.
	/// </summary>
	public Dictionary<Int32, XMLFighterStatListDataSetEntity> _MapData = new Dictionary<Int32, XMLFighterStatListDataSetEntity>();
	
	//초기화
	public void Load()
	{
		if(null == _XMLData)
		{
			// Runs only when no asset was assigned beforehand. Resources.Load gives null for a
			// missing path, and the as-cast gives null for a non-text asset.
			_XMLData = Resources.Load("XML/XMLFighterStatList") as TextAsset;
		}
		
		if(null == _XMLData)
		{
			// A missing asset returns with no error. _Data stays null and _MapData stays empty, so
			// key lookups return null while index getters throw.
			return;
		}
		
		String text = _XMLData.text;
		        
		// The serializer reads the attribute layout from the container and entity types. A root
		// element other than Data, or a badly formed attribute value, makes Deserialize throw.
		XmlSerializer serializer = new XmlSerializer(typeof(XMLFighterStatListData));
		
		StringReader reader = new StringReader(text);
		// If Deserialize throws, this assignment does not happen and _Data keeps its previous
		// value.
		_Data = serializer.Deserialize(reader) as XMLFighterStatListData;
		// Indexing has to follow deserialization because it walks _Data.Data.
		CreateDictionaryData();
	}
	
	private void CreateDictionaryData()
	{
		// Reading Data here makes one array copy, and the loop then walks that snapshot.
		foreach (XMLFighterStatListDataSetEntity entity in _Data.Data)
		{
			// Add throws ArgumentException on a repeated fighter ID, and rows indexed before it
			// stay in the map. For example, rows with IDs 7, 8, 7 leave keys 7 and 8, then Load
			// throws.
			_MapData.Add(entity.i_FighterID, entity);
		}
	}
	
	public XMLFighterStatListDataSetEntity GetEntityDataByKey(Int32 Key)
	{
		XMLFighterStatListDataSetEntity entity = null;
		
		// A missing key returns null instead of throwing, so callers must check the result.
		if(_MapData.TryGetValue(Key, out entity))
		{
			return entity;
		}
		
		return null;
	}
	
	//You Can Use this Function Automation Func length To _Array[Idx].Get Data
	
	public Int32 GetSize()
	{
		// Copies the whole row list through the Data getter just to read its length.
		return _Data.Data.Length;
	}
	
	public XMLFighterStatListDataSetEntity[] GetArray()
	{
		// Returns a new array on every call. Caching it once before a loop avoids one copy per
		// access, and reordering it does not reorder the table.
		return _Data.Data;
	}

	public XMLFighterStatListDataSetEntity Get(Int32 Idx)
	{
		// Copies the full row array and then indexes it. An Idx that is negative or not below
		// GetSize() throws IndexOutOfRangeException after the copy.
		return _Data.Data[Idx];
	}
	
	/// <summary>
	/// Each column getter copies the row array and then reads one property of row Idx, which is an
	/// array position, not a fighter ID. Reading 40 columns of one row in a 100-row table this way
	/// builds 40 arrays of 100 entries. Fetching the entity once with Get or GetEntityDataByKey
	/// reads all of them from one object.
	/// </summary>
	public Int32 Geti_FighterID(Int32 Idx)
	{
		return _Data.Data[Idx].i_FighterID;
	}
	
	/// <summary>
	/// Returns the stored string, or null when the row has no such attribute.
	/// </summary>
	public String GetStr_NameK(Int32 Idx)
	{
		return _Data.Data[Idx].Str_NameK;
	}
	
	public String GetStr_NameE(Int32 Idx)
	{
		return _Data.Data[Idx].Str_NameE;
	}
	
	public String GetStr_NameC(Int32 Idx)
	{
		return _Data.Data[Idx].Str_NameC;
	}
	
	public String GetStr_Job(Int32 Idx)
	{
		return _Data.Data[Idx].Str_Job;
	}
	
	public Int32 Geti_Exp(Int32 Idx)
	{
		return _Data.Data[Idx].i_Exp;
	}
	
	public Single Getf_ScorePoint(Int32 Idx)
	{
		return _Data.Data[Idx].f_ScorePoint;
	}
	
	public Single Getf_ScoreKillPoint(Int32 Idx)
	{
		return _Data.Data[Idx].f_ScoreKillPoint;
	}
	
	public Single Getf_Power(Int32 Idx)
	{
		return _Data.Data[Idx].f_Power;
	}
	
	public Single Getf_Intelligence(Int32 Idx)
	{
		return _Data.Data[Idx].f_Intelligence;
	}
	
	public Single Getf_Agility(Int32 Idx)
	{
		return _Data.Data[Idx].f_Agility;
	}
	
	public Single Getf_Health(Int32 Idx)
	{
		return _Data.Data[Idx].f_Health;
	}
	
	public Single Getf_Mental(Int32 Idx)
	{
		return _Data.Data[Idx].f_Mental;
	}
	
	public Single Getf_Speed(Int32 Idx)
	{
		return _Data.Data[Idx].f_Speed;
	}
	
	/// <summary>
	/// Numeric columns come back exactly as parsed. Nothing here applies scaling, clamping or
	/// level-based adjustment.
	/// </summary>
	public Single Getf_HP(Int32 Idx)
	{
		return _Data.Data[Idx].f_HP;
	}
	
	public Single Getf_AP(Int32 Idx)
	{
		return _Data.Data[Idx].f_AP;
	}
	
	public Single Getf_MoveSpeed(Int32 Idx)
	{
		return _Data.Data[Idx].f_MoveSpeed;
	}
	
	public Single Getf_Physic_Attack_Min(Int32 Idx)
	{
		return _Data.Data[Idx].f_Physic_Attack_Min;
	}
	
	public Single Getf_Physic_Attack_Max(Int32 Idx)
	{
		return _Data.Data[Idx].f_Physic_Attack_Max;
	}
	
	public Single Getf_Magic_Attack_Min(Int32 Idx)
	{
		return _Data.Data[Idx].f_Magic_Attack_Min;
	}
	
	public Single Getf_Magic_Attack_Max(Int32 Idx)
	{
		return _Data.Data[Idx].f_Magic_Attack_Max;
	}
	
	public Single Getf_Physic_Defense(Int32 Idx)
	{
		return _Data.Data[Idx].f_Physic_Defense;
	}
	
	public Single Getf_PhysicCriticalRate(Int32 Idx)
	{
		return _Data.Data[Idx].f_PhysicCriticalRate;
	}
	
	public Single Getf_Magic_Defense(Int32 Idx)
	{
		return _Data.Data[Idx].f_Magic_Defense;
	}
	
	public Single Getf_MagicCriticalRate(Int32 Idx)
	{
		return _Data.Data[Idx].f_MagicCriticalRate;
	}
	
	public Single Getf_PhysicDodgeDrop(Int32 Idx)
	{
		return _Data.Data[Idx].f_PhysicDodgeDrop;
	}
	
	public Single Getf_MagicDodgeDrop(Int32 Idx)
	{
		return _Data.Data[Idx].f_MagicDodgeDrop;
	}
	
	public Single Getf_PhysicDamageDrop(Int32 Idx)
	{
		return _Data.Data[Idx].f_PhysicDamageDrop;
	}
	
	public Single Getf_MagicDamageDrop(Int32 Idx)
	{
		return _Data.Data[Idx].f_MagicDamageDrop;
	}
	
	public Single Getf_PhysicHit(Int32 Idx)
	{
		return _Data.Data[Idx].f_PhysicHit;
	}
	
	public Single Getf_MagicHit(Int32 Idx)
	{
		return _Data.Data[Idx].f_MagicHit;
	}
	
	public Single Getf_Normalcost(Int32 Idx)
	{
		return _Data.Data[Idx].f_Normalcost;
	}
	
	public Single Getf_Autocost(Int32 Idx)
	{
		return _Data.Data[Idx].f_Autocost;
	}
	
	public Single Getf_Activelcost(Int32 Idx)
	{
		return _Data.Data[Idx].f_Activelcost;
	}
	
	/// <summary>
	/// Returns the parsed Byte, 0 to 255, or 0 when the row had no such attribute.
	/// </summary>
	public Byte Getby_AutoCoolTurn(Int32 Idx)
	{
		return _Data.Data[Idx].by_AutoCoolTurn;
	}
	
	public Int32 Geti_AutoActivateRate(Int32 Idx)
	{
		return _Data.Data[Idx].i_AutoActivateRate;
	}
	
	public Byte Getby_NormalAttack_SkillID(Int32 Idx)
	{
		return _Data.Data[Idx].by_NormalAttack_SkillID;
	}
	
	public Byte Getby_AutoSkillID(Int32 Idx)
	{
		return _Data.Data[Idx].by_AutoSkillID;
	}
	
	public Byte Getby_ActiveSkillID(Int32 Idx)
	{
		return _Data.Data[Idx].by_ActiveSkillID;
	}
	
	public Byte Getby_PassiveSkillID(Int32 Idx)
	{
		// Last column getter. It has the same Idx range, Load precondition and per-call array copy
		// as Get.
		return _Data.Data[Idx].by_PassiveSkillID;
	}
}
