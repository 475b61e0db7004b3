/*
 * Holds a worksheet tab colour as five optional attributes: auto, indexed, rgb, theme and tint.
 * The values come either from a reader positioned on a tabColor element or from the properties,
 * and ToString writes them back as a single tabColor element. Each field marks "unset" with a
 * sentinel: -1 for the two indices, -2 for tint, null for rgb and false for auto. ToString omits
 * any field that still holds its sentinel.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class SheetTabColor
	{
		private bool auto = false;
		private int indexedColor = -1;
		private string color = null;
		private int theme = -1;
		/// <summary>
		/// -2 marks tint as unset. ToString writes tint only when it is greater than -2, so -1.5 is
		/// written, while -2 itself cannot be told apart from unset.
		/// </summary>
		private double tint = -2;

		public SheetTabColor()
		{
		}

		public SheetTabColor(string color)
		{
			this.color = color;
		}

		internal SheetTabColor(InnerReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the tabColor start element. It reads the attributes there, then
		/// advances node by node until the matching end element. For an empty element it stops
		/// without advancing, so the reader stays on tabColor itself. On the end element
		/// GetAttribute returns null, and every assignment is guarded, so the second pass over the
		/// attribute block changes nothing.
		/// </summary>
		private void Parse(InnerReader reader)
		{
			while (true)
			{
				if (reader.XmlReader.LocalName == "tabColor" && reader.XmlReader.NamespaceURI == Namespace.ns)
				{
					string auto = reader.XmlReader.GetAttribute("auto");
					string indexed = reader.XmlReader.GetAttribute("indexed");
					string color = reader.XmlReader.GetAttribute("rgb");
					string theme = reader.XmlReader.GetAttribute("theme");
					string tint = reader.XmlReader.GetAttribute("tint");

					if (auto != null && auto.Length > 0)
					{
						this.auto = Util.ParseBool(auto);
					}

					if (indexed != null && indexed.Length > 0)
					{
						this.indexedColor = int.Parse(indexed);
					}

					if (color != null && color.Length > 0)
					{
						this.color = color;
					}

					if (theme != null && theme.Length > 0)
					{
						this.theme = int.Parse(theme);
					}

					if (tint != null && tint.Length > 0)
					{
						// Invariant culture keeps '.' as the decimal separator, so "0.4" parses as
						// 0.4 whatever the machine's locale; ToString formats tint with the same
						// culture.
						this.tint = double.Parse(tint, System.Globalization.CultureInfo.InvariantCulture);
					}
				}

				if (reader.XmlReader.LocalName == "tabColor" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.XmlReader.LocalName == "tabColor" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SheetTabColor Clone()
		{
			return new SheetTabColor{auto = this.auto, indexedColor = this.indexedColor, color = this.color, theme = this.theme, tint = this.tint};
		}

        public override string ToString()
        {
            string outerXml = "";

            // auto is written only when true, because false matches its default.
            if(auto)
            {
                outerXml += " slpr:auto=\"" + Util.BoolToString(this.auto) + "\"";
            }

            if (indexedColor > -1)
            {
                outerXml += " slpr:indexed=\"" + indexedColor + "\"";
            }

            if (color != null)
            {
                outerXml += " slpr:rgb=\"" + Util.ToXmlString(color) + "\"";
            }

            if (theme > -1)
            {
                outerXml += " slpr:theme=\"" + theme + "\"";
            }

            if (tint > -2)
            {
                outerXml += " slpr:tint=\"" + tint.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            return "<" + Namespace.slpr + ":tabColor" + outerXml + ">" + "</" + Namespace.slpr + ":tabColor>";
        }

        public bool Auto
        {
            get
            {
                return this.auto;
            }
            set
            {
                this.auto = value;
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
