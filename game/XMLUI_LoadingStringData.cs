/*
 * Reads a table of UI text rows from an XML asset and offers them by number or by position. Load
 * resolves the TextAsset, deserializes it into XMLUI_LoadingStringDataData, and calls
 * CreateDictionaryData to key every row by i_Index in _MapData. GetEntityDataByKey uses that map,
 * while Get, GetArray, GetSize and the column getters read _Data directly. All of them therefore
 * depend on Load having succeeded.
 */
#pragma warning disable 1591

using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;


[XmlRootAttribute("Data", Namespace="", IsNullable = false)]
public class XMLUI_LoadingStringDataData {
    
    private List< XMLUI_LoadingStringDataDataSetEntity> _Row = new List< XMLUI_LoadingStringDataDataSetEntity>();
    
    /// <summary>
    /// Rows sit in a Fields wrapper element, each as a DataSet element whose columns are XML
    /// attributes, not child elements.
    /// </summary>
    [XmlArrayAttribute("Fields")]
    [XmlArrayItemAttribute("DataSet", IsNullable=false)]
    public XMLUI_LoadingStringDataDataSetEntity[] Data{
        get{
            // Returns a copy: writing into the returned array, such as GetArray's result, never
            // changes the stored rows.
            return _Row.ToArray();
        }
        set{
            _Row = new List< XMLUI_LoadingStringDataDataSetEntity>(value);
        }
    }
}

[XmlRootAttribute("DataSet", Namespace="", IsNullable = false)]
public class XMLUI_LoadingStringDataDataSetEntity {
    
    private int _i_Index;
    
    private string _Str_TagetNode_Name;
    
    private string _Str_Label_Name;
    
    private string _Str_TextK;
    
    private string _Str_TextE;
    
    private string _Str_TextC;
    
    /// <summary>
    /// A DataSet without this attribute deserializes with i_Index 0, which then serves as its
    /// dictionary key.
    /// </summary>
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

public class XMLUI_LoadingStringData{

    public TextAsset _XMLData;
    public XMLUI_LoadingStringDataData _Data;

    public Dictionary<int, XMLUI_LoadingStringDataDataSetEntity> _MapData = new Dictionary<int, XMLUI_LoadingStringDataDataSetEntity>();
    
    public XMLUI_LoadingStringData()
    {
        
    }


    public void Load()
    {
        if(null == _XMLData){ _XMLData = Resources.Load("XML/XMLUI_LoadingStringData") as TextAsset; // default file path
        }
        // Returning here leaves _Data null. Any later GetSize, GetArray or Idx getter then throws
        // NullReferenceException, while key lookups just return null.
        if(null == _XMLData){ return;
        }

        string xmlData = _XMLData.text;
        XmlSerializer serializer = new XmlSerializer(typeof(XMLUI_LoadingStringDataData));
        StringReader reader=new StringReader(xmlData);
        _Data = serializer.Deserialize(reader) as XMLUI_LoadingStringDataData;
        CreateDictionaryData();
    }

    void CreateDictionaryData()
    {
        foreach(var data in _Data.Data)
        {
            // A duplicate i_Index throws ArgumentException from Add. Since _MapData keeps its
            // entries across calls, Load succeeds only once per instance when the table has rows.
            _MapData.Add(data.i_Index,data);
        }
    }

    public XMLUI_LoadingStringDataDataSetEntity GetEntityDataByKey(int Key)
    {
        XMLUI_LoadingStringDataDataSetEntity data = null;
        // Unknown keys, and any key looked up before Load, give null.
        if(_MapData.TryGetValue(Key, out data))
        {
            return data;
        }
        else return null;
    }

    public int GetSize(){
        return _Data.Data.Length;
    }

    public XMLUI_LoadingStringDataDataSetEntity[] GetArray(){
        return _Data.Data;
    }

    public XMLUI_LoadingStringDataDataSetEntity Get(int Idx){
        return _Data.Data[Idx];
    }

    public int Geti_Index(int Idx){
        // This lookup is position-based: Geti_Index(0) returns the i_Index of the first DataSet in
        // the file, for example 10 if that row holds 10.
        return _Data.Data[Idx].i_Index;
    }

    public string GetStr_TagetNode_Name(int Idx){
        return _Data.Data[Idx].Str_TagetNode_Name;
    }

    public string GetStr_Label_Name(int Idx){
        return _Data.Data[Idx].Str_Label_Name;
    }

    public string GetStr_TextK(int Idx){
        return _Data.Data[Idx].Str_TextK;
    }

    public string GetStr_TextE(int Idx){
        return _Data.Data[Idx].Str_TextE;
    }

    public string GetStr_TextC(int Idx){
        return _Data.Data[Idx].Str_TextC;
    }

}
