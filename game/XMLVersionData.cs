/*
 * Stores the save-format version string in Version.xml. XMLVersionData owns the file path and a
 * SaveVersionData record. GameSaveData calls UpdateVersionData and then SaveVersion before it
 * writes each save file, so Initialize must run before either. LoadXML replaces the record with
 * what the file holds.
 */
using UnityEngine;
using System.IO;

public class SaveVersionData
{
    private static string Q1_DEL = "xmlns:q1";
    private static string Q1_REPLACE = "<?xml version=\"1.0\" encoding=\"utf-8\"?><SaveVersionData xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"><_Version>";
    private static string VERSION_CLOSE = "</_Version></SaveVersionData>";

    public string _Version;
    public string _strData;

    public SaveVersionData()
    {
    }

    /// <summary>
    /// When the text holds the "xmlns:q1" marker, it rebuilds the data as plain SaveVersionData XML
    /// that contains only the version value.
    /// </summary>
    private void CheckVersionString(string Str)
    {
        if (-1 != Str.IndexOf(Q1_DEL))
        {
            string strReplace = Q1_REPLACE;
            string verVal = string.Empty;

            // Walks back from the first "</" until it meets '>', collecting the value in reverse.
            // For example, "...>1_0000</_Version>" collects "0000_1", and the loop below reverses
            // it to "1_0000".
            for (int i = Str.IndexOf("</"), h = 0; i > h; --h)
            {
                if (Str[i + h - 1] == '>')
                {
                    break;
                }

                verVal += Str[i + h - 1];
            }

            for (int i = verVal.Length - 1; 0 <= i; --i)
            {
                strReplace += verVal[i];
            }

            strReplace += VERSION_CLOSE;

            _strData = strReplace;
        }
    }
}


public class XMLVersionData
{
    private const string VERSION_PATH = "Version.xml";

    private string _FileName;
    /// <summary>
    /// Created here so UpdateVersionData can run before any file has been loaded.
    /// </summary>
    public SaveVersionData _Ver = new SaveVersionData();
    public string _strData;

    public XMLVersionData()
    {
    }

    public void Initialize()
    {
        // 버전에 대한 경로 정함
        cUtility.GetSaveAbleFilePath(out _FileName, VERSION_PATH);
    }
    public bool SaveVersion()
    {
        return CreateXML();
    }

    private bool CreateXML()
    {
        _strData = cUtility.SerializeObject<SaveVersionData>(_Ver);

        StreamWriter saveFilestreamWriter;

        FileInfo saveFileInfo = new FileInfo(_FileName);

        // CreateText makes the file or empties it, so both branches rewrite the whole version
        // file.
        if (!saveFileInfo.Exists)
        {
            // 없으면
            saveFilestreamWriter = saveFileInfo.CreateText();
        }
        else
        {
            saveFilestreamWriter = saveFileInfo.CreateText();
        }

        saveFilestreamWriter.Write(_strData);
        saveFilestreamWriter.Close();

        return true;
    }

    public bool LoadXML()
    {
        FileInfo saveFileInfo = new FileInfo(_FileName);
        if (!saveFileInfo.Exists)
        {
            // With no version file, the current record is kept and false is returned.
            return false;
        }

        StreamReader saveFilestreamReader = File.OpenText(_FileName);
        string strRead = saveFilestreamReader.ReadToEnd();
        saveFilestreamReader.Close();

        _strData = strRead;

        // Replaces _Ver with a new object read from the file.
        _Ver = cUtility.DeserializeObject<SaveVersionData>(_strData) as SaveVersionData;

        return true;
    }

    // 버전은 통합 저장이 필요있으면 업데이트 시에 로그인 시에 버전 일치 여부 확인
    public void UpdateVersionData(string Ver)
    {
        // Only changes memory; SaveVersion must be called afterwards to write it to disk.
        _Ver._Version = Ver;
    }
}
