/*
 * Two border types read their attributes from a w:bar or w:between element in the W namespace,
 * copy themselves field by field, and write themselves back out as a self-closing element string.
 * Both classes follow the same steps and differ only in the element name they look for and emit.
 * Each set of values lives in fields inherited from Border. The reader constructor leaves the XML
 * reader on the element's own closing node.
 */
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// A border drawn as a bar beside text, serialized as w:bar; all values sit in the fields it
    /// inherits from Border.
    /// </summary>
    public class BarBorder : Border
	{
		public BarBorder()
		{
		}

		public BarBorder( StandardBorderStyle style)
		{
			this.style = style;
		}

		/// <summary>
		/// Reads every attribute before moving the reader, because GetAttribute only sees the
		/// attributes of the node the reader is on. An absent attribute leaves its field as it was;
		/// an empty sz, space, color or themeColor is also skipped.
		/// </summary>
		internal BarBorder(InternalXmlReader reader)
		{
			string themeColor = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
			string style = reader.XmlReader.GetAttribute("val", Namespace.W);
			string space = reader.XmlReader.GetAttribute("space", Namespace.W);
			string size = reader.XmlReader.GetAttribute("sz", Namespace.W);
			string color = reader.XmlReader.GetAttribute("color", Namespace.W);
			string themeShade = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
			string themeTint = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
			string frame = reader.XmlReader.GetAttribute("frame", Namespace.W);
			string shadow = reader.XmlReader.GetAttribute("shadow", Namespace.W);

			if (style != null)
			{
				this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(style);
			}

			if (size != null && size.Length > 0)
			{
				this.width = Util.ParseInt(size);
			}

			if (space != null && space.Length > 0)
			{
				this.space = Util.ParseInt(space);
			}

			if (color != null && color.Length > 0)
			{
				this.color = color;
			}

			if (themeColor != null && themeColor.Length > 0)
			{
				this.themeColor = Utils.GetThemeColor(themeColor);
			}

			// Shade and tint count only when they are exactly two hex digits, so "BF" becomes 191
			// and a one-digit "F" is ignored. Non-hex text such as "ZZ" makes Convert.ToInt32
			// throw a FormatException.
			if (themeShade !=null && themeShade.Length == 2)
			{
				this.themeShade = System.Convert.ToInt32(themeShade, 16);
			}

			if (themeTint != null && themeTint.Length == 2)
			{
				this.themeTint = System.Convert.ToInt32(themeTint, 16);
			}

			// A parsed false is stored as Off rather than False, so it is written back as
			// frame="0" instead of being dropped.
			if (frame !=null)
			{
				if (Util.ParseBoolean(frame))
				{
					this.frame = ExtendedBoolean.True;
				}
				else
				{
					this.frame = ExtendedBoolean.Off;
				}
			}

			if (shadow != null)
			{
				if (Util.ParseBoolean(shadow))
				{
					this.shadow = ExtendedBoolean.True;
				}
				else
				{
					this.shadow = ExtendedBoolean.Off;
				}
			}

			// Advances until the reader stands on this element's end tag or on the element itself
			// when it is empty, skipping any child nodes. If neither is ever reached, the loop
			// does not end on its own.
			while (true)
			{
				if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Copies each of the nine border fields into a new instance built with the parameterless
		/// constructor.
		/// </summary>
		public BarBorder Clone()
		{
			BarBorder copy = new BarBorder();
			
			copy.color = this.color;
			copy.frame = this.frame;
			copy.shadow = this.shadow;
			copy.style = this.style;
			copy.themeColor = this.themeColor;
			copy.themeShade = this.themeShade;
			copy.themeTint = this.themeTint;
			copy.space = this.space;
			copy.width = this.width;
			
			return copy;
		}	

		/// <summary>
		/// Builds the attribute list in a fixed order, always starting with w:val, and leaves a
		/// space before "/&gt;".
		/// </summary>
		public override string ToString()
		{
			string attributes = "w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\" ";

			// Space and width of -1 or less are left out.
			if (space > -1)
			{
				attributes += "w:space=\"" + space.ToString() + "\" ";
			}

			if (this.width > -1)
			{
				attributes += "w:sz=\"" + this.width.ToString() + "\" ";
			}

			if (color != null)
			{
				// The color is stored raw when read and only escaped here on output.
				attributes += "w:color=\"" + Util.EncodeEscapeCharacters(color) + "\" ";
			}

			if (themeColor != ThemeColor.None)
			{
				attributes += "w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\" ";
			}

			// Values from 0 to 255 are written as lowercase hex padded to two digits, so 10
			// becomes "0a" and 191 becomes "bf"; other values are omitted.
			if (themeShade > -1 && themeShade < 256)
			{
				attributes += "w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\" ";
			}

			if (themeTint > -1 && themeTint < 256)
			{
				attributes += "w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\" ";
			}

			// False means "not set" and omits the attribute; True writes 1, and any other value,
			// such as Off, writes 0.
			if (frame != ExtendedBoolean.False)
			{
				if (frame == ExtendedBoolean.True)
				{
					attributes += "w:frame=\"1\" ";
				}
				else
				{
					attributes += "w:frame=\"0\" ";
				}
			}

			if (shadow != ExtendedBoolean.False)
			{
				if (shadow == ExtendedBoolean.True)
				{
					attributes += "w:shadow=\"1\" ";
				}
				else
				{
					attributes += "w:shadow=\"0\" ";
				}
			}

			return "<w:bar " + attributes + "/>";
		}
	}

	/// <summary>
	/// A border between paragraphs, serialized as w:between; it reads, copies and writes values
	/// exactly as BarBorder does.
	/// </summary>
	public class BetweenBorder: Border
	{
		public BetweenBorder()
		{
		}

		public BetweenBorder( StandardBorderStyle style)
		{
			this.style = style;
		}

		/// <summary>
		/// As with the bar border, all attributes are taken while the reader is still on the start
		/// tag; missing or empty values keep the current field values.
		/// </summary>
		internal BetweenBorder(InternalXmlReader reader)
		{
			string themeColor = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
			string style = reader.XmlReader.GetAttribute("val", Namespace.W);
			string space = reader.XmlReader.GetAttribute("space", Namespace.W);
			string size = reader.XmlReader.GetAttribute("sz", Namespace.W);
			string color = reader.XmlReader.GetAttribute("color", Namespace.W);
			string themeShade = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
			string themeTint = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
			string frame = reader.XmlReader.GetAttribute("frame", Namespace.W);
			string shadow = reader.XmlReader.GetAttribute("shadow", Namespace.W);

			if (style != null)
			{
				this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(style);
			}

			if (size != null && size.Length > 0)
			{
				this.width = Util.ParseInt(size);
			}

			if (space != null && space.Length > 0)
			{
				this.space = Util.ParseInt(space);
			}

			if (color != null && color.Length > 0)
			{
				this.color = color;
			}

			if (themeColor != null && themeColor.Length > 0)
			{
				this.themeColor = Utils.GetThemeColor(themeColor);
			}

			// Only two-character hex strings are parsed, giving a number from 0 to 255.
			if (themeShade !=null && themeShade.Length == 2)
			{
				this.themeShade = System.Convert.ToInt32(themeShade, 16);
			}

			if (themeTint != null && themeTint.Length == 2)
			{
				this.themeTint = System.Convert.ToInt32(themeTint, 16);
			}

			// A false value becomes Off, so it round-trips as frame="0".
			if (frame !=null)
			{
				if (Util.ParseBoolean(frame))
				{
					this.frame = ExtendedBoolean.True;
				}
				else
				{
					this.frame = ExtendedBoolean.Off;
				}
			}

			if (shadow != null)
			{
				if (Util.ParseBoolean(shadow))
				{
					this.shadow = ExtendedBoolean.True;
				}
				else
				{
					this.shadow = ExtendedBoolean.Off;
				}
			}

			// Stops on the w:between end tag, or on the element itself if it is empty, and leaves
			// the reader positioned there.
			while (true)
			{
				if (reader.XmlReader.LocalName == "between" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Makes a field-by-field copy with the same nine values as the source.
		/// </summary>
		public BetweenBorder Clone()
		{
			BetweenBorder copy = new BetweenBorder();
			
			copy.color = this.color;
			copy.frame = this.frame;
			copy.shadow = this.shadow;
			copy.style = this.style;
			copy.themeColor = this.themeColor;
			copy.themeShade = this.themeShade;
			copy.themeTint = this.themeTint;
			copy.space = this.space;
			copy.width = this.width;
			
			return copy;
		}

		/// <summary>
		/// Emits w:val first, then each optional attribute that has been set, and closes the tag
		/// with "/&gt;".
		/// </summary>
		public override string ToString()
		{
			string attributes = "w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\" ";

			if (space > -1)
			{
				attributes += "w:space=\"" + space.ToString() + "\" ";
			}

			if (this.width > -1)
			{
				attributes += "w:sz=\"" + this.width.ToString() + "\" ";
			}

			if (color != null)
			{
				attributes += "w:color=\"" + Util.EncodeEscapeCharacters(color) + "\" ";
			}

			if (themeColor != ThemeColor.None)
			{
				attributes += "w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\" ";
			}

			if (themeShade > -1 && themeShade < 256)
			{
				attributes += "w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\" ";
			}

			if (themeTint > -1 && themeTint < 256)
			{
				attributes += "w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\" ";
			}

			// False omits the attribute, True gives 1, and Off gives 0; the shadow flag follows
			// the same rule.
			if (frame != ExtendedBoolean.False)
			{
				if (frame == ExtendedBoolean.True)
				{
					attributes += "w:frame=\"1\" ";
				}
				else
				{
					attributes += "w:frame=\"0\" ";
				}
			}

			if (shadow != ExtendedBoolean.False)
			{
				if (shadow == ExtendedBoolean.True)
				{
					attributes += "w:shadow=\"1\" ";
				}
				else
				{
					attributes += "w:shadow=\"0\" ";
				}
			}

			return "<w:between " + attributes + "/>";
		}
	}
}
