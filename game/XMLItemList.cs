/*
 * Loads the item table from an XML text asset into objects and serves it two ways: by position in
 * the parsed array, and by each row's i_ID through a dictionary. XMLItemListDataSetEntity holds
 * one row, with every column bound to an XML attribute of the same name. XmlSerializer fills these
 * rows through the public properties when XMLItemList.Load parses the text into an
 * XMLItemListData. Load must run first: it fills _Data and then builds _MapData from it, and every
 * other method of XMLItemList reads one of those two. The index-based Get* methods each return a
 * single column of the row at that position.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the item table. XmlSerializer uses the public parameterless constructor the compiler
/// supplies and the public read-write properties. An attribute absent from a row leaves its field
/// at the default, so a missing int reads 0, a missing float 0f and a missing string null.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLItemListDataSetEntity
{
    /// <summary>
    /// Backing fields, one per property below; within this class only the property setters write
    /// them.
    /// </summary>
    private int _i_ID;
    private int _i_GroupID;
    private int _i_EnchantLv;
    private string _Str_NameE;
    private string _Str_NameK;
    private string _Str_NameC;
    private string _Str_DescE;
    private string _Str_DescK;
    private string _Str_DescC;
    private string _Str_Type_NameE;
    private string _Str_Type_NameK;
    private string _Str_Type_NameC;
    private int _i_Price;
    private int _i_EnchantCost;
    private string _Str_IconSprite;
    private int _i_EquipTy;
    /// <summary>
    /// From here the fields come in six numbered slots with the same layout: three description
    /// strings with suffixes E, K and C, three int codes named skill, target and buff type, and
    /// three floats f_OptValN_1 to f_OptValN_3, where N is the slot number.
    /// </summary>
    private string _Str_OptDescE1;
    private string _Str_OptDescK1;
    private string _Str_OptDescC1;
    private int _i_OptSkillTy1;
    private int _i_OptTargetTy1;
    private int _i_OptBuffTy1;
    private float _f_OptVal1_1;
    private float _f_OptVal1_2;
    private float _f_OptVal1_3;
    private string _Str_OptDescE2;
    private string _Str_OptDescK2;
    private string _Str_OptDescC2;
    private int _i_OptSkillTy2;
    private int _i_OptTargetTy2;
    private int _i_OptBuffTy2;
    private float _f_OptVal2_1;
    private float _f_OptVal2_2;
    private float _f_OptVal2_3;
    private string _Str_OptDescE3;
    private string _Str_OptDescK3;
    private string _Str_OptDescC3;
    private int _i_OptSkillTy3;
    private int _i_OptTargetTy3;
    private int _i_OptBuffTy3;
    private float _f_OptVal3_1;
    private float _f_OptVal3_2;
    private float _f_OptVal3_3;
    private string _Str_OptDescE4;
    private string _Str_OptDescK4;
    private string _Str_OptDescC4;
    private int _i_OptSkillTy4;
    private int _i_OptTargetTy4;
    private int _i_OptBuffTy4;
    private float _f_OptVal4_1;
    private float _f_OptVal4_2;
    private float _f_OptVal4_3;
    private string _Str_OptDescE5;
    private string _Str_OptDescK5;
    private string _Str_OptDescC5;
    private int _i_OptSkillTy5;
    private int _i_OptTargetTy5;
    private int _i_OptBuffTy5;
    private float _f_OptVal5_1;
    private float _f_OptVal5_2;
    private float _f_OptVal5_3;
    private string _Str_OptDescE6;
    private string _Str_OptDescK6;
    private string _Str_OptDescC6;
    private int _i_OptSkillTy6;
    private int _i_OptTargetTy6;
    private int _i_OptBuffTy6;
    private float _f_OptVal6_1;
    private float _f_OptVal6_2;
    private float _f_OptVal6_3;

    /// <summary>
    /// i_ID is the key XMLItemList uses for _MapData, so each row in the file needs a distinct
    /// value; two rows with the same i_ID make CreateDictionaryData throw.
    /// </summary>
    [XmlAttribute("i_ID")]
	public int i_ID
	{
        get
		{
			return _i_ID;
		}

		set
		{
			_i_ID = value;
		}
	}

    /// <summary>
    /// Int columns must hold valid integer text; a value such as "abc" makes Deserialize throw
    /// InvalidOperationException instead of falling back to 0.
    /// </summary>
    [XmlAttribute("i_GroupID")]
	public int i_GroupID
	{
        get
		{
			return _i_GroupID;
		}

		set
		{
			_i_GroupID = value;
		}
	}

    [XmlAttribute("i_EnchantLv")]
	public int i_EnchantLv
	{
        get
		{
			return _i_EnchantLv;
		}

		set
		{
			_i_EnchantLv = value;
		}
	}

    /// <summary>
    /// The E, K and C strings are read independently; a row may set one and omit the others, which
    /// then stay null.
    /// </summary>
    [XmlAttribute("Str_NameE")]
	public string Str_NameE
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

    [XmlAttribute("Str_NameK")]
	public string Str_NameK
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

    [XmlAttribute("Str_NameC")]
	public string Str_NameC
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

    [XmlAttribute("Str_DescE")]
	public string Str_DescE
	{
        get
		{
			return _Str_DescE;
		}

		set
		{
			_Str_DescE = value;
		}
	}

    [XmlAttribute("Str_DescK")]
	public string Str_DescK
	{
        get
		{
			return _Str_DescK;
		}

		set
		{
			_Str_DescK = value;
		}
	}

    [XmlAttribute("Str_DescC")]
	public string Str_DescC
	{
        get
		{
			return _Str_DescC;
		}

		set
		{
			_Str_DescC = value;
		}
	}

    [XmlAttribute("Str_Type_NameE")]
	public string Str_Type_NameE
	{
        get
		{
			return _Str_Type_NameE;
		}

		set
		{
			_Str_Type_NameE = value;
		}
	}

    [XmlAttribute("Str_Type_NameK")]
	public string Str_Type_NameK
	{
        get
		{
			return _Str_Type_NameK;
		}

		set
		{
			_Str_Type_NameK = value;
		}
	}

    [XmlAttribute("Str_Type_NameC")]
	public string Str_Type_NameC
	{
        get
		{
			return _Str_Type_NameC;
		}

		set
		{
			_Str_Type_NameC = value;
		}
	}

    [XmlAttribute("i_Price")]
	public int i_Price
	{
        get
		{
			return _i_Price;
		}

		set
		{
			_i_Price = value;
		}
	}

    [XmlAttribute("i_EnchantCost")]
	public int i_EnchantCost
	{
        get
		{
			return _i_EnchantCost;
		}

		set
		{
			_i_EnchantCost = value;
		}
	}

    /// <summary>
    /// Only the sprite name text is stored; nothing in this class resolves it to a sprite.
    /// </summary>
    [XmlAttribute("Str_IconSprite")]
	public string Str_IconSprite
	{
        get
		{
			return _Str_IconSprite;
		}

		set
		{
			_Str_IconSprite = value;
		}
	}

    [XmlAttribute("i_EquipTy")]
	public int i_EquipTy
	{
        get
		{
			return _i_EquipTy;
		}

		set
		{
			_i_EquipTy = value;
		}
	}

    /// <summary>
    /// First of the six option slots; a row that leaves a slot out gets null descriptions and zero
    /// numbers there, since absent attributes are never written.
    /// </summary>
    [XmlAttribute("Str_OptDescE1")]
	public string Str_OptDescE1
	{
        get
		{
			return _Str_OptDescE1;
		}

		set
		{
			_Str_OptDescE1 = value;
		}
	}

    [XmlAttribute("Str_OptDescK1")]
	public string Str_OptDescK1
	{
        get
		{
			return _Str_OptDescK1;
		}

		set
		{
			_Str_OptDescK1 = value;
		}
	}

    [XmlAttribute("Str_OptDescC1")]
	public string Str_OptDescC1
	{
        get
		{
			return _Str_OptDescC1;
		}

		set
		{
			_Str_OptDescC1 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy1")]
	public int i_OptSkillTy1
	{
        get
		{
			return _i_OptSkillTy1;
		}

		set
		{
			_i_OptSkillTy1 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy1")]
	public int i_OptTargetTy1
	{
        get
		{
			return _i_OptTargetTy1;
		}

		set
		{
			_i_OptTargetTy1 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy1")]
	public int i_OptBuffTy1
	{
        get
		{
			return _i_OptBuffTy1;
		}

		set
		{
			_i_OptBuffTy1 = value;
		}
	}

    /// <summary>
    /// Float columns are parsed by XmlSerializer through XmlConvert, which is culture-invariant, so
    /// the XML must use a dot as the decimal separator; f_OptVal1_1="1.5" reads 1.5f on any device
    /// locale.
    /// </summary>
    [XmlAttribute("f_OptVal1_1")]
	public float f_OptVal1_1
	{
        get
		{
			return _f_OptVal1_1;
		}

		set
		{
			_f_OptVal1_1 = value;
		}
	}

    [XmlAttribute("f_OptVal1_2")]
	public float f_OptVal1_2
	{
        get
		{
			return _f_OptVal1_2;
		}

		set
		{
			_f_OptVal1_2 = value;
		}
	}

    [XmlAttribute("f_OptVal1_3")]
	public float f_OptVal1_3
	{
        get
		{
			return _f_OptVal1_3;
		}

		set
		{
			_f_OptVal1_3 = value;
		}
	}

    /// <summary>
    /// Slot 2 repeats slot 1 field for field. Binding goes by the XmlAttribute string, not the
    /// property name, so renaming a property while keeping its attribute string still reads the
    /// same column.
    /// </summary>
    [XmlAttribute("Str_OptDescE2")]
	public string Str_OptDescE2
	{
        get
		{
			return _Str_OptDescE2;
		}

		set
		{
			_Str_OptDescE2 = value;
		}
	}

    [XmlAttribute("Str_OptDescK2")]
	public string Str_OptDescK2
	{
        get
		{
			return _Str_OptDescK2;
		}

		set
		{
			_Str_OptDescK2 = value;
		}
	}

    [XmlAttribute("Str_OptDescC2")]
	public string Str_OptDescC2
	{
        get
		{
			return _Str_OptDescC2;
		}

		set
		{
			_Str_OptDescC2 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy2")]
	public int i_OptSkillTy2
	{
        get
		{
			return _i_OptSkillTy2;
		}

		set
		{
			_i_OptSkillTy2 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy2")]
	public int i_OptTargetTy2
	{
        get
		{
			return _i_OptTargetTy2;
		}

		set
		{
			_i_OptTargetTy2 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy2")]
	public int i_OptBuffTy2
	{
        get
		{
			return _i_OptBuffTy2;
		}

		set
		{
			_i_OptBuffTy2 = value;
		}
	}

    [XmlAttribute("f_OptVal2_1")]
	public float f_OptVal2_1
	{
        get
		{
			return _f_OptVal2_1;
		}

		set
		{
			_f_OptVal2_1 = value;
		}
	}

    [XmlAttribute("f_OptVal2_2")]
	public float f_OptVal2_2
	{
        get
		{
			return _f_OptVal2_2;
		}

		set
		{
			_f_OptVal2_2 = value;
		}
	}

    [XmlAttribute("f_OptVal2_3")]
	public float f_OptVal2_3
	{
        get
		{
			return _f_OptVal2_3;
		}

		set
		{
			_f_OptVal2_3 = value;
		}
	}

    /// <summary>
    /// Slot 3, same layout as slot 1.
    /// </summary>
    [XmlAttribute("Str_OptDescE3")]
	public string Str_OptDescE3
	{
        get
		{
			return _Str_OptDescE3;
		}

		set
		{
			_Str_OptDescE3 = value;
		}
	}

    [XmlAttribute("Str_OptDescK3")]
	public string Str_OptDescK3
	{
        get
		{
			return _Str_OptDescK3;
		}

		set
		{
			_Str_OptDescK3 = value;
		}
	}

    [XmlAttribute("Str_OptDescC3")]
	public string Str_OptDescC3
	{
        get
		{
			return _Str_OptDescC3;
		}

		set
		{
			_Str_OptDescC3 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy3")]
	public int i_OptSkillTy3
	{
        get
		{
			return _i_OptSkillTy3;
		}

		set
		{
			_i_OptSkillTy3 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy3")]
	public int i_OptTargetTy3
	{
        get
		{
			return _i_OptTargetTy3;
		}

		set
		{
			_i_OptTargetTy3 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy3")]
	public int i_OptBuffTy3
	{
        get
		{
			return _i_OptBuffTy3;
		}

		set
		{
			_i_OptBuffTy3 = value;
		}
	}

    [XmlAttribute("f_OptVal3_1")]
	public float f_OptVal3_1
	{
        get
		{
			return _f_OptVal3_1;
		}

		set
		{
			_f_OptVal3_1 = value;
		}
	}

    [XmlAttribute("f_OptVal3_2")]
	public float f_OptVal3_2
	{
        get
		{
			return _f_OptVal3_2;
		}

		set
		{
			_f_OptVal3_2 = value;
		}
	}

    [XmlAttribute("f_OptVal3_3")]
	public float f_OptVal3_3
	{
        get
		{
			return _f_OptVal3_3;
		}

		set
		{
			_f_OptVal3_3 = value;
		}
	}

    /// <summary>
    /// Slot 4, same layout as slot 1.
    /// </summary>
    [XmlAttribute("Str_OptDescE4")]
	public string Str_OptDescE4
	{
        get
		{
			return _Str_OptDescE4;
		}

		set
		{
			_Str_OptDescE4 = value;
		}
	}

    [XmlAttribute("Str_OptDescK4")]
	public string Str_OptDescK4
	{
        get
		{
			return _Str_OptDescK4;
		}

		set
		{
			_Str_OptDescK4 = value;
		}
	}

    [XmlAttribute("Str_OptDescC4")]
	public string Str_OptDescC4
	{
        get
		{
			return _Str_OptDescC4;
		}

		set
		{
			_Str_OptDescC4 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy4")]
	public int i_OptSkillTy4
	{
        get
		{
			return _i_OptSkillTy4;
		}

		set
		{
			_i_OptSkillTy4 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy4")]
	public int i_OptTargetTy4
	{
        get
		{
			return _i_OptTargetTy4;
		}

		set
		{
			_i_OptTargetTy4 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy4")]
	public int i_OptBuffTy4
	{
        get
		{
			return _i_OptBuffTy4;
		}

		set
		{
			_i_OptBuffTy4 = value;
		}
	}

    [XmlAttribute("f_OptVal4_1")]
	public float f_OptVal4_1
	{
        get
		{
			return _f_OptVal4_1;
		}

		set
		{
			_f_OptVal4_1 = value;
		}
	}

    [XmlAttribute("f_OptVal4_2")]
	public float f_OptVal4_2
	{
        get
		{
			return _f_OptVal4_2;
		}

		set
		{
			_f_OptVal4_2 = value;
		}
	}

    [XmlAttribute("f_OptVal4_3")]
	public float f_OptVal4_3
	{
        get
		{
			return _f_OptVal4_3;
		}

		set
		{
			_f_OptVal4_3 = value;
		}
	}

    /// <summary>
    /// Slot 5, same layout as slot 1.
    /// </summary>
    [XmlAttribute("Str_OptDescE5")]
	public string Str_OptDescE5
	{
        get
		{
			return _Str_OptDescE5;
		}

		set
		{
			_Str_OptDescE5 = value;
		}
	}

    [XmlAttribute("Str_OptDescK5")]
	public string Str_OptDescK5
	{
        get
		{
			return _Str_OptDescK5;
		}

		set
		{
			_Str_OptDescK5 = value;
		}
	}

    [XmlAttribute("Str_OptDescC5")]
	public string Str_OptDescC5
	{
        get
		{
			return _Str_OptDescC5;
		}

		set
		{
			_Str_OptDescC5 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy5")]
	public int i_OptSkillTy5
	{
        get
		{
			return _i_OptSkillTy5;
		}

		set
		{
			_i_OptSkillTy5 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy5")]
	public int i_OptTargetTy5
	{
        get
		{
			return _i_OptTargetTy5;
		}

		set
		{
			_i_OptTargetTy5 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy5")]
	public int i_OptBuffTy5
	{
        get
		{
			return _i_OptBuffTy5;
		}

		set
		{
			_i_OptBuffTy5 = value;
		}
	}

    [XmlAttribute("f_OptVal5_1")]
	public float f_OptVal5_1
	{
        get
		{
			return _f_OptVal5_1;
		}

		set
		{
			_f_OptVal5_1 = value;
		}
	}

    [XmlAttribute("f_OptVal5_2")]
	public float f_OptVal5_2
	{
        get
		{
			return _f_OptVal5_2;
		}

		set
		{
			_f_OptVal5_2 = value;
		}
	}

    [XmlAttribute("f_OptVal5_3")]
	public float f_OptVal5_3
	{
        get
		{
			return _f_OptVal5_3;
		}

		set
		{
			_f_OptVal5_3 = value;
		}
	}

    /// <summary>
    /// Slot 6 is the last. XmlSerializer skips attributes it has no property for by default, so a
    /// column like Str_OptDescE7 in the XML is ignored.
    /// </summary>
    [XmlAttribute("Str_OptDescE6")]
	public string Str_OptDescE6
	{
        get
		{
			return _Str_OptDescE6;
		}

		set
		{
			_Str_OptDescE6 = value;
		}
	}

    [XmlAttribute("Str_OptDescK6")]
	public string Str_OptDescK6
	{
        get
		{
			return _Str_OptDescK6;
		}

		set
		{
			_Str_OptDescK6 = value;
		}
	}

    [XmlAttribute("Str_OptDescC6")]
	public string Str_OptDescC6
	{
        get
		{
			return _Str_OptDescC6;
		}

		set
		{
			_Str_OptDescC6 = value;
		}
	}

    [XmlAttribute("i_OptSkillTy6")]
	public int i_OptSkillTy6
	{
        get
		{
			return _i_OptSkillTy6;
		}

		set
		{
			_i_OptSkillTy6 = value;
		}
	}

    [XmlAttribute("i_OptTargetTy6")]
	public int i_OptTargetTy6
	{
        get
		{
			return _i_OptTargetTy6;
		}

		set
		{
			_i_OptTargetTy6 = value;
		}
	}

    [XmlAttribute("i_OptBuffTy6")]
	public int i_OptBuffTy6
	{
        get
		{
			return _i_OptBuffTy6;
		}

		set
		{
			_i_OptBuffTy6 = value;
		}
	}

    [XmlAttribute("f_OptVal6_1")]
	public float f_OptVal6_1
	{
        get
		{
			return _f_OptVal6_1;
		}

		set
		{
			_f_OptVal6_1 = value;
		}
	}

    [XmlAttribute("f_OptVal6_2")]
	public float f_OptVal6_2
	{
        get
		{
			return _f_OptVal6_2;
		}

		set
		{
			_f_OptVal6_2 = value;
		}
	}

    [XmlAttribute("f_OptVal6_3")]
	public float f_OptVal6_3
	{
        get
		{
			return _f_OptVal6_3;
		}

		set
		{
			_f_OptVal6_3 = value;
		}
	}
}

/// <summary>
/// Owns the parsed item table and the id lookup built from it. It is a plain class, so nothing
/// calls Load automatically; the owner must call it before any getter.
/// </summary>
public class XMLItemList
{
    /// <summary>
    /// Source asset. If a caller assigns it before Load, Load parses that asset instead of loading
    /// the resource.
    /// </summary>
    public TextAsset _XMLData;
    /// <summary>
    /// Null until Load has parsed successfully. GetSize, GetArray and every index-based getter
    /// dereference it without a check, so calling them earlier throws NullReferenceException.
    /// </summary>
    public XMLItemListData _Data;
    /// <summary>
    /// Created together with the instance and only ever added to, in CreateDictionaryData; it stays
    /// empty until Load gets past parsing.
    /// </summary>
    public Dictionary<int, XMLItemListDataSetEntity> _MapData = new Dictionary<int, XMLItemListDataSetEntity>();

    /// <summary>
    /// Parses the whole table at once and then indexes it. A missing asset makes it return quietly
    /// with _Data still null and _MapData empty.
    /// </summary>
    public void Load()
    {
        // Resources.Load looks for XML/XMLItemList, without extension, under a Resources folder.
        // The as cast yields null if the asset found there is not a TextAsset.
        if (null == _XMLData)
        {
            _XMLData = Resources.Load("XML/XMLItemList") as TextAsset;
        }

        // Either no asset was found or it had another type. The method returns without logging, so
        // callers must check _Data themselves.
        if (null == _XMLData)
        {
            return;
        }

        string xmlText = _XMLData.text;
        // The serializer targets XMLItemListData, whose root element and array mapping decide
        // which XML elements become entities. The XmlRoot on XMLItemListDataSetEntity applies only
        // when that type is serialized on its own.
        XmlSerializer serializer = new XmlSerializer(typeof(XMLItemListData));
        StringReader reader = new StringReader(xmlText);
        // Malformed XML or a value that does not parse makes Deserialize throw
        // InvalidOperationException. This method does not catch it, so CreateDictionaryData is
        // then skipped.
        _Data = serializer.Deserialize(reader) as XMLItemListData;

        // Must follow the assignment above, since the dictionary is built from _Data.Data.
        CreateDictionaryData();
    }

    /// <summary>
    /// Adds one entry per row, in file order.
    /// </summary>
    private void CreateDictionaryData()
    {
        foreach (XMLItemListDataSetEntity entity in _Data.Data)
        {
            // Add throws ArgumentException when i_ID is already a key, whether from an earlier row
            // or from a previous Load on this instance. Rows after the failing one are not added.
            _MapData.Add(entity.i_ID, entity);
        }
    }

    /// <summary>
    /// Looks a row up by its i_ID, not by position. For example, with rows whose i_ID are 1001 and
    /// 1002, GetEntityDataByKey(1001) returns the first row and GetEntityDataByKey(0) returns null.
    /// </summary>
    public XMLItemListDataSetEntity GetEntityDataByKey(int Key)
    {
        XMLItemListDataSetEntity entity = null;
        if (_MapData.TryGetValue(Key, out entity))
        {
            return entity;
        }

        // An unknown key yields null rather than an exception, so callers must null-check the
        // result.
        return null;
    }

    /// <summary>
    /// Counts the rows in the parsed array. This equals _MapData.Count whenever
    /// CreateDictionaryData finished without throwing, since it adds each row once.
    /// </summary>
    public int GetSize()
    {
        return _Data.Data.Length;
    }

    /// <summary>
    /// Array order follows the order of the row elements in the XML, and that is the index space
    /// every Get*(Idx) method uses.
    /// </summary>
    public XMLItemListDataSetEntity[] GetArray()
    {
        return _Data.Data;
    }

    /// <summary>
    /// Idx is a position, valid from 0 to GetSize() - 1; other values throw
    /// IndexOutOfRangeException. With the two rows above, Get(0) is the 1001 row and Get(1001)
    /// throws.
    /// </summary>
    public XMLItemListDataSetEntity Get(int Idx)
    {
        return _Data.Data[Idx];
    }

    /// <summary>
    /// Turns a position into the key that GetEntityDataByKey accepts; with the rows above,
    /// Geti_ID(1) returns 1002.
    /// </summary>
    public int Geti_ID(int Idx)
    {
        return _Data.Data[Idx].i_ID;
    }

    /// <summary>
    /// Each remaining getter reads one column of the row at Idx and goes through _Data.Data on
    /// every call, with the same range rule as Get.
    /// </summary>
    public int Geti_GroupID(int Idx)
    {
        return _Data.Data[Idx].i_GroupID;
    }

    public int Geti_EnchantLv(int Idx)
    {
        return _Data.Data[Idx].i_EnchantLv;
    }

    public string GetStr_NameE(int Idx)
    {
        return _Data.Data[Idx].Str_NameE;
    }

    public string GetStr_NameK(int Idx)
    {
        return _Data.Data[Idx].Str_NameK;
    }

    public string GetStr_NameC(int Idx)
    {
        return _Data.Data[Idx].Str_NameC;
    }

    public string GetStr_DescE(int Idx)
    {
        return _Data.Data[Idx].Str_DescE;
    }

    public string GetStr_DescK(int Idx)
    {
        return _Data.Data[Idx].Str_DescK;
    }

    public string GetStr_DescC(int Idx)
    {
        return _Data.Data[Idx].Str_DescC;
    }

    public string GetStr_Type_NameE(int Idx)
    {
        return _Data.Data[Idx].Str_Type_NameE;
    }

    public string GetStr_Type_NameK(int Idx)
    {
        return _Data.Data[Idx].Str_Type_NameK;
    }

    public string GetStr_Type_NameC(int Idx)
    {
        return _Data.Data[Idx].Str_Type_NameC;
    }

    public int Geti_Price(int Idx)
    {
        return _Data.Data[Idx].i_Price;
    }

    public int Geti_EnchantCost(int Idx)
    {
        return _Data.Data[Idx].i_EnchantCost;
    }

    public string GetStr_IconSprite(int Idx)
    {
        return _Data.Data[Idx].Str_IconSprite;
    }

    public int Geti_EquipTy(int Idx)
    {
        return _Data.Data[Idx].i_EquipTy;
    }

    /// <summary>
    /// Option getters follow the slot layout. For slot N there are three description getters, three
    /// type-code getters and three value getters ending in N_1 to N_3.
    /// </summary>
    public string GetStr_OptDescE1(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE1;
    }

    public string GetStr_OptDescK1(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK1;
    }

    public string GetStr_OptDescC1(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC1;
    }

    public int Geti_OptSkillTy1(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy1;
    }

    public int Geti_OptTargetTy1(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy1;
    }

    public int Geti_OptBuffTy1(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy1;
    }

    /// <summary>
    /// Returns 0f when the row has no f_OptVal1_1 attribute, which cannot be told apart here from
    /// an explicit 0.
    /// </summary>
    public float Getf_OptVal1_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal1_1;
    }

    public float Getf_OptVal1_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal1_2;
    }

    public float Getf_OptVal1_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal1_3;
    }

    public string GetStr_OptDescE2(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE2;
    }

    public string GetStr_OptDescK2(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK2;
    }

    public string GetStr_OptDescC2(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC2;
    }

    public int Geti_OptSkillTy2(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy2;
    }

    public int Geti_OptTargetTy2(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy2;
    }

    public int Geti_OptBuffTy2(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy2;
    }

    public float Getf_OptVal2_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal2_1;
    }

    public float Getf_OptVal2_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal2_2;
    }

    public float Getf_OptVal2_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal2_3;
    }

    public string GetStr_OptDescE3(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE3;
    }

    public string GetStr_OptDescK3(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK3;
    }

    public string GetStr_OptDescC3(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC3;
    }

    public int Geti_OptSkillTy3(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy3;
    }

    public int Geti_OptTargetTy3(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy3;
    }

    public int Geti_OptBuffTy3(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy3;
    }

    public float Getf_OptVal3_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal3_1;
    }

    public float Getf_OptVal3_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal3_2;
    }

    public float Getf_OptVal3_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal3_3;
    }

    public string GetStr_OptDescE4(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE4;
    }

    public string GetStr_OptDescK4(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK4;
    }

    public string GetStr_OptDescC4(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC4;
    }

    public int Geti_OptSkillTy4(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy4;
    }

    public int Geti_OptTargetTy4(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy4;
    }

    public int Geti_OptBuffTy4(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy4;
    }

    public float Getf_OptVal4_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal4_1;
    }

    public float Getf_OptVal4_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal4_2;
    }

    public float Getf_OptVal4_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal4_3;
    }

    public string GetStr_OptDescE5(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE5;
    }

    public string GetStr_OptDescK5(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK5;
    }

    public string GetStr_OptDescC5(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC5;
    }

    public int Geti_OptSkillTy5(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy5;
    }

    public int Geti_OptTargetTy5(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy5;
    }

    public int Geti_OptBuffTy5(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy5;
    }

    public float Getf_OptVal5_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal5_1;
    }

    public float Getf_OptVal5_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal5_2;
    }

    public float Getf_OptVal5_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal5_3;
    }

    /// <summary>
    /// Slot 6 getters close the list; no slot number beyond 6 has a getter or a field.
    /// </summary>
    public string GetStr_OptDescE6(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescE6;
    }

    public string GetStr_OptDescK6(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescK6;
    }

    public string GetStr_OptDescC6(int Idx)
    {
        return _Data.Data[Idx].Str_OptDescC6;
    }

    public int Geti_OptSkillTy6(int Idx)
    {
        return _Data.Data[Idx].i_OptSkillTy6;
    }

    public int Geti_OptTargetTy6(int Idx)
    {
        return _Data.Data[Idx].i_OptTargetTy6;
    }

    public int Geti_OptBuffTy6(int Idx)
    {
        return _Data.Data[Idx].i_OptBuffTy6;
    }

    public float Getf_OptVal6_1(int Idx)
    {
        return _Data.Data[Idx].f_OptVal6_1;
    }

    public float Getf_OptVal6_2(int Idx)
    {
        return _Data.Data[Idx].f_OptVal6_2;
    }

    public float Getf_OptVal6_3(int Idx)
    {
        return _Data.Data[Idx].f_OptVal6_3;
    }
}
