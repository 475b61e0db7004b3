/*
 * Represents a Word VML bordertop element whose shadow, type and width values are inherited from
 * Border. Parse reads them from the reader's current start tag and advances to the element's end.
 * Clone copies the three values, and ToString writes them as a self-closing <w10:bordertop/> tag.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class TopBorder : Border, IShapeElement, IGroupElement, IContentElement	
	{
		public TopBorder()
		{
		}	

		internal TopBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElement = "bordertop";
				
			string shadow = reader.XmlReader.GetAttribute("shadow");
			string type = reader.XmlReader.GetAttribute("type");
			string width = reader.XmlReader.GetAttribute("width");

			// shadow is checked only for null, so an empty value is still passed to
			// ParseTrueFalse; type and width are skipped when empty.
			if (shadow != null)
			{
				HasShadow = VmlEnumUtil.ParseTrueFalse(shadow);
			}

			if(type != null && type.Length > 0)
			{
				Type = VmlEnumUtil.ParseBorderType(type);
			}

			if(width != null && width.Length > 0)
			{
				// Int32.Parse accepts only whole numbers, so "1.5" throws FormatException.
				Width = Int32.Parse(width);
			}

			while(true)
			{
				// Ends on the bordertop end tag in the Word namespace, or immediately for a
				// self-closing start tag.
				if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		public TopBorder Clone()
		{
			TopBorder tempTopBorder = new TopBorder();

			tempTopBorder.HasShadow = HasShadow;
			tempTopBorder.Type = Type;
			tempTopBorder.Width = Width;

			return tempTopBorder;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}        
	
		public override string ToString()
		{
			string outputString = "";
		
			if(Type != BorderType.None)
			{
				outputString += " type=\"" + VmlEnumUtil.ParseBorderType(Type) + "\"";
			}
			
			// Widths of 0 or more are written; -1 or below leaves the attribute out.
			if(Width > -1)
			{
				outputString += " width=\"" + Width.ToString() + "\"";	
			}

			if(HasShadow)
			{
				outputString += " shadow=\"t\"";
			}

			return "<w10:bordertop" + outputString + "/>";
		}			
	}
}
