/*
 * Reads and writes the w:top border element of WordprocessingML. The internal reader constructor
 * copies each attribute in the W namespace of the current element into fields inherited from
 * Border, then advances the reader to the element's end. ToString turns the same fields back into
 * a self-closing w:top tag and leaves out each attribute whose value marks it as unset. Clone
 * copies those fields into a new instance, so a parsed border can be changed without touching the
 * original.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word
{		
	/// <summary>
    /// A horizontal border at the top of a pag. 
    ///	Parent Element: tblBorders (§17.4.39); tblBorders (§17.4.38); pBdr (§17.3.1.24)
    ///	Element Cardinality: optional
    /// No child elements
    ///	Complex Types: CT_Border
	/// </summary>
	public class TopBorder : Border
	{
		public TopBorder()                 
		{
		}					

		/// <summary>
		/// Sets only the style; every other field keeps the value Border gives it, so ToString
		/// writes w:val plus whatever else passes its checks.
		/// </summary>
		public TopBorder(StandardBorderStyle style)
		{
            this.style			= style;
		}		
			
		/// <summary>
		/// Expects the reader on a w:top element; on return the reader sits on that element's end
		/// tag, or on the element itself when it is self-closing.
		/// </summary>
		internal TopBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string styleValue = reader.XmlReader.GetAttribute("val", Namespace.W);
            string sizeValue = reader.XmlReader.GetAttribute("sz", Namespace.W);
            string spaceValue = reader.XmlReader.GetAttribute("space", Namespace.W);
            string colorValue = reader.XmlReader.GetAttribute("color", Namespace.W);
            string themeColorValue = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
            string themeTintValue = reader.XmlReader.GetAttribute("themeTint", Namespace.W);
            string themeShadeValue = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
            string shadowValue = reader.XmlReader.GetAttribute("shadow", Namespace.W);
            string frameValue = reader.XmlReader.GetAttribute("frame", Namespace.W);

            if (styleValue != null)
            {
                // A present val is passed to the converter even when it is empty, while the size
                // and space checks below skip empty strings.
                style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(styleValue);
            }

            if (sizeValue != null && sizeValue.Length > 0)
            {
                this.width = Util.ParseInt(sizeValue);
            }

            if (spaceValue != null && spaceValue.Length > 0)
            {
                space = Util.ParseInt(spaceValue);
            }

            if (colorValue != null && colorValue.Length > 0)
            {
                color = colorValue;
            }

            if (themeColorValue != null && themeColorValue.Length > 0)
            {
                themeColor = Utils.GetThemeColor(themeColorValue);
            }

            // Tint and shade are taken as two hex digits, so "BF" parses to 191, and a value of
            // any other length is ignored.
            if (themeTintValue != null && themeTintValue.Length == 2)
            {
                this.themeTint = Convert.ToInt32(themeTintValue, 16);
            }

            if (themeShadeValue != null && themeShadeValue.Length == 2)
            {
                themeShade = Convert.ToInt32(themeShadeValue, 16);
            }

            if (shadowValue != null)
            {
                if (Util.ParseBoolean(shadowValue))
                {
                    shadow = ExtendedBoolean.True;
                }
                else
                {
                    // A false value is stored as Off, not False, because ToString writes nothing
                    // for False; Off makes w:shadow="0" come back out on save.
                    shadow = ExtendedBoolean.Off;
                }
            }

            if (frameValue != null)
            {
                if (Util.ParseBoolean(frameValue))
                {
                    frame = ExtendedBoolean.True;
                }
                else
                {
                    frame = ExtendedBoolean.Off;
                }
            }

            // Nothing is read from inside the element; the loop only moves the reader forward
            // until it reaches the matching end tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of the TopBorder.
        /// </summary>
        /// <returns>New copy of the TopBorder</returns>
        public new TopBorder Clone()
        {
            // The new modifier hides Border.Clone so that callers get a TopBorder back without a
            // cast.
            TopBorder copy = new TopBorder();
            copy.color = color;
            copy.frame = frame;
            copy.shadow = shadow;
            copy.width = this.width;
            copy.space = space;
            copy.style = style;
            copy.themeColor = themeColor;
            copy.themeTint = this.themeTint;
            copy.themeShade = themeShade;

            return copy;
        }

		public override string ToString()
		{	
			// w:val is written every time, even when no style was set.
			string str = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\"";

			// A negative width or space means unset and produces no attribute.
			if(this.width>-1)
			{
				str += " w:sz=\"" + this.width + "\"";
			}

			if(space>-1)
			{
				str += " w:space=\"" + space + "\"";
			}

            if (color != null)
            {
                str += " w:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }

            if (themeColor != ThemeColor.None)
            {
                str += " w:themeColor=\"";
                str += Utils.GetThemeColorString(themeColor);
                str += "\"";
            }

			// Only 0 to 255 fits two hex digits; 191 becomes "bf" and 5 is padded to "05", the
			// two-character form that Parse accepts.
			if(this.themeTint>-1 && this.themeTint<256)
			{
				str += " w:themeTint=\"" + Convert.ToString(this.themeTint, 16).PadLeft(2, '0') + "\"";
			}

			if(themeShade>-1 && themeShade<256)
			{
				str += " w:themeShade=\"" + Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
			}
			
			// False writes nothing, True writes 1, and any other value, such as the Off set by
			// Parse, writes 0.
			if(shadow!=ExtendedBoolean.False)
			{
				if(shadow==ExtendedBoolean.True)
				{
			        str += " w:shadow=\"1\"";
				}
				else
				{
                    str += " w:shadow=\"0\"";
				}
                
            }

			if (frame != ExtendedBoolean.False)
			{
				if (frame == ExtendedBoolean.True)
				{
					str += " w:frame=\"1\"";
				}
				else
				{
					str += " w:frame=\"0\"";
				}
			}

            return "<w:top" + str + " />";
		}			
	}
}
