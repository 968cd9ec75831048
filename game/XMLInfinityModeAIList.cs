/*
 * Loads a table of rows from an XML text asset, each row holding an i_ID, a nickname and five
 * fighter slots of six integers each, and turns it into objects with XmlSerializer. Load must run
 * before any getter: it fills _Data and then calls CreateDictionaryData, which copies every row
 * into _MapData. GetEntityDataByKey finds a row by its i_ID through the dictionary. GetSize, Get
 * and the per-field getters instead index the deserialized array by position, so a row's index and
 * its i_ID are unrelated.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class XMLInfinityModeAIList
{ 
	/// <summary>
	/// Rows keyed by i_ID, filled only by CreateDictionaryData; it stays empty until Load has run.
	/// </summary>
	public System.Collections.Generic.Dictionary<int, XMLInfinityModeAIListDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<int, XMLInfinityModeAIListDataSetEntity>();
	/// <summary>
	/// Can be assigned before Load to read a different asset; Load only falls back to the Resources
	/// path when this is still null.
	/// </summary>
	public TextAsset                        	_XMLData;
	public XMLInfinityModeAIListData            _Data;

    public XMLInfinityModeAIList() { }
    public void Load()
	{
        if (null == _XMLData)
        {
            _XMLData = Resources.Load("XML/XMLInfinityModeAIList") as TextAsset;
        }
        // If no asset is found, Load returns without setting _Data, and every positional getter
        // then throws NullReferenceException.
        if (null == _XMLData) return;

        string loadedData = _XMLData.text;

        // Deserialize throws InvalidOperationException on malformed XML or on an attribute that
        // does not parse as an int, so a bad asset fails here before the dictionary is touched.
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(XMLInfinityModeAIListData));
        System.IO.StringReader reader = new System.IO.StringReader(loadedData);
        // The as cast gives null instead of throwing if the result is not an
        // XMLInfinityModeAIListData.
        _Data = serializer.Deserialize(reader) as XMLInfinityModeAIListData;
        CreateDictionaryData();
    }

	void CreateDictionaryData()
	{
		foreach(XMLInfinityModeAIListDataSetEntity row in _Data.Data)
		{
			// Dictionary.Add throws ArgumentException on a repeated i_ID, whether two rows share
			// an ID or Load runs twice on one instance and adds the same rows again.
			_MapData.Add(row.i_ID, row);
		}
	}

    public XMLInfinityModeAIListDataSetEntity GetEntityDataByKey(int Key)
	{
        XMLInfinityModeAIListDataSetEntity result = null;
		// A missing key returns null rather than throwing, so callers must check the result.
		if(_MapData.TryGetValue(Key, out result))
		{
			return result;
		}
		
		return null;
	}
	
	/// <summary>
	/// Idx ranges from 0 to GetSize()-1. For example, with 3 rows the valid indexes are 0, 1 and 2,
	/// and Get(3) throws IndexOutOfRangeException.
	/// </summary>
	public int GetSize()						{ return _Data.Data.Length; }
    public XMLInfinityModeAIListDataSetEntity[] GetArray() { return _Data.Data; }
    public XMLInfinityModeAIListDataSetEntity Get(int Idx)		{ return _Data.Data[Idx]; }
	public int Geti_ID (int Idx)		{ return _Data.Data[Idx].i_ID; }
    public string GetStr_NickName(int Idx) { return _Data.Data[Idx].Str_NickName; }
    /// <summary>
    /// Slots 1 to 5 each have six getters in the same order: fighter ID, grade, level, then auto,
    /// active and passive skill level.
    /// </summary>
    public int Geti_FighterID1(int Idx) { return _Data.Data[Idx].i_FighterID1; }
    public int Geti_FighterGrade1(int Idx) { return _Data.Data[Idx].i_FighterGrade1; }
    public int Geti_FighterLevel1 (int Idx)	{ return _Data.Data[Idx].i_FighterLevel1; }
	public int Geti_AutoSkillLevel1 (int Idx)	{ return _Data.Data[Idx].i_AutoSkillLevel1; }
    public int Geti_ActiveSkillLevel1 (int Idx)	{ return _Data.Data[Idx].i_ActiveSkillLevel1; }
    public int Geti_PassiveSkillLevel1 (int Idx)	{ return _Data.Data[Idx].i_PassiveSkillLevel1; }
	public int Geti_FighterID2 (int Idx)		{ return _Data.Data[Idx].i_FighterID2; }
    public int Geti_FighterGrade2(int Idx) { return _Data.Data[Idx].i_FighterGrade2; }
    public int Geti_FighterLevel2 (int Idx)	{ return _Data.Data[Idx].i_FighterLevel2; }
	public int Geti_AutoSkillLevel2 (int Idx)	{ return _Data.Data[Idx].i_AutoSkillLevel2; }
    public int Geti_ActiveSkillLevel2 (int Idx)	{ return _Data.Data[Idx].i_ActiveSkillLevel2; }
    public int Geti_PassiveSkillLevel2 (int Idx)	{ return _Data.Data[Idx].i_PassiveSkillLevel2; }
	public int Geti_FighterID3 (int Idx)		{ return _Data.Data[Idx].i_FighterID3; }
    public int Geti_FighterGrade3(int Idx) { return _Data.Data[Idx].i_FighterGrade3; }
    public int Geti_FighterLevel3 (int Idx)	{ return _Data.Data[Idx].i_FighterLevel3; }
	public int Geti_AutoSkillLevel3 (int Idx)	{ return _Data.Data[Idx].i_AutoSkillLevel3; }
    public int Geti_ActiveSkillLevel3 (int Idx)	{ return _Data.Data[Idx].i_ActiveSkillLevel3; }
    public int Geti_PassiveSkillLevel3 (int Idx)	{ return _Data.Data[Idx].i_PassiveSkillLevel3; }
	public int Geti_FighterID4 (int Idx)		{ return _Data.Data[Idx].i_FighterID4; }
    public int Geti_FighterGrade4(int Idx) { return _Data.Data[Idx].i_FighterGrade4; }
    public int Geti_FighterLevel4 (int Idx)	{ return _Data.Data[Idx].i_FighterLevel4; }
	public int Geti_AutoSkillLevel4 (int Idx)	{ return _Data.Data[Idx].i_AutoSkillLevel4; }
    public int Geti_ActiveSkillLevel4 (int Idx)	{ return _Data.Data[Idx].i_ActiveSkillLevel4; }
    public int Geti_PassiveSkillLevel4 (int Idx)	{ return _Data.Data[Idx].i_PassiveSkillLevel4; }
	public int Geti_FighterID5 (int Idx)		{ return _Data.Data[Idx].i_FighterID5; }
    public int Geti_FighterGrade5(int Idx) { return _Data.Data[Idx].i_FighterGrade5; }
    public int Geti_FighterLevel5 (int Idx)	{ return _Data.Data[Idx].i_FighterLevel5; }
	public int Geti_AutoSkillLevel5 (int Idx)	{ return _Data.Data[Idx].i_AutoSkillLevel5; }
    public int Geti_ActiveSkillLevel5 (int Idx)	{ return _Data.Data[Idx].i_ActiveSkillLevel5; }
    public int Geti_PassiveSkillLevel5 (int Idx)	{ return _Data.Data[Idx].i_PassiveSkillLevel5; }
}
