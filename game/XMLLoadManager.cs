/*
 * Loads the game's data tables and save data from XML and keeps them on one shared XMLLoadManager
 * instance that callers get through CreateInstance. Initialize runs a fixed series of loaders.
 * Each loader builds its table only if the field is still null, so calling Initialize again reuses
 * tables already loaded, and Release clears them so the next Initialize reads everything again.
 * The game-setting loader runs first and sets the static VERSION_STR, which CreateNewSaveData
 * later passes to VersionManager. Each table follows the same three-class pattern: a Data wrapper
 * that XmlSerializer fills from a Resources text asset, a DataSet entity whose properties map to
 * XML attributes, and a list class that indexes the rows by a key and also reads them by array
 * position.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public class XMLLoadManager
{
    /// <summary>
    /// Holds the Str_Version value from row 0 of the game-setting table. It is null until
    /// LoadGameSetting runs, and Release sets it to an empty string rather than back to null.
    /// </summary>
    public static string VERSION_STR = null;
    /// <summary>
    /// Set lazily by CreateInstance and never cleared here, not even by Release. Initialize reads
    /// the save data through this field rather than through this, so Initialize should be called on
    /// the instance CreateInstance returned.
    /// </summary>
    public static XMLLoadManager s_Instance = null;
    public XMLUI_SettingDlgStringData _SettingDlgString = null;
    public XMLUI_PurchaseDlgStringData _PurchaseDlgString = null;
    public XMLUI_LobbyStringData _LobbyString = null;
    public XMLUI_PopupStringData _PopupUIStringData = null;
    public XMLUI_GuideStringData _GuideUIString = null;
    public XMLUI_GameGuideStringData _GameGuideUIString = null;
    public XMLUI_LoadingStringData _LoadingUIString = null;
    public XMLNetworkMsgString _NetMsgString = null;
    public XMLGameSetting _GameSetting = null;
    public XMLFighterCreateList _FighterCreateList = null;
    public XMLFighterPrefabList _FighterPrefabList = null;
    public XMLFighterStatList _FighterStatList = null;
    public XMLFighterEffectList _FighterEffectList = null;
    public XMLFighterGameDirectorList _FighterGameDiretorList = null;
    public XMLFighterCardAniData _FighterCardData = null;
    public XMLFighterLevelupList _FighterLevelupData = null;
    public XMLLevelupExp _LevelupExp = null;
    public XMLGradeResourceList _GradeResList = null;
    public XMLItemList _ItemList = null;
    public XMLStageList _StageList = null;
    public XMLStageBalanceList _StageBalanceList = null;
    public XMLGameSoundPreCacheList _SoundPreCacheList = null;
    public XMLGameFormula _GameFormula = null;
    /// <summary>
    /// Stays null when no save is loaded or when loading failed. LoadSaveData uses this null as its
    /// signal to try reading again.
    /// </summary>
    public GameSaveData _GameSaveData = null;
    public XMLVersionData _XMLVersion = null;
    public XMLInfinityModeAIList _InfinityModeAIList = null;
    public XMLSkillList _SkillList = null;
    public XMLBuffTypeEffectList _BuffTypeEffectList = null;
    public XMLTurnBuffList _TurnBuffList = null;
    public XMLPVP_PlayerList _PVPList = null;

    /// <summary>
    /// Returns the same object on every call once the first call has created it. It does not load
    /// anything, so Initialize or CreateNewSaveData must follow before any table field is read.
    /// </summary>
    public static XMLLoadManager CreateInstance()
    {
        if(XMLLoadManager.s_Instance == null)
            XMLLoadManager.s_Instance = new XMLLoadManager();
        return XMLLoadManager.s_Instance;
    }

    /// <summary>
    /// Returns false only when the save data cannot be loaded. Table loaders report no failure, and
    /// a missing text asset just leaves that table's _Data null. The numbered steps are not in
    /// numeric order: the save data (step 11) loads after skills and PVP, and the language setup
    /// depends on it.
    /// </summary>
    public bool Initialize()
    {
        // 1. load game setting xml data
        LoadGameSetting();
        
        // 2. load game formula xml data
        LoadGameFormula();

        // 3. load ui string data
        LoadUIStringData();

        // 4. network message string
        LoadNetwrkMessageString();

        // 5. fighter character data
        LoadFighterList();

        // 6. load item xml data
        LoadItemData();

        // 7. level up
        LoadLevelupExpTable();

        // 8. stage
        LoadStageList();

        // 9. load sound precache data
        LoadSoundPreCacheList();

        // 10. infinity mode AI list
        LoadInfinityModeAIList();

        // 12. skill
        LoadSkillList();

        // 13. PVP
        LoadPVPList();

        // 11. save data
        if(this.LoadSaveData())
        {
            // 14. message language init
            eLanguage eLang = XMLLoadManager.s_Instance._GameSaveData._SaveGameOpt._Entity._eLang;
            // Reached only after LoadSaveData returns true, which guarantees _GameSaveData is
            // non-null. The network message list is therefore built in the language stored in the
            // saved options.
            NetMessageList.CreateLoadInstance(eLang);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs only the save-data step, without loading any tables or setting up the message language.
    /// A true result means _GameSaveData and _XMLVersion are both populated.
    /// </summary>
    public bool LoadSaveDataForTest()
    {
        return this.LoadSaveData();
    }

    /// <summary>
    /// Drops every data reference so the null checks in the loaders rebuild each table on the next
    /// Initialize. s_Instance itself is kept, so CreateInstance still returns this same object
    /// afterward.
    /// </summary>
    public void Release()
    {
        XMLLoadManager.VERSION_STR = string.Empty;

        this._XMLVersion            = null;
        this._GameSaveData          = null;
        this._InfinityModeAIList    = null;
        this._SoundPreCacheList     = null;
        this._StageBalanceList      = null;
        this._StageList             = null;
        this._ItemList              = null;
        this._LevelupExp            = null;
        this._FighterLevelupData    = null;
        this._FighterCardData       = null;
        this._FighterGameDiretorList= null;
        this._FighterStatList       = null;
        this._FighterCreateList     = null;
        this._FighterPrefabList     = null;
        this._FighterEffectList     = null;
        this._GradeResList          = null;
        this._SkillList             = null;
        this._BuffTypeEffectList    = null;
        this._TurnBuffList          = null;
        this._PVPList               = null;
        this._GameSetting           = null;
        this._GameFormula        = null;
        this._NetMsgString       = null;
        this._GuideUIString      = null;
        this._LoadingUIString    = null;
        this._GameGuideUIString  = null;
        this._PopupUIStringData  = null;
        this._SettingDlgString   = null;
        this._PurchaseDlgString  = null;
        this._LobbyString        = null;
    }

    /// <summary>
    /// Builds a fresh save for a new player and then runs the full Initialize. VERSION_STR must
    /// already be set by an earlier LoadGameSetting, or VersionManager receives null (before the
    /// first load) or an empty string (after Release). Existing _XMLVersion and _GameSaveData
    /// objects are reused instead of replaced.
    /// </summary>
    public bool CreateNewSaveData(string NickName)
    {
        if(this._XMLVersion == null)
        {
            this._XMLVersion = new XMLVersionData();
            this._XMLVersion.Initialize();
        }

        if(this._GameSaveData == null)
        {
            this._GameSaveData = new GameSaveData();
            // The save object is initialized with the version object, so the version object has to
            // exist first. That is why the _XMLVersion block comes before this one.
            this._GameSaveData.Initialize(this._XMLVersion);
        }

        VersionManager.CreateAccountData(XMLLoadManager.VERSION_STR, this._GameSaveData._SaveAccountData);
        VersionManager.CreateCharListData(XMLLoadManager.VERSION_STR, this._GameSaveData._SaveCharListData);
        VersionManager.CreateGameOptionData(XMLLoadManager.VERSION_STR, this._GameSaveData._SaveGameOpt);

        // The nickname is set after the three VersionManager calls and before SaveAll, so the name
        // ends up in the account data that gets written.
        this._GameSaveData._SaveAccountData._EntityData._NickName = NickName;

        this._GameSaveData.SaveAll();

        // Because _GameSaveData is already non-null here, LoadSaveData inside Initialize returns
        // true without reading the save XML. The in-memory save just created is the one used.
        return this.Initialize();
    }

    /// <summary>
    /// Runs on every Initialize. The table is only loaded the first time, but VERSION_STR is
    /// reassigned each call from the cached table.
    /// </summary>
    private void LoadGameSetting()
    {
        if(this._GameSetting == null)
        {
            this._GameSetting = new XMLGameSetting();
            this._GameSetting.Load();
        }

        // Takes the version string from the first row, so the game-setting table must have at
        // least one row. Get indexes the row array directly and throws on an empty table.
        XMLLoadManager.VERSION_STR = this._GameSetting.Get(0).Str_Version;
    }

    private void LoadGameFormula()
    {
        if(this._GameFormula == null)
        {
            this._GameFormula = new XMLGameFormula();
            this._GameFormula.Load();
        }
    }

    /// <summary>
    /// Loads eight fighter-related tables in a fixed order. Each is skipped if already present, so
    /// a partially filled manager only gets its missing tables.
    /// </summary>
    private void LoadFighterList()
    {
        if(this._GradeResList == null)
        {
            this._GradeResList = new XMLGradeResourceList();
            this._GradeResList.Load();
        }

        if(this._FighterCreateList == null)
        {
            this._FighterCreateList = new XMLFighterCreateList();
            this._FighterCreateList.Load();                    
        }

        if(this._FighterPrefabList == null)
        {
            this._FighterPrefabList = new XMLFighterPrefabList();
            this._FighterPrefabList.Load();                
        }

        if(this._FighterStatList == null)
        {
            this._FighterStatList = new XMLFighterStatList();
            this._FighterStatList.Load();
        }

        if(this._FighterEffectList == null)
        {
            this._FighterEffectList = new XMLFighterEffectList();
            this._FighterEffectList.Load();
        }

        if(this._FighterGameDiretorList == null)
        {
            this._FighterGameDiretorList = new XMLFighterGameDirectorList();
            this._FighterGameDiretorList.Load();
        }

        if(this._FighterCardData == null)
        {
            this._FighterCardData = new XMLFighterCardAniData();
            this._FighterCardData.Load();
        }

        if(this._FighterLevelupData == null)
        {
            this._FighterLevelupData = new XMLFighterLevelupList();
            this._FighterLevelupData.Load();
        }
    }

    private void LoadItemData()
    {
        if(this._ItemList == null)
        {
            this._ItemList = new XMLItemList();
            this._ItemList.Load();
        }
    }

    private void LoadLevelupExpTable()
    {
        if(this._LevelupExp == null)
        {
            this._LevelupExp = new XMLLevelupExp();
            this._LevelupExp.Load();
        }
    }

    private void LoadStageList()
    {
        if(this._StageList == null)
        {
            this._StageList = new XMLStageList();
            this._StageList.Load();
        }

        if(this._StageBalanceList == null)
        {
            this._StageBalanceList = new XMLStageBalanceList();
            this._StageBalanceList.Load();
        }
    }

    /// <summary>
    /// Loads the seven UI string tables. Each field is checked separately, so one already loaded
    /// table does not stop the others from loading.
    /// </summary>
    private void LoadUIStringData()
    {
        if(this._SettingDlgString == null)
        {
            this._SettingDlgString = new XMLUI_SettingDlgStringData();
            this._SettingDlgString.Load();
        }

        if(this._PurchaseDlgString == null)
        {
            this._PurchaseDlgString = new XMLUI_PurchaseDlgStringData();
            this._PurchaseDlgString.Load();
        }        

        if(this._LobbyString == null)
        {
            this._LobbyString = new XMLUI_LobbyStringData();
            this._LobbyString.Load();
        }

        if( this._PopupUIStringData == null )
        {
            this._PopupUIStringData = new XMLUI_PopupStringData();
            this._PopupUIStringData.Load();
        }

        if( this._GuideUIString == null )
        {
            this._GuideUIString = new XMLUI_GuideStringData();
            this._GuideUIString.Load();
        }

        if( this._GameGuideUIString == null )
        {
            this._GameGuideUIString = new XMLUI_GameGuideStringData();
            this._GameGuideUIString.Load();
        }

        if( this._LoadingUIString == null )
        {
            this._LoadingUIString = new XMLUI_LoadingStringData();
            this._LoadingUIString.Load();
        }
    }

    private void LoadNetwrkMessageString()
    {
        if(this._NetMsgString == null)
        {
            this._NetMsgString = new XMLNetworkMsgString();
            this._NetMsgString.Load();
        }
    }

    private void LoadSoundPreCacheList()
    {
        if(this._SoundPreCacheList == null)
        {
            this._SoundPreCacheList = new XMLGameSoundPreCacheList();
            this._SoundPreCacheList.Load();
        }
    }

    private void LoadInfinityModeAIList()
    {
        if(this._InfinityModeAIList == null)
        {
            this._InfinityModeAIList = new XMLInfinityModeAIList();
            this._InfinityModeAIList.Load();
        }
    }

    /// <summary>
    /// The skill step also loads the buff-type effect table and the turn-buff table, so all three
    /// appear together after Initialize.
    /// </summary>
    private void LoadSkillList()
    {
        if(this._SkillList == null)
        {
            this._SkillList = new XMLSkillList();
            this._SkillList.Load();
        }

        if(this._BuffTypeEffectList == null)
        {
            this._BuffTypeEffectList = new XMLBuffTypeEffectList();
            this._BuffTypeEffectList.Load();
        }

        if(this._TurnBuffList == null)
        {
            this._TurnBuffList = new XMLTurnBuffList();
            this._TurnBuffList.Load();
        }
    }

    private void LoadPVPList()
    {
        if(this._PVPList == null)
        {
            this._PVPList = new XMLPVP_PlayerList();
            this._PVPList.Load();
        }
    }

    /// <summary>
    /// Returns true at once if a save is already in memory, without checking the files again.
    /// Otherwise it creates and links the version and save objects, reads the version XML first,
    /// and reads the save XML only if that succeeds. Any failure returns false with both fields
    /// reset to null.
    /// </summary>
    private bool LoadSaveData()
    {
        if(this._GameSaveData == null)
        {
            this._GameSaveData = new GameSaveData();
            this._XMLVersion = new XMLVersionData();

            this._XMLVersion.Initialize();
            this._GameSaveData.Initialize(this._XMLVersion);

            // The version data loads first. When it fails, the save XML is never attempted and no
            // error is logged, unlike the save-load failure below.
            if(this._XMLVersion.LoadXML() == true)
            {
                if(this._GameSaveData.LoadXML() == false)
                {
                    // Both fields are cleared together so a later call starts over from scratch
                    // instead of holding a half-loaded pair.
                    this._GameSaveData = null;
                    this._XMLVersion = null;
                    cUtility.Error("XMLLoadManager::LoadSaveData() - _GameSaveData.LoadXML Failed!!",string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty);
                    return false;
                }
            }
            else
            {
                this._GameSaveData = null;
                this._XMLVersion = null;

                return false;
            }
        }

        return true;
    }
}

/// <summary>
/// Serializer root for the buff-type effect table. It expects a &lt;Data&gt; element containing
/// &lt;Fields&gt;, with one &lt;DataSet&gt; element per row.
/// </summary>
[XmlRoot("Data")]
public class XMLBuffTypeEffectListData
{          
    /// <summary>
    /// Rows are stored in a list but exposed only as arrays through Data.
    /// </summary>
    private List<XMLBuffTypeEffectListDataSetEntity> _Row = new List<XMLBuffTypeEffectListDataSetEntity>();
    
    public XMLBuffTypeEffectListData(){}

    [XmlArray("Fields")]
    [XmlArrayItem("DataSet")]
    public XMLBuffTypeEffectListDataSetEntity[] Data
    {
        // Builds a new array on each read. Every call of GetSize, Get or any Get... getter in the
        // list class copies the whole row list; for a 50-row table, Get(3) copies 50 references
        // just to return one. Writing into the returned array does not change the stored rows, but
        // the entity objects are shared.
        get{ return this._Row.ToArray(); }
        // Copies the incoming array into a new list. A null value makes the List constructor throw
        // ArgumentNullException.
        set{ this._Row = new List<XMLBuffTypeEffectListDataSetEntity>(value); }
    }       
}

/// <summary>
/// One row of the buff-type effect table. Each property is bound to the XML attribute of the same
/// name; an attribute missing from a row leaves the default, 0 for numbers and null for strings.
/// </summary>
[XmlRoot("DataSet")]
public class XMLBuffTypeEffectListDataSetEntity
{
    private int _i_ID;
    private string _Str_BuffName;
    private string _Str_BuffIconSprite;
    private string _Str_TurnBuffIconSprite;
    private string _Str_Effect;
    private float _f_EffectDuration;
    private string _Str_EffectSound;

    public XMLBuffTypeEffectListDataSetEntity(){}

    [XmlAttribute("i_ID")]
    public int i_ID
    {
        get{ return this._i_ID; }
        set{ this._i_ID = value; }
    }

    [XmlAttribute("Str_BuffName")]
    public string Str_BuffName
    {
        get{ return this._Str_BuffName; }
        set{ this._Str_BuffName = value; }
    }

    [XmlAttribute("Str_BuffIconSprite")]
    public string Str_BuffIconSprite
    {
        get{ return this._Str_BuffIconSprite; }
        set{ this._Str_BuffIconSprite = value; }
    }

    [XmlAttribute("Str_TurnBuffIconSprite")]
    public string Str_TurnBuffIconSprite
    {
        get{ return this._Str_TurnBuffIconSprite; }
        set{ this._Str_TurnBuffIconSprite = value; }
    }

    [XmlAttribute("Str_Effect")]
    public string Str_Effect
    {
        get{ return this._Str_Effect; }
        set{ this._Str_Effect = value; }
    }

    /// <summary>
    /// Parsed by XmlSerializer as an XML float, which uses a culture-independent format such as
    /// 1.5.
    /// </summary>
    [XmlAttribute("f_EffectDuration")]
    public float f_EffectDuration
    {
        get{ return this._f_EffectDuration; }
        set{ this._f_EffectDuration = value; }
    }

    [XmlAttribute("Str_EffectSound")]
    public string Str_EffectSound
    {
        get{ return this._Str_EffectSound; }
        set{ this._Str_EffectSound = value; }
    }
}

/// <summary>
/// Loads the buff-type effect table from a Resources text asset and indexes its rows by i_ID.
/// </summary>
public class XMLBuffTypeEffectList
{
    /// <summary>
    /// Can be assigned before Load to bypass the Resources lookup; Load only fetches the asset when
    /// this is null.
    /// </summary>
    public TextAsset                                         _XMLData;
    public XMLBuffTypeEffectListData                          _Data;
    public Dictionary<int, XMLBuffTypeEffectListDataSetEntity> _MapData = new Dictionary<int, XMLBuffTypeEffectListDataSetEntity>();

    public XMLBuffTypeEffectList(){}

    /// <summary>
    /// If the asset is not found, the method returns without error and leaves _Data null, so
    /// GetSize and the index getters would then throw NullReferenceException. XmlSerializer throws
    /// InvalidOperationException if the text is not valid for the expected layout.
    /// </summary>
    public void Load()
    {
        if(null == this._XMLData)
        {
            this._XMLData = Resources.Load("XML/XMLBuffTypeEffectList") as TextAsset;
        }

        if(null == this._XMLData)
        {
            return;
        }

        string                   XMLString   = this._XMLData.text;
        XmlSerializer      xmlSerializer = new XmlSerializer(typeof(XMLBuffTypeEffectListData));
        StringReader     stringReader  = new StringReader(XMLString);

        this._Data = xmlSerializer.Deserialize(stringReader) as XMLBuffTypeEffectListData;       
        // Must run only once per object, because _MapData is never cleared. A second Load would
        // add the same IDs again and throw.
        this.CreateDictionaryData();
    }

    private void CreateDictionaryData()
    {
        foreach (XMLBuffTypeEffectListDataSetEntity Value in this._Data.Data )
        {
            // Dictionary.Add throws ArgumentException on a duplicate key, so two rows with the
            // same i_ID stop the load partway, leaving _Data set but the map incomplete.
            this._MapData.Add(Value.i_ID, Value);
        }
    }

    /// <summary>
    /// Looks up by i_ID and returns null for an unknown ID instead of throwing.
    /// </summary>
    public XMLBuffTypeEffectListDataSetEntity GetEntityDataByKey(int Key)
    {
        XMLBuffTypeEffectListDataSetEntity Entity = null;

        if(this._MapData.TryGetValue( Key, out Entity ) )
        {
            return Entity;
        }

        return null;
    }

    #region - basic interface -

    /// <summary>
    /// The getters in this region go by array position, not by ID. An index outside 0 to
    /// GetSize()-1 throws IndexOutOfRangeException.
    /// </summary>
    public int GetSize()
    {
        return this._Data.Data.Length;
    }

    public XMLBuffTypeEffectListDataSetEntity[] GetArray()
    {
        return this._Data.Data;
    }

    public XMLBuffTypeEffectListDataSetEntity Get(int Idx)
    {
        return this._Data.Data[Idx];
    }

    public int Geti_ID(int Idx)
    {
        return this._Data.Data[Idx].i_ID;
    }

    public string GetStr_BuffName(int Idx)
    {
        return this._Data.Data[Idx].Str_BuffName;
    }

    public string GetStr_BuffIconSprite(int Idx)
    {
        return this._Data.Data[Idx].Str_BuffIconSprite;
    }

    public string GetStr_TurnBuffIconSprite(int Idx)
    {
        return this._Data.Data[Idx].Str_TurnBuffIconSprite;
    }

    public string GetStr_Effect(int Idx)
    {
        return this._Data.Data[Idx].Str_Effect;
    }

    public float Getf_EffectDuration(int Idx)
    {
        return this._Data.Data[Idx].f_EffectDuration;
    }

    public string GetStr_EffectSound(int Idx)
    {
        return this._Data.Data[Idx].Str_EffectSound;
    }

    #endregion
}

    /// <summary>
    /// Serializer root for the fighter card animation table, with the same
    /// &lt;Data&gt;/&lt;Fields&gt;/&lt;DataSet&gt; layout and array-copy behaviour as the other
    /// table wrappers.
    /// </summary>
    [XmlRoot("Data")]
public class XMLFighterCardAniDataData
{
    private List<XMLFighterCardAniDataDataSetEntity> _Row = new List<XMLFighterCardAniDataDataSetEntity>();
    
    public XMLFighterCardAniDataData(){}

    [XmlArray("Fields")]
    [XmlArrayItem("DataSet")]
    public XMLFighterCardAniDataDataSetEntity[] Data
    {
        get{ return this._Row.ToArray(); }
        set{ this._Row = new List<XMLFighterCardAniDataDataSetEntity>(value); }
    }       
}

/// <summary>
/// One card-animation row: a prefab path used as the key, plus a set of string attributes. Missing
/// attributes stay null.
/// </summary>
[XmlRoot("DataSet")]
public class XMLFighterCardAniDataDataSetEntity
{
    private string _Str_PrefabPath;
    private string _Str_BuffIconPrefab;
    private string _Str_Attack;
    private string _Str_AttackToIdle;
    private string _Str_AutoSkill;
    private string _Str_AutoSkillToIdle;
    private string _Str_ActiveSkill;
    private string _Str_ActiveSkillToIdle;
    private string _Str_Dead;
    private string _Str_Intrusion;
    private string _Str_Avoid;

    public XMLFighterCardAniDataDataSetEntity(){}

    [XmlAttribute("Str_PrefabPath")]
    public string Str_PrefabPath
    {
        get{ return this._Str_PrefabPath; }
        set{ this._Str_PrefabPath = value; }
    }

    [XmlAttribute("Str_BuffIconPrefab")]
    public string Str_BuffIconPrefab
    {
        get{ return this._Str_BuffIconPrefab; }
        set{ this._Str_BuffIconPrefab = value; }
    }

    [XmlAttribute("Str_Attack")]
    public string Str_Attack
    {
        get{ return this._Str_Attack; }
        set{ this._Str_Attack = value; }
    }

    [XmlAttribute("Str_AttackToIdle")]
    public string Str_AttackToIdle
    {
        get{ return this._Str_AttackToIdle; }
        set{ this._Str_AttackToIdle = value; }
    }

    [XmlAttribute("Str_AutoSkill")]
    public string Str_AutoSkill
    {
        get{ return this._Str_AutoSkill; }
        set{ this._Str_AutoSkill = value; }
    }

    [XmlAttribute("Str_AutoSkillToIdle")]
    public string Str_AutoSkillToIdle
    {
        get{ return this._Str_AutoSkillToIdle; }
        set{ this._Str_AutoSkillToIdle = value; }
    }

    [XmlAttribute("Str_ActiveSkill")]
    public string Str_ActiveSkill
    {
        get{ return this._Str_ActiveSkill; }
        set{ this._Str_ActiveSkill = value; }
    }

    [XmlAttribute("Str_ActiveSkillToIdle")]
    public string Str_ActiveSkillToIdle
    {
        get{ return this._Str_ActiveSkillToIdle; }
        set{ this._Str_ActiveSkillToIdle = value; }
    }

    [XmlAttribute("Str_Dead")]
    public string Str_Dead
    {
        get{ return this._Str_Dead; }
        set{ this._Str_Dead = value; }
    }

    [XmlAttribute("Str_Intrusion")]
    public string Str_Intrusion
    {
        get{ return this._Str_Intrusion; }
        set{ this._Str_Intrusion = value; }
    }

    [XmlAttribute("Str_Avoid")]
    public string Str_Avoid
    {
        get{ return this._Str_Avoid; }
        set{ this._Str_Avoid = value; }
    }
}

/// <summary>
/// Loads the card animation table from "XML/XMLFighterCardAniData" and indexes rows by their
/// Str_PrefabPath string.
/// </summary>
public class XMLFighterCardAniData
{
    public TextAsset                                         _XMLData;
    public XMLFighterCardAniDataData                          _Data;
    /// <summary>
    /// Keys are compared with the default ordinal, case-sensitive string comparison, so lookups
    /// must match the XML text exactly.
    /// </summary>
    public Dictionary<string, XMLFighterCardAniDataDataSetEntity> _MapData = new Dictionary<string, XMLFighterCardAniDataDataSetEntity>();

    public XMLFighterCardAniData(){}

    public void Load()
    {
        if(null == this._XMLData)
        {
            this._XMLData = Resources.Load("XML/XMLFighterCardAniData") as TextAsset;
        }

        if(null == this._XMLData)
        {
            return;
        }

        string                   XMLString   = this._XMLData.text;
        XmlSerializer      xmlSerializer = new XmlSerializer(typeof(XMLFighterCardAniDataData));
        StringReader     stringReader  = new StringReader(XMLString);

        this._Data = xmlSerializer.Deserialize(stringReader) as XMLFighterCardAniDataData;       
        this.CreateDictionaryData();
    }

    private void CreateDictionaryData()
    {
        foreach (XMLFighterCardAniDataDataSetEntity Value in this._Data.Data )
        {
            // A row without a Str_PrefabPath attribute gives a null key, which Add rejects with
            // ArgumentNullException. Two rows with the same path throw ArgumentException.
            this._MapData.Add(Value.Str_PrefabPath, Value);
        }
    }

    /// <summary>
    /// Passing null as Key makes TryGetValue throw ArgumentNullException rather than returning
    /// null. An unknown path returns null.
    /// </summary>
    public XMLFighterCardAniDataDataSetEntity GetEntityDataByKey(string Key)
    {
        XMLFighterCardAniDataDataSetEntity Entity = null;

        if(this._MapData.TryGetValue( Key, out Entity ) )
        {
            return Entity;
        }

        return null;
    }

    #region - basic interface -

    /// <summary>
    /// Same position-based access as the buff table: indexes follow the XML row order, not the
    /// prefab path.
    /// </summary>
    public int GetSize()
    {
        return this._Data.Data.Length;
    }

    public XMLFighterCardAniDataDataSetEntity[] GetArray()
    {
        return this._Data.Data;
    }

    public XMLFighterCardAniDataDataSetEntity Get(int Idx)
    {
        return this._Data.Data[Idx];
    }

    public string GetStr_PrefabPath(int Idx)
    {
        return this._Data.Data[Idx].Str_PrefabPath;
    }

    public string GetStr_BuffIconPrefab(int Idx)
    {
        return this._Data.Data[Idx].Str_BuffIconPrefab;
    }

    public string GetStr_Attack(int Idx)
    {
        return this._Data.Data[Idx].Str_Attack;
    }

    public string GetStr_AttackToIdle(int Idx)
    {
        return this._Data.Data[Idx].Str_AttackToIdle;
    }

    public string GetStr_AutoSkill(int Idx)
    {
        return this._Data.Data[Idx].Str_AutoSkill;
    }

    public string GetStr_AutoSkillToIdle(int Idx)
    {
        return this._Data.Data[Idx].Str_AutoSkillToIdle;
    }

    public string GetStr_ActiveSkill(int Idx)
    {
        return this._Data.Data[Idx].Str_ActiveSkill;
    }

    public string GetStr_ActiveSkillToIdle(int Idx)
    {
        return this._Data.Data[Idx].Str_ActiveSkillToIdle;
    }

    public string GetStr_Dead(int Idx)
    {
        return this._Data.Data[Idx].Str_Dead;
    }

    public string GetStr_Intrusion(int Idx)
    {
        return this._Data.Data[Idx].Str_Intrusion;
    }

    public string GetStr_Avoid(int Idx)
    {
        return this._Data.Data[Idx].Str_Avoid;
    }

    #endregion
}

    /// <summary>
    /// Serializer root for the fighter creation table.
    /// </summary>
    [XmlRoot("Data")]
public class XMLFighterCreateListData
{
    private List<XMLFighterCreateListDataSetEntity> _Row = new List<XMLFighterCreateListDataSetEntity>();
    
    public XMLFighterCreateListData(){}

    [XmlArray("Fields")]
    [XmlArrayItem("DataSet")]
    public XMLFighterCreateListDataSetEntity[] Data
    {
        get{ return this._Row.ToArray(); }
        set{ this._Row = new List<XMLFighterCreateListDataSetEntity>(value); }
    }       
}

/// <summary>
/// One fighter creation row. It stores a fighter ID, grade, level, three skill levels and five
/// equipment item IDs, all as integers defaulting to 0 when absent.
/// </summary>
[XmlRoot("DataSet")]
public class XMLFighterCreateListDataSetEntity
{
    private int _i_Index;
    private int _i_FighterID;
    private int _i_Grade;
    private int _i_Level;
    private int _i_AutoSkillLV;
    private int _i_ActiveSkillLv;
    private int _i_PassiveSkillLv;
    private int _i_WeaponItemID;
    private int _i_BodyItemID;
    private int _i_BootsItemID;
    private int _i_AccItemID;
    private int _i_AbilityItemID;

    public XMLFighterCreateListDataSetEntity(){}

    [XmlAttribute("i_Index")]
    public int i_Index
    {
        get{ return this._i_Index; }
        set{ this._i_Index = value; }
    }

    [XmlAttribute("i_FighterID")]
    public int i_FighterID
    {
        get{ return this._i_FighterID; }
        set{ this._i_FighterID = value; }
    }

    [XmlAttribute("i_Grade")]
    public int i_Grade
    {
        get{ return this._i_Grade; }
        set{ this._i_Grade = value; }
    }

    [XmlAttribute("i_Level")]
    public int i_Level
    {
        get{ return this._i_Level; }
        set{ this._i_Level = value; }
    }

    [XmlAttribute("i_AutoSkillLV")]
    public int i_AutoSkillLV
    {
        get{ return this._i_AutoSkillLV; }
        set{ this._i_AutoSkillLV = value; }
    }

    [XmlAttribute("i_ActiveSkillLv")]
    public int i_ActiveSkillLv
    {
        get{ return this._i_ActiveSkillLv; }
        set{ this._i_ActiveSkillLv = value; }
    }

    [XmlAttribute("i_PassiveSkillLv")]
    public int i_PassiveSkillLv
    {
        get{ return this._i_PassiveSkillLv; }
        set{ this._i_PassiveSkillLv = value; }
    }

    [XmlAttribute("i_WeaponItemID")]
    public int i_WeaponItemID
    {
        get{ return this._i_WeaponItemID; }
        set{ this._i_WeaponItemID = value; }
    }

    [XmlAttribute("i_BodyItemID")]
    public int i_BodyItemID
    {
        get{ return this._i_BodyItemID; }
        set{ this._i_BodyItemID = value; }
    }

    [XmlAttribute("i_BootsItemID")]
    public int i_BootsItemID
    {
        get{ return this._i_BootsItemID; }
        set{ this._i_BootsItemID = value; }
    }

    [XmlAttribute("i_AccItemID")]
    public int i_AccItemID
    {
        get{ return this._i_AccItemID; }
        set{ this._i_AccItemID = value; }
    }

    [XmlAttribute("i_AbilityItemID")]
    public int i_AbilityItemID
    {
        get{ return this._i_AbilityItemID; }
        set{ this._i_AbilityItemID = value; }
    }
}

/// <summary>
/// Loads the fighter creation table and indexes rows by i_Index rather than by i_FighterID, so
/// several rows may describe the same fighter under different indexes.
/// </summary>
public class XMLFighterCreateList
{
    public TextAsset                                         _XMLData;
    public XMLFighterCreateListData                          _Data;
    public Dictionary<int, XMLFighterCreateListDataSetEntity> _MapData = new Dictionary<int, XMLFighterCreateListDataSetEntity>();

    public XMLFighterCreateList(){}

    public void Load()
    {
        if(null == this._XMLData)
        {
            this._XMLData = Resources.Load("XML/XMLFighterCreateList") as TextAsset;
        }

        if(null == this._XMLData)
        {
            return;
        }

        string                   XMLString   = this._XMLData.text;
        XmlSerializer      xmlSerializer = new XmlSerializer(typeof(XMLFighterCreateListData));
        StringReader     stringReader  = new StringReader(XMLString);

        this._Data = xmlSerializer.Deserialize(stringReader) as XMLFighterCreateListData;       
        this.CreateDictionaryData();
    }

    private void CreateDictionaryData()
    {
        foreach (XMLFighterCreateListDataSetEntity Value in this._Data.Data )
        {
            // i_Index must be unique across rows; a repeat makes Add throw and stops building the
            // map.
            this._MapData.Add(Value.i_Index, Value);
        }
    }

    /// <summary>
    /// Takes an i_Index value, not a fighter ID. For example, if row i_Index 7 has i_FighterID 3,
    /// GetEntityDataByKey(7) returns it, while GetEntityDataByKey(3) returns whichever row has
    /// i_Index 3, or null.
    /// </summary>
    public XMLFighterCreateListDataSetEntity GetEntityDataByKey(int Key)
    {
        XMLFighterCreateListDataSetEntity Entity = null;

        if(this._MapData.TryGetValue( Key, out Entity ) )
        {
            return Entity;
        }

        return null;
    }

    #region - basic interface -

    public int GetSize()
    {
        return this._Data.Data.Length;
    }

    public XMLFighterCreateListDataSetEntity[] GetArray()
    {
        return this._Data.Data;
    }

    public XMLFighterCreateListDataSetEntity Get(int Idx)
    {
        return this._Data.Data[Idx];
    }

    /// <summary>
    /// Position and i_Index can differ. Geti_Index(0) returns whatever index the first XML row
    /// declares, which GetEntityDataByKey then accepts.
    /// </summary>
    public int Geti_Index(int Idx)
    {
        return this._Data.Data[Idx].i_Index;
    }

    public int Geti_FighterID(int Idx)
    {
        return this._Data.Data[Idx].i_FighterID;
    }

    public int Geti_Grade(int Idx)
    {
        return this._Data.Data[Idx].i_Grade;
    }

    public int Geti_Level(int Idx)
    {
        return this._Data.Data[Idx].i_Level;
    }

    public int Geti_AutoSkillLV(int Idx)
    {
        return this._Data.Data[Idx].i_AutoSkillLV;
    }

    public int Geti_ActiveSkillLv(int Idx)
    {
        return this._Data.Data[Idx].i_ActiveSkillLv;
    }

    public int Geti_PassiveSkillLv(int Idx)
    {
        return this._Data.Data[Idx].i_PassiveSkillLv;
    }

    public int Geti_WeaponItemID(int Idx)
    {
        return this._Data.Data[Idx].i_WeaponItemID;
    }

    public int Geti_BodyItemID(int Idx)
    {
        return this._Data.Data[Idx].i_BodyItemID;
    }

    public int Geti_BootsItemID(int Idx)
    {
        return this._Data.Data[Idx].i_BootsItemID;
    }

    public int Geti_AccItemID(int Idx)
    {
        return this._Data.Data[Idx].i_AccItemID;
    }

    public int Geti_AbilityItemID(int Idx)
    {
        return this._Data.Data[Idx].i_AbilityItemID;
    }

    #endregion
}

    /// <summary>
    /// Serializer root for the fighter effect table, with the same
    /// &lt;Data&gt;/&lt;Fields&gt;/&lt;DataSet&gt; layout.
    /// </summary>
    [XmlRoot("Data")]
public class XMLFighterEffectListData
{
    private List<XMLFighterEffectListDataSetEntity> _Row = new List<XMLFighterEffectListDataSetEntity>();
    
    public XMLFighterEffectListData(){}

    [XmlArray("Fields")]
    [XmlArrayItem("DataSet")]
    public XMLFighterEffectListDataSetEntity[] Data
    {
        // Like the other wrappers, each read returns a fresh copy of the row list as an array.
        get{ return this._Row.ToArray(); }
        set{ this._Row = new List<XMLFighterEffectListDataSetEntity>(value); }
    }       
}
