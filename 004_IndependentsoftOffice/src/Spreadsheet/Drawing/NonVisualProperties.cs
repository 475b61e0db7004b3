/*
 * Reads and writes the cNvPr element of a drawing object. It keeps the id, name, description and
 * hidden attributes, plus hyperlink children and an extension list held as raw XML. ToString
 * rebuilds the element from these fields. It fills in a default id and name when they are null,
 * and uses a self-closing tag when there are no children.
 */
using System.Xml;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class NonVisualProperties
	{
		private string id;
		private string name;
		private string description;
		private bool isHidden;
		private string extensionList;
		private string linkChildrenXml;

		internal NonVisualProperties()
		{
	
		}

		internal NonVisualProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Attributes are read while the reader is still on the cNvPr start tag. A missing
			// attribute leaves the field null.
			id					= reader.XmlReader.GetAttribute("id");
			name				= reader.XmlReader.GetAttribute("name");
			description			= reader.XmlReader.GetAttribute("descr");

			string hidden		= reader.XmlReader.GetAttribute("hidden");

			// An absent or empty hidden attribute leaves isHidden false.
			if(hidden != null && hidden.Length > 0) 
			{
				isHidden		= SpreadsheetEnumUtil.ParseBoolean(hidden);
			}

			while (true)
			{
				if((reader.XmlReader.LocalName == "hlinkClick" || reader.XmlReader.LocalName == "hlinkHover") && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// Click and hover links are appended one after another as raw XML. The first
					// append onto a null string just gives that XML.
					linkChildrenXml += reader.XmlReader.ReadOuterXml();
					// ReadOuterXml already advanced past the element, so the Read at the bottom is
					// skipped to avoid missing the next node.
					continue;
				}

				if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = reader.XmlReader.ReadOuterXml();
					continue;
				}

				if(reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		internal NonVisualProperties Clone()
		{
			NonVisualProperties copy = new NonVisualProperties();
			
			copy.description = description;
			copy.id = id;
			copy.isHidden = isHidden;
			copy.name = name;
			copy.extensionList = extensionList;
			copy.linkChildrenXml = linkChildrenXml;

			return copy;
		}

		public override string ToString()
		{	
			string result = "";

			// Attribute values are escaped before being placed in quotes. A null id is written as
			// "1" and a null name as an empty string.
			result += " id=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(id == null ? "1" : id) + "\"";
			result += " name=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(name == null ? "" : name) + "\"";
			
			// An empty, non-null description is still written, as descr="".
			if(description != null)
			{
				result += " descr=\"" + Independentsoft.Office.Util.EncodeEscapeCharacters(description) + "\"";
			}

			if(isHidden == true)
			{
				result += " hidden=\"true\"";
			}
			
			string value;

			// Example: with id null, name "Group 1", no description, not hidden and no children,
			// the result is <xdr:cNvPr id="1" name="Group 1"/>. When a hyperlink is stored, the
			// links come before the extension list inside an open and close tag pair.
			if((linkChildrenXml != null && linkChildrenXml.Length > 0) || (extensionList != null && extensionList.Length > 0))
			{
				value = "<xdr:cNvPr" + result + ">" + (linkChildrenXml == null ? "" : linkChildrenXml) + (extensionList == null ? "" : extensionList) + "</xdr:cNvPr>";
			}
			else
			{
				value = "<xdr:cNvPr" + result + "/>";
			}

			return value;
		}

		/// <summary>
		/// Matches only the exact text of a self-closing cNvPr with no attributes.
		/// </summary>
		internal static bool IsEmpty(string value)
		{
			if(value == "<xdr:cNvPr/>")
			{
				return true;
			}

			return false;
		}
        
		internal string ID
		{
			set
			{
				id = value;
			}
			get
			{
				return id;
			}
		}
        
		internal string Name
		{
			set
			{
				name = value;
			}
			get
			{
				return name;
			}
		}
        
		internal string Description
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}

		internal bool IsHidden
		{
			set
			{
				isHidden = value;
			}
			get
			{
				return isHidden;
			}
		}
	}
}
