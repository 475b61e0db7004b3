/*
 * Models a style:column-sep element, the line drawn between columns, with its line style, width,
 * height, vertical alignment and color. Parse reads these attributes from the current element and
 * skips to its end. Clone copies them, giving the copy its own Size objects, and ToString writes a
 * self-closing element. Unlike the other property classes here it has no present flag or IsEmpty
 * check, and its output always includes the width attribute.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
	public class ColumnSeparator
	{
		private ColumnSeparatorLineStyle style;
		private Size width;
		private Size height;
		private VerticalLineAlignment verticalAlignment;
		private string color;

		public ColumnSeparator()
		{
		}

		internal ColumnSeparator(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "column-sep";
			string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			string color = reader.XmlReader.GetAttribute("color", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string style = reader.XmlReader.GetAttribute("style", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string width = reader.XmlReader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string height = reader.XmlReader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string verticalAlignment = reader.XmlReader.GetAttribute("vertical-align", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

			// Empty attribute values are treated like missing ones, so the fields keep their
			// defaults (null for color and sizes).
			if (color != null && color.Length > 0)
			{
				this.color = color;
			}

			if (style != null && style.Length > 0)
			{
				this.style = EnumUtil.ParseColumnSeparatorLineStyle(style);
			}

			if (width != null && width.Length > 0)
			{
				this.width = new Size(width);
			}

			if (height != null && height.Length > 0)
			{
				this.height = new Size(height);
			}

			if (verticalAlignment != null && verticalAlignment.Length > 0)
			{
				this.verticalAlignment = EnumUtil.ParseVerticalLineAlignment(verticalAlignment);
			}

			// Advances until the reader sits on this element's end tag, or stays put when the
			// element is empty, so any content inside is skipped.
			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Sizes are copied through Size.Clone rather than shared by reference; a null size stays
		/// null in the copy.
		/// </summary>
		public ColumnSeparator Clone()
		{
			ColumnSeparator cloned = new ColumnSeparator();

			cloned.color = this.color;

			if (this.height != null)
			{
				cloned.height = this.height.Clone();
			}

			cloned.style = this.style;
			cloned.verticalAlignment = this.verticalAlignment;

			if (this.width != null)
			{
				cloned.width = this.width.Clone();
			}

			return cloned;
		}

		public override string ToString()
		{
			string tmp = "";

			// NotSet values are left out, so only a line style given explicitly is written.
			if(style != ColumnSeparatorLineStyle.NotSet)
			{
				tmp = tmp + " style:style=\"" + EnumUtil.ParseColumnSeparatorLineStyle(style) + "\"";
			}

			tmp = tmp + " style:width=\"" + (width != null ? width.ToString() : "0.02cm") +"\""; //Default      Required 0.02cm - Float + unit  


			if (height != null)
			{
				tmp = tmp + " style:height=\"" + height.ToString() + "\""; 
			}

			if (verticalAlignment != VerticalLineAlignment.NotSet)
			{
				tmp = tmp + " style:vertical-align=\"" + EnumUtil.ParseVerticalLineAlignment(verticalAlignment) + "\"";
			}

			// Color is escaped before output. Only a null color is omitted.
			if (color != null)
			{
				tmp = tmp + " style:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
			}

			return "<style:column-sep" + tmp + "/>";
		}

		public ColumnSeparatorLineStyle Style
		{
			get
			{
				return style;
			}
			set
			{
				this.style = value;
			}
		}

		public Size Width
		{
			get
			{
				return width;
			}
			set
			{
				this.width = value;
			}
		}

		public Size Height
		{
			get
			{
				return height;
			}
			set
			{
				this.height = value;
			}
		}

		public VerticalLineAlignment VerticalAlignment
		{
			get
			{
				return verticalAlignment;
			}
			set
			{
				this.verticalAlignment = value;
			}
		}

		public string Color
		{
			get
			{
				return color;
			}
			set
			{
				this.color = value;
			}
		}
	}
}
