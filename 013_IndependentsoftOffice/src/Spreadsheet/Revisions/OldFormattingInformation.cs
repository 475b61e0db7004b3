/*
 * Mirrors NewFormattingInformation for the formatting that a revision replaced. Parse reads an
 * oldFormattingInformation element through an XmlReader, handing the reader to the matching child
 * type's constructor for each known child start tag. It stops at that element's closing tag, or at
 * once if the element is self-closing. Clone makes a deep copy part by part, and ToString joins
 * the parts' own text and ends with the oldFormattingInformation closing tag. Each of the six
 * parts is optional and null when absent.
 */
using Independentsoft.Office.Spreadsheet.Styles;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class OldFormattingInformation
    {
        /// <summary>
        /// Clone and ToString skip a null part; the properties below read and replace these
        /// references directly.
        /// </summary>
        private CellAlignment alignment;
        private CellBorder border;
        private Fill fill;
        private Font font;
        private NumberFormat numberFormat;
        private Protection protection;

        public OldFormattingInformation()
        {

        }

        internal OldFormattingInformation(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// Requires the reader to be on the oldFormattingInformation start tag. Only one child name
        /// can match per node, and a repeated child overwrites the earlier one of the same kind.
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

                // Ending by both name and namespace means the closing tags of nested children such
                // as Font do not stop the walk.
                if (reader.LocalName == "oldFormattingInformation" && reader.NamespaceURI == Namespace.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Unset parts stay null in the copy; each set part is cloned, so changes to the copy stay
        /// separate from this object.
        /// </summary>
        public OldFormattingInformation Clone()
        {
            OldFormattingInformation clone = new OldFormattingInformation();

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
        /// Order here is font, number format, fill, alignment, border, protection; with nothing
        /// set, the result is only the closing tag.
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

            str += "</oldFormattingInformation>";
            return str;
        }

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

        /// <summary>
        /// Like the other setters, this keeps the caller's instance rather than a copy.
        /// </summary>
        public Protection Protection
        {
            get { return protection; }
            set { protection = value; }
        }
    }
}
