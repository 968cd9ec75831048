/*
 * Maps the level-up experience table for XmlSerializer: a root Data element holds a Fields
 * element, and each DataSet child becomes one row with a level and five integer experience columns
 * named by the letters D, C, B, A and S.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;

[XmlRootAttribute("Data")]
public class XMLLevelupExpData
{
    private List<XMLLevelupExpDataSetEntity> _Row = new List<XMLLevelupExpDataSetEntity>();

    [XmlArray("Fields")]
    [XmlArrayItem("DataSet")]
    public XMLLevelupExpDataSetEntity[] Data
    {
        // Returns a new array from the list on each call, so resizing or replacing elements in the
        // result leaves _Row unchanged.
        get
        {
            return _Row.ToArray();
        }

        // XmlSerializer passes the parsed array here and the list copies it; a null value makes
        // the List constructor throw.
        set
        {
            _Row = new List<XMLLevelupExpDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One row; attributes missing from it leave their ints at 0.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLLevelupExpDataSetEntity
{
    private int _i_Level;
    private int _i_D_FighterExp;
    private int _i_C_FighterExp;
    private int _i_B_FighterExp;
    private int _i_A_FighterExp;
    private int _i_S_FighterExp;

    [XmlAttribute("i_Level")]
	public int i_Level
	{
        get
		{
			return _i_Level;
		}

		set
		{
			_i_Level = value;
		}
	}

    [XmlAttribute("i_D_FighterExp")]
	public int i_D_FighterExp
	{
        get
		{
			return _i_D_FighterExp;
		}

		set
		{
			_i_D_FighterExp = value;
		}
	}

    [XmlAttribute("i_C_FighterExp")]
	public int i_C_FighterExp
	{
        get
		{
			return _i_C_FighterExp;
		}

		set
		{
			_i_C_FighterExp = value;
		}
	}

    [XmlAttribute("i_B_FighterExp")]
	public int i_B_FighterExp
	{
        get
		{
			return _i_B_FighterExp;
		}

		set
		{
			_i_B_FighterExp = value;
		}
	}

    [XmlAttribute("i_A_FighterExp")]
	public int i_A_FighterExp
	{
        get
		{
			return _i_A_FighterExp;
		}

		set
		{
			_i_A_FighterExp = value;
		}
	}

    [XmlAttribute("i_S_FighterExp")]
	public int i_S_FighterExp
	{
        get
		{
			return _i_S_FighterExp;
		}

		set
		{
			_i_S_FighterExp = value;
		}
	}
}
