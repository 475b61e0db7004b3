/*
 * Reads and writes a borderbottom element from the Word namespace, keeping its type, shadow and
 * width in the properties inherited from Border. Parse reads the attributes and then moves the
 * reader to the end of the element, skipping any children. ToString writes a self-closing
 * w10:borderbottom tag that contains only the values that differ from their defaults.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class BottomBorder : Border, IShapeElement, IGroupElement, IContentElement
	{
		public BottomBorder()
		{
		}

		internal BottomBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "borderbottom";

			string shadow = reader.XmlReader.GetAttribute("shadow");
			string type = reader.XmlReader.GetAttribute("type");
			string width = reader.XmlReader.GetAttribute("width");

			if (shadow != null)
			{
				this.HasShadow = VmlEnumUtil.ParseTrueFalse(shadow);
			}

			if (type != null && type.Length > 0)
			{
				this.Type = VmlEnumUtil.ParseBorderType(type);
			}

			if (width != null && width.Length > 0)
			{
				// Int32.Parse throws on a value that is not a whole number, such as "2.5", or one
				// outside the int range.
				this.Width = Int32.Parse(width);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

		public BottomBorder Clone()
		{
			BottomBorder copy = new BottomBorder();
			copy.HasShadow = this.HasShadow;
			copy.Type = this.Type;
			copy.Width = this.Width;
			return copy;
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
			string attributes = "";

			if (this.Type != BorderType.None)
			{
				attributes = attributes + " type=\"" + VmlEnumUtil.ParseBorderType(this.Type) + "\"";
			}

			// A width of 0 is written, and only the default -1 is left out.
			if (this.Width > -1)
			{
				attributes = attributes + " width=\"" + this.Width.ToString() + "\"";
			}

			if(this.HasShadow)
			{
				attributes = attributes + " shadow=\"t\"";
			}

			return "<w10:borderbottom" + attributes + "/>";
		}
	}
}
