using UnityEngine;
using System.IO;

// 즉시 저장을 하는 형식이지만 세션 중에 Save 데이터를 가지고 있는다.

public class GameSaveData
{
    private const string SAVE_ACCOUNT_FILENAME = "Account.xml";
    private const string SAVE_CHARLIST_FILENAME = "CharList.xml";
    private const string SAVE_GAMEOPT_FILENAME = "GameOption.xml";

    public SaveAccount_VER_1_0000 _SaveAccountData;
    public SaveCharList_VER_1_0000 _SaveCharListData;
    public SaveGameOption_VER_1_0000 _SaveGameOpt;
    public XMLVersionData _Version;

    private string _AccountPath;
    private string _CharListPath;
    private string _GameOptPath;

    private string _strData;

    public GameSaveData()
    {
    }

    /// <summary>
    /// Must run before any save or load, since it sets the file paths and an empty object for each
    /// file.
    /// </summary>
    public void Initialize(XMLVersionData Ver)
    {
        _Version = Ver;

        cUtility.GetSaveAbleFilePath(out _AccountPath, SAVE_ACCOUNT_FILENAME);
        cUtility.GetSaveAbleFilePath(out _CharListPath, SAVE_CHARLIST_FILENAME);
        cUtility.GetSaveAbleFilePath(out _GameOptPath, SAVE_GAMEOPT_FILENAME);

        _SaveAccountData = new SaveAccount_VER_1_0000();
        _SaveCharListData = new SaveCharList_VER_1_0000();
        _SaveGameOpt = new SaveGameOption_VER_1_0000();
    }

    /// <summary>
    /// Stops at the first failure, so files earlier in the order may already be written while later
    /// ones are not.
    /// </summary>
    public bool SaveAll()
    {
        // 모든 저장 데이터를 버전에 맞춰 저장
        if (!SaveAccount(SaveAccount_CREATE_VER_1_0000.s_VERSIONSTR))
        {
            return false;
        }

        if (!SaveCharacterList(SaveCharList_CREATE_VER_1_0000.s_VERSIONSTR))
        {
            return false;
        }

        if (!SaveGameOption(SaveGameOption_CREATE_VER_1_0000.s_VERSIONSTR))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The version file is written before the account file; if that write fails the account file is
    /// left untouched.
    /// </summary>
    public bool SaveAccount(string LastVersion)
    {
        //냉동 객체 -> XML , XML -> 냉동 객체 2가지
        _Version.UpdateVersionData(LastVersion);
        if (!_Version.SaveVersion())
        {
            return false;
        }

        // Kept in _strData, which every save and load shares as scratch space.
        _strData = cUtility.SerializeObject<SaveAccount_VER_1_0000>(_SaveAccountData);

        return cUtility.SaveToFile(_strData, _AccountPath);
    }

    // 서버 전송용 string 반환
    public string GetAccountUploadData()
    {
        // Serializes the in-memory object only and writes nothing to disk.
        return cUtility.SerializeObject<SaveAccount_VER_1_0000>(_SaveAccountData);
    }

    // 서버 전송용 string 처리
    public void ResotreAccount(string strData)
    {
        // The received string is written to disk first and then read back, so the in-memory copy
        // always matches the file.
        cUtility.SaveToFile(strData, _AccountPath);

        object saveData;
        LoadAccountXML(SaveAccount_CREATE_VER_1_0000.s_VERSIONSTR, out saveData);
        // If the file cannot be read or the version does not match, this sets the field to null.
        _SaveAccountData = saveData as SaveAccount_VER_1_0000;
    }

    public bool SaveCharacterList(string LastVersion)
    {
        // 냉동 객체 -> XML , XML -> 냉동 객체 2가지
        _Version.UpdateVersionData(LastVersion);
        if (!_Version.SaveVersion())
        {
            return false;
        }
        _strData = cUtility.SerializeObject<SaveCharList_VER_1_0000>(_SaveCharListData);
        return cUtility.SaveToFile(_strData, _CharListPath);
    }

    // 서버 전송용 string 반환
    public string GetCharListUploadData()
    {
        return cUtility.SerializeObject<SaveCharList_VER_1_0000>(_SaveCharListData);
    }

    // 서버 전송용 string 처리
    public void ResotreCharList(string strData)
    {
        cUtility.SaveToFile(strData, _CharListPath);

        object saveData;
        LoadCharListXML(SaveCharList_CREATE_VER_1_0000.s_VERSIONSTR, out saveData);
        _SaveCharListData = saveData as SaveCharList_VER_1_0000;
    }

    public bool SaveGameOption(string LastVersion)
    {
        // 냉동 객체 -> XML , XML -> 냉동 객체 2가지
        _Version.UpdateVersionData(LastVersion);
        if (!_Version.SaveVersion())
        {
            return false;
        }
        _strData = cUtility.SerializeObject<SaveGameOption_VER_1_0000>(_SaveGameOpt);
        return cUtility.SaveToFile(_strData, _GameOptPath);
    }

    // 서버 전송용 스트링 반환
    public string GetGameOptionUploadData()
    {
        return cUtility.SerializeObject<SaveGameOption_VER_1_0000>(_SaveGameOpt);
    }

    // 서버 전송용 스트링 처리
    public void ResotreGameOption(string strData)
    {
        cUtility.SaveToFile(strData, _GameOptPath);

        object saveData;
        LoadGameOptionXML(SaveGameOption_CREATE_VER_1_0000.s_VERSIONSTR, out saveData);
        _SaveGameOpt = saveData as SaveGameOption_VER_1_0000;
    }

    // 이 부분에서 반드시 받은 _SaveXXX_VER_#(_SaveCharListData)과 저장 데이터(_SaveAccountData)버전의 동일해야 합니다.
    public bool LoadXML()
    {
        // 로드된 버전에 맞게 객체를 생성한다.
        object saveAccount;
        // Each load passes the current version string, so only a file in that format is
        // deserialized; otherwise the result is null. A missing file fails the whole load.
        if (!LoadAccountXML(SaveAccount_CREATE_VER_1_0000.s_VERSIONSTR, out saveAccount))
        {
            return false;
        }

        object saveCharList;
        if (!LoadCharListXML(SaveCharList_CREATE_VER_1_0000.s_VERSIONSTR, out saveCharList))
        {
            return false;
        }

        object saveGameOption;
        if (!LoadGameOptionXML(SaveGameOption_CREATE_VER_1_0000.s_VERSIONSTR, out saveGameOption))
        {
            return false;
        }
                
        // 불러온 세이브 데이터에 만들어진 데이터를 넣어준다.
        _SaveAccountData = saveAccount as SaveAccount_VER_1_0000;
        _SaveCharListData = saveCharList as SaveCharList_VER_1_0000;
        _SaveGameOpt = saveGameOption as SaveGameOption_VER_1_0000;

        return true;
    }

    // 불러온 계정 데이터가 ex. _VER_1_0000 버전이면 해당 객체로 담아 냉동객체를 만들어 반환
    public bool LoadAccountXML(string Version, out object retSaveData)
    {
        // Returns false only when the file is missing; an existing file with a different version
        // returns true with a null result.
        retSaveData = null;

        // _strData에 계정XML 데이터가 담겨짐
        if (!ReadFileDataToStringMember(_AccountPath))
        {
            return false;
        }

        // 버전 재정되는 순서에 맞게 올려줌
        if (SaveAccount_CREATE_VER_1_0000.s_VERSIONSTR == Version)
        {
            retSaveData = cUtility.DeserializeObject<SaveAccount_VER_1_0000>(_strData) as SaveAccount_VER_1_0000;
        }
        return true;
    }

    // 불러온 캐릭터리스트 데이터가 ex. _VER_1_0000 버전이면 해당 객체로 담아 냉동객체를 만들어 반환
    public bool LoadCharListXML(string Version, out object retSaveData)
    {
        retSaveData = null;

        // _strData에 캐릭터리스트XML 데이터가 담겨짐
        if (!ReadFileDataToStringMember(_CharListPath))
        {
            return false;
        }

        // 버전 재정되는 순서에 맞게 올려줌
        if (SaveCharList_CREATE_VER_1_0000.s_VERSIONSTR == Version)
        {
            retSaveData = cUtility.DeserializeObject<SaveCharList_VER_1_0000>(_strData) as SaveCharList_VER_1_0000;
        }
        return true;
    }

    // 불러온 게임 옵션 데이터가 ex. _VER_1_0000 버전이면 해당 객체로 담아 냉동객체를 만들어 반환
    public bool LoadGameOptionXML(string Version, out object retSaveData)
    {
        retSaveData = null;

        // _strData에 게임 옵션XML 데이터가 담겨짐
        if (!ReadFileDataToStringMember(_GameOptPath))
        {
            return false;
        }

        // 버전 재정되는 순서에 맞게 올려줌
        if (SaveGameOption_CREATE_VER_1_0000.s_VERSIONSTR == Version)
        {
            retSaveData = cUtility.DeserializeObject<SaveGameOption_VER_1_0000>(_strData) as SaveGameOption_VER_1_0000;
        }
        return true;
    }

    /// <summary>
    /// Fills _strData as a side effect; the load methods depend on this before they deserialize.
    /// </summary>
    private bool ReadFileDataToStringMember(string Path)
    {
        FileInfo saveFileInfo = new FileInfo(Path);
        if (!saveFileInfo.Exists)
        {
            return false;
        }

        StreamReader saveFilestreamReader = File.OpenText(Path);
        string strRead = saveFilestreamReader.ReadToEnd();
        _strData = strRead;

        // Close is not reached if ReadToEnd throws.
        saveFilestreamReader.Close();

        return true;
    }
}
