/*
 * Loads two tables of dialog text from XML resources, one for the purchase dialog and one for the
 * settings dialog, and makes their rows available by position or by their i_Index key. Each table
 * has three parts that work together: a root type that XmlSerializer fills from the document, a
 * row type whose attributes map one-to-one onto XML attributes, and a loader. The loader reads the
 * text asset, deserializes it, and then builds a dictionary keyed by i_Index. Every accessor reads
 * the deserialized root, so a successful Load must come before any lookup.
 */
using UnityEngine;

using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

/// <summary>
/// Expects a document shaped as &lt;Data&gt;&lt;Fields&gt;&lt;DataSet
/// .../&gt;…&lt;/Fields&gt;&lt;/Data&gt;, where each DataSet element becomes one row entity.
/// </summary>
[XmlRoot("Data")]
public class XMLUI_PurchaseDlgStringDataData	{
	[XmlArray("Fields")]
	[XmlArrayItem("DataSet")]
	
	public XMLUI_PurchaseDlgStringDataDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<XMLUI_PurchaseDlgStringDataDataSetEntity>(value);
		}
	}
	List<XMLUI_PurchaseDlgStringDataDataSetEntity> _Row = new List<XMLUI_PurchaseDlgStringDataDataSetEntity>(); 
}
	
/// <summary>
/// One row of text: a numeric key, two name strings, and three text variants, all read from XML
/// attributes of the same names.
/// </summary>
[XmlRoot("DataSet")]
public class XMLUI_PurchaseDlgStringDataDataSetEntity
	{
		[XmlAttribute("i_Index")]
		public int i_Index {
			get {
				return _i_Index;
			}
			set {
				_i_Index = value;
			}
		}	
		[XmlAttribute("Str_TagetNode_Name")]
		public string Str_TagetNode_Name {
			get {
				return _Str_TagetNode_Name;
			}
			set {
				_Str_TagetNode_Name = value;
			}
		}	
		[XmlAttribute("Str_Label_Name")]
		public string Str_Label_Name {
			get {
				return _Str_Label_Name;
			}
			set {
				_Str_Label_Name = value;
			}
		}	
		[XmlAttribute("Str_TextK")]
		public string Str_TextK {
			get {
				return _Str_TextK;
			}
			set {
				_Str_TextK = value;
			}
		}	
		[XmlAttribute("Str_TextE")]
		public string Str_TextE {
			get {
				return _Str_TextE;
			}
			set {
				_Str_TextE = value;
			}
		}	
		[XmlAttribute("Str_TextC")]
		public string Str_TextC {
			get {
				return _Str_TextC;
			}
			set {
				_Str_TextC = value;
			}
		}	
		int _i_Index;
		string _Str_TagetNode_Name;
		string _Str_Label_Name;
		string _Str_TextK;
		string _Str_TextE;
		string _Str_TextC;
	}

/// <summary>
/// Owns the loaded table: _Data holds rows in document order, and _MapData holds the same row
/// objects keyed by i_Index.
/// </summary>
public class XMLUI_PurchaseDlgStringData
	{
		/// <summary>
		/// If a caller assigns this before Load, the Resources lookup is skipped and the assigned
		/// asset is parsed instead.
		/// </summary>
		public TextAsset _XMLData;
		public XMLUI_PurchaseDlgStringDataData _Data;
		public Dictionary<int,XMLUI_PurchaseDlgStringDataDataSetEntity> _MapData = new Dictionary<int,XMLUI_PurchaseDlgStringDataDataSetEntity>();

		public void Load()
		{
			if( null == _XMLData )
				_XMLData = Resources.Load( "XML/XMLUI_PurchaseDlgStringData" ) as TextAsset;
			
			// When neither an assigned asset nor the resource exists, Load returns with _Data
			// still null and _MapData empty. Only GetEntityDataByKey still works after that,
			// returning null.
			if( null == _XMLData )
				return;
			
			string strXMLData = _XMLData.text;

			XmlSerializer xmlSer = new XmlSerializer( typeof(XMLUI_PurchaseDlgStringDataData) );
			
			StringReader stringReader = new StringReader(strXMLData);
			_Data = xmlSer.Deserialize(stringReader) as XMLUI_PurchaseDlgStringDataData;
			
			// The dictionary is built only after deserialization succeeds, because it iterates the
			// rows of _Data.
			CreateDictionaryData();
		}
		
		void CreateDictionaryData()
		{
			foreach( XMLUI_PurchaseDlgStringDataDataSetEntity Entity in _Data.Data )
			{
				// Dictionary.Add throws on a repeated key, so every i_Index in the XML must be
				// unique. A second Load on the same instance re-adds the keys into the same
				// _MapData and throws for the same reason.
				_MapData.Add( Entity.i_Index, Entity );
			}
		}

		public XMLUI_PurchaseDlgStringDataDataSetEntity GetEntityDataByKey( int Key )
		{
			XMLUI_PurchaseDlgStringDataDataSetEntity ret = null;
			// A missing key gives null rather than an exception, so callers must check the result.
			if( _MapData.TryGetValue( Key, out ret ) )
				return ret;
			else
				return null;
		}
		
		// Array Accessor
		public int GetSize()
		{
			// Idx in these accessors is a position in document order, not an i_Index key. An
			// out-of-range Idx throws, and each call copies the row list through the Data getter.
			return _Data.Data.Length;
		}
		public XMLUI_PurchaseDlgStringDataDataSetEntity[] GetArray()
		{
			return _Data.Data;
		}
		
		public XMLUI_PurchaseDlgStringDataDataSetEntity Get( int Idx )
		{
			return _Data.Data[Idx];
		}
		public int Geti_Index( int Idx )
		{
			return _Data.Data[Idx].i_Index;
		}
		public string GetStr_TagetNode_Name( int Idx )
		{
			return _Data.Data[Idx].Str_TagetNode_Name;
		}
		public string GetStr_Label_Name( int Idx )
		{
			return _Data.Data[Idx].Str_Label_Name;
		}
		public string GetStr_TextK( int Idx )
		{
			return _Data.Data[Idx].Str_TextK;
		}
		public string GetStr_TextE( int Idx )
		{
			return _Data.Data[Idx].Str_TextE;
		}
		public string GetStr_TextC( int Idx )
		{
			return _Data.Data[Idx].Str_TextC;
		}
		
	}
	
/// <summary>
/// The settings-dialog table has the same XML shape, row attributes and loader behaviour as the
/// purchase-dialog table above; only the type names and the resource path differ.
/// </summary>
[XmlRoot("Data")]
public class XMLUI_SettingDlgStringDataData	{
	[XmlArray("Fields")]
	[XmlArrayItem("DataSet")]
	
	public XMLUI_SettingDlgStringDataDataSetEntity[] Data {
		get {
			return _Row.ToArray();
		}
		set {
			_Row = new List<XMLUI_SettingDlgStringDataDataSetEntity>(value);
		}
	}
	List<XMLUI_SettingDlgStringDataDataSetEntity> _Row = new List<XMLUI_SettingDlgStringDataDataSetEntity>(); 
}
	
[XmlRoot("DataSet")]
public class XMLUI_SettingDlgStringDataDataSetEntity
	{
		[XmlAttribute("i_Index")]
		public int i_Index {
			get {
				return _i_Index;
			}
			set {
				_i_Index = value;
			}
		}	
		[XmlAttribute("Str_TagetNode_Name")]
		public string Str_TagetNode_Name {
			get {
				return _Str_TagetNode_Name;
			}
			set {
				_Str_TagetNode_Name = value;
			}
		}	
		[XmlAttribute("Str_Label_Name")]
		public string Str_Label_Name {
			get {
				return _Str_Label_Name;
			}
			set {
				_Str_Label_Name = value;
			}
		}	
		[XmlAttribute("Str_TextK")]
		public string Str_TextK {
			get {
				return _Str_TextK;
			}
			set {
				_Str_TextK = value;
			}
		}	
		[XmlAttribute("Str_TextE")]
		public string Str_TextE {
			get {
				return _Str_TextE;
			}
			set {
				_Str_TextE = value;
			}
		}	
		[XmlAttribute("Str_TextC")]
		public string Str_TextC {
			get {
				return _Str_TextC;
			}
			set {
				_Str_TextC = value;
			}
		}	
		int _i_Index;
		string _Str_TagetNode_Name;
		string _Str_Label_Name;
		string _Str_TextK;
		string _Str_TextE;
		string _Str_TextC;
	}

public class XMLUI_SettingDlgStringData
	{
		public TextAsset _XMLData;
		public XMLUI_SettingDlgStringDataData _Data;
		public Dictionary<int,XMLUI_SettingDlgStringDataDataSetEntity> _MapData = new Dictionary<int,XMLUI_SettingDlgStringDataDataSetEntity>();

		public void Load()
		{
			if( null == _XMLData )
				_XMLData = Resources.Load( "XML/XMLUI_SettingDlgStringData" ) as TextAsset;
			
			if( null == _XMLData )
				return;
			
			string strXMLData = _XMLData.text;

			XmlSerializer xmlSer = new XmlSerializer( typeof(XMLUI_SettingDlgStringDataData) );
			
			StringReader stringReader = new StringReader(strXMLData);
			_Data = xmlSer.Deserialize(stringReader) as XMLUI_SettingDlgStringDataData;
			
			CreateDictionaryData();
		}
		
		void CreateDictionaryData()
		{
			foreach( XMLUI_SettingDlgStringDataDataSetEntity Entity in _Data.Data )
			{
				_MapData.Add( Entity.i_Index, Entity );
			}
		}

		public XMLUI_SettingDlgStringDataDataSetEntity GetEntityDataByKey( int Key )
		{
			XMLUI_SettingDlgStringDataDataSetEntity ret = null;
			if( _MapData.TryGetValue( Key, out ret ) )
				return ret;
			else
				return null;
		}
		
		// Array Accessor
		public int GetSize()
		{
			return _Data.Data.Length;
		}
		public XMLUI_SettingDlgStringDataDataSetEntity[] GetArray()
		{
			return _Data.Data;
		}
		
		public XMLUI_SettingDlgStringDataDataSetEntity Get( int Idx )
		{
			return _Data.Data[Idx];
		}
		public int Geti_Index( int Idx )
		{
			return _Data.Data[Idx].i_Index;
		}
		public string GetStr_TagetNode_Name( int Idx )
		{
			return _Data.Data[Idx].Str_TagetNode_Name;
		}
		public string GetStr_Label_Name( int Idx )
		{
			return _Data.Data[Idx].Str_Label_Name;
		}
		public string GetStr_TextK( int Idx )
		{
			return _Data.Data[Idx].Str_TextK;
		}
		public string GetStr_TextE( int Idx )
		{
			return _Data.Data[Idx].Str_TextE;
		}
		public string GetStr_TextC( int Idx )
		{
			return _Data.Data[Idx].Str_TextC;
		}
		
	}
