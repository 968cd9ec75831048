/*
 * Holds the plain data that GameSaveData turns into XML and writes to Account.xml, CharList.xml
 * and GameOption.xml. Each _VER_1_0000 class is one whole file. Its public fields are what gets
 * written and read back, so renaming or retyping one changes the saved format. The matching CREATE
 * classes fill first-run defaults.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

// 캐릭 생성 후 or 레벨업 끝난 후

public class AccountDataEntity
{
    public string _NickName;

    public int _CharID1;
    public int _CharID2;
    public int _CharID3;
    public int _CharID4;
    public int _CharID5;
    public int _Gold;
    public int _Tickets;
    public long _LastTicketAddTime;
    public long _LastADViewTime;
    public int _LastSelectEpisode;
    public int _LastSelectStage;
    public int _LastSelectDifficulty;
}

public class SaveAccount_VER_1_0000
{
    /// <summary>
    /// Created here so a new save object always has an entity that CreateSaveData can fill without
    /// a null check.
    /// </summary>
    public AccountDataEntity _EntityData = new AccountDataEntity();

    public SaveAccount_VER_1_0000()
    {
    }
}

public class SaveCharList_VER_1_0000
{
    /// <summary>
    /// One entry per owned fighter; a new save gets one entry per row of the fighter-create table.
    /// </summary>
    public List<PlayerCharDataEntity> _EntityList = new List<PlayerCharDataEntity>();

    public void AddPlayerCharacter(PlayerCharDataEntity NewChar)
    {
        _EntityList.Add(NewChar);
    }
}

/// <summary>
/// _ListIdx holds the create-table row index, and the item fields hold the item IDs copied from
/// that row.
/// </summary>
public class PlayerCharDataEntity
{
    public int _ListIdx;
    public int _FighterID;
    public int _Grade;
    public int _Level;
    public int _CurExp;
    public int _AutoSkillLv;
    public int _ActiveSkillLv;
    public int _PassiveSkillLv;
    public int _WeaponItemIndex;
    public int _BodyItemIndex;
    public int _BootsItemIndex;
    public int _AccItemIndex;
    public int _AbilityItemIndex;
}

public class SaveGameOption_VER_1_0000
{
    public GameOptionDataEntity _Entity = new GameOptionDataEntity();

    public SaveGameOption_VER_1_0000()
    {
    }
}

public class GameOptionDataEntity
{
    public bool _IsTimeScaleOnDamage;
    public bool _IsEnableBlackBG;
    public bool _bPushNotification;
    public bool _bBGMPlay;

    public string _SaveID;
    public float _GamePlayTimeScale;
    public int _NormalLastEpisode;
    public int _NormalLastStage;
    public int _HardLastEpisode;
    public int _HardLastStage;
    public int _VeryHardLastEpisode;
    public int _VeryHardLastStage;

    public eLanguage _eLang;

    /// <summary>
    /// Returns the last episode and stage reached on one difficulty.
    /// </summary>
    public void GetStageInfo(eSTAGE_DIFFICULTY eDiff, out int retEpisode, out int retStage)
    {
        // Any difficulty not listed below leaves both outputs at -1, so callers can tell it was
        // not found.
        retEpisode = -1;
        retStage = -1;

        switch (eDiff)
        {
            case eSTAGE_DIFFICULTY.Normal:
                retEpisode = _NormalLastEpisode;
                retStage = _NormalLastStage;
                break;
            case eSTAGE_DIFFICULTY.Hard:
                retEpisode = _HardLastEpisode;
                retStage = _HardLastStage;
                break;
            case eSTAGE_DIFFICULTY.VeryHard:
                retEpisode = _VeryHardLastEpisode;
                retStage = _VeryHardLastStage;
                break;
        }
    }
}
