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

		public TopLeftBottomRightDiagonalBorder(StandardBorderStyle style)
		{
            this.style = style;
		}		
			
		internal TopLeftBottomRightDiagonalBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Expects the reader on the w:tl2br element. Any absent attribute leaves its inherited
        /// Border field untouched.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string styleValue = reader.XmlReader.GetAttribute("val", SchemaNames.WordNamespace);
            string sizeValue = reader.XmlReader.GetAttribute("sz", SchemaNames.WordNamespace);
            string spaceValue = reader.XmlReader.GetAttribute("space", SchemaNames.WordNamespace);
            string colorValue = reader.XmlReader.GetAttribute("color", SchemaNames.WordNamespace);
            string themeColorValue = reader.XmlReader.GetAttribute("themeColor", SchemaNames.WordNamespace);
            string themeTintValue = reader.XmlReader.GetAttribute("themeTint", SchemaNames.WordNamespace);
            string themeShadeValue = reader.XmlReader.GetAttribute("themeShade", SchemaNames.WordNamespace);
            string shadowValue = reader.XmlReader.GetAttribute("shadow", SchemaNames.WordNamespace);
            string frameValue = reader.XmlReader.GetAttribute("frame", SchemaNames.WordNamespace);

            // An empty val still reaches ParseBorderStyle, while the other attributes are read
            // only when they are non-empty.
            if (styleValue != null)
            {
                style = EnumConverter.ParseBorderStyle(styleValue);
            }

            if (sizeValue != null && sizeValue.Length > 0)
            {
                size = SchemaNames.ParseInt(sizeValue);
            }

            if (spaceValue != null && spaceValue.Length > 0)
            {
                space = SchemaNames.ParseInt(spaceValue);
            }

            if (colorValue != null && colorValue.Length > 0)
            {
                color = colorValue;
            }

            if (themeColorValue != null && themeColorValue.Length > 0)
            {
                themeColor = EnumConverter.ParseThemeColor(themeColorValue);
            }

            // Only a value of exactly two characters is read, as hex: "40" gives 64. Any other
            // length leaves tint unchanged, and non-hex characters make Convert.ToInt32 throw
            // FormatException.
            if (themeTintValue != null && themeTintValue.Length == 2)
            {
                tint = Convert.ToInt32(themeTintValue, 16);
            }

            if (themeShadeValue != null && themeShadeValue.Length == 2)
            {
                themeShade = Convert.ToInt32(themeShadeValue, 16);
            }

            // A false value is stored as Off rather than False, so it is written back as "0"
            // instead of being dropped.
            if (shadowValue != null)
            {
                if (BooleanParser.Parse(shadowValue))
                {
                    shadow = ExtendedBoolean.True;
                }
                else
                {
                    shadow = ExtendedBoolean.Off;
                }
            }

            if (frameValue != null)
            {
                if (BooleanParser.Parse(frameValue))
                {
                    frame = ExtendedBoolean.True;
                }
                else
                {
                    frame = ExtendedBoolean.Off;
                }
            }

            // Stops on the end tag of w:tl2br, or immediately when the element is empty, so the
            // reader is never moved past an empty element.
            while (true)
            {
                if (reader.XmlReader.LocalName == "tl2br" && reader.XmlReader.NamespaceURI == SchemaNames.WordNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
            // Every Border field must be listed here. A field missing from this list is not
            // carried into the copy.
            TopLeftBottomRightDiagonalBorder copy = new TopLeftBottomRightDiagonalBorder();
            copy.color = color;
            copy.frame = frame;
            copy.shadow = shadow;
            copy.size = size;
            copy.space = space;
            copy.style = style;
            copy.themeColor = themeColor;
            copy.tint = tint;
            copy.themeShade = themeShade;

            return copy;
        }

		public override string ToString()
		{	
			// w:val is always emitted, even for a border built with the parameterless constructor.
			string str = " w:val=\"" + EnumConverter.ConvertToString(style) + "\"";

			if(size>-1)
			{
				str += " w:sz=\"" + size + "\"";
			}

			if(space>-1)
			{
				str += " w:space=\"" + space + "\"";
			}

            if (color != null)
            {
				str += " w:color=\"" + SchemaNames.EscapeXml(color) + "\"";
			}

            if (themeColor != ThemeColor.None)
            {
				str += " w:themeColor=\"";
				str += EnumConverter.ConvertToString(themeColor);
				str += "\"";
			}

			// Written only for values from 0 to 255, as lowercase hex: 64 gives "40" and 191 gives
			// "bf".
			if(tint>-1 && tint<256)
			{
                str += " w:themeTint=\"" + Convert.ToString(tint, 16) + "\"";
			}

			if(themeShade>-1 && themeShade<256)
			{
				str += " w:themeShade=\"" + Convert.ToString(themeShade, 16) + "\"";
			}
			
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
