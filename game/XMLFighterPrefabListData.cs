/*
 * Holds deserialized Fields/DataSet rows; the Data setter copies the incoming array into a list
 * and each read returns a new array.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;

[XmlRoot("Data")]
public class XMLFighterPrefabListData
{
	private List<XMLFighterPrefabListDataSetEntity> _Row = new List<XMLFighterPrefabListDataSetEntity>();
	
	[XmlArray("Fields"), XmlArrayItem("DataSet")]
	public XMLFighterPrefabListDataSetEntity[] Data
	{
		get {return _Row.ToArray(); }
		set {_Row = new List<XMLFighterPrefabListDataSetEntity>( value ); }
	}
}
