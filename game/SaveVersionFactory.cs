/*
 * Fills brand-new save objects with first-run defaults, one CREATE class per save file, each
 * tagged with its format version string. VersionManager picks the builder by comparing a version
 * string with each class's s_VERSIONSTR. It returns false and leaves the object unchanged when
 * nothing matches. GameSaveData uses these same strings as the version it writes and accepts when
 * loading, so a format change needs a new class and a new string.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

#region // Create XML and File, 데이터 변경시 Version Binding

public class SaveAccount_CREATE_VER_1_0000
{
    /// <summary>
    /// GameSaveData passes this string to the version file on save and checks it when loading
    /// account data.
    /// </summary>
    public static string s_VERSIONSTR = "1_0000";

    public static void CreateSaveData(SaveAccount_VER_1_0000 Save)
    {
        // The five character slots start as 0 to 4, the first five entries.
        Save._EntityData._CharID1 = 0;
        Save._EntityData._CharID2 = 1;
        Save._EntityData._CharID3 = 2;
        Save._EntityData._CharID4 = 3;
        Save._EntityData._CharID5 = 4;
        Save._EntityData._LastSelectEpisode = 1;
        Save._EntityData._LastSelectStage = 1;
        Save._EntityData._LastSelectDifficulty = (int)eSTAGE_DIFFICULTY.Normal;
        Save._EntityData._Gold = 0;
        // A new account starts with 10 tickets, and 0 for both time stamps, meaning neither event
        // has happened yet.
        Save._EntityData._Tickets = 10;
        Save._EntityData._LastTicketAddTime = 0;
        Save._EntityData._LastADViewTime = 0;
    }
}

public class SaveCharList_CREATE_VER_1_0000
{
    public static string s_VERSIONSTR = "1_0000";

    public static void CreateSaveData(SaveCharList_VER_1_0000 Save)
    {
        // Needs XMLLoadManager and its fighter-create table to be loaded already, or this line
        // throws.
        XMLFighterCreateListDataSetEntity[] CreateListData = XMLLoadManager.s_Instance._FighterCreateList.GetArray();

        foreach (XMLFighterCreateListDataSetEntity CreateDatum in CreateListData)
        {
            PlayerCharDataEntity Entity = new PlayerCharDataEntity();

            Entity._ListIdx = CreateDatum.i_Index;
            Entity._FighterID = CreateDatum.i_FighterID;
            Entity._Grade = CreateDatum.i_Grade;
            Entity._Level = CreateDatum.i_Level;
            Entity._CurExp = 0;
            Entity._AutoSkillLv = CreateDatum.i_AutoSkillLV;
            Entity._ActiveSkillLv = CreateDatum.i_ActiveSkillLv;
            Entity._PassiveSkillLv = CreateDatum.i_PassiveSkillLv;
            Entity._WeaponItemIndex = CreateDatum.i_WeaponItemID;
            Entity._BodyItemIndex = CreateDatum.i_BodyItemID;
            Entity._BootsItemIndex = CreateDatum.i_BootsItemID;
            Entity._AccItemIndex = CreateDatum.i_AccItemID;
            Entity._AbilityItemIndex = CreateDatum.i_AbilityItemID;
            // Entries are appended, so calling this twice on the same object gives duplicate
            // characters.
            Save._EntityList.Add(Entity);
        }
    }
}

public class SaveGameOption_CREATE_VER_1_0000
{
    public static string s_VERSIONSTR = "1_0000";

    // 최초생성, LastestVersion 만큼 판단
    public static void CreateSaveData(SaveGameOption_VER_1_0000 Save)
    {
        Save._Entity._IsTimeScaleOnDamage = true;
        Save._Entity._IsEnableBlackBG = true;
        Save._Entity._bPushNotification = true;
        Save._Entity._bBGMPlay = true;

        Save._Entity._SaveID = string.Empty;
        Save._Entity._GamePlayTimeScale = 1.0f;
        Save._Entity._NormalLastEpisode = 1;
        // Each difficulty starts at episode 1 with stage 0, before any stage of that episode is
        // cleared.
        Save._Entity._NormalLastStage = 0;
        Save._Entity._HardLastEpisode = 1;
        Save._Entity._HardLastStage = 0;
        Save._Entity._VeryHardLastEpisode = 1;
        Save._Entity._VeryHardLastStage = 0;

        // The starting language comes from the device: Korean devices get Kor and all others get
        // Eng. China is never chosen here.
        if (Application.systemLanguage == SystemLanguage.Korean)
        {
            Save._Entity._eLang = eLanguage.Kor;
        }
        else
        {
            Save._Entity._eLang = eLanguage.Eng;
        }
    }
}


#endregion

#region // Version Mgr

public class VersionManager
{
    public static bool CreateAccountData(string LastVersion, SaveAccount_VER_1_0000 AccountSave)
    {
        // For example, "1_0000" matches and fills the object; any other string returns false with
        // the object untouched.
        if (SaveAccount_CREATE_VER_1_0000.s_VERSIONSTR == LastVersion)
        {
            SaveAccount_CREATE_VER_1_0000.CreateSaveData(AccountSave);
            return true;
        }
        return false;
    }

    public static bool CreateCharListData(string LastVersion, SaveCharList_VER_1_0000 CharSave)
    {
        if (SaveCharList_CREATE_VER_1_0000.s_VERSIONSTR == LastVersion)
        {
            SaveCharList_CREATE_VER_1_0000.CreateSaveData(CharSave);
            return true;
        }
        return false;
    }

    public static bool CreateGameOptionData(string LastVersionStr, SaveGameOption_VER_1_0000 GameOptSave)
    {
        if (SaveGameOption_CREATE_VER_1_0000.s_VERSIONSTR == LastVersionStr)
        {
            SaveGameOption_CREATE_VER_1_0000.CreateSaveData(GameOptSave);
            return true;
        }
        return false;
    }

}

#endregion
