/*
 * Holds the color settings of a bgColor element and writes them back out as a self-closing bgColor
 * element. The settings are read from an XML reader or set through properties. Parsing fills the
 * fields from attributes, then moves the reader to the element's end. ToString emits only the
 * attributes whose fields differ from their unset defaults.
 */
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class BackgroundColor
	{
		private bool auto;
		private string color;
		/// <summary>
		/// -1 means no index. ToString emits indexed and theme only when they are above -1, so a
		/// value of 0 is written.
		/// </summary>
		private int indexedColor = -1;
		private int theme = -1;
		/// <summary>
		/// -2 marks tint as unset, since ToString writes it only when it is above -2. For example,
		/// -0.25 is written as tint="-0.25".
		/// </summary>
		private double tint = -2;

		public BackgroundColor()
		{
		}

		public BackgroundColor(string color)
		{
			this.color = color;
		}

		internal BackgroundColor(InternalXmlReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(InternalXmlReader xmlReader)
		{
			string startTag = "bgColor";

			// An absent or empty attribute leaves the field default in place. A non-numeric
			// indexed or theme value makes int.Parse throw.
			if (xmlReader.Reader.HasAttributes)
			{
				string autoAttribute = xmlReader.Reader.GetAttribute("auto");
				string indexedColorAttribute = xmlReader.Reader.GetAttribute("indexed");
				string colorAttribute = xmlReader.Reader.GetAttribute("rgb");
				string themeAttribute = xmlReader.Reader.GetAttribute("theme");
				string tintAttribute = xmlReader.Reader.GetAttribute("tint");

				if (autoAttribute != null && autoAttribute.Length > 0)
				{
					auto = TextParser.ParseBoolean(autoAttribute);
				}

				if (indexedColorAttribute != null && indexedColorAttribute.Length > 0)
				{
					indexedColor = int.Parse(indexedColorAttribute);
				}

				if (colorAttribute != null && colorAttribute.Length > 0)
				{
					color = colorAttribute;
				}

				if (themeAttribute != null && themeAttribute.Length > 0)
				{
					theme = int.Parse(themeAttribute);
				}

				if (tintAttribute != null && tintAttribute.Length > 0)
				{
					// Invariant culture here and in ToString keeps the decimal separator a dot, so
					// tint round-trips whatever the machine's locale.
					tint = double.Parse(tintAttribute, CultureInfo.InvariantCulture);
				}
			}

			// Moves the reader forward until it sits on the bgColor end tag, or leaves it in place
			// if the element is self-closing, so the caller resumes right after this element.
			while (true)
			{
				if (xmlReader.Reader.LocalName == startTag && xmlReader.Reader.NamespaceURI == Namespace.AllPresentationPrefix && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.Reader.IsEmptyElement))
				{
					break;
				}
				xmlReader.Read();
			}
		}

		public BackgroundColor Clone()
		{
			BackgroundColor backgroundColor = new BackgroundColor();
			backgroundColor.auto = auto;
			backgroundColor.indexedColor = indexedColor;
			backgroundColor.color = color;
			backgroundColor.theme = theme;
			backgroundColor.tint = tint;
			return backgroundColor;
		}

		public override string ToString()
		{
			string xml = "";

			// auto is written only when true, so a false value round-trips as an absent attribute.
			if (auto)
			{
				xml += " auto=\"1\"";
			}

			if (indexedColor > -1)
			{
				xml += " indexed=\"" + indexedColor.ToString() + "\"";
			}

			if (color != null)
			{
				xml += " rgb=\"" + Namespace.EncodeAttributeText(color) + "\"";
			}

			if (theme > -1)
			{
				xml += " theme=\"" + theme.ToString() + "\"";
			}

			if (tint > -2)
			{
				xml += " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<bgColor" + xml + "/>";
		}

		public bool Auto
		{
			get { return auto; }
			set { auto = value; }
		}

		public int IndexedColor
		{
			get { return indexedColor; }
			set { indexedColor = value; }
		}

		public string Color
		{
			get { return color; }
			set { color = value; }
		}

		public int Theme
		{
			get { return theme; }
			set { theme = value; }
		}

		public double Tint
		{
			get { return tint; }
			set { tint = value; }
		}
	}
}
