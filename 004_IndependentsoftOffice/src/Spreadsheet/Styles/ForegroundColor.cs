/*
 * Holds an `fgColor` element. Its color can be given as an automatic flag, an indexed number, an
 * ARGB string, a theme number and a tint. Parse keeps each attribute that appears. ToString writes
 * back only the ones that differ from their unset markers, so each round trip keeps the same set
 * of attributes.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class ForegroundColor
	{
		private bool auto;
		private int indexedColor = -1;
		private string color;
		private int theme = -1;
		/// <summary>
		/// -1 marks an unset index or theme, and -2 marks an unset tint. ToString writes tint for
		/// any value above -2, so a tint of -1 is still written.
		/// </summary>
		private double tint = -2;

		public ForegroundColor()
		{
		}

        public ForegroundColor(string color)
        {
            this.color = color;
        }

		internal ForegroundColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endName = "fgColor";

			string autoTemp = reader.XmlReader.GetAttribute("auto");
			string indexedTemp = reader.XmlReader.GetAttribute("indexed");
			string rgbTemp = reader.XmlReader.GetAttribute("rgb");
			string themeTemp = reader.XmlReader.GetAttribute("theme");
			string tintTemp = reader.XmlReader.GetAttribute("tint");

			if (autoTemp != null && autoTemp.Length > 0)
			{
				this.auto = SpreadsheetEnumUtil.ParseBoolean(autoTemp);
			}

			if (indexedTemp != null && indexedTemp.Length > 0)
			{
				indexedColor = Int32.Parse(indexedTemp);
			}

			if (rgbTemp != null && rgbTemp.Length > 0)
			{
				color = rgbTemp;
			}

			if (themeTemp != null && themeTemp.Length > 0)
			{
				theme = Int32.Parse(themeTemp);
			}

			if (tintTemp != null && tintTemp.Length > 0)
			{
				// The invariant culture is used so a value like "0.5" parses the same whatever the
				// machine's locale. ToString formats it the same way.
				tint = Double.Parse(tintTemp, CultureInfo.InvariantCulture);
			}

			// Skips to the end of `fgColor`. Any child content is ignored.
			while (true)
			{
				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public ForegroundColor Clone()
		{
			ForegroundColor copy = new ForegroundColor();

			copy.auto = this.auto;
			copy.indexedColor = this.indexedColor;
			copy.color = this.color;
			copy.theme = this.theme;
			copy.tint = this.tint;

			return copy;
		}

		public override string ToString()
		{
			string attributesXml = "";

			if (auto)
			{
				attributesXml += " auto=\"1\"";
			}

			if (indexedColor > -1)
			{
				attributesXml += " indexed=\"" + indexedColor + "\"";
			}

			// The stored string is passed through Util.ArgbColor before being written.
			if (color != null)
			{
				attributesXml += " rgb=\"" + Util.ArgbColor(color) + "\"";
			}

			if (theme > -1)
			{
				attributesXml += " theme=\"" + theme + "\"";
			}

			if (tint > -2)
			{
				attributesXml += " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<fgColor" + attributesXml + "/>"; ;
		}

		public bool Auto
		{
			get
			{
				return auto;
			}
			set
			{
				auto = value;
			}
		}

		public int IndexedColor
		{
			get
			{
				return indexedColor;
			}
			set
			{
				indexedColor = value;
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
				color = value;
			}
		}

		public int Theme
		{
			get
			{
				return theme;
			}
			set
			{
				theme = value;
			}
		}

		public double Tint
		{
			get
			{
				return tint;
			}
			set
			{
				tint = value;
			}
		}
	}
}
