/*
 * Reads the spreadsheet part of an ODF document body into an in-memory model and writes it back as
 * XML. Parsing walks the reader forward from office:body to its end tag. On the way it collects
 * sheets, calculation settings, content validations, label ranges, named ranges and expressions,
 * and database ranges, and it keeps data pilot tables as raw XML. Boolean *Present flags record
 * containers seen in the source, so that empty ones are written again. ToString emits the children
 * in a fixed order and names unnamed sheets as a side effect; Clone builds a deep copy, and
 * GetContentElements exposes the sheets and their descendants as one flat list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace Independentsoft.Office.Odf
{
    public class SpreadsheetBody : IContentElement
    {
        /// <summary>
        /// Sheets in document order; ToString writes them in this order and may fill in empty
        /// names.
        /// </summary>
        internal IList<Table> tables = new List<Table>();
        internal CalculationSettings calculationSettings = new CalculationSettings();
        internal IList<ContentValidation> contentValidations = new List<ContentValidation>();
        /// <summary>
        /// True when a table:content-validations element was read, even an empty one, so ToString
        /// writes the container back even if the list stays empty.
        /// </summary>
        internal bool contentValidationsPresent;
        internal IList<LabelRange> labelRanges = new List<LabelRange>();
        /// <summary>
        /// Same role as contentValidationsPresent, for label ranges.
        /// </summary>
        internal bool labelRangesPresent;
        /// <summary>
        /// Holds both named ranges and named expressions in the order read; all of them are written
        /// back inside one table:named-expressions element.
        /// </summary>
        internal IList<NamedElement> namedElements = new List<NamedElement>();
        /// <summary>
        /// Same role as contentValidationsPresent, for the named-expressions container.
        /// </summary>
        internal bool namedElementsPresent;
        internal IList<DatabaseRange> databaseRanges = new List<DatabaseRange>();
        /// <summary>
        /// Same role as contentValidationsPresent, for database ranges.
        /// </summary>
        internal bool databaseRangesPresent;
        /// <summary>
        /// Outer XML of table:data-pilot-tables, kept as text and re-emitted unchanged; null when
        /// absent. If the source has more than one such element, only the last one read is kept.
        /// </summary>
        private string dataPilotTablesXml;
        /// <summary>
        /// Set only from a non-empty table:structure-protected attribute and false otherwise.
        /// </summary>
        internal bool isProtected;
        /// <summary>
        /// Null when the attribute is missing, in which case ToString writes no protection-key
        /// attribute.
        /// </summary>
        internal string protectionKey;

        /// <summary>
        /// Set only through the explicit IContentElement.SetParent; Clone leaves the copy's parent
        /// null.
        /// </summary>
        private IContentElement parent;

        public SpreadsheetBody()
        {
        }

        internal SpreadsheetBody(InternalXmlReader reader)
        {
            // Called with the reader on the office:body start tag; Parse stops on its end tag, so
            // the caller's loop resumes after the body.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each pass looks at the current node and dispatches on known start elements. It then
            // checks for the end of office:body before advancing one node, so unknown elements are
            // stepped through node by node and their children are inspected too.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "spreadsheet" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // Attributes are read on the spreadsheet start tag; its children are handled
                    // on later passes.
                    protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

                    string structureProtected = reader.XmlReader.GetAttribute("structure-protected", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

                    // An absent or empty attribute leaves isProtected at its default of false.
                    if (structureProtected != null && structureProtected.Length > 0)
                    {
                        isProtected = Util.ParseBoolean(structureProtected);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // Table parses its element from the reader; the node it leaves the reader on
                    // is then checked for the body end and stepped past by the Read at the bottom.
                    Table table = new Table(reader);
                    tables.Add(table);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "calculation-settings" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // A later calculation-settings element replaces an earlier one.
                    calculationSettings = new CalculationSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "label-ranges" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // The flag is set before reading children so that an empty table:label-ranges
                    // element is still written back.
                    labelRangesPresent = true;
                    // Runs until the reader sits on the label-ranges end tag, or on the start tag
                    // itself when it is empty, then falls through to the outer body-end check and
                    // Read.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "label-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                        {
                            LabelRange labelRange = new LabelRange(reader);
                            labelRanges.Add(labelRange);
                        }

                        // The IsEmptyElement test lets an empty container break on the very first
                        // pass, while the reader is still on its own start tag.
                        if (reader.XmlReader.LocalName == "label-ranges" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "content-validations" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // Same pattern as label-ranges: the flag is set first, then children are
                    // collected until the container's end tag or its empty start tag.
                    contentValidationsPresent = true;
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "content-validation" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                        {
                            ContentValidation contentValidation = new ContentValidation(reader);
                            contentValidations.Add(contentValidation);
                        }

                        if (reader.XmlReader.LocalName == "content-validations" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-expressions" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // Both named-range and named-expression children go into one list, so their
                    // relative order is kept on output.
                    namedElementsPresent = true;
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                        {
                            // Named ranges are built straight from attributes; each missing
                            // attribute is passed on as null.
                            NamedRange namedElement = new NamedRange();
                            namedElement.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElement.BaseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElement.CellRangeAddress = reader.XmlReader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElement.RangeUsableAs = reader.XmlReader.GetAttribute("range-usable-as", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElements.Add(namedElement);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "named-expression" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                        {
                            // A named expression takes an expression attribute where a named range
                            // has a cell range address and range-usable-as.
                            NamedExpression namedElement = new NamedExpression();
                            namedElement.Name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElement.BaseCellAddress = reader.XmlReader.GetAttribute("base-cell-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElement.Expression = reader.XmlReader.GetAttribute("expression", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
                            namedElements.Add(namedElement);
                        }

                        if (reader.XmlReader.LocalName == "named-expressions" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "data-pilot-tables" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    // ReadOuterXml returns the whole element as text and leaves the reader on the
                    // node after its end tag. The continue skips the Read at the bottom, which
                    // would otherwise step over that next node.
                    dataPilotTablesXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "database-ranges" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                {
                    databaseRangesPresent = true;
                    // An empty table:database-ranges element sets the flag but skips the child
                    // loop.
                    if (!reader.XmlReader.IsEmptyElement)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "database-range" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0")
                            {
                                DatabaseRange databaseRange = new DatabaseRange(reader);
                                databaseRanges.Add(databaseRange);
                            }

                            if (reader.XmlReader.LocalName == "database-ranges" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:table:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }

                // Also matches an empty office:body element, so an empty body ends parsing at
                // once.
                if (reader.XmlReader.LocalName == "body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns each table followed directly by that table's own content elements, and sets this
        /// body as each table's parent on the way. Other collections such as named ranges are not
        /// included. The list is built fresh on each call, so changing it does not change the body.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement table in tables)
            {
                table.SetParent(this);
                contentElements.Add(table);

                foreach (IContentElement contentElement in table.GetContentElements())
                {
                    contentElements.Add(contentElement);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return this.parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Deep copy: the calculation settings and every collection item are cloned, strings are
        /// shared because they are immutable, and the copy's parent is left null.
        /// </summary>
        internal SpreadsheetBody Clone()
        {
            SpreadsheetBody copy = new SpreadsheetBody();

            copy.calculationSettings = this.calculationSettings.Clone();

            foreach (ContentValidation contentValidation in this.contentValidations)
            {
                copy.contentValidations.Add(contentValidation.Clone());
            }

            copy.isProtected = this.isProtected;

            foreach (LabelRange labelRange in this.labelRanges)
            {
                copy.labelRanges.Add(labelRange.Clone());
            }

            foreach (NamedElement namedElement in this.namedElements)
            {
                // Cloned through the NamedElement base, since entries may be either NamedRange or
                // NamedExpression.
                copy.namedElements.Add(namedElement.CloneNamedElement());
            }

            foreach (DatabaseRange databaseRange in this.databaseRanges)
            {
                copy.databaseRanges.Add(databaseRange.Clone());
            }

            copy.protectionKey = this.protectionKey;
            copy.dataPilotTablesXml = this.dataPilotTablesXml;
            copy.contentValidationsPresent = this.contentValidationsPresent;
            copy.labelRangesPresent = this.labelRangesPresent;
            copy.namedElementsPresent = this.namedElementsPresent;
            copy.databaseRangesPresent = this.databaseRangesPresent;

            foreach (Table table in this.tables)
            {
                copy.tables.Add(table.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Writes office:body around office:spreadsheet. Children go in the fixed order calculation
        /// settings, content validations, label ranges, tables, named expressions, database ranges,
        /// data pilot tables, whatever their order in the source was.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder(16384);
            builder.Append("<office:body>");

            // Each protection attribute carries its own leading space, so either, both or neither
            // can be appended.
            string protectText = "";

            if (isProtected)
            {
                protectText += " table:structure-protected=\"true\"";
            }

            if (protectionKey != null)
            {
                protectText += " table:protection-key=\"" + protectionKey + "\"";
            }

            builder.Append("<office:spreadsheet" + protectText + ">");

            string calculation = calculationSettings.ToString();
            // Settings are written when they were read from the source or when their serialized
            // form is not empty according to CalculationSettings.IsEmpty.
            if ((calculationSettings.isPresent || !CalculationSettings.IsEmpty(calculation)))
            {
                builder.Append(calculation);
            }

            // A container is written when it was present in the source or when items were added
            // since.
            if (contentValidationsPresent || contentValidations.Count > 0)
            {
                builder.Append("<table:content-validations>");

                for (int i = 0; i < contentValidations.Count; i++)
                {
                    builder.Append(contentValidations[i].ToString());
                }

                builder.Append("</table:content-validations>");
            }

            if (labelRangesPresent || labelRanges.Count > 0)
            {
                builder.Append("<table:label-ranges>");

                for (int i = 0; i < labelRanges.Count; i++)
                {
                    builder.Append(labelRanges[i].ToString());
                }

                builder.Append("</table:label-ranges>");
            }

            // Existing non-empty sheet names are collected first, so a generated name never
            // collides with the name of a later sheet.
            List<string> names = new List<string>();
            for (int i = 0; i < this.tables.Count; i++)
            {
                if (this.tables[i] != null && this.tables[i].Name != null && this.tables[i].Name.Length > 0)
                {
                    names.Add(this.tables[i].Name);
                }
            }

            // The counter is shared by all unnamed sheets and never reset, so generated numbers
            // only increase. For sheets named Sheet1, empty, Sheet2 and empty, the first unnamed
            // sheet steps past 1 and 2 to get Sheet3, and the second steps past 3 to get Sheet4.
            int sheetNameNumber = 1;
            for (int i = 0; i < this.tables.Count; i++)
            {
                // Null entries are skipped and produce no output.
                if (this.tables[i] != null)
                {
                    if (this.tables[i].Name == null || this.tables[i].Name.Length == 0)
                    {
                        while (names.Contains("Sheet" + sheetNameNumber.ToString()))
                        {
                            sheetNameNumber++;
                        }

                        // The generated name is stored on the table itself, so ToString changes
                        // the model, and later calls keep the same name.
                        this.tables[i].Name = "Sheet" + sheetNameNumber.ToString();
                        names.Add(this.tables[i].Name);
                    }

                    builder.Append(this.tables[i].ToString());
                }
            }

            if (namedElementsPresent || namedElements.Count > 0)
            {
                builder.Append("<table:named-expressions>");

                for (int i = 0; i < namedElements.Count; i++)
                {
                    builder.Append(namedElements[i].ToString());
                }

                builder.Append("</table:named-expressions>");
            }

            if (databaseRangesPresent || databaseRanges.Count > 0)
            {
                builder.Append("<table:database-ranges>");

                for (int i = 0; i < databaseRanges.Count; i++)
                {
                    builder.Append(databaseRanges[i].ToString());
                }

                builder.Append("</table:database-ranges>");
            }

            // Raw XML captured during parsing is appended unchanged.
            if (dataPilotTablesXml != null)
            {
                builder.Append(dataPilotTablesXml);
            }

            builder.Append("</office:spreadsheet>");
            builder.Append("</office:body>");

            return builder.ToString();
        }
    }
}
