using System.Globalization;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies the color of the data bar.
	/// </summary>
	public class DataBarColor
	{
		private bool auto;
		private string color;
		private int indexedColor = -1;
		private int theme = -1;
		/// <summary>
		/// -2 is the unset marker for tint, chosen below the range of real tints. ToString writes
		/// tint only when the value is above -2.
		/// </summary>
		private double tint = -2;

		/// <summary>
		/// Initializes a new instance of the DataBarColor class.
		/// </summary>
		public DataBarColor()
		{

		}

		/// <summary>
		/// Initializes a new instance of the DataBarColor class.
		/// </summary>
		/// <param name="color">Data bar color</param>
		public DataBarColor(string color)
		{
			this.color = color;
		}

		internal DataBarColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the color start element and returns with it still on that element
		/// (usually self-closing), so the parent's loop can continue from there.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			const string elementName = "color";

			string autoValue = reader.XmlReader.GetAttribute("auto");
			string indexedColorValue = reader.XmlReader.GetAttribute("indexed");
			string colorValue = reader.XmlReader.GetAttribute("rgb");
			string themeValue = reader.XmlReader.GetAttribute("theme");
			string tintValue = reader.XmlReader.GetAttribute("tint");

			if (autoValue != null && autoValue.Length > 0)
			{
				auto = SpreadsheetEnumUtil.ParseBoolean(autoValue);
			}

			if (indexedColorValue != null && indexedColorValue.Length > 0)
			{
				indexedColor = int.Parse(indexedColorValue);
			}

			if (colorValue != null && colorValue.Length > 0)
			{
				color = colorValue;
			}

			if (themeValue != null && themeValue.Length > 0)
			{
				theme = int.Parse(themeValue);
			}

			if (tintValue != null && tintValue.Length > 0)
			{
				// The invariant culture makes "0.5" parse the same under any thread culture; the
				// matching ToString call keeps the round trip symmetric.
				tint = double.Parse(tintValue, CultureInfo.InvariantCulture);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Gets a deep copy of this instance.
		/// </summary>
		public DataBarColor Clone()
		{
			// Only value types and a string are copied, so the clone is independent.
			return new DataBarColor() { auto = this.auto, indexedColor = this.indexedColor, color = this.color, theme = this.theme, tint = this.tint };
		}


		public override string ToString()
		{
			string attributes = "";

			if (auto)
			{
				attributes = attributes + " auto=\"1\"";
			}

			if (indexedColor > -1)
			{
				attributes = attributes + " indexed=\"" + indexedColor.ToString() + "\"";
			}

			if (color != null)
			{
				// The stored colour passes through Util.ArgbColor before it is written, so the
				// written text may differ from the Color property.
				attributes = attributes + " rgb=\"" + Util.ArgbColor(color) + "\"";
			}

			if (theme > -1)
			{
				attributes = attributes + " theme=\"" + theme.ToString() + "\"";
			}

			if (tint > -2)
			{
				attributes = attributes + " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<color" + attributes + "/>";
		}



		/// <summary>
		/// Gets or sets whether the color is automatic.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the index value of the resulting indexed color.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the color value in AARRGGBB format.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the theme index to use to retrieve a particular theme color if present.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the tint value in a range which specifies how to shade the specified color with black or white.
		/// </summary>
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
