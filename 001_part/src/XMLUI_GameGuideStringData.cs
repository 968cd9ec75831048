using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Same layout as the other tables: a Data root, a Fields list and DataSet rows.
/// </summary>
[XmlRootAttribute("Data")]
public class XMLUI_GameGuideStringDataData
{
	private List <XMLUI_GameGuideStringDataDataSetEntity> _Row = new List <XMLUI_GameGuideStringDataDataSetEntity>();
	
	[XmlArray("Fields")]
	[XmlArrayItem("DataSet")]
	public XMLUI_GameGuideStringDataDataSetEntity[] Data {
		// Each read returns a fresh copy of the row list.
		get{ return _Row.ToArray() ; }
		set{ _Row = new List<XMLUI_GameGuideStringDataDataSetEntity>(value);}
	}
}

/// <summary>
/// One tutorial guide row. The two name strings identify a target node and a label, and the three
/// text columns hold Korean, English and Chinese.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLUI_GameGuideStringDataDataSetEntity
{
	/// <summary>
	/// No lookup class is shown for this table, so nothing here enforces that i_Index is unique.
	/// </summary>
	private int    _i_Index;
	private string _Str_TagetNode_Name;
	private string _Str_Label_Name;
	private string _Str_TextK;
	private string _Str_TextE;
	private string _Str_TextC;
	
	[XmlAttribute("i_Index")]
	public int i_Index{
		get{ return _i_Index; }
		set{ _i_Index = value;}
	}
	[XmlAttribute("Str_TagetNode_Name")]
	public string Str_TagetNode_Name{
		get{ return _Str_TagetNode_Name; }
		set{ _Str_TagetNode_Name = value;}
	}
	[XmlAttribute("Str_Label_Name")]
	public string Str_Label_Name{
		get{ return _Str_Label_Name; }
		set{ _Str_Label_Name = value;}
	}
	[XmlAttribute("Str_TextK")]
	public string Str_TextK{
		get{ return _Str_TextK; }
		set{ _Str_TextK = value;}
	}
	[XmlAttribute("Str_TextE")]
	public string Str_TextE{
		get{ return _Str_TextE; }
		set{ _Str_TextE = value;}
	}
	[XmlAttribute("Str_TextC")]
	public string Str_TextC{
		get{ return _Str_TextC; }
		set{ _Str_TextC = value;}
	}

}
