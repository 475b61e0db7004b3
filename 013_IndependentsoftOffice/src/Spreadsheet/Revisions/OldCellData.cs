/*
 * Holds the earlier contents of a cell in a revision record: its attributes, an optional formula,
 * optional inline rich text and a raw value string. The internal constructor passes an XmlReader
 * to Parse. Parse reads the attributes from the starting element, then walks its children up to
 * that element's closing tag. Clone copies every field, cloning the formula and inline text, and
 * ToString writes the data back as a c element. Integer fields use -1 and the cell type uses
 * CellType.None to mark an absent attribute, and ToString leaves such attributes out.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
    public class OldCellData
    {
        private bool showPhonetic;
        private string reference;
        private Formula formula;
        private RichTextInline richTextInline;
        private string value;
        /// <summary>
        /// -1 marks an unset value for all three index fields; ToString writes an index only when
        /// it is 0 or above.
        /// </summary>
        private int metadataIndex = -1;
        private int styleIndex = -1;
        private CellType cellType = CellType.None;
        private int valueMetadataIndex = -1;

        public OldCellData()
        {
        }

        internal OldCellData(XmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        public Formula Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        public RichTextInline RichTextInline
        {
            get
            {
                return richTextInline;
            }
            set
            {
                richTextInline = value;
            }
        }

        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public int MetadataIndex
        {
            get
            {
                return metadataIndex;
            }
            set
            {
                metadataIndex = value;
            }
        }

        public bool ShowPhonetic
        {
            get
            {
                return showPhonetic;
            }
            set
            {
                showPhonetic = value;
            }
        }

        public string Reference
        {
            get
            {
                return reference;
            }
            set
            {
                reference = value;
            }
        }

        public int StyleIndex
        {
            get
            {
                return styleIndex;
            }
            set
            {
                styleIndex = value;
            }
        }

        public CellType CellType
        {
            get
            {
                return cellType;
            }
            set
            {
                cellType = value;
            }
        }

        public int ValueMetadataIndex
        {
            get
            {
                return valueMetadataIndex;
            }
            set
            {
                valueMetadataIndex = value;
            }
        }


        /// <summary>
        /// Precondition: the reader is on the start tag whose attributes are read here. Its local
        /// name is saved so the loop stops at the matching closing tag, whatever that element is
        /// called.
        /// </summary>
        private void Parse(XmlReader reader)
        {
            string name = reader.LocalName;

            string metadataIndexStr = reader.GetAttribute("cm");

            string showPhoneticStr = reader.GetAttribute("ph");

            string referenceStr = reader.GetAttribute("ref");

            string styleIndexStr = reader.GetAttribute("s");

            string cellTypeStr = reader.GetAttribute("t");

            string valueMetadataIndexStr = reader.GetAttribute("vm");

            // An absent or empty attribute leaves the default in place. A present value that is
            // not an integer, such as cm="x", makes int.Parse throw FormatException.
            if (metadataIndexStr != null && metadataIndexStr.Length > 0)
            {
                metadataIndex = int.Parse(metadataIndexStr);
            }

            if (showPhoneticStr != null && showPhoneticStr.Length > 0)
            {
                showPhonetic = Util.ParseBool(showPhoneticStr);
            }

            // Assigned even when null, so a missing ref attribute leaves Reference null and
            // ToString omits it.
            reference = referenceStr;

            if (styleIndexStr != null && styleIndexStr.Length > 0)
            {
                styleIndex = int.Parse(styleIndexStr);
            }

            if (cellTypeStr != null && cellTypeStr.Length > 0)
            {
                cellType = Util.ParseCellType(cellTypeStr);
            }

            if (valueMetadataIndexStr != null && valueMetadataIndexStr.Length > 0)
            {
                valueMetadataIndex = int.Parse(valueMetadataIndexStr);
            }

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "f" && reader.NamespaceURI == Namespace.Main)
                {
                    formula = new Formula(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "is" && reader.NamespaceURI == Namespace.Main)
                {
                    richTextInline = new RichTextInline(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "v" && reader.NamespaceURI == Namespace.Main)
                {
                    // ReadString takes the text content of the v element, for example "42", and
                    // keeps it as a string without converting it to a number.
                    value = reader.ReadString();
                }

                // A self-closing starting element matches on the first pass, so its attributes are
                // read but no children are looked for.
                if (reader.LocalName == name && reader.NamespaceURI == Namespace.Main && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// The value string is shared rather than copied, which is harmless because strings are
        /// immutable; the formula and inline text get their own copies.
        /// </summary>
        public OldCellData Clone()
        {
            OldCellData clone = new OldCellData();

            clone.metadataIndex = metadataIndex;
            clone.showPhonetic = showPhonetic;
            clone.reference = reference;
            clone.styleIndex = styleIndex;
            clone.cellType = cellType;
            clone.valueMetadataIndex = valueMetadataIndex;
            
            if(formula != null)
            {
                clone.formula = formula.Clone();
            }

            if (richTextInline != null)
            {
                clone.richTextInline = richTextInline.Clone();
            }

            clone.value = value;

            return clone;
        }

        /// <summary>
        /// Attributes are written in the order ref, s, t, cm, vm, ph, whatever their order in the
        /// source, and ph is written as 1 only when true. For example, Reference A1, StyleIndex 3
        /// and Value 5 with everything else unset give &lt;c ref="A1"
        /// s="3"&gt;&lt;v&gt;5&lt;/v&gt;&lt;/c&gt;.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            string attributes = "";

            if (reference != null)
            {
                attributes = attributes + " ref=\"" + Util.EscapeString(reference) + "\"";
            }

            if (styleIndex > -1)
            {
                attributes = attributes + " s=\"" + styleIndex.ToString() + "\"";
            }

            if (cellType != CellType.None)
            {
                attributes = attributes + " t=\"" + Util.ToString(cellType) + "\"";
            }

            if (metadataIndex > -1)
            {
                attributes = attributes + " cm=\"" + metadataIndex.ToString() + "\"";
            }

            if (valueMetadataIndex > -1)
            {
                attributes = attributes + " vm=\"" + valueMetadataIndex.ToString() + "\"";
            }

            if (showPhonetic)
            {
                attributes = attributes + " ph=\"1\"";
            }

            // The element is always named c here, even if Parse started on an element with another
            // name.
            str = "<c" + attributes + ">";

            if (formula != null)
            {
                str += formula.ToString();
            }

            // Children follow in the order formula, value, inline text, and the value is escaped
            // through Util.EscapeString just as the reference is.
            if (value != null)
            {
                str += "<v>" + Util.EscapeString(value) + "</v>";
            }


            if (richTextInline != null)
            {
                str = str + richTextInline.ToString();
            }

            str += "</c>";
            return str;
        }
    }
}
