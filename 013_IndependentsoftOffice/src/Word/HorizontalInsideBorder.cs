/*
 * Reads a w:insideH border element into a Border subclass and writes it back. The reader
 * constructor takes every attribute while the reader sits on the start element, then moves the
 * reader to that element's end, so the caller's next Read lands after it. ToString rebuilds a
 * self-closing w:insideH element that always carries w:val and includes other attributes only when
 * they are set; Clone copies the inherited fields into a new instance.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word
{
	public class HorizontalInsideBorder : Border
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="HorizontalInsideBorder" /> class.
		/// </summary>
		public HorizontalInsideBorder()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HorizontalInsideBorder" /> class.
		/// </summary>
		/// <param name="style">The style.</param>
		public HorizontalInsideBorder(StandardBorderStyle style)
		{
            this.style = style;
		}

		/// <summary>
		/// Expects the reader positioned on the w:insideH start element in the W namespace.
		/// </summary>
		internal HorizontalInsideBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The attributes must be read before the closing loop moves the reader, because once the
		/// reader has moved off the start element they are no longer available.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string endElement = "insideH";

            string color = reader.XmlReader.GetAttribute("color", Namespace.W);
            string space = reader.XmlReader.GetAttribute("space", Namespace.W);
            string sz = reader.XmlReader.GetAttribute("sz", Namespace.W);
            string val = reader.XmlReader.GetAttribute("val", Namespace.W);
            string themeColorString = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
            string themeTintString = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
            string themeShadeString = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
            string frame = reader.XmlReader.GetAttribute("frame", Namespace.W);
            string shadow = reader.XmlReader.GetAttribute("shadow", Namespace.W);

            // A missing attribute leaves the corresponding field as it was; only frame and shadow
            // map to two states here.
            if (val != null)
            {
                this.style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(val);
            }

            if (frame != null)
            {
                // Any present frame value becomes True or Off, never False, so ToString writes it
                // back as "1" or "0" rather than dropping it.
                if (Util.ParseBoolean(frame))
                {
                    this.frame = ExtendedBoolean.True;
                }
                else
                {
                    this.frame = ExtendedBoolean.Off;
                }
            }

            // Empty strings are skipped just like absent attributes.
            if (space != null && space.Length > 0)
            {
                this.space = Util.ParseInt(space);
            }

            if (color != null && color.Length > 0)
            {
                this.color = color;
            }

            if (sz != null && sz.Length > 0)
            {
                this.width = Util.ParseInt(sz);
            }

            if (themeColorString != null && themeColorString.Length > 0)
            {
                this.themeColor = Utils.GetThemeColor(themeColorString);
            }

            // Tint is accepted only as exactly two characters parsed as hexadecimal, so "bf" gives
            // 191; a two-character string that is not hexadecimal makes Convert.ToInt32 throw a
            // FormatException.
            if (themeTintString != null && themeTintString.Length == 2)
            {
                this.themeTint = System.Convert.ToInt32(themeTintString, 16);
            }

            if (themeShadeString != null && themeShadeString.Length == 2)
            {
                this.themeShade = System.Convert.ToInt32(themeShadeString, 16);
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

        	// For a self-closing element the second condition is already true, so no Read happens;
        	// otherwise Read is called until the matching end tag, skipping any child content.
        	while(!(reader.XmlReader.NodeType == XmlNodeType.EndElement  && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W) && !(reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.W ))
			{
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clone this HorizontalInsideBorder.
		/// </summary>
		/// <returns>A deep copy of HorizontalInsideBorder.</returns>
		public new HorizontalInsideBorder Clone()
		{
            // All copied fields are strings or value-type fields, so the new instance shares no
            // mutable state with this one.
            return new HorizontalInsideBorder()
            {
                frame = this.frame, shadow = this.shadow, space = this.space, style = this.style, themeColor = this.themeColor, themeShade = this.themeShade, themeTint = this.themeTint, width = this.width, color = this.color
            };
        }

		/// <summary>
		/// Converts the value of this instance to a string.
		/// </summary>
		/// <returns>A string representation.</returns>
		public override string ToString()
		{
			// w:val is emitted unconditionally, whatever style currently holds.
			string xml = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\"";
		
			// A width or space of -1 or less means unset and is omitted.
			if(this.width > -1)
			{
				xml += " w:sz=\"" + this.width.ToString() + "\"";
			}

			if(space > -1)
			{
				xml += " w:space=\"" + space.ToString() + "\"";
			}

			if(color != null)
			{
				xml += " w:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
			}
			
			if(themeColor != ThemeColor.None)
			{
				xml += " w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
			}
			
			// Tint and shade are written as lowercase hexadecimal only within 0 to 255, for
			// example 191 becomes "bf"; a value below 16 is padded to two digits, such as 10
			// giving "0a".
			if(themeTint > -1 && themeTint < 256)
			{
				xml += " w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\"";
			}

			if(themeShade > -1 && themeShade < 256)
			{
				xml += " w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
			}
			
			// False means no attribute at all, True writes "1", and any other value writes "0".
			if(frame != ExtendedBoolean.False)
			{
				if(frame == ExtendedBoolean.True)
				{
					xml += " w:frame=\"1\"";
				}
				else
				{
					xml += " w:frame=\"0\"";
				}
			}
			
			if(shadow != ExtendedBoolean.False)
			{
				if(shadow == ExtendedBoolean.True)
				{
					xml += " w:shadow=\"1\"";
				}
				else
				{
					xml += " w:shadow=\"0\"";
				}
			}
			
			return "<w:insideH" + xml  + "/>";
		}
	}
}
