/// <summary>
/// Loads a level-up experience table from an XML text asset and serves its rows in two ways: by
/// position in the deserialized array, or by i_Level through a dictionary built once during Load.
/// Load must run before any getter, since every getter reads _Data.
/// </summary>
public class XMLLevelupExp
{
    public XMLLevelupExp()
    {

    }

    public UnityEngine.TextAsset _XMLData;
    public XMLLevelupExpData _Data;
    public System.Collections.Generic.Dictionary<int, XMLLevelupExpDataSetEntity> _MapData = new System.Collections.Generic.Dictionary<int, XMLLevelupExpDataSetEntity>();

    public void Load()
    {
        // A text asset assigned beforehand is used as is. Only a missing one is fetched from
        // Resources, and if that also fails Load returns with _Data still null.
        if (null == _XMLData)
        {
            _XMLData = UnityEngine.Resources.Load("XML/XMLLevelupExp")as UnityEngine.TextAsset;
        }
        if(null == _XMLData)
        {
            return;
        }

        System.String Text = _XMLData.text;
        System.Xml.Serialization.XmlSerializer Ser = new System.Xml.Serialization.XmlSerializer(typeof(XMLLevelupExpData));
        System.IO.StringReader Reader = new System.IO.StringReader(Text);
        _Data = Ser.Deserialize(Reader) as XMLLevelupExpData;

        CreateDictionaryData();
    }

    private void CreateDictionaryData()
    {
        foreach (XMLLevelupExpDataSetEntity Entity in _Data.Data)
        {
            // Add throws on a repeated i_Level, and _MapData is never cleared, so a second Load on
            // one instance throws at the first row already present.
            _MapData.Add(Entity.i_Level, Entity);
        }
    }

    public XMLLevelupExpDataSetEntity GetEntityDataByKey(System.Int32 Key)
	{
        XMLLevelupExpDataSetEntity Entity = null;
        if (_MapData.TryGetValue(Key, out Entity))
        {
            return Entity;
        }

        return null;
	}

	public int GetSize()
	{
		return _Data.Data.Length;
	}

	public XMLLevelupExpDataSetEntity[] GetArray()
	{
		return _Data.Data;
	}

	public XMLLevelupExpDataSetEntity Get(int Idx)
	{
		return _Data.Data[Idx];
	}

	public int Geti_Level(int Idx)
	{
		return _Data.Data[Idx].i_Level;
	}

	public int Geti_D_FighterExp(int Idx)
	{
		return _Data.Data[Idx].i_D_FighterExp;
	}

	public int Geti_C_FighterExp(int Idx)
	{
		return _Data.Data[Idx].i_C_FighterExp;
	}

	public int Geti_B_FighterExp(int Idx)
	{
		return _Data.Data[Idx].i_B_FighterExp;
	}

	public int Geti_A_FighterExp(int Idx)
	{
		return _Data.Data[Idx].i_A_FighterExp;
	}

	public int Geti_S_FighterExp(int Idx)
	{
		return _Data.Data[Idx].i_S_FighterExp;
	}
}
