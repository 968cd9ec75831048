/// <summary>
/// Holds skill list rows deserialized from a Data root whose Fields element lists DataSet items,
/// copying them to a new array on each read.
/// </summary>
[System.Xml.Serialization.XmlRoot("Data")]
public class XMLSkillListData
{
	System.Collections.Generic.List<XMLSkillListDataSetEntity> _Row = new System.Collections.Generic.List<XMLSkillListDataSetEntity>();
	[System.Xml.Serialization.XmlArray("Fields")]
	[System.Xml.Serialization.XmlArrayItem("DataSet")]
	public XMLSkillListDataSetEntity[] Data
	{
		get
		{
			return _Row.ToArray();
		}
		set
		{
			_Row = new System.Collections.Generic.List<XMLSkillListDataSetEntity>(value);
		}
	}
}
