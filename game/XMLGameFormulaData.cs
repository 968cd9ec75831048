/*
 * Deserialization container for a formula table: XmlSerializer reads DataSet elements under a
 * Fields element of a Data root into a private list, and each read of Data returns a fresh array
 * copy.
 */
using UnityEngine;

using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;


[System.Xml.Serialization.XmlRootAttribute("Data")]
public class XMLGameFormulaData
{
    private List<XMLGameFormulaDataSetEntity> _Row = new List<XMLGameFormulaDataSetEntity>();
    
    [System.Xml.Serialization.XmlArrayAttribute("Fields")]
    [System.Xml.Serialization.XmlArrayItemAttribute("DataSet")]
    public XMLGameFormulaDataSetEntity[] Data
    {
        get
        {
            return _Row.ToArray();
        }
        set
        {
            _Row = new List<XMLGameFormulaDataSetEntity>(value);
        }
    }
}
