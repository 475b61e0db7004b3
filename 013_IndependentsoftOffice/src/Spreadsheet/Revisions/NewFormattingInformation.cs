/*
 * Holds the formatting part of a revision record, read from a newFormattingInformation XML element
 * and turned back into a string. The internal constructor passes an XmlReader to Parse. Parse
 * walks forward and hands the reader to a child type's constructor whenever it meets a known child
 * start tag. Clone builds a separate copy by cloning each child that is set, and ToString joins
 * the set children's own text in a fixed order. All six parts are optional and stay null when
 * absent.
 */
using Independentsoft.Office.Spreadsheet.Styles;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class NewFormattingInformation
    {
        /// <summary>
        /// Each of the six parts is null until it is parsed or assigned; Clone and ToString skip
        /// null parts, so null means the part is left out.
        /// </summary>
        private CellAlignment alignment;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        private Protection protection;

        public NewFormattingInformation()
        {

        }

        internal NewFormattingInformation(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// Precondition: the reader is on the newFormattingInformation start tag. Each pass tests
        /// the current node against the child names, then checks for the end, then advances. If the
        /// start tag is self-closing, the loop stops on the first pass without reading children. A
        /// second child with the same name replaces the first.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "Font" && reader.NamespaceURI == Namespace.Main)
                {
                    font = new Font(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "NumberFormat" && reader.NamespaceURI == Namespace.Main)
                {
                    numberFormat = new NumberFormat(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Fill" && reader.NamespaceURI == Namespace.Main)
                {
                    fill = new Fill(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Border" && reader.NamespaceURI == Namespace.Main)
                {
                    border = new CellBorder(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "Protection" && reader.NamespaceURI == Namespace.Main)
                {
                    protection = new Protection(reader); 
                }
                else if (reader.IsStartElement() && reader.LocalName == "Alignment" && reader.NamespaceURI == Namespace.Main)
                {
                    alignment = new CellAlignment(reader);
                }

                // Matching the end by both name and namespace keeps the closing tags of nested
                // children from ending the walk early. The IsEmptyElement case covers a
                // self-closing element, which has no separate end tag.
                if (reader.LocalName == "newFormattingInformation" && reader.NamespaceURI == Namespace.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each set part is replaced by its own Clone, so changes to the copy's parts do
        /// not reach this object; unset parts stay null.
        /// </summary>
        public NewFormattingInformation Clone()
        {
            NewFormattingInformation clone = new NewFormattingInformation();

            if (alignment != null)
            {
                clone.alignment = alignment.Clone();
            }
            
            if (border != null)
            {
                clone.border = border.Clone();
            }

            if (fill != null)
            {
                clone.fill = fill.Clone();
            }

            if (font != null)
            {
                clone.font = font.Clone();
            }

            if (numberFormat != null)
            {
                clone.numberFormat = numberFormat.Clone();
            }

            if (protection != null)
            {
                clone.protection = protection.Clone();
            }
            
            return clone;
        }

        /// <summary>
        /// Output order is font, number format, fill, alignment, border, protection. For example,
        /// with only a font and a fill set, the result is the font's text, then the fill's text,
        /// then the closing tag.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            if (font != null)
            {
                str += font.ToString();
            }

            if (numberFormat != null)
            {
                str += numberFormat.ToString();
            }

            if (fill != null)
            {
                str += fill.ToString();
            }

            if (alignment != null)
            {
                str += alignment.ToString();
            }

            if (border != null)
            {
                str += border.ToString();
            }

            if (protection != null)
            {
                str += protection.ToString();
            }

            str += "</newFormattingInformation>";
            return str;
        }

        /// <summary>
        /// The setters store the given reference as is, so the caller and this object share that
        /// instance. Assigning null drops the part from both Clone and ToString.
        /// </summary>
        public CellAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; }
        }

        public CellBorder Border
        {
            get { return border; }
            set { border = value; }
        }

        public Fill Fill
        {
            get { return fill; }
            set { fill = value; }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; }
        }

        public NumberFormat NumberFormat
        {
            get { return numberFormat; }
            set { numberFormat = value; }
        }

        public Protection Protection
        {
            get { return protection; }
            set { protection = value; }
        }
    }
}
