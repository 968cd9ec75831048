/// <summary>
/// Deserializes a table of network message strings from an XML text asset laid out as Data, then
/// Fields, then one DataSet element per row; each row has an i_Index and three text attributes.
/// XMLNetworkMsgString loads the asset, keeps the rows in XMLNetworkMsgStringData, and indexes them
/// by i_Index in a dictionary for keyed lookup, alongside positional getters over the row array.
/// </summary>
[System.Xml.Serialization.XmlRoot("Data")]
public class XMLNetworkMsgStringData
{
    System.Collections.Generic.List<XMLNetworkMsgStringDataSetEntity> _Row = new System.Collections.Generic.List<XMLNetworkMsgStringDataSetEntity>();
    [System.Xml.Serialization.XmlArray("Fields")]
    [System.Xml.Serialization.XmlArrayItem("DataSet")]
    public XMLNetworkMsgStringDataSetEntity[] Data
    {
        get
        {
            // Builds a new array from the list on every read, so each positional getter below
            // copies all rows before indexing one of them.
            return _Row.ToArray();
        }
        set
        {
            // Copies the given array into a fresh list; a null value makes the List constructor
            // throw.
            _Row = new System.Collections.Generic.List<XMLNetworkMsgStringDataSetEntity>(value);
        }
    }
}
[System.Xml.Serialization.XmlRoot("DataSet")]
public class XMLNetworkMsgStringDataSetEntity
{
    int _i_Index;
    /// <summary>
    /// Each property maps to a same-named attribute on a DataSet element; a missing attribute
    /// leaves the int at 0 or the string at null.
    /// </summary>
    [System.Xml.Serialization.XmlAttribute("i_Index")]
    public int i_Index
    {
        set { _i_Index = value; }
        get { return _i_Index; }
    }
    string _Str_TextE;
    [System.Xml.Serialization.XmlAttribute("Str_TextE")]
    public string Str_TextE
    {
        set { _Str_TextE = value; }
        get { return _Str_TextE; }
    }
    string _Str_TextK;
    [System.Xml.Serialization.XmlAttribute("Str_TextK")]
    public string Str_TextK
    {
        set { _Str_TextK = value; }
        get { return _Str_TextK; }
    }
    string _Str_TextC;
    [System.Xml.Serialization.XmlAttribute("Str_TextC")]
    public string Str_TextC
    {
        set { _Str_TextC = value; }
        get { return _Str_TextC; }
    }
}
public class XMLNetworkMsgString
{
    public UnityEngine.TextAsset _XMLData;
    public XMLNetworkMsgStringData _Data;
    public System.Collections.Generic.Dictionary<int, XMLNetworkMsgStringDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<int, XMLNetworkMsgStringDataSetEntity>();
    public XMLNetworkMsgString()
    {

    }
    public void Load()
    {
        if (null == _XMLData)
        {
            _XMLData = UnityEngine.Resources.Load("XML/XMLNetworkMsgString") as UnityEngine.TextAsset;
        }
        if (null == _XMLData)
        {
            return;
        }
        System.String Text = _XMLData.text;
        System.Xml.Serialization.XmlSerializer Ser = new System.Xml.Serialization.XmlSerializer(typeof(XMLNetworkMsgStringData));
        System.IO.StringReader Reader = new System.IO.StringReader(Text);
        _Data = Ser.Deserialize(Reader) as XMLNetworkMsgStringData;
        CreateDictionaryData();
    }
    void CreateDictionaryData()
    {
        foreach (XMLNetworkMsgStringDataSetEntity Entity in _Data.Data)
        {
            _MapData.Add(Entity.i_Index, Entity);
        }
    }
    public XMLNetworkMsgStringDataSetEntity GetEntityDataByKey(System.Int32 Key)
	{
        XMLNetworkMsgStringDataSetEntity Entity = null;
        // Lookup is by the row's i_Index, not its position: a row with i_Index 12 stored first is
        // found by key 12, while Get(0) also returns it. An absent key yields null instead of
        // throwing.
        if (_MapData.TryGetValue(Key, out Entity))
        {
            return Entity;
        }
        return null;
	}
	public int GetSize()
	{
		return _Data.Data.Length;
	}
	public XMLNetworkMsgStringDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}
	public XMLNetworkMsgStringDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}
	public int Geti_Index(int Idx)
	{
		return _Data.Data[Idx].i_Index;
	}
	public string GetStr_TextE(int Idx)
	{
		return _Data.Data[Idx].Str_TextE;
	}
	public string GetStr_TextK(int Idx)
	{
		return _Data.Data[Idx].Str_TextK;
	}
	public string GetStr_TextC(int Idx)
	{
		return _Data.Data[Idx].Str_TextC;
	}
}
