/*
 * Saves the tutorial progress record to TutorialSave.xml and loads it back. Initialize must run
 * first to set the path and a blank record; SaveTutorialXML overwrites the whole file, and
 * LoadTutorialXML swaps in a new record object.
 */
using UnityEngine;
using System.IO;

public class SaveTutorialData
{
    public int _SeqIndex;
    public bool _TutorialSuccess; // UNION의 Index, 업뎃될 때 변경
}

public class SaveTutorial
{
    private const string SAVE_TUTORIAL_FILENAME = "TutorialSave.xml";

    public SaveTutorialData _SaveTutorialData;
    private string TutorialPath;
    private string _strData;

    public void Initialize()
    {
        cUtility.GetSaveAbleFilePath(out TutorialPath, SAVE_TUTORIAL_FILENAME);
        _SaveTutorialData = new SaveTutorialData();
    }
    public bool SaveTutorialXML()
    {
        _strData = cUtility.SerializeObject<SaveTutorialData>(_SaveTutorialData);

        StreamWriter saveFilestreamWriter;

        FileInfo saveFileInfo = new FileInfo(TutorialPath);

        if (!saveFileInfo.Exists)
        {
            // 없으면
            saveFilestreamWriter = saveFileInfo.CreateText();
        }
        else
        {
                // CreateText empties an existing file before writing, so the file never keeps text
                // from an older, longer save.
                saveFilestreamWriter = saveFileInfo.CreateText();
        }

        saveFilestreamWriter.Write(_strData);
        saveFilestreamWriter.Close();

        // Always true; a file error throws rather than returning false.
        return true;
    }
    public bool LoadTutorialXML()
    {
        FileInfo saveFileInfo = new FileInfo(TutorialPath);
        if (!saveFileInfo.Exists)
        {
            // A missing file is not an error here: it returns false and keeps the current record,
            // which lets callers create and save defaults.
            return false;
        }

        StreamReader saveFilestreamReader = File.OpenText(TutorialPath);
        string strRead = saveFilestreamReader.ReadToEnd();
        _strData = strRead;
        saveFilestreamReader.Close();

        _SaveTutorialData = cUtility.DeserializeObject<SaveTutorialData>(_strData) as SaveTutorialData;

        return true;
    }
}
