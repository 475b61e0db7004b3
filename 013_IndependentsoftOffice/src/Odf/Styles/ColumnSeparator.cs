/*
 * Describes the separator line between columns (its line style, width, height, vertical alignment
 * and color), parsed from and written back to a column-sep element. Parse reads the attributes of
 * the reader's current element and then advances the reader to that element's end. ToString writes
 * a self-closing element containing only the attributes that are set. Clone copies every field and
 * gives the copy its own Size objects.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class ColumnSeparator
    {
        /// <summary>
        /// None marks the style and the vertical alignment as unset, and neither is written while
        /// it holds None.
        /// </summary>
        private ColumnSeparatorLineStyle style = ColumnSeparatorLineStyle.None;
        private Size width;
        private Size height;
        private VerticalLineAlignment verticalAlignment = VerticalLineAlignment.None;
        /// <summary>
        /// The color is kept as the raw attribute text. Null means absent.
        /// </summary>
        private string color;

        public ColumnSeparator()
        {
        }

        internal ColumnSeparator(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            // Every attribute here, including color, is looked up in the StyleTagColumnSep
            // namespace.
            string colorString = reader.Reader.GetAttribute(StyleTagColumnSep.ATT_Color, StyleTagColumnSep.NamespaceURI);
            string styleString = reader.Reader.GetAttribute(StyleTagColumnSep.ATT_Style, StyleTagColumnSep.NamespaceURI);
            string widthString = reader.Reader.GetAttribute(StyleTagColumnSep.ATT_Width, StyleTagColumnSep.NamespaceURI);
            string heightString = reader.Reader.GetAttribute(StyleTagColumnSep.ATT_Height, StyleTagColumnSep.NamespaceURI);
            string verticalAlignmentString = reader.Reader.GetAttribute(StyleTagColumnSep.ATT_VerticalAlignment, StyleTagColumnSep.NamespaceURI);

            if (colorString != null && colorString.Length > 0)
            {
                // An empty color attribute leaves the field null, so it is not written back.
                color = colorString;
            }

            if (styleString != null && styleString.Length > 0)
            {
                style = EnumUtil.ParseColumnSeparatorLineStyle(styleString);
            }

            if (widthString != null && widthString.Length > 0)
            {
                width = new Size(widthString);
            }

            if (heightString != null && heightString.Length > 0)
            {
                height = new Size(heightString);
            }

            if (verticalAlignmentString != null && verticalAlignmentString.Length > 0)
            {
                verticalAlignment = EnumUtil.ParseVerticalLineAlignment(verticalAlignmentString);
            }

            // This skips ahead to the element's end tag. For an empty element it stops right away
            // and leaves the reader on the element.
            while (!(reader.Reader.LocalName == StyleTagColumnSep.LocalName && reader.Reader.NamespaceURI == StyleTagColumnSep.NamespaceURI && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// The heights and widths are cloned when set; the color string and the enum values are
        /// assigned as they are.
        /// </summary>
        public ColumnSeparator Clone()
        {
            ColumnSeparator copy = new ColumnSeparator();
            copy.color = color;

            if (height != null)
            {
                copy.height = height.Clone();
            }

            copy.style = style;
            copy.verticalAlignment = verticalAlignment;

            if (width != null)
            {
                copy.width = width.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Attributes are written in a fixed order: style, width, height, vertical alignment,
        /// color. Only the color passes through Util.EscapeAttributeValue, since the others come
        /// from enums or Size.
        /// </summary>
        public override String ToString()
        {
            string str = "";

            if (style != ColumnSeparatorLineStyle.None)
            {
                str += " " + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.ATT_Style) + "=\"" + style.ToStringValue() + "\"";
            }

            if (width != null)
            {
                str += " " + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.ATT_Width) + "=\"" + width.ToString() + "\"";
            }

            if (height != null)
            {
                str += " " + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.ATT_Height) + "=\"" + height.ToString() + "\"";
            }

            if (verticalAlignment != VerticalLineAlignment.None)
            {
                str += " " + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.ATT_VerticalAlignment) + "=\"" + verticalAlignment.ToStringValue() + "\"";
            }

            if (color != null)
            {
                str += " " + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.ATT_Color) + "=\"" + Util.EscapeAttributeValue(color) + "\"";
            }

            return "<" + StyleTagColumnSep.ToLocalName(StyleTagColumnSep.LocalName) + str + "/>";
        }

        public ColumnSeparatorLineStyle Style
        {
            get { return style; }

            set { style = value; }
        }

        public Size Width
        {
            get { return width; }

            set { width = value; }
        }

        public Size Height
        {
            get { return height; }

            set { height = value; }
        }

        public VerticalLineAlignment VerticalAlignment
        {
            get { return verticalAlignment; }

            set { verticalAlignment = value; }
        }

        /// <summary>
        /// The setter stores any string unchanged. Escaping happens only when ToString writes it,
        /// and null drops the attribute.
        /// </summary>
        public string Color
        {
            get { return color; }

            set { color = value; }
        }
    }
}
