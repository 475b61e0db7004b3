/*
 * Pairs a border line style with an optional BorderColor and serializes them under an element name
 * the caller chooses. The internal constructor reads the style attribute and builds a BorderColor
 * from any color child. It stops at the end of the element named by end.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class Border
	{
		private BorderColor color;
		private BorderStyle style;

		public Border()
		{

		}

		public Border(BorderColor color)
		{
			this.color = color;
		}
		public Border(BorderColor color, BorderStyle style)
		{
			this.color = color;
			this.style = style;
		}

		/// <summary>
		/// end is the local name of the element being parsed. Parse returns on its end tag, or at
		/// once when the element is self-closing.
		/// </summary>
		internal Border(InternalXmlReader xmlReader, string end)
		{
			Parse(xmlReader, end);
		}

		private void Parse(InternalXmlReader xmlReader, string end)
		{
			string styleAttribute = xmlReader.Reader.GetAttribute("style");

			if (styleAttribute != null)
			{
				if (styleAttribute.Length > 0)
				{
					style = TextParser.ParseBorderStyle(styleAttribute);
				}
			}

			while (true)
			{
				if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "color" && xmlReader.Reader.NamespaceURI == Namespace.AllPresentationPrefix)
				{
					color = new BorderColor(xmlReader);
				}

				if (xmlReader.Reader.LocalName == end && xmlReader.Reader.NamespaceURI == Namespace.AllPresentationPrefix && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
				{
					return;
				}

				xmlReader.Read();
			}
		}

		public Border Clone()
		{
			Border border = new Border();

			// The color is cloned rather than shared, so edits to the copy leave this border
			// unchanged.
			if (color != null)
			{
				border.color = color.Clone();
			}

			border.style = style;
			return border;
		}

		internal string ToString(string prefix)
		{
			string xml = "";

			if (style != BorderStyle.None)
			{
				xml += " style=\"" + TextParser.BorderStyleToString(style) + "\"";
			}

			// With style None and no color, the prefix "left" gives "<left></left>".
			string subNamespace = "<" + prefix + xml + ">";

			if (color != null)
			{
				subNamespace += color.ToString();
			}

			subNamespace = subNamespace + "</" + prefix + ">";
			return subNamespace;
		}

		public BorderColor Color
		{
			get { return color; }
			set { color = value; }
		}

		public BorderStyle Style
		{
			get { return style; }
			set { style = value; }
		}
	}
}
