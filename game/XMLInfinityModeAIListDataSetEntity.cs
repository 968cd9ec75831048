/*
 * Describes one row of the AI list as XmlSerializer reads it. Every public property maps to an XML
 * attribute of the same name on a DataSet element and is stored in a private backing field. There
 * are 32 properties: i_ID, Str_NickName, then five numbered fighter slots, each with ID, grade,
 * level, and auto, active and passive skill level. The attribute strings, not the C# property
 * names, decide which XML attributes are read. Renaming a property is therefore harmless, but
 * editing an attribute string stops existing XML from filling that value.
 */
using System.Xml.Serialization;

/// <summary>
/// XmlRoot only matters when this class is serialized on its own as the document root; inside a
/// list, the enclosing array settings name the element.
/// </summary>
[XmlRootAttribute("DataSet")]
public class XMLInfinityModeAIListDataSetEntity
{
    /// <summary>
    /// XmlSerializer needs a public parameterless constructor to create each row before it sets the
    /// properties from attributes.
    /// </summary>
    public XMLInfinityModeAIListDataSetEntity() { }

    /// <summary>
    /// Each backing field keeps its C# default when its XML attribute is absent: 0 for the ints,
    /// null for the nickname.
    /// </summary>
    private int _i_ID;

    /// <summary>
    /// Remains null, not empty, when a row has no Str_NickName attribute, so readers of the
    /// nickname should allow for null.
    /// </summary>
    private string _Str_NickName;

    /// <summary>
    /// The 30 slot fields follow one repeating pattern of six per slot, matching the property order
    /// below.
    /// </summary>
    private int _i_FighterID1;

    private int _i_FighterGrade1;

    private int _i_FighterLevel1;

    private int _i_AutoSkillLevel1;

    private int _i_ActiveSkillLevel1;

    private int _i_PassiveSkillLevel1;

    private int _i_FighterID2;

    private int _i_FighterGrade2;

    private int _i_FighterLevel2;

    private int _i_AutoSkillLevel2;

    private int _i_ActiveSkillLevel2;

    private int _i_PassiveSkillLevel2;

    private int _i_FighterID3;

    private int _i_FighterGrade3;

    private int _i_FighterLevel3;

    private int _i_AutoSkillLevel3;

    private int _i_ActiveSkillLevel3;

    private int _i_PassiveSkillLevel3;

    private int _i_FighterID4;

    private int _i_FighterGrade4;

    private int _i_FighterLevel4;

    private int _i_AutoSkillLevel4;

    private int _i_ActiveSkillLevel4;

    private int _i_PassiveSkillLevel4;

    private int _i_FighterID5;

    private int _i_FighterGrade5;

    private int _i_FighterLevel5;

    private int _i_AutoSkillLevel5;

    private int _i_ActiveSkillLevel5;

    private int _i_PassiveSkillLevel5;

    /// <summary>
    /// XMLInfinityModeAIList uses this value as its dictionary key, so it must be unique across all
    /// rows in the file. A row with no i_ID attribute gets 0, so two such rows would collide.
    /// </summary>
    [XmlAttributeAttribute("i_ID")]
    public int i_ID
    {
        get { return _i_ID; }
        set { _i_ID = value; }
    }

    /// <summary>
    /// Attribute matching is case-sensitive, so an XML attribute spelled with different casing is
    /// ignored and leaves the field null.
    /// </summary>
    [XmlAttributeAttribute("Str_NickName")]
    public string Str_NickName
    {
        get { return _Str_NickName; }
        set { _Str_NickName = value; }
    }

    /// <summary>
    /// Slot 1. An attribute that is present but not a valid integer makes the whole deserialization
    /// fail, not just this slot.
    /// </summary>
    [XmlAttributeAttribute("i_FighterID1")]
    public int i_FighterID1
    {
        get { return _i_FighterID1; }
        set { _i_FighterID1 = value; }
    }

    [XmlAttributeAttribute("i_FighterGrade1")]
    public int i_FighterGrade1
    {
        get { return _i_FighterGrade1; }
        set { _i_FighterGrade1 = value; }
    }

    [XmlAttributeAttribute("i_FighterLevel1")]
    public int i_FighterLevel1
    {
        get { return _i_FighterLevel1; }
        set { _i_FighterLevel1 = value; }
    }

    [XmlAttributeAttribute("i_AutoSkillLevel1")]
    public int i_AutoSkillLevel1
    {
        get { return _i_AutoSkillLevel1; }
        set { _i_AutoSkillLevel1 = value; }
    }

    [XmlAttributeAttribute("i_ActiveSkillLevel1")]
    public int i_ActiveSkillLevel1
    {
        get { return _i_ActiveSkillLevel1; }
        set { _i_ActiveSkillLevel1 = value; }
    }

    [XmlAttributeAttribute("i_PassiveSkillLevel1")]
    public int i_PassiveSkillLevel1
    {
        get { return _i_PassiveSkillLevel1; }
        set { _i_PassiveSkillLevel1 = value; }
    }

    /// <summary>
    /// Slot 2 follows the same six-value layout as slot 1.
    /// </summary>
    [XmlAttributeAttribute("i_FighterID2")]
    public int i_FighterID2
    {
        get { return _i_FighterID2; }
        set { _i_FighterID2 = value; }
    }

    [XmlAttributeAttribute("i_FighterGrade2")]
    public int i_FighterGrade2
    {
        get { return _i_FighterGrade2; }
        set { _i_FighterGrade2 = value; }
    }

    [XmlAttributeAttribute("i_FighterLevel2")]
    public int i_FighterLevel2
    {
        get { return _i_FighterLevel2; }
        set { _i_FighterLevel2 = value; }
    }

    [XmlAttributeAttribute("i_AutoSkillLevel2")]
    public int i_AutoSkillLevel2
    {
        get { return _i_AutoSkillLevel2; }
        set { _i_AutoSkillLevel2 = value; }
    }

    [XmlAttributeAttribute("i_ActiveSkillLevel2")]
    public int i_ActiveSkillLevel2
    {
        get { return _i_ActiveSkillLevel2; }
        set { _i_ActiveSkillLevel2 = value; }
    }

    [XmlAttributeAttribute("i_PassiveSkillLevel2")]
    public int i_PassiveSkillLevel2
    {
        get { return _i_PassiveSkillLevel2; }
        set { _i_PassiveSkillLevel2 = value; }
    }

    /// <summary>
    /// Slot 3, same layout. A slot whose attributes are all missing reads back as zeros for every
    /// value.
    /// </summary>
    [XmlAttributeAttribute("i_FighterID3")]
    public int i_FighterID3
    {
        get { return _i_FighterID3; }
        set { _i_FighterID3 = value; }
    }

    [XmlAttributeAttribute("i_FighterGrade3")]
    public int i_FighterGrade3
    {
        get { return _i_FighterGrade3; }
        set { _i_FighterGrade3 = value; }
    }

    [XmlAttributeAttribute("i_FighterLevel3")]
    public int i_FighterLevel3
    {
        get { return _i_FighterLevel3; }
        set { _i_FighterLevel3 = value; }
    }

    [XmlAttributeAttribute("i_AutoSkillLevel3")]
    public int i_AutoSkillLevel3
    {
        get { return _i_AutoSkillLevel3; }
        set { _i_AutoSkillLevel3 = value; }
    }

    [XmlAttributeAttribute("i_ActiveSkillLevel3")]
    public int i_ActiveSkillLevel3
    {
        get { return _i_ActiveSkillLevel3; }
        set { _i_ActiveSkillLevel3 = value; }
    }

    [XmlAttributeAttribute("i_PassiveSkillLevel3")]
    public int i_PassiveSkillLevel3
    {
        get { return _i_PassiveSkillLevel3; }
        set { _i_PassiveSkillLevel3 = value; }
    }

    /// <summary>
    /// Slot 4, same layout as the other slots.
    /// </summary>
    [XmlAttributeAttribute("i_FighterID4")]
    public int i_FighterID4
    {
        get { return _i_FighterID4; }
        set { _i_FighterID4 = value; }
    }

    [XmlAttributeAttribute("i_FighterGrade4")]
    public int i_FighterGrade4
    {
        get { return _i_FighterGrade4; }
        set { _i_FighterGrade4 = value; }
    }

    [XmlAttributeAttribute("i_FighterLevel4")]
    public int i_FighterLevel4
    {
        get { return _i_FighterLevel4; }
        set { _i_FighterLevel4 = value; }
    }

    [XmlAttributeAttribute("i_AutoSkillLevel4")]
    public int i_AutoSkillLevel4
    {
        get { return _i_AutoSkillLevel4; }
        set { _i_AutoSkillLevel4 = value; }
    }

    [XmlAttributeAttribute("i_ActiveSkillLevel4")]
    public int i_ActiveSkillLevel4
    {
        get { return _i_ActiveSkillLevel4; }
        set { _i_ActiveSkillLevel4 = value; }
    }

    [XmlAttributeAttribute("i_PassiveSkillLevel4")]
    public int i_PassiveSkillLevel4
    {
        get { return _i_PassiveSkillLevel4; }
        set { _i_PassiveSkillLevel4 = value; }
    }

    /// <summary>
    /// Slot 5, the last slot. Adding a sixth would need new fields, properties, attribute names and
    /// matching getters in XMLInfinityModeAIList.
    /// </summary>
    [XmlAttributeAttribute("i_FighterID5")]
    public int i_FighterID5
    {
        get { return _i_FighterID5; }
        set { _i_FighterID5 = value; }
    }

    [XmlAttributeAttribute("i_FighterGrade5")]
    public int i_FighterGrade5
    {
        get { return _i_FighterGrade5; }
        set { _i_FighterGrade5 = value; }
    }

    [XmlAttributeAttribute("i_FighterLevel5")]
    public int i_FighterLevel5
    {
        get { return _i_FighterLevel5; }
        set { _i_FighterLevel5 = value; }
    }

    [XmlAttributeAttribute("i_AutoSkillLevel5")]
    public int i_AutoSkillLevel5
    {
        get { return _i_AutoSkillLevel5; }
        set { _i_AutoSkillLevel5 = value; }
    }

    [XmlAttributeAttribute("i_ActiveSkillLevel5")]
    public int i_ActiveSkillLevel5
    {
        get { return _i_ActiveSkillLevel5; }
        set { _i_ActiveSkillLevel5 = value; }
    }

    [XmlAttributeAttribute("i_PassiveSkillLevel5")]
    public int i_PassiveSkillLevel5
    {
        get { return _i_PassiveSkillLevel5; }
        set { _i_PassiveSkillLevel5 = value; }
    }
}
