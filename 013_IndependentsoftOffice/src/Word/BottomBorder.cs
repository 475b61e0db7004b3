using System;
using System.Text;
using System.Xml;
using Independentsoft;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Specifies the display of the borders on the bottom edge of a cell 
    /// </summary>
    /// <remarks>
    /// <para xml:lang="en-us">
    /// To view more complete descriptions, examples, open the Word Programmer's Reference installed with Visual Studio, and search for "Table Cell Borders, Bottom (bottom)".
    /// </para>
    /// </remarks>
    /// <seealso cref="Independentsoft.Office.Word.ParagraphBorders"/>
    public class BottomBorder : Border
    {
        /// <summary>
        /// Initializes a new instance of the BottomBorder class.
        /// </summary>
        public BottomBorder()
        {

        }

        /// <summary>
        /// Initializes a new instance of the BottomBorder class using the specified type.
        /// </summary>
        /// <param name="style">The specified type.</param>
        public BottomBorder(StandardBorderStyle style)
        {
            this.style = style;
        }

        /// <summary>
        /// Reads a w:bottom element with the same attribute rules as Border; Parse hides the base
        /// class's private method and targets w:bottom.
        /// </summary>
        internal BottomBorder(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop below stops only at a w:bottom closing or empty tag in the Word namespace.
            string endName = "bottom";

            string attributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

            // An empty w:val is still passed to GetStandardBorderStyle; only an absent attribute
            // keeps the None default.
            if (attributeValue != null)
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

            // The shade must be exactly two hex digits, so "80" gives 128; any other length leaves
            // minus one.
            if (attributeValue != null && attributeValue.Length == 2)
            {
                themeShade = Convert.ToInt32(attributeValue, 16);
            }

            attributeValue = reader.XmlReader.GetAttribute("themeTint", Namespace.W);

            if (attributeValue != null && attributeValue.Length == 2)
            {
                themeTint = Convert.ToInt32(attributeValue, 16);
            }

            attributeValue = reader.XmlReader.GetAttribute("frame", Namespace.W);

            // Present but false becomes Off, not False, so ToString writes it back explicitly.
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
        /// Creates a new BottomBorder object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new BottomBorder object that is a copy of this instance.</returns>
        public new BottomBorder Clone()
        {
            // Declared with new, so a BottomBorder held as a Border variable runs Border.Clone and
            // gets back a plain Border.
            return new BottomBorder { color = color, shadow = shadow, space = space, style = style, themeColor = themeColor, themeShade = themeShade, themeTint = themeTint, width = width, frame = frame };
        }

        /// <summary>
        /// Returns a string that represents the current BottomBorder object.
        /// </summary>
        /// <returns>A string that represents the current BottomBorder object.</returns>
        public override string ToString()
        {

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

            // A value in range is written as unpadded lowercase hex: 5 becomes "5", which Parse
            // would then skip because it needs two characters.
            if (themeShade > -1 && themeShade < 256)
            {
                innerXml += " w:themeShade=\"" + System.Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
            }

            if (themeTint > -1 && themeTint < 256)
            {
                innerXml += " w:themeTint=\"" + System.Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\"";
            }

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

            // The same attributes as TopBorder, on the w:bottom element that Parse reads.
            return "<w:bottom" + innerXml + " />";
        }
    }
}
