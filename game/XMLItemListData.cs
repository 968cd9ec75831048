/*
 * Wraps the item rows read from a Data root element, where a Fields element holds DataSet items.
 * The getter returns a fresh array each call, and the setter copies the given array into a new
 * list.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

[XmlRootAttribute("Data")]
public class XMLItemListData
{
    private List<XMLItemListDataSetEntity> _Row = new List<XMLItemListDataSetEntity>();

    public XMLItemListData() { }

    [XmlArrayAttribute("Fields")]
    [XmlArrayItemAttribute("DataSet")]
    public XMLItemListDataSetEntity[] Data
    {
        get
        {
            return _Row.ToArray();
        }
        set
        {
            _Row = new List<XMLItemListDataSetEntity>(value);
        }
    }
}
