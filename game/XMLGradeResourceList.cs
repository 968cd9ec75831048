/*
 * Describes per-grade display resources read from XML. Each row gives an integer grade ID plus
 * strings for a grade label, a font color and several sprite and font names. Load deserializes the
 * asset into _Data and indexes the rows by i_GradeID. Callers can then fetch a grade's resources
 * either by its ID or by its position in the file.
 */
#pragma warning disable 1591

[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLGradeResourceListData {
	
	/// <summary>
	/// Stays empty until the serializer assigns Data, so XML without a Fields element yields zero
	/// rows rather than null.
	/// </summary>
	private System.Collections.Generic.List<XMLGradeResourceListDataSetEntity> _Row = new System.Collections.Generic.List<XMLGradeResourceListDataSetEntity>();
	
	[System.Xml.Serialization.XmlArrayAttribute("Fields")]
	[System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
	public XMLGradeResourceListDataSetEntity[] Data {
		get {
			// Returns a new array on each read. The entities inside are the same objects the list
			// holds, so changing one row's properties through the copy changes the stored row.
			return this._Row.ToArray();
		}
		set {
			this._Row = new System.Collections.Generic.List<XMLGradeResourceListDataSetEntity>(value);
		}
	}
}

[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLGradeResourceListDataSetEntity {
	
	/// <summary>
	/// Must parse as an integer. A missing attribute gives 0, which is then used as a dictionary
	/// key like any other value.
	/// </summary>
	private int _i_GradeID;
	
	private string _Str_strGrade;
	
	private string _Str_GradeImgFontColor;

	private string _Str_ItemImgFontName;

	private string _Str_CharFrameSprite;

	private string _Str_CharFrameBGSprite;

	private string _Str_StarIconSprite;

	[System.Xml.Serialization.XmlAttributeAttribute("i_GradeID")]
	public int i_GradeID {
		get {
			return this._i_GradeID;
		}
		set {
			this._i_GradeID = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_strGrade")]
	public string Str_strGrade {
		get {
			return this._Str_strGrade;
		}
		set {
			this._Str_strGrade = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_GradeImgFontColor")]
	public string Str_GradeImgFontColor {
		get {
			return this._Str_GradeImgFontColor;
		}
		set {
			this._Str_GradeImgFontColor = value;
		}
	}


	[System.Xml.Serialization.XmlAttributeAttribute("Str_ItemImgFontName")]
	public string Str_ItemImgFontName {
		get {
			return this._Str_ItemImgFontName;
		}
		set {
			this._Str_ItemImgFontName = value;
		}
	}

	[System.Xml.Serialization.XmlAttributeAttribute("Str_CharFrameSprite")]
	public string Str_CharFrameSprite {
		get {
			return this._Str_CharFrameSprite;
		}
		set {
			this._Str_CharFrameSprite = value;
		}
	}

	[System.Xml.Serialization.XmlAttributeAttribute("Str_CharFrameBGSprite")]
	public string Str_CharFrameBGSprite {
		get {
			return this._Str_CharFrameBGSprite;
		}
		set {
			this._Str_CharFrameBGSprite = value;
		}
	}

	[System.Xml.Serialization.XmlAttributeAttribute("Str_StarIconSprite")]
	public string Str_StarIconSprite {
		get {
			return this._Str_StarIconSprite;
		}
		set {
			this._Str_StarIconSprite = value;
		}
	}
}

public class XMLGradeResourceList
{
	public UnityEngine.TextAsset _XMLData;
	
	public XMLGradeResourceListData     _Data;

	/// <summary>
	/// Lookup here is by value, not position. GetEntityDataByKey(3) finds the row whose i_GradeID
	/// is 3 wherever it sits in the file, while Get(3) returns the fourth row.
	/// </summary>
	public System.Collections.Generic.Dictionary<int,XMLGradeResourceListDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<int, XMLGradeResourceListDataSetEntity>();

	public void Load()
	{
		if(null == _XMLData) {
			_XMLData = UnityEngine.Resources.Load("XML/XMLGradeResourceList") as UnityEngine.TextAsset;
		}
	
		if(null == _XMLData) {
			return;
		}
	
		string text = _XMLData.text;
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLGradeResourceListData));
		System.IO.TextReader textReader = new System.IO.StringReader(text);
		_Data = (serializer.Deserialize(textReader) as XMLGradeResourceListData);
	
		CreateDictionaryData();
	}

	/// <summary>
	/// 여기서 딕셔너리로 만들어서 사용하자.
	/// </summary>
	void CreateDictionaryData()
	{
		foreach (XMLGradeResourceListDataSetEntity each in _Data.Data) {
			
			// Two rows with the same grade ID make Add throw ArgumentException and abort Load
			// after _Data is already set. This includes two rows that both omit the attribute and
			// so default to 0.
			_MapData.Add(each.i_GradeID,each);
		}
	
	}

	public XMLGradeResourceListDataSetEntity GetEntityDataByKey(int Key)
	{
		XMLGradeResourceListDataSetEntity val = null;
		if (_MapData.TryGetValue(Key, out val))
		{
			return val;
		}
		return null;
	}

	public int GetSize()
	{
		// Counts rows in the array. This matches _MapData.Count only when every row was added
		// without a duplicate-key failure.
		return _Data.Data.Length;
	}

	public XMLGradeResourceListDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	public XMLGradeResourceListDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	

	/// <summary>
	/// Reads the ID stored at a position. To go from an ID back to its row, use GetEntityDataByKey.
	/// </summary>
	public int Geti_GradeID(int Idx)
	{
		return _Data.Data[Idx].i_GradeID;
	}

	public string GetStr_strGrade(int Idx)
	{
		return _Data.Data[Idx].Str_strGrade;
	}

	public string GetStr_GradeImgFontColor(int Idx)
	{
		return _Data.Data[Idx].Str_GradeImgFontColor;
	}

	public string GetStr_ItemImgFontName(int Idx)
	{
		return _Data.Data[Idx].Str_ItemImgFontName;
	}

	public string GetStr_CharFrameSprite(int Idx)
	{
		return _Data.Data[Idx].Str_CharFrameSprite;
	}

	public string GetStr_CharFrameBGSprite(int Idx)
	{
		return _Data.Data[Idx].Str_CharFrameBGSprite;
	}

	public string GetStr_StarIconSprite(int Idx)
	{
		return _Data.Data[Idx].Str_StarIconSprite;
	}
}

#pragma warning restore 1591
