/*
 * Loads a table of float tuning factors from an XML text asset and exposes its rows by position or
 * by one of their values. Each DataSet element becomes an XMLGameFormulaDataSetEntity through
 * XmlSerializer. XMLGameFormula's Load fills _Data and then builds _MapData from the same rows,
 * keyed by each row's power-attack factor. Load must run before any getter, because the positional
 * getters read _Data.Data without a null check.
 */
#pragma warning disable 1591

/// <summary>
/// Each float property is bound to an XML attribute of the same name. If a row leaves an attribute
/// out, that field stays at 0. Values are parsed in XML number format, so a decimal point is
/// expected, not a locale-specific separator.
/// </summary>
[System.Xml.Serialization.XmlRootAttribute("DataSet")]
public class XMLGameFormulaDataSetEntity {
	
	private float _f_Power_AttackFactor;
	
	private float _f_Agility_SpeedFactor;
	
	private float _f_Intelligence_MagicAttackFactor;
	
	private float _f_Health_DefenceFactor;
	
	private float _f_Mental_DefenceFactor;
	
	private float _f_APRecoverOnHit;
	
	private float _f_APRecoverOnDamaged;
	
	private float _f_APRecoverKillBonus;
	
	private float _f_ActiveSkill1LevelAPRequire;
	
	private float _f_ActiveSkill2LevelAPRequire;
	
	private float _f_ActiveSkill2LevelDamageRatio;
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_Power_AttackFactor")]
	public float f_Power_AttackFactor {
		get {
			return this._f_Power_AttackFactor;
		}
		set {
			this._f_Power_AttackFactor = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_Agility_SpeedFactor")]
	public float f_Agility_SpeedFactor {
		get {
			return this._f_Agility_SpeedFactor;
		}
		set {
			this._f_Agility_SpeedFactor = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_Intelligence_MagicAttackFactor")]
	public float f_Intelligence_MagicAttackFactor {
		get {
			return this._f_Intelligence_MagicAttackFactor;
		}
		set {
			this._f_Intelligence_MagicAttackFactor = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_Health_DefenceFactor")]
	public float f_Health_DefenceFactor {
		get {
			return this._f_Health_DefenceFactor;
		}
		set {
			this._f_Health_DefenceFactor = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_Mental_DefenceFactor")]
	public float f_Mental_DefenceFactor {
		get {
			return this._f_Mental_DefenceFactor;
		}
		set {
			this._f_Mental_DefenceFactor = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_APRecoverOnHit")]
	public float f_APRecoverOnHit {
		get {
			return this._f_APRecoverOnHit;
		}
		set {
			this._f_APRecoverOnHit = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_APRecoverOnDamaged")]
	public float f_APRecoverOnDamaged {
		get {
			return this._f_APRecoverOnDamaged;
		}
		set {
			this._f_APRecoverOnDamaged = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_APRecoverKillBonus")]
	public float f_APRecoverKillBonus {
		get {
			return this._f_APRecoverKillBonus;
		}
		set {
			this._f_APRecoverKillBonus = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_ActiveSkill1LevelAPRequire")]
	public float f_ActiveSkill1LevelAPRequire {
		get {
			return this._f_ActiveSkill1LevelAPRequire;
		}
		set {
			this._f_ActiveSkill1LevelAPRequire = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_ActiveSkill2LevelAPRequire")]
	public float f_ActiveSkill2LevelAPRequire {
		get {
			return this._f_ActiveSkill2LevelAPRequire;
		}
		set {
			this._f_ActiveSkill2LevelAPRequire = value;
		}
	}
	
	[System.Xml.Serialization.XmlAttributeAttribute("f_ActiveSkill2LevelDamageRatio")]
	public float f_ActiveSkill2LevelDamageRatio {
		get {
			return this._f_ActiveSkill2LevelDamageRatio;
		}
		set {
			this._f_ActiveSkill2LevelDamageRatio = value;
		}
	}
}

public class XMLGameFormula
{
	/// <summary>
	/// Can be assigned before Load to read a different asset. Load falls back to the Resources path
	/// only while this is null.
	/// </summary>
	public UnityEngine.TextAsset _XMLData;
	
	/// <summary>
	/// Null until Load deserializes successfully. Every positional getter dereferences it directly,
	/// so calling one first throws NullReferenceException.
	/// </summary>
	public XMLGameFormulaData     _Data;

	/// <summary>
	/// Rows are matched by exact float equality. A row whose attribute reads 1.5 is found with key
	/// 1.5f, but a computed key that rounds to a slightly different float is not.
	/// </summary>
	public System.Collections.Generic.Dictionary<float,XMLGameFormulaDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<float, XMLGameFormulaDataSetEntity>();

	public void Load()
	{
		if(null == _XMLData) {
			_XMLData = UnityEngine.Resources.Load("XML/XMLGameFormula") as UnityEngine.TextAsset;
		}
	
		// When the asset is still missing, Load returns without an error and leaves _Data and
		// _MapData as they were.
		if(null == _XMLData) {
			return;
		}
	
		string text = _XMLData.text;
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLGameFormulaData));
		System.IO.TextReader textReader = new System.IO.StringReader(text);
		// Malformed XML makes Deserialize throw InvalidOperationException here, before _Data or
		// _MapData change.
		_Data = (serializer.Deserialize(textReader) as XMLGameFormulaData);
	
		CreateDictionaryData();
	}

	/// <summary>
	/// 여기서 딕셔너리로 만들어서 사용하자.
	/// </summary>
	void CreateDictionaryData()
	{
		foreach (XMLGameFormulaDataSetEntity each in _Data.Data) {
			
			// Every row needs a distinct f_Power_AttackFactor, or Dictionary.Add throws
			// ArgumentException. _MapData is never emptied, so Load must run only once per
			// instance; a second run re-adds the same keys.
			_MapData.Add(each.f_Power_AttackFactor,each);
		}
	
	}

	public XMLGameFormulaDataSetEntity GetEntityDataByKey(float Key)
	{
		XMLGameFormulaDataSetEntity val = null;
		// An absent key gives null instead of an exception, so callers must check the result.
		if (_MapData.TryGetValue(Key, out val))
		{
			return val;
		}
		return null;
	}

	public int GetSize()
	{
		return _Data.Data.Length;
	}

	public XMLGameFormulaDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	/// <summary>
	/// Idx is a zero-based position in document order, valid from 0 to GetSize()-1. Values outside
	/// that range throw IndexOutOfRangeException.
	/// </summary>
	public XMLGameFormulaDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	

	/// <summary>
	/// Each per-field getter is Get(Idx) followed by one property read, so it has the same index
	/// range and the same null rules.
	/// </summary>
	public float Getf_Power_AttackFactor(int Idx)
	{
		return _Data.Data[Idx].f_Power_AttackFactor;
	}

	public float Getf_Agility_SpeedFactor(int Idx)
	{
		return _Data.Data[Idx].f_Agility_SpeedFactor;
	}

	public float Getf_Intelligence_MagicAttackFactor(int Idx)
	{
		return _Data.Data[Idx].f_Intelligence_MagicAttackFactor;
	}

	public float Getf_Health_DefenceFactor(int Idx)
	{
		return _Data.Data[Idx].f_Health_DefenceFactor;
	}

	public float Getf_Mental_DefenceFactor(int Idx)
	{
		return _Data.Data[Idx].f_Mental_DefenceFactor;
	}

	public float Getf_APRecoverOnHit(int Idx)
	{
		return _Data.Data[Idx].f_APRecoverOnHit;
	}

	public float Getf_APRecoverOnDamaged(int Idx)
	{
		return _Data.Data[Idx].f_APRecoverOnDamaged;
	}

	public float Getf_APRecoverKillBonus(int Idx)
	{
		return _Data.Data[Idx].f_APRecoverKillBonus;
	}

	public float Getf_ActiveSkill1LevelAPRequire(int Idx)
	{
		return _Data.Data[Idx].f_ActiveSkill1LevelAPRequire;
	}

	public float Getf_ActiveSkill2LevelAPRequire(int Idx)
	{
		return _Data.Data[Idx].f_ActiveSkill2LevelAPRequire;
	}

	public float Getf_ActiveSkill2LevelDamageRatio(int Idx)
	{
		return _Data.Data[Idx].f_ActiveSkill2LevelDamageRatio;
	}
}

#pragma warning restore 1591
