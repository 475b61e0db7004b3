/*
 * Describes how a table column maps to XML data, through a map id, an XPath, a denormalized flag
 * and a data type. It parses these from an xmlColumnPr element, clones them field by field and
 * serializes them as a self-closing element. IsEmpty lets TableColumn drop the element when no
 * attribute was written.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Tables
{
   public class XmlColumnProperties
   {
	  private bool denormalized;
	  /// <summary>
	  /// -1 means no map, and ToString writes mapId only when it is above -1.
	  /// </summary>
	  private int mapID=-1;
	  /// <summary>
	  /// None leaves xmlDataType out of the output.
	  /// </summary>
	  private XmlDataType type=XmlDataType.None;
	  private string xPath;

	  public XmlColumnProperties()
	  {
	  }

	  internal XmlColumnProperties(InternalXmlReader xmlReader)
	  {
		 Parse(xmlReader);
	  }

	  private void Parse(InternalXmlReader xmlReader)
	  {
		 string startTag = "xmlColumnPr";

		 if(xmlReader.Reader.HasAttributes)
		 {
		    xPath=xmlReader.Reader.GetAttribute("xpath");

		    string denormalizedAttribute=xmlReader.Reader.GetAttribute("denormalized");
		    string mapIDAttribute=xmlReader.Reader.GetAttribute("mapId");
		    string typeAttribute=xmlReader.Reader.GetAttribute("xmlDataType");

		    if(denormalizedAttribute!=null&&denormalizedAttribute.Length>0)
		    {
			    denormalized = TextParser.ParseBoolean(denormalizedAttribute);
		    }

		    if(mapIDAttribute!=null&&mapIDAttribute.Length>0)
		    {
			   // int.Parse throws on non-numeric mapId text.
			   mapID =int.Parse(mapIDAttribute);
		    }

		    if(typeAttribute!=null&&typeAttribute.Length>0)
		    {
				 type = TextParser.ParseXmlDataType(typeAttribute);
		    }
		 }

		 // Moves the reader to the xmlColumnPr end tag, or stops at once if the element is
		 // self-closing.
		 while(true)
		 {
			if(xmlReader.Reader.LocalName==startTag&&xmlReader.Reader.NamespaceURI==Namespace.AllPresentationPrefix&&(xmlReader.Reader.NodeType==System.Xml.XmlNodeType.EndElement||xmlReader.Reader.IsEmptyElement))
			{
			   break;
			}
			xmlReader.Read();
		 }
	  }

	  public XmlColumnProperties Clone()
	  {
		 XmlColumnProperties properties = new XmlColumnProperties();	
		 properties.denormalized = denormalized;
		 properties.mapID =mapID;
		 properties.type = type;
		 properties.xPath = xPath;
		 return properties;
      }

	   public override string ToString()
	   {
		  string xml = "";

		  if(mapID > -1)
		  { 
			xml += " mapId=\"" +mapID.ToString()+ "\"";
		  }

		  if(xPath != null)
		  {
			xml = xml + " xpath=\"" +Namespace.EncodeAttributeText(xPath)+ "\"";
		  }

		  if(denormalized)
		  {
			xml += " denormalized=\"1\"";
		  }

		  if(type != XmlDataType.None)
		  {
			xml = xml + " xmlDataType=\"" +TextParser.XmlDataTypeToString(type)+ "\"";
		  }

		  return "<xmlColumnPr" +xml+"/>";
	   }

	   /// <summary>
	   /// Compares against the exact text ToString produces when no attribute is set, so it depends
	   /// on that output format staying the same. For example, mapId 0 gives &lt;xmlColumnPr
	   /// mapId="0"/&gt;, which does not count as empty.
	   /// </summary>
	   internal static bool IsEmpty(string fragment)
	   {
		   if(fragment == "<xmlColumnPr/>")
		   {
			   return true;
		   }

		   return false;
	   }

	   public bool Denormalized
	   {
		  get{return denormalized;}
		  set{denormalized=value;}
	   }

	   public int MapID
	   {
		  get{return mapID;}
		  set{mapID=value;}
	   }

	   public XmlDataType Type
	   {
		  get{return type;}
		  set{type=value;}
	   }

	   public string XPath
	   {
		  get{return xPath;}
		  set{xPath=value;}
	   }
   }
}
