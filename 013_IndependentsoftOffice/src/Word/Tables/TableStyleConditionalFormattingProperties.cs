/*
 * Represents one conditional-format block of a table style: a type plus paragraph, run, table, row
 * and cell property sets, read from and written back as a w:tblStylePr element. The internal
 * constructor passes an XML reader to Parse, which reads the type attribute and then hands each
 * recognized child element to the reader constructor of the matching property class until the
 * closing tag is reached. ToString rebuilds the element, appending each child only when its own
 * serialization is not empty, in the order pPr, rPr, tblPr, trPr, tcPr. Clone copies each property
 * set through that set's own Clone, along with the type and the table-properties flag.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Specifies cond format styles.
    /// </summary>
    public class TableStyleConditionalFormattingProperties
    {
        /// <summary>
        /// True only after a tblPr child has been parsed, so ToString writes the table properties
        /// even when they serialize as empty.
        /// </summary>
        private bool isTablePropertiesExist = false;
        /// <summary>
        /// None stands for an absent type attribute; ToString then leaves w:type out of the start
        /// tag.
        /// </summary>
        private TableStyleConditionalFormattingType type = TableStyleConditionalFormattingType.None;
        /// <summary>
        /// Each property set starts as a fresh default instance, so the getters never return null
        /// and ToString can serialize every set without null checks; Parse replaces an instance
        /// only when the matching child appears.
        /// </summary>
        private ParagraphProperties paragraphProperties = new ParagraphProperties();
        private RunProperties runProperties = new RunProperties();
        private TableProperties tableProperties = new TableProperties();
        private RowProperties rowProperties = new RowProperties();
        private CellProperties cellProperties = new CellProperties();

        /// <summary>
        /// Initializes a new instance of the TableStyleConditionalFormattingProperties class.
        /// </summary>
        public TableStyleConditionalFormattingProperties()
        {
        }

        /// <summary>
        /// The reader must be positioned on the w:tblStylePr start element, because Parse reads the
        /// type attribute from the current node before it moves.
        /// </summary>
        internal TableStyleConditionalFormattingProperties(InternalXmlReader reader)
        {

            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {

            string endName = "tblStylePr";

            // Read before the loop advances the reader, so the attribute comes from tblStylePr
            // itself; a missing or empty value keeps the type at None.
            string val = reader.XmlReader.GetAttribute("type", Namespace.W);

            if (val != null)
            {
                if (val.Length > 0)
                {
                    type = Independentsoft.Office.Enumeration.LoadTableStyleConditionalFormattingType(val);
                }
            }

            // Nodes matching none of the five names are skipped by Read. If a child name appears
            // twice, the later one replaces the earlier instance. The loop stops on the closing
            // tblStylePr tag, or at once when the element is self-closing, leaving the reader on
            // that node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    paragraphProperties = new ParagraphProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    runProperties = new RunProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    tableProperties = new TableProperties(reader);
                    // Set so that an empty <w:tblPr/> from the source is still written back by
                    // ToString.
                    isTablePropertiesExist = true;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tcPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    cellProperties = new CellProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "trPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    rowProperties = new RowProperties(reader);
                }

                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }

        }

        /// <summary>
        /// Gets a deep copy of the current object.
        /// </summary>
        /// <returns>A deep copy of the current object.</returns>
        public TableStyleConditionalFormattingProperties Clone()
        {
            TableStyleConditionalFormattingProperties copy = new TableStyleConditionalFormattingProperties();
            copy.cellProperties = cellProperties.Clone();
            copy.paragraphProperties = paragraphProperties.Clone();
            copy.rowProperties = rowProperties.Clone();
            copy.runProperties = runProperties.Clone();
            copy.tableProperties = tableProperties.Clone();
            copy.isTablePropertiesExist = isTablePropertiesExist;
            copy.type = type;

            return copy;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes are gathered first and then wrapped into the start tag, so an unset type
            // gives a bare <w:tblStylePr>.
            string returnValue = "";

            if (type != TableStyleConditionalFormattingType.None)
            {
                returnValue += " w:type=\"" + Independentsoft.Office.Enumeration.ToString(type) + "\"";
            }

            returnValue = "<w:tblStylePr" + returnValue + ">";

            string paragraphPropertiesString = paragraphProperties.ToString();

            if (!ParagraphProperties.IsEmpty(paragraphPropertiesString))
            {
                returnValue += paragraphPropertiesString;
            }

            string runPropertiesString = runProperties.ToString();

            if (!RunProperties.IsEmpty(runPropertiesString))
            {
                returnValue += runPropertiesString;
            }

            string tablePropertiesString = tableProperties.ToString();

            // The flag keeps a tblPr that was present in the source even when its output counts as
            // empty; table properties set only through the getter are written only when non-empty.
            if (isTablePropertiesExist || !Tables.TableProperties.IsEmpty(tablePropertiesString))
            {
                returnValue += tablePropertiesString;
            }

            string rowPropertiesString = rowProperties.ToString();

            if (!RowProperties.IsEmpty(rowPropertiesString))
            {
                returnValue += rowPropertiesString;
            }

            string cellPropertiesString = cellProperties.ToString();

            if (!CellProperties.IsEmpty(cellPropertiesString))
            {
                returnValue += cellPropertiesString;
            }

            // An explicit closing tag is always written, even when no child was appended.
            returnValue += "</w:tblStylePr>";

            return returnValue;
        }

        /// <summary>
        /// Returns true only for the exact self-closing string, with no attributes and no children.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            return value == "<w:tblStylePr/>";
        }

        /// <summary>
        /// Gets or sets the type of the cond format.
        /// </summary>
        public TableStyleConditionalFormattingType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        /// <summary>
        /// Gets the paragraph properties.
        /// </summary>
        public ParagraphProperties ParagraphProperties
        {
            get
            {
                return paragraphProperties;
            }
        }

        /// <summary>
        /// Gets the run properties.
        /// </summary>
        public RunProperties RunProperties
        {
            get
            {
                return runProperties;
            }
        }

        /// <summary>
        /// Gets the table properties.
        /// </summary>
        public TableProperties TableProperties
        {
            get
            {
                return tableProperties;
            }
        }

        /// <summary>
        /// Gets the row properties.
        /// </summary>
        public RowProperties RowProperties
        {
            get
            {
                return rowProperties;
            }
        }

        /// <summary>
        /// Gets the cell properties.
        /// </summary>
        public CellProperties CellProperties
        {
            get
            {
                return cellProperties;
            }
        }
    }
}
