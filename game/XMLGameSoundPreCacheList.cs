/*
 * Loads a sound list from an XML text asset. Each row pairs a name ID with a sound path and a
 * description, and Load indexes the rows by name ID for lookup. The Data wrapper copies its row
 * list on every read. Load must run before the positional getters, which dereference _Data
 * directly.
 */
#pragma warning disable 1591

[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLGameSoundPreCacheListData {
	
	private System.Collections.Generic.List<XMLGameSoundPreCacheListDataSetEntity> _Row = new System.Collections.Generic.List<XMLGameSoundPreCacheListDataSetEntity>();
	
	[System.Xml.Serialization.XmlArrayAttribute("Fields")]
	[System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
	public XMLGameSoundPreCacheListDataSetEntity[] Data {
		get {
			return this._Row.ToArray();
		}
		set {
			this._Row = new System.Collections.Generic.List<XMLGameSoundPreCacheListDataSetEntity>(value);
		}
	}
}

[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLGameSoundPreCacheListDataSetEntity {
	
	private string _Str_NameID;
	
	private string _Str_SoundPath;
	
	private string _Str_DESC;
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_NameID")]
	public string Str_NameID {
		get {
			return this._Str_NameID;
		}
		set {
			this._Str_NameID = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_SoundPath")]
	public string Str_SoundPath {
		get {
			return this._Str_SoundPath;
		}
		set {
			this._Str_SoundPath = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_DESC")]
	public string Str_DESC {
		get {
			return this._Str_DESC;
		}
		set {
			this._Str_DESC = value;
		}
	}
}

public class XMLGameSoundPreCacheList
{
	public UnityEngine.TextAsset _XMLData;
	
	public XMLGameSoundPreCacheListData     _Data;

	/// <summary>
	/// Keyed by Str_NameID, compared case-sensitively. Every row must carry a name ID, and each ID
	/// may appear only once, or CreateDictionaryData throws during Load.
	/// </summary>
	public System.Collections.Generic.Dictionary<string,XMLGameSoundPreCacheListDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<string, XMLGameSoundPreCacheListDataSetEntity>();

	public void Load()
	{
		if(null == _XMLData) {
			_XMLData = UnityEngine.Resources.Load("XML/XMLGameSoundPreCacheList") as UnityEngine.TextAsset;
		}
	
		// Returning here on a first call leaves _MapData empty and _Data null. GetEntityDataByKey
		// then returns null for every non-null key, while the index getters throw.
		if(null == _XMLData) {
			return;
		}
	
		string text = _XMLData.text;
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLGameSoundPreCacheListData));
		System.IO.TextReader textReader = new System.IO.StringReader(text);
		_Data = (serializer.Deserialize(textReader) as XMLGameSoundPreCacheListData);
	
		CreateDictionaryData();
	}

	/// <summary>
	/// 여기서 딕셔너리로 만들어서 사용하자.
	/// </summary>
	void CreateDictionaryData()
	{
		foreach (XMLGameSoundPreCacheListDataSetEntity each in _Data.Data) {
			
			_MapData.Add(each.Str_NameID,each);
		}
	
	}

	public XMLGameSoundPreCacheListDataSetEntity GetEntityDataByKey(string Key)
	{
		XMLGameSoundPreCacheListDataSetEntity val = null;
		if (_MapData.TryGetValue(Key, out val))
		{
			return val;
		}
		return null;
	}

	public int GetSize()
	{
		// The count covers every deserialized row, including rows whose fields came out null
		// because their attributes were absent.
		return _Data.Data.Length;
	}

	public XMLGameSoundPreCacheListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Idx follows the document order of the DataSet elements, from 0 to GetSize()-1.
	/// </summary>
	public XMLGameSoundPreCacheListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	

	public string GetStr_NameID(int Idx)
	{
		return _Data.Data[Idx].Str_NameID;
	}

	public string GetStr_SoundPath(int Idx)
	{
		return _Data.Data[Idx].Str_SoundPath;
	}

	public string GetStr_DESC(int Idx)
	{
		return _Data.Data[Idx].Str_DESC;
	}
}

#pragma warning restore 1591
