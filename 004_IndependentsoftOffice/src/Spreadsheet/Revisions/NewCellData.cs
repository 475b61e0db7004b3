/*
 * Models one nc element, which holds a cell's new content inside a revision record, and reads it
 * from and writes it back to spreadsheet XML. The internal constructor reads the nc attributes
 * first. It then walks the children, building a Formula from f, a RichTextInline from is and
 * keeping the text of v, until it reaches the nc end tag. The numeric fields use -1 to mean
 * absent, and ToString relies on that to leave attributes out. Clone copies every field and clones
 * the formula and inline text, so the copy shares no mutable child with the original.
 */
using System;
using System.Xml;

///NameSpace Independentsoft.Office.Spreadsheet.Revisions
#pragma warning disable 1591

namespace Independentsoft.Office.Spreadsheet.Revisions
{
#pragma warning disable
    /// <summary>
    /// Defines new cell data object model
    /// </summary>
    public class NewCellData
    {
        /// <summary>
        /// -1 marks "not set"; ToString writes cm only when the value is 0 or more. styleIndex and
        /// valueMetadataIndex follow the same rule.
        /// </summary>
        private int metadataIndex = -1;
        private bool showPhonetic;
        private string reference;
        private int styleIndex = -1;
        /// <summary>
        /// CellType.None means no t attribute is written.
        /// </summary>
        private CellType cellType = CellType.None;
        private Formula formula;
        private RichTextInline richTextInline;
        private string val;        
        private int valueMetadataIndex = -1;

        /// <summary>
        /// Constructor
        /// </summary>
        public NewCellData()
        {

        }

        /// <summary>
        /// The reader must be positioned on the nc start element, because Parse reads attributes
        /// before moving the reader.
        /// </summary>
        internal NewCellData(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "nc";

            // All attribute lookups happen before the loop advances the reader, since they only
            // see the current element's attributes. A missing attribute returns null and the field
            // keeps its default.
            reference = reader.XmlReader.GetAttribute("r");            
            string metadataIndexString = reader.XmlReader.GetAttribute("cm");
            string showPhoneticString = reader.XmlReader.GetAttribute("ph");
            string styleIndexString = reader.XmlReader.GetAttribute("s");
            string cellTypeString = reader.XmlReader.GetAttribute("t");
            string valueMetadataIndexString = reader.XmlReader.GetAttribute("vm");

            // A null or empty string leaves the default. Non-numeric text makes Int32.Parse throw
            // FormatException, which propagates out of the constructor.
            if (metadataIndexString != null && metadataIndexString.Length > 0)
            {
                metadataIndex = Int32.Parse(metadataIndexString);
            }

            if (showPhoneticString != null && showPhoneticString.Length > 0)
            {
                showPhonetic = SpreadsheetEnumUtil.ParseBoolean(showPhoneticString);
            }

            if (styleIndexString != null && styleIndexString.Length > 0)
            {
                styleIndex = Int32.Parse(styleIndexString);
            }

            if (cellTypeString != null && cellTypeString.Length > 0)
            {
                cellType = SpreadsheetEnumUtil.ParseCellType(cellTypeString);
            }

            if (valueMetadataIndexString != null && valueMetadataIndexString.Length > 0)
            {
                valueMetadataIndex = Int32.Parse(valueMetadataIndexString);
            }
            
            // Each pass inspects the current node and then advances one node, so children other
            // than f, is and v are passed over. On an empty nc element the first pass already
            // meets the exit test, so no child is read.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    formula = new Formula(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "is" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    richTextInline = new RichTextInline(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "v" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // The text of v is taken through the reader wrapper; if several v children
                    // occur, the last one wins, and the same holds for f and is.
                    val = reader.ReadString();
                }

                // The exit test matches only nc in the namespace held in Util.S, so end tags of
                // nested elements with other names do not stop the loop.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates clone of new cell data object.
        /// </summary>
        /// <returns>A new cell data object that is a clone of the current instance.</returns>
        public NewCellData Clone()
        {
            // Starts from the public constructor; every field is then overwritten from this
            // instance.
            NewCellData cell = new NewCellData();

            cell.metadataIndex = metadataIndex;
            cell.showPhonetic = showPhonetic;
            cell.reference = reference;
            cell.styleIndex = styleIndex;
            cell.cellType = cellType;
            cell.valueMetadataIndex = valueMetadataIndex;
            
            // Children are cloned rather than shared, so editing the copy's formula or inline text
            // leaves this instance unchanged; a null child stays null.
            if (formula != null)
            {
                cell.formula = formula.Clone();
            }

            if (richTextInline != null)
            {
                cell.richTextInline = richTextInline.Clone();
            }
            
            // Strings are immutable in .NET, so sharing val needs no copy.
            cell.val = val;

            return cell;
        }

        /// <summary>
        /// Returns a XML string of the new cell data object.
        /// </summary>
        /// <returns>XML string of the new cell data object</returns>
        public override string ToString()
        {
            string reference1 = "";
            string styleIndex1 = "";
            string cellType1 = "";
            string metadataIndex1 = "";
            string valueMetadataIndex1 = "";
            string phonetic = "";
            
            // Text attribute values pass through Util.EncodeEscapeCharacters; numeric values are
            // written as is.
            if (reference != null)
            {
                reference1 = " r=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
            }
            
            if (styleIndex > -1)
            {
                styleIndex1 = " s=\"" + styleIndex.ToString() + "\"";              
            }

            if (cellType != CellType.None)
            {
                cellType1 = " t=\"" + SpreadsheetEnumUtil.ParseCellType(cellType) + "\"";
            }

            if (metadataIndex > -1)
            {
                metadataIndex1 = " cm=\"" + metadataIndex.ToString() + "\"";                
            }

            if (valueMetadataIndex > -1)
            {
                valueMetadataIndex1 = " vm=\"" + valueMetadataIndex.ToString() + "\"";
            }

            // Only true is written, as ph="1"; false is left out.
            if (showPhonetic)
            {
                phonetic = " ph=\"1\"";
            }

            // Attributes appear in the order r, s, t, cm, vm, ph. Example: with reference "B2",
            // styleIndex 3 and everything else at its default, the output is <nc r="B2"
            // s="3"></nc>, always with separate open and close tags.
            string value = "<nc" + reference1 + styleIndex1 + cellType1 + metadataIndex1 + valueMetadataIndex1 + phonetic + ">";

            // Children are written in the order f, v, is, whatever order they had when read.
            if (formula != null)
            {
                value += formula.ToString();
            }

            if (val != null)
            {
                value += "<v>" + Util.EncodeEscapeCharacters(val) + "</v>";
            }

            if (richTextInline != null)
            {
                value += richTextInline.ToString();
            }

            value += "</nc>";

            return value;
        }
        
        /// <summary>
        /// Cell formula.
        /// </summary>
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

        /// <summary>
        /// Inline rich text.
        /// </summary>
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

        /// <summary>
        /// Cell value.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }

            set
            {
                val = value;
            }
        }

        /// <summary>
        /// Index to metadata record.
        /// </summary>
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

        /// <summary>
        /// Display phonetic properties.
        /// </summary>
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

        /// <summary>
        /// Reference.
        /// </summary>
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

        /// <summary>
        /// Style reference index.
        /// </summary>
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

        /// <summary>
        /// Data type.
        /// </summary>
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

        /// <summary>
        /// Index to value metadata.
        /// </summary>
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
    }
}
#pragma warning restore 1591
