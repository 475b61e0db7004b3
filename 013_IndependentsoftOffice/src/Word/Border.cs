using System;
using System.Text;
using System.Xml;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Base border type for the per-edge border elements. Minus one and None mark unset values,
    /// which ToString leaves out. Fields are internal so subclasses can parse and copy them
    /// directly.
    /// </summary>
    public class Border
    {
        internal string color;
        /// <summary>
        /// False means not specified, while Off means explicitly false in the source; ToString
        /// writes "false" only for Off.
        /// </summary>
        internal ExtendedBoolean frame = ExtendedBoolean.False;
        internal ExtendedBoolean shadow = ExtendedBoolean.False;
        internal int space = -1;
        internal int width = -1;
        internal ThemeColor themeColor = ThemeColor.None;
        internal int themeShade = -1;
        internal int themeTint = -1;
        internal StandardBorderStyle style = StandardBorderStyle.None;
        
        /// <summary>
        /// Initializes a new instance of the Border class.
        /// </summary>
        public Border()
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Border class using the specified style.
        /// </summary>
        /// <param name="style">The specified style.</param>
        public Border(StandardBorderStyle style)
        {
            this.style = style;
        }

        internal Border(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A plain Border is the run border, w:bdr.
            string endName = "bdr";

            string attributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

            // Unlike the other attributes, an empty w:val still reaches GetStandardBorderStyle.
            if (attributeValue != null )
            {
                style = Independentsoft.Office.BorderStyleConverter.ParseStandardBorderStyle(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("sz", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                width = Util.ParseInt(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("space", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                space = Util.ParseInt(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("color", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                color = attributeValue;
            }

            attributeValue = reader.XmlReader.GetAttribute("themeColor", Namespace.W);

            if (attributeValue != null && attributeValue.Length > 0)
            {
                themeColor = Utils.GetThemeColor(attributeValue);
            }

            attributeValue = reader.XmlReader.GetAttribute("themeShade", Namespace.W);

            // The theme shade must be exactly two hex digits; any other length is ignored. For
            // example "BF" gives 191. Non-hex text of length two makes Convert throw.
            if (attributeValue != null && attributeValue.Length == 2)
            {
                themeShade = Convert.ToInt32(attributeValue, 16); 
            }

            attributeValue = reader.XmlReader.GetAttribute("themeTint", Namespace.W);

            // Same rule as the shade: "1A" gives 26, and other lengths are skipped.
            if (attributeValue != null && attributeValue.Length == 2)
            {
                themeTint = Convert.ToInt32(attributeValue, 16); 
            }

            attributeValue = reader.XmlReader.GetAttribute("frame", Namespace.W);

            // Any present value, even an empty one, sets True or Off, which keeps an explicit
            // false distinct from an absent attribute.
            if (attributeValue != null)
            {
                if (Util.ParseBoolean(attributeValue))
                {
                    frame = ExtendedBoolean.True;
                }
                else
                {
                    frame = ExtendedBoolean.Off;
                }
            }

            attributeValue = reader.XmlReader.GetAttribute("shadow", Namespace.W);

            if (attributeValue != null)
            {
                if (Util.ParseBoolean(attributeValue))
                {
                    shadow = ExtendedBoolean.True;
                }
                else
                {
                    shadow = ExtendedBoolean.Off;
                }
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                        break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Border object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Border object that is a copy of this instance.</returns>
        public Border Clone()
        {
            // A member-wise copy; the color string is shared, which is harmless because strings
            // are immutable.
            return new Border { color = color, frame = frame, shadow = shadow, space = space, style = style, themeColor = themeColor, themeShade = themeShade, themeTint = themeTint, width = width };
        }

        /// <summary>
        /// Returns a string that represents the current Border object.
        /// </summary>
        /// <returns>A string that represents the current Border object.</returns>
        public override string ToString()
        {
            // The style is always written, even when it is None.
            string innerXml = " w:val=\"" + global::WordEnumConverter.FormatStandardBorderStyle(style) + "\"";

            if (width > -1)
            {
                innerXml += " w:sz=\"" + width.ToString() + "\"";
            }

            if (space > -1)
            {
                innerXml += " w:space=\"" + space.ToString() + "\"";
            }

            if (color != null)
            {
                innerXml += " w:color=\"" + Util.EncodeEscapeCharacters(color) + "\"";
            }

            if (themeColor != ThemeColor.None)
            {
                innerXml += " w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
            }

            // Only values from 0 to 255 are written, as two lowercase hex digits, so 10 is written
            // as "0a", which the two-digit rule in Parse reads back.
            if (themeShade > -1 && themeShade < 256)
            {
                innerXml += " w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
            }

            if (themeTint > -1 && themeTint < 256)
            {
                innerXml += " w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\"";
            }

            // Anything other than False (unset) is written; every value except True, including
            // Off, is written as "false".
            if (frame != ExtendedBoolean.False)
            {
                if (frame == ExtendedBoolean.True)
                {
                    innerXml += " w:frame=\"true\"";
                }
                else
                {
                    innerXml += " w:frame=\"false\"";
                }
            }

            if (shadow != ExtendedBoolean.False)
            {
                if (shadow == ExtendedBoolean.True)
                {
                    innerXml += " w:shadow=\"true\"";
                }
                else
                {
                    innerXml += " w:shadow=\"false\"";
                }
            }

            // The attributes on the w:bdr element that Parse reads.
            return "<w:bdr" + innerXml + " />"; 
        }

        /// <summary>
        /// Gets or sets type of border to display.
        /// </summary>
        public StandardBorderStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the border.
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
        /// Gets or sets value that specifies that a border shall be formatted using the advanced border painting algorithms within Microsoft Word to adjust the border around frames.
        /// </summary>
        public ExtendedBoolean FrameEffect
        {
            get
            {
                return frame;
            }
            set
            {
                frame = value;
            }
        }

        /// <summary>
        /// Gets or sets value that specifies that a border shall have a shadow added to it for presentation.
        /// </summary>
        public ExtendedBoolean Shadow
        {
            get
            {
                return shadow;
            }
            set
            {
                shadow = value;
            }
        }

        /// <summary>
        /// Gets or sets distance between border and context.
        /// </summary>
        public int Space
        {
            get
            {
                return space;
            }
            set
            {
                space = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Gets or sets the theme color to apply to the parent border.
        /// </summary>
        public ThemeColor ThemeColor
        {
            get
            {
                return themeColor;
            }
            set
            {
                themeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets shade that shall be applied to a specific theme color.
        /// </summary>
        public int ThemeShade
        {
            get
            {
                return themeShade;
            }
            set
            {
                themeShade = value;
            }
        }

        /// <summary>
        /// Gets or sets tint that shall be applied to a specific theme color.
        /// </summary>
        public int ThemeTint
        {
            get
            {
                return themeTint;
            }
            set
            {
                themeTint = value;
            }
        }
    }
}
