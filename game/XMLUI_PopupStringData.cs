/*
 * Loads a table of UI text rows from an XML asset, keyed by i_ID rather than i_Index. Load
 * deserializes the asset into XMLUI_PopupStringDataData. CreateDictionaryData then maps each row's
 * i_ID to it in _MapData for GetEntityDataByKey. Get and the column getters instead index the
 * deserialized rows by file position.
 */
#pragma warning disable 1591

using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;


[XmlRootAttribute("Data", Namespace="", IsNullable = false)]
public class XMLUI_PopupStringDataData {
    
    private List< XMLUI_PopupStringDataDataSetEntity> _Row = new List< XMLUI_PopupStringDataDataSetEntity>();
    
    [XmlArrayAttribute("Fields")]
    [XmlArrayItemAttribute("DataSet", IsNullable=false)]
    public XMLUI_PopupStringDataDataSetEntity[] Data{
        get{
            return _Row.ToArray();
        }
        set{
            _Row = new List< XMLUI_PopupStringDataDataSetEntity>(value);
        }
    }
}

/// <summary>
/// Each DataSet element carries i_ID, Str_TextE, Str_TextK and Str_TextC as attributes; their order
/// in the XML does not matter to the serializer.
/// </summary>
[XmlRootAttribute("DataSet", Namespace="", IsNullable = false)]
public class XMLUI_PopupStringDataDataSetEntity {
    
    private int _i_ID;
    
    private string _Str_TextE;
    
    private string _Str_TextK;
    
    private string _Str_TextC;
    
    /// <summary>
    /// If the attribute is missing in the XML, i_ID stays 0 and becomes that row's key.
    /// </summary>
    [XmlAttributeAttribute("i_ID")]
    public int i_ID{
        get{
            return this._i_ID;
        }
        set{
            this._i_ID = value;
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
    
    [XmlAttributeAttribute("Str_TextK")]
    public string Str_TextK{
        get{
            return this._Str_TextK;
        }
        set{
            this._Str_TextK = value;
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

public class XMLUI_PopupStringData{

    public TextAsset _XMLData;
    public XMLUI_PopupStringDataData _Data;

    public Dictionary<int, XMLUI_PopupStringDataDataSetEntity> _MapData = new Dictionary<int, XMLUI_PopupStringDataDataSetEntity>();
    
    public XMLUI_PopupStringData()
    {
        
    }


    public void Load()
    {
        if(null == _XMLData){ _XMLData = Resources.Load("XML/XMLUI_PopupStringData") as TextAsset; // default file path
        }
        // No asset leaves _Data null and _MapData empty: key lookups return null, and the position
        // getters throw NullReferenceException.
        if(null == _XMLData){ return;
        }

        string xmlData = _XMLData.text;
        XmlSerializer serializer = new XmlSerializer(typeof(XMLUI_PopupStringDataData));
        StringReader reader=new StringReader(xmlData);
        _Data = serializer.Deserialize(reader) as XMLUI_PopupStringDataData;
        CreateDictionaryData();
    }

    void CreateDictionaryData()
    {
        foreach(var data in _Data.Data)
        {
            // Keyed by i_ID: a repeated ID throws ArgumentException from Add. _MapData is not
            // cleared first, so a second Load on one instance throws on its first row.
            _MapData.Add(data.i_ID,data);
        }
    }

    public XMLUI_PopupStringDataDataSetEntity GetEntityDataByKey(int Key)
    {
        XMLUI_PopupStringDataDataSetEntity data = null;
        if(_MapData.TryGetValue(Key, out data))
        {
            return data;
        }
        else return null;
    }

    public int GetSize(){
        return _Data.Data.Length;
    }

    public XMLUI_PopupStringDataDataSetEntity[] GetArray(){
        return _Data.Data;
    }

    public XMLUI_PopupStringDataDataSetEntity Get(int Idx){
        // Idx is a zero-based position into an array freshly copied on each call. With rows whose
        // i_ID are 100 and 200, Get(1) returns the row with 200.
        return _Data.Data[Idx];
    }

    public int Geti_ID(int Idx){
        return _Data.Data[Idx].i_ID;
    }

    public string GetStr_TextE(int Idx){
        return _Data.Data[Idx].Str_TextE;
    }

    public string GetStr_TextK(int Idx){
        return _Data.Data[Idx].Str_TextK;
    }

    public string GetStr_TextC(int Idx){
        return _Data.Data[Idx].Str_TextC;
    }

}
