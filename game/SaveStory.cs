/*
 * Writes the story progress record to StorySave.xml and reads it back. Initialize must run first,
 * because it sets the file path and a blank record.
 */
using UnityEngine;
using System.IO;

public class SaveStoryData
{
    public int _EpsodeID;
}

public class SaveStory
{
    private const string SAVE_STORY_FILENAME = "StorySave.xml";

    public SaveStoryData _SaveStoryData;
    private string _StoryPath;
    private string _strData;

    public void Initialize()
    {
        cUtility.GetSaveAbleFilePath(out _StoryPath, SAVE_STORY_FILENAME);
        _SaveStoryData = new SaveStoryData();
    }
    public bool SaveStoryXML()
    {
        _strData = cUtility.SerializeObject<SaveStoryData>(_SaveStoryData);

        // FileInfo.CreateText creates the file or empties an existing one, so both branches
        // replace the whole file with the new XML.
        StreamWriter saveFilestreamWriter;

        FileInfo saveFileInfo = new FileInfo(_StoryPath);

        if (!saveFileInfo.Exists)
        {
            saveFilestreamWriter = saveFileInfo.CreateText();
        }
        else
        {
            saveFilestreamWriter = saveFileInfo.CreateText();
        }

        saveFilestreamWriter.Write(_strData);
        saveFilestreamWriter.Close();

        // Always true; a write error throws instead of returning false.
        return true;
    }
    public bool LoadStoryXML()
    {
        FileInfo saveFileInfo = new FileInfo(_StoryPath);
        if (!saveFileInfo.Exists)
        {
            // With no file, the record from Initialize or from the last load is kept and false is
            // returned.
            return false;
        }

        StreamReader saveFilestreamReader = File.OpenText(_StoryPath);
        string strRead = saveFilestreamReader.ReadToEnd();
        _strData = strRead;
        saveFilestreamReader.Close();

        // The loaded object replaces the record, so references taken earlier from _SaveStoryData
        // no longer see changes.
        _SaveStoryData = cUtility.DeserializeObject<SaveStoryData>(_strData) as SaveStoryData;

        return true;
    }
}
