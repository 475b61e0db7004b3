using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents a border color.
	/// </summary>
	public class BorderColor
	{
		/// <summary>
		/// A false value is never written; ToString emits auto only as "1".
		/// </summary>
		private bool auto;
		/// <summary>
		/// -1 marks "no indexed color". ToString writes indexed only when the value is above -1, so
		/// -1 or lower leaves the attribute out.
		/// </summary>
		private int indexedColor = -1;
		private string color;
		/// <summary>
		/// -1 marks "no theme color" in the same way as indexedColor: only values of 0 or more are
		/// written.
		/// </summary>
		private int theme = -1;
		/// <summary>
		/// -2 marks "no tint". Valid tints lie between -1 and 1, so -2 cannot collide with a real
		/// value; ToString writes tint only when it is above -2.
		/// </summary>
		private double tint = -2;

		/// <summary>
		/// Constructor
		/// </summary>
		public BorderColor()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="color">color as an ARGB hex value (Example: value="FF00FF00" is green.)</param>
		public BorderColor(string color)
		{
			// The value is stored as given and written back by ToString through
			// StringHelper.ToOoxmlString; it is not checked here.
			this.color = color;
		}

		internal BorderColor(EncodingBinaryReader reader)
		{
			Parse(reader);
		}

		private void Parse(EncodingBinaryReader reader)
		{
			string localName = "color";
			string namespaceURI = Namespace.Main;

			// Attributes must be read while the reader is still on the start element. After the
			// loop below calls Read, GetAttribute would look at a different node.
			string attrName = "";

			attrName = reader.reader.GetAttribute("auto");

			if (attrName != null && attrName.Length > 0)
			{
				auto = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("indexed");

			if (attrName != null && attrName.Length > 0)
			{
				// int.Parse throws FormatException on a non-numeric attribute, which aborts
				// parsing of the whole color.
				indexedColor = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("rgb");

			if (attrName != null && attrName.Length > 0)
			{
				color = attrName;
			}

			attrName = reader.reader.GetAttribute("theme");

			if (attrName != null && attrName.Length > 0)
			{
				theme = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("tint");

			if (attrName != null && attrName.Length > 0)
			{
				// Uses the invariant culture so that "0.5" parses the same on any machine locale.
				// ToString formats with the same culture, so the value round-trips.
				tint = double.Parse(attrName, CultureInfo.InvariantCulture);
			}

			// Advances until the reader sits on the closing or self-closing element named by
			// localName. This leaves the caller positioned at the end of this element.
			while (true)
			{
				if (reader.reader.LocalName == localName && reader.reader.NamespaceURI == namespaceURI && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}
				reader.reader.Read();
			}
		}

		/// <summary>
		/// Creates a new deep copy of this border color.
		/// </summary>
		/// <returns>The new cloned object</returns>
		public BorderColor Clone()
		{
			// Every field is a value type or an immutable string, so copying the fields gives a
			// fully independent copy.
			return new BorderColor { auto = auto, indexedColor = indexedColor, color = color, theme = theme, tint = tint };
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents border color object.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents border color object.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (auto)
			{
				attributes += " auto=\"" + "1" + "\"";
			}
			if (indexedColor > -1)
			{
				attributes += " indexed=\"" + indexedColor.ToString() + "\"";
			}
			if (color != null)
			{
				attributes += " rgb=\"" + StringHelper.ToOoxmlString(color) + "\"";
			}
			if (theme > -1)
			{
				attributes += " theme=\"" + theme.ToString() + "\"";
			}
			if (tint > -2)
			{
				attributes += " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			return "<color" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets a value indicating whether the color is automatic.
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
		/// Gets or sets the indexed value of this color.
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
		/// Gets or sets an RGB value for this color. Encoded as a hex binary value: AARRGGBB, where 'AA' is the (optional) alpha value, 'RR' is red value, 'GG' is the green value and 'BB' is the blue value.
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
		/// Gets or sets a 0-based index into the theme color table.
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
		/// Gets or sets the tint value. Valid values are -1 (darker) -> 1 (lighter).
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
