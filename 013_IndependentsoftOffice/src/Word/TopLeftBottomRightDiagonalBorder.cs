/*
 * Reads and writes the w:tl2br element, the diagonal border drawn from the top-left to the
 * bottom-right corner of a table cell. The internal constructor takes the attributes of the
 * current element in the W namespace, stores them in fields inherited from Border, and then moves
 * the reader on to the end of the element. ToString rebuilds a self-closing w:tl2br tag from those
 * fields and skips each attribute whose value marks it as unset. Clone copies the same fields, so
 * a parsed diagonal border can be changed on its own.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word
{		
	/// <summary>
    /// A top left to bottom right (tl2br) diagonal border in a table. 
    /// Unlike most borders, this border is based on the row/column structure 
    /// (like borderLeft, et al), and is defined on the tcBorders element
    /// 
    /// Allows a diagonal border within cells to be formatted, allowing a 
    /// diagonal to pass through the table cell efficiently.
    ///	Parent Element: tcBorders (§17.4.65)
    ///	Element Cardinality: optional
    /// No child elements
    ///	Complex Types: CT_Border (§17.18.2)
	/// </summary>
	public class TopLeftBottomRightDiagonalBorder : Border
	{
		public TopLeftBottomRightDiagonalBorder()                 
		{
		}					

		/// <summary>
		/// Only the style is set here; the remaining fields keep the defaults from Border.
		/// </summary>
		public TopLeftBottomRightDiagonalBorder(StandardBorderStyle style)
		{
            this.style = style;
		}		
			
		/// <summary>
		/// The reader must be on a w:tl2br element when this is called, and afterwards it rests on
		/// that element's end tag, or stays on the element when it has no end tag.
		/// </summary>
		internal TopLeftBottomRightDiagonalBorder(InternalXmlReader reader)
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
                // The style is parsed whenever val is present, even if it is empty; size and space
                // are parsed only when they hold text.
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

            // Only a two-character value is read, as hexadecimal: "40" gives 64, and a one- or
            // three-character value leaves the field as it was.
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
                    // Any value that is not true is stored as Off; ToString writes w:shadow="0"
                    // for Off but nothing for False, so the explicit attribute survives a round
                    // trip.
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

            // The loop stops when the reader is on the end tag of the element, or at once when the
            // element is self-closing, so the caller continues after this border.
            while (true)
            {
                if (reader.XmlReader.LocalName == "tl2br" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new copy of the TopLeftBottomRightDiagonalBorder.
        /// </summary>
        /// <returns>New copy of the TopLeftBottomRightDiagonalBorder</returns>
        public new TopLeftBottomRightDiagonalBorder Clone()
        {
            // This Clone hides the one in Border and returns the derived type; each field is
            // copied by assignment.
            TopLeftBottomRightDiagonalBorder copy = new TopLeftBottomRightDiagonalBorder();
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
			// The style attribute is always emitted, even if no style was set.
			string str = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\"";

			// Width and space are emitted only when they are zero or greater; a negative value
			// stands for unset.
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

			// Values from 0 to 255 are written as lowercase hex padded to two digits, so 64
			// becomes "40" and 10 becomes "0a", the same form that Parse reads.
			if(this.themeTint>-1 && this.themeTint<256)
			{
                str += " w:themeTint=\"" + Convert.ToString(this.themeTint, 16).PadLeft(2, '0') + "\"";
			}

			if(themeShade>-1 && themeShade<256)
			{
				str += " w:themeShade=\"" + Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
			}
			
			// Shadow and frame share one pattern: False writes nothing, True writes 1, and any
			// other value writes 0.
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
			
            return "<w:tl2br" + str + " />";
		}			
	}
}
