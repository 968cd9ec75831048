/*
 * Reads the game-setting table from an XML text asset into rows of strings, floats and ints, and
 * offers them by position or by their Str_Version text. XMLGameSettingData holds the rows in a
 * private list and hands them out as an array. XMLGameSetting's Load fills that container through
 * XmlSerializer, then builds _MapData from the same rows. Load must finish before any getter,
 * since each getter reads through _Data without a null check.
 */
#pragma warning disable 1591

/// <summary>
/// These attributes define the expected layout: a Data root, a Fields wrapper, and one DataSet
/// element per row. For example, &lt;Data&gt;&lt;Fields&gt;&lt;DataSet .../&gt;&lt;DataSet
/// .../&gt;&lt;/Fields&gt;&lt;/Data&gt; yields two rows.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLGameSettingData {
	
	/// <summary>
	/// Starts as an empty list, so if the XML has no Fields element the getter returns an empty
	/// array, not null.
	/// </summary>
	private System.Collections.Generic.List<XMLGameSettingDataSetEntity> _Row = new System.Collections.Generic.List<XMLGameSettingDataSetEntity>();
	
	[System.Xml.Serialization.XmlArrayAttribute("Fields")]
	[System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
	public XMLGameSettingDataSetEntity[] Data {
		get {
			// Every read copies the list into a new array. Reordering the returned array does not
			// reach _Row, but the row objects are shared. Code that reads Data repeatedly pays for
			// one copy per read.
			return this._Row.ToArray();
		}
		set {
			// The list is rebuilt from the given array, so later changes to that array do not
			// affect the rows. A null value throws ArgumentNullException from the List
			// constructor.
			this._Row = new System.Collections.Generic.List<XMLGameSettingDataSetEntity>(value);
		}
	}
}

/// <summary>
/// The XmlRoot name applies only when a row is serialized on its own; inside Data, XmlArrayItem
/// names the row elements. A missing attribute keeps its default: null for strings, 0 for floats
/// and ints.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLGameSettingDataSetEntity {
	
	private string _Str_Version;
	
	private float _f_GameSpeed1x;
	
	private float _f_GameSpeed2x;
	
	private string _Str_PlayerHPBar;
	
	private string _Str_ImgFontPrefab;

	private string _Str_LevelupEffect;

	private float _f_LevelupEffectDuration;

	private string _Str_ColorDamaged;
	
	private string _Str_ColorAttacked;
	
	private string _Str_ColorHP;

	private string _Str_ColorAP;

	private string _Str_ColorSpeed;

	private string _Str_ColorBuff;

	private string _Str_ColorDebuff;

	/// <summary>
	/// The length limits parse as whole numbers only. A value such as 3.5 makes deserialization
	/// fail; it is not truncated.
	/// </summary>
	private int _i_MaxNickLength;
	
	private int _i_MinNickLength;
	
	private int _i_MaxPassLength;
	
	private int _i_MinPassLength;
	
	private int _i_MaxIDLength;
	
	private int _i_MinIDLength;
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_Version")]
	public string Str_Version {
		get {
			return this._Str_Version;
		}
		set {
			this._Str_Version = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_GameSpeed1x")]
	public float f_GameSpeed1x {
		get {
			return this._f_GameSpeed1x;
		}
		set {
			this._f_GameSpeed1x = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_GameSpeed2x")]
	public float f_GameSpeed2x {
		get {
			return this._f_GameSpeed2x;
		}
		set {
			this._f_GameSpeed2x = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_PlayerHPBar")]
	public string Str_PlayerHPBar {
		get {
			return this._Str_PlayerHPBar;
		}
		set {
			this._Str_PlayerHPBar = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ImgFontPrefab")]
	public string Str_ImgFontPrefab {
		get {
			return this._Str_ImgFontPrefab;
		}
		set {
			this._Str_ImgFontPrefab = value;
		}
	}


	[System.Xml.Serialization.XmlAttributeAttribute("Str_LevelupEffect")]
	public string Str_LevelupEffect {
		get {
			return this._Str_LevelupEffect;
		}
		set {
			this._Str_LevelupEffect = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_LevelupEffectDuration")]
	public float f_LevelupEffectDuration {
		get {
			return this._f_LevelupEffectDuration;
		}
		set {
			this._f_LevelupEffectDuration = value;
		}
	}



	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorDamaged")]
	public string Str_ColorDamaged {
		get {
			return this._Str_ColorDamaged;
		}
		set {
			this._Str_ColorDamaged = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorAttacked")]
	public string Str_ColorAttacked {
		get {
			return this._Str_ColorAttacked;
		}
		set {
			this._Str_ColorAttacked = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorHP")]
	public string Str_ColorHP {
		get {
			return this._Str_ColorHP;
		}
		set {
			this._Str_ColorHP = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorAP")]
	public string Str_ColorAP {
		get {
			return this._Str_ColorAP;
		}
		set {
			this._Str_ColorAP = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorSpeed")]
	public string Str_ColorSpeed {
		get {
			return this._Str_ColorSpeed;
		}
		set {
			this._Str_ColorSpeed = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorBuff")]
	public string Str_ColorBuff {
		get {
			return this._Str_ColorBuff;
		}
		set {
			this._Str_ColorBuff = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("Str_ColorDebuff")]
	public string Str_ColorDebuff {
		get {
			return this._Str_ColorDebuff;
		}
		set {
			this._Str_ColorDebuff = value;
		}
	}


	[System.Xml.Serialization.XmlAttributeAttribute("i_MaxNickLength")]
	public int i_MaxNickLength {
		get {
			return this._i_MaxNickLength;
		}
		set {
			this._i_MaxNickLength = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("i_MinNickLength")]
	public int i_MinNickLength {
		get {
			return this._i_MinNickLength;
		}
		set {
			this._i_MinNickLength = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("i_MaxPassLength")]
	public int i_MaxPassLength {
		get {
			return this._i_MaxPassLength;
		}
		set {
			this._i_MaxPassLength = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("i_MinPassLength")]
	public int i_MinPassLength {
		get {
			return this._i_MinPassLength;
		}
		set {
			this._i_MinPassLength = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("i_MaxIDLength")]
	public int i_MaxIDLength {
		get {
			return this._i_MaxIDLength;
		}
		set {
			this._i_MaxIDLength = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("i_MinIDLength")]
	public int i_MinIDLength {
		get {
			return this._i_MinIDLength;
		}
		set {
			this._i_MinIDLength = value;
		}
	}
}

public class XMLGameSetting
{
	/// <summary>
	/// Left null, Load reads Resources path XML/XMLGameSetting. Assigning another TextAsset first
	/// makes Load parse that asset instead.
	/// </summary>
	public UnityEngine.TextAsset _XMLData;
	
	public XMLGameSettingData     _Data;

	/// <summary>
	/// Keys are compared with the default string comparer, which is ordinal and case-sensitive, so
	/// versions that differ only in letter case are separate keys.
	/// </summary>
	public System.Collections.Generic.Dictionary<string,XMLGameSettingDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<string, XMLGameSettingDataSetEntity>();

	public void Load()
	{
		if(null == _XMLData) {
			_XMLData = UnityEngine.Resources.Load("XML/XMLGameSetting") as UnityEngine.TextAsset;
		}
	
		// Load reports nothing on a missing asset. _Data stays as it was (null on a first call),
		// so the failure shows up later as a NullReferenceException in a getter.
		if(null == _XMLData) {
			return;
		}
	
		string text = _XMLData.text;
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLGameSettingData));
		System.IO.TextReader textReader = new System.IO.StringReader(text);
		// The whole text is parsed at once. Malformed XML or an unparsable number throws
		// InvalidOperationException here, before the dictionary is touched.
		_Data = (serializer.Deserialize(textReader) as XMLGameSettingData);
	
		CreateDictionaryData();
	}

	/// <summary>
	/// 여기서 딕셔너리로 만들어서 사용하자.
	/// </summary>
	void CreateDictionaryData()
	{
		foreach (XMLGameSettingDataSetEntity each in _Data.Data) {
			
			// A row without Str_Version has a null key, and Add throws ArgumentNullException. Two
			// rows with the same version string throw ArgumentException. Either way, rows added
			// before the failure stay in _MapData.
			_MapData.Add(each.Str_Version,each);
		}
	
	}

	public XMLGameSettingDataSetEntity GetEntityDataByKey(string Key)
	{
		XMLGameSettingDataSetEntity val = null;
		// TryGetValue throws ArgumentNullException for a null Key. Any other absent key returns
		// null.
		if (_MapData.TryGetValue(Key, out val))
		{
			return val;
		}
		return null;
	}

	public int GetSize()
	{
		// Data copies the row list each time, so even this count allocates a new array.
		return _Data.Data.Length;
	}

	public XMLGameSettingDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Valid Idx runs from 0 to GetSize()-1. Each call indexes a fresh copy, so a loop calling
	/// Get(i) over n rows makes n copies, while GetArray once and indexing its result makes one.
	/// </summary>
	public XMLGameSettingDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	

	/// <summary>
	/// The per-field getters share Get's index range and its per-call copy.
	/// </summary>
	public string GetStr_Version(int Idx)
	{
		return _Data.Data[Idx].Str_Version;
	}

	public float Getf_GameSpeed1x(int Idx)
	{
		return _Data.Data[Idx].f_GameSpeed1x;
	}

	public float Getf_GameSpeed2x(int Idx)
	{
		return _Data.Data[Idx].f_GameSpeed2x;
	}

	public string GetStr_PlayerHPBar(int Idx)
	{
		return _Data.Data[Idx].Str_PlayerHPBar;
	}

	public string GetStr_ImgFontPrefab(int Idx)
	{
		return _Data.Data[Idx].Str_ImgFontPrefab;
	}

	public string GetStr_LevelupEffect(int Idx)
	{
		return _Data.Data[Idx].Str_LevelupEffect;
	}

	public float Getf_LevelupEffectDuration(int Idx)
	{
		return _Data.Data[Idx].f_LevelupEffectDuration;
	}

	public string GetStr_ColorDamaged(int Idx)
	{
		return _Data.Data[Idx].Str_ColorDamaged;
	}

	public string GetStr_ColorAttacked(int Idx)
	{
		return _Data.Data[Idx].Str_ColorAttacked;
	}

	public string GetStr_ColorHP(int Idx)
	{
		return _Data.Data[Idx].Str_ColorHP;
	}

	public string GetStr_ColorAP(int Idx)
	{
		return _Data.Data[Idx].Str_ColorAP;
	}

	public string GetStr_ColorSpeed(int Idx)
	{
		return _Data.Data[Idx].Str_ColorSpeed;
	}

	public string GetStr_ColorBuff(int Idx)
	{
		return _Data.Data[Idx].Str_ColorBuff;
	}

	public string GetStr_ColorDebuff(int Idx)
	{
		return _Data.Data[Idx].Str_ColorDebuff;
	}



	public int Geti_MaxNickLength(int Idx)
	{
		return _Data.Data[Idx].i_MaxNickLength;
	}

	public int Geti_MinNickLength(int Idx)
	{
		return _Data.Data[Idx].i_MinNickLength;
	}

	public int Geti_MaxPassLength(int Idx)
	{
		return _Data.Data[Idx].i_MaxPassLength;
	}

	public int Geti_MinPassLength(int Idx)
	{
		return _Data.Data[Idx].i_MinPassLength;
	}

	public int Geti_MaxIDLength(int Idx)
	{
		return _Data.Data[Idx].i_MaxIDLength;
	}

	public int Geti_MinIDLength(int Idx)
	{
		return _Data.Data[Idx].i_MinIDLength;
	}
}

#pragma warning restore 1591
