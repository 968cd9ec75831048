#pragma warning disable 1591

using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Root wrapper matching the XML layout Data &gt; Fields &gt; DataSet; element names must match the
/// resource file exactly or deserialization yields no rows.
/// </summary>
[XmlRootAttribute("Data", Namespace="", IsNullable = false)]
public class XMLUI_PurchaseDlgStringDataData {
    
    private List< XMLUI_PurchaseDlgStringDataDataSetEntity> _Row = new List< XMLUI_PurchaseDlgStringDataDataSetEntity>();
    
    [XmlArrayAttribute("Fields")]
    [XmlArrayItemAttribute("DataSet", IsNullable=false)]
    public XMLUI_PurchaseDlgStringDataDataSetEntity[] Data{
        get{
            return _Row.ToArray();
        }
        set{
            // Copies the incoming array into a new list; a null value would throw from the List
            // constructor.
            _Row = new List< XMLUI_PurchaseDlgStringDataDataSetEntity>(value);
        }
    }
}

/// <summary>
/// One purchase dialog text row; every column is an XML attribute, and a missing attribute leaves
/// the string null and the index 0.
/// </summary>
[XmlRootAttribute("DataSet", Namespace="", IsNullable = false)]
public class XMLUI_PurchaseDlgStringDataDataSetEntity {
    
    private int _i_Index;
    
    private string _Str_TagetNode_Name;
    
    private string _Str_Label_Name;
    
    private string _Str_TextK;
    
    private string _Str_TextE;
    
    private string _Str_TextC;
    
    [XmlAttributeAttribute("i_Index")]
    public int i_Index{
        get{
            return this._i_Index;
        }
        set{
            this._i_Index = value;
        }
    }
    
    [XmlAttributeAttribute("Str_TagetNode_Name")]
    public string Str_TagetNode_Name{
        get{
            return this._Str_TagetNode_Name;
        }
        set{
            this._Str_TagetNode_Name = value;
        }
    }
    
    [XmlAttributeAttribute("Str_Label_Name")]
    public string Str_Label_Name{
        get{
            return this._Str_Label_Name;
        }
        set{
            this._Str_Label_Name = value;
        }
    }
    
    [XmlAttributeAttribute("Str_TextK")]
    public string Str_TextK{
        get{
            return this._Str_TextK;
        }
        set{
            this._Str_TextK = value;
        }
    }
    
    [XmlAttributeAttribute("Str_TextE")]
    public string Str_TextE{
        get{
            return this._Str_TextE;
        }
        set{
            this._Str_TextE = value;
        }
    }
    
    [XmlAttributeAttribute("Str_TextC")]
    public string Str_TextC{
        get{
            return this._Str_TextC;
        }
        set{
            this._Str_TextC = value;
        }
    }
}
