using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the extreme color to be used on a databar type of conditional format.
	/// </summary>
	public class DataBarColor
	{
		private bool auto;
		private int indexedColor = -1;
		private string color;
		private int theme = -1;
		/// <summary>
		/// -2 marks "no tint", because a real tint can be negative. ToString writes any value above
		/// -2, so a tint of 0 or -0.5 is still emitted.
		/// </summary>
		private double tint = -2;

		public DataBarColor()
		{

		}

		public DataBarColor(String color)
		{
			this.color = color;
		}

		internal DataBarColor(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string localName = "color";
			string NamespaceURI = Namespace.Main;

			string autoAttribute = reader.GetAttribute("auto");
			string indexedAttribute = reader.GetAttribute("indexed");
			string rgbAttribute = reader.GetAttribute("rgb");
			string themeAttribute = reader.GetAttribute("theme");
			string tintAttribute = reader.GetAttribute("tint");

			if (autoAttribute != null && autoAttribute.Length > 0)
			{
				auto = Utility.ParseBoolean(autoAttribute);
			}

			if (indexedAttribute != null && indexedAttribute.Length > 0)
			{
				indexedColor = int.Parse(indexedAttribute);
			}

			if (rgbAttribute != null && rgbAttribute.Length > 0)
			{
				color = rgbAttribute;
			}

			if (themeAttribute != null && themeAttribute.Length > 0)
			{
				theme = int.Parse(themeAttribute);
			}

			if (tintAttribute != null && tintAttribute.Length > 0)
			{
				// The invariant culture makes "0.5" parse the same way on machines that use a
				// decimal comma; ToString formats with the same culture.
				tint = double.Parse(tintAttribute, CultureInfo.InvariantCulture);
			}

			// The color element is normally empty, so the loop usually exits without reading.
			// Otherwise it stops on the matching end tag.
			while (!(reader.LocalName == localName && reader.NamespaceURI == NamespaceURI && reader.NodeType == XmlNodeType.EndElement) &&
					!(reader.LocalName == localName && reader.NamespaceURI == NamespaceURI && reader.IsEmptyElement))
			{
				reader.Read();
			}
		}

		public DataBarColor Clone()
		{
			return new DataBarColor()
			{
				auto = auto,
				indexedColor = indexedColor,
				color = color,
				theme = theme,
				tint = tint
			};
		}

		public override string ToString()
		{
			string text = "";

			if (auto)
			{
				text += " auto=\"true\"";
			}

			if (indexedColor > -1)
			{
				text += " indexed=\"" + indexedColor.ToString() + "\"";
			}

			// rgb is emitted whenever it is non-null, alongside any indexed or theme value. The
			// attributes are not mutually exclusive here.
			if (color != null)
			{
				text += " rgb=\"" + Utility.EncodeXml(color) + "\"";
			}

			if (theme > -1)
			{
				text += " theme=\"" + theme.ToString() + "\"";
			}

			if (tint > -2)
			{
				text += " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<color" + text + "/>";
		}

		/// <summary>
		/// Gets or sets a value indicating whether the color is automatic
		/// </summary>
		public bool Auto
		{
			get { return auto; }
			set { auto = value; }
		}

		/// <summary>
		/// Gets or sets the indexed color
		/// </summary>
		public int IndexedColor
		{
			get { return indexedColor; }
			set { indexedColor = value; }
		}

		/// <summary>
		/// Gets or sets the color
		/// </summary>
		public string Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Gets or sets the theme color
		/// </summary>
		public int Theme
		{
			get { return theme; }
			set { theme = value; }
		}

		/// <summary>
		/// Gets or sets the tint. Darker values correspond to negative tints.
		/// </summary>
		public double Tint
		{
			get { return tint; }
			set { tint = value; }
		}
	}
}
