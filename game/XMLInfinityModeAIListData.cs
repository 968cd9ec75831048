/*
 * Declares the XML container for the infinity-mode AI list: a Data root whose Fields element holds
 * DataSet rows, kept in a private list and returned as a new array on every read.
 */
#pragma warning disable 1591

[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLInfinityModeAIListData {
	
	private System.Collections.Generic.List<XMLInfinityModeAIListDataSetEntity> _Row = new System.Collections.Generic.List<XMLInfinityModeAIListDataSetEntity>();
	
	[System.Xml.Serialization.XmlArrayAttribute("Fields")]
	[System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
	public XMLInfinityModeAIListDataSetEntity[] Data {
		get {
			return this._Row.ToArray();
		}
		set {
			this._Row = new System.Collections.Generic.List<XMLInfinityModeAIListDataSetEntity>(value);
		}
	}
}

#pragma warning restore 1591
