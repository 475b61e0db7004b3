/*
 * Loads a query table part from a byte buffer, keeps its settings as fields, and writes the whole
 * part back as an XML document through ToString. Parse reads the root attributes and then scans
 * the rest of the document. A queryTableRefresh element is handed to QueryTableRefresh to parse,
 * and an extLst element is kept as raw XML text. Integer settings use -1 and the enum uses None to
 * mean "not present", and ToString leaves those out along with any false flag. Clone gives a copy
 * with its own refresh object.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    public class QueryTable
    {
        /// <summary>
        /// -1 means no autoFormatId attribute, and ToString writes the ID only when it is 0 or
        /// greater.
        /// </summary>
        private int autoFormatID = -1;
        /// <summary>
        /// Uses the same -1 convention as autoFormatID, for the connectionId attribute.
        /// </summary>
        private int connectionID = -1;
        private bool adjustColumnWidthOnRefresh;
        private bool applyAlignmentFormats;
        private bool applyBorderFormats;
        private bool applyFontFormats;
        private bool applyNumberFormats;
        private bool applyPatternFormats;
        private bool applyWidthHeightFormats;
        private bool backgroundRefresh;
        private bool disableEdit;
        private bool disableRefresh;
        private bool fillAdjacentFormulas;
        private bool firstBackgroundRefresh;
        /// <summary>
        /// None means the growShrinkType attribute was absent, and it keeps the attribute out of
        /// the output.
        /// </summary>
        private GrowShrinkType growShrinkType = GrowShrinkType.None;
        private bool hasHeaders;
        private bool intermediate;
        private string name;
        private bool preserveFormattingOnRefresh;
        private bool refreshOnLoad;
        private bool removeDataOnSave;
        private bool rowNumbers;
        /// <summary>
        /// The raw outer XML of the extLst element, stored as read and written back unchanged after
        /// the refresh element.
        /// </summary>
        private string extensionList;
        /// <summary>
        /// Null when the part has no queryTableRefresh element, in which case ToString writes no
        /// refresh content.
        /// </summary>
        private QueryTableRefresh queryTableRefresh;

        internal string internalPath;

        /// <summary>
        /// Creates a query table with every setting at its initial value. ToString on it writes
        /// only the declaration and an empty root element with its namespace.
        /// </summary>
        public QueryTable()
        {
        }

        /// <summary>
        /// Builds the object from the raw bytes of a query table part, and all parsing happens
        /// inside this constructor.
        /// </summary>
        internal QueryTable(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            // The using block disposes the MemoryStream when parsing ends, so everything needed
            // later must be copied into fields before the block closes.
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream);

                // Attributes are read before the first Read call, so they come from the node that
                // the new InternalXmlReader is on once it has been constructed.
                this.name = reader.XmlReader.GetAttribute("name");

                string adjustColumnWidth = reader.XmlReader.GetAttribute("adjustColumnWidth");
                string applyAlignmentFormats = reader.XmlReader.GetAttribute("applyAlignmentFormats");
                string applyBorderFormats = reader.XmlReader.GetAttribute("applyBorderFormats");
                string applyFontFormats = reader.XmlReader.GetAttribute("applyFontFormats");
                string applyNumberFormats = reader.XmlReader.GetAttribute("applyNumberFormats");
                string applyPatternFormats = reader.XmlReader.GetAttribute("applyPatternFormats");
                string applyWidthHeightFormats = reader.XmlReader.GetAttribute("applyWidthHeightFormats");
                string autoFormatId = reader.XmlReader.GetAttribute("autoFormatId");
                string backgroundRefresh = reader.XmlReader.GetAttribute("backgroundRefresh");
                string connectionId = reader.XmlReader.GetAttribute("connectionId");
                string disableEdit = reader.XmlReader.GetAttribute("disableEdit");
                string disableRefresh = reader.XmlReader.GetAttribute("disableRefresh");
                string fillFormulas = reader.XmlReader.GetAttribute("fillFormulas");
                string firstBackgroundRefresh = reader.XmlReader.GetAttribute("firstBackgroundRefresh");
                string growShrinkType = reader.XmlReader.GetAttribute("growShrinkType");
                string headers = reader.XmlReader.GetAttribute("headers");
                string intermediate = reader.XmlReader.GetAttribute("intermediate");
                string preserveFormatting = reader.XmlReader.GetAttribute("preserveFormatting");
                string refreshOnLoad = reader.XmlReader.GetAttribute("refreshOnLoad");
                string removeDataOnSave = reader.XmlReader.GetAttribute("removeDataOnSave");
                string rowNumbers = reader.XmlReader.GetAttribute("rowNumbers");

                // Each attribute is applied only when it is present and non-empty, and otherwise
                // the field keeps its initial value (false, -1 or None).
                // SpreadsheetEnumUtil.ParseBoolean interprets the boolean text.
                if (adjustColumnWidth != null && adjustColumnWidth.Length > 0)
                {
                    this.adjustColumnWidthOnRefresh = SpreadsheetEnumUtil.ParseBoolean(adjustColumnWidth);
                }

                if (applyAlignmentFormats != null && applyAlignmentFormats.Length > 0)
                {
                    this.applyAlignmentFormats = SpreadsheetEnumUtil.ParseBoolean(applyAlignmentFormats);
                }

                if (applyBorderFormats != null && applyBorderFormats.Length > 0)
                {
                    this.applyBorderFormats = SpreadsheetEnumUtil.ParseBoolean(applyBorderFormats);
                }

                if (applyFontFormats != null && applyFontFormats.Length > 0)
                {
                    this.applyFontFormats = SpreadsheetEnumUtil.ParseBoolean(applyFontFormats);
                }

                if (applyNumberFormats != null && applyNumberFormats.Length > 0)
                {
                    this.applyNumberFormats = SpreadsheetEnumUtil.ParseBoolean(applyNumberFormats);
                }

                if (applyPatternFormats != null && applyPatternFormats.Length > 0)
                {
                    this.applyPatternFormats = SpreadsheetEnumUtil.ParseBoolean(applyPatternFormats);
                }

                if (applyWidthHeightFormats != null && applyWidthHeightFormats.Length > 0)
                {
                    this.applyWidthHeightFormats = SpreadsheetEnumUtil.ParseBoolean(applyWidthHeightFormats);
                }

                // int.Parse throws FormatException or OverflowException on text that is not a
                // valid 32-bit integer, and that aborts the whole constructor.
                if (autoFormatId != null && autoFormatId.Length > 0)
                {
                    this.autoFormatID = int.Parse(autoFormatId);
                }

                if (backgroundRefresh != null && backgroundRefresh.Length > 0)
                {
                    this.backgroundRefresh = SpreadsheetEnumUtil.ParseBoolean(backgroundRefresh);
                }

                if (connectionId != null && connectionId.Length > 0)
                {
                    this.connectionID = int.Parse(connectionId);
                }

                if (disableEdit != null && disableEdit.Length > 0)
                {
                    this.disableEdit = SpreadsheetEnumUtil.ParseBoolean(disableEdit);
                }

                if (disableRefresh != null && disableRefresh.Length > 0)
                {
                    this.disableRefresh = SpreadsheetEnumUtil.ParseBoolean(disableRefresh);
                }

                if (fillFormulas != null && fillFormulas.Length > 0)
                {
                    this.fillAdjacentFormulas = SpreadsheetEnumUtil.ParseBoolean(fillFormulas);
                }

                if (firstBackgroundRefresh != null && firstBackgroundRefresh.Length > 0)
                {
                    this.firstBackgroundRefresh = SpreadsheetEnumUtil.ParseBoolean(firstBackgroundRefresh);
                }

                // Converts the attribute text to the GrowShrinkType enum. ToString uses the
                // overload that takes the enum to turn it back into text.
                if (growShrinkType != null && growShrinkType.Length > 0)
                {
                    this.growShrinkType = SpreadsheetEnumUtil.ParseGrowShrinkType(growShrinkType);
                }

                if (headers != null && headers.Length > 0)
                {
                    this.hasHeaders = SpreadsheetEnumUtil.ParseBoolean(headers);
                }

                if (intermediate != null && intermediate.Length > 0)
                {
                    this.intermediate = SpreadsheetEnumUtil.ParseBoolean(intermediate);
                }

                if (preserveFormatting != null && preserveFormatting.Length > 0)
                {
                    this.preserveFormattingOnRefresh = SpreadsheetEnumUtil.ParseBoolean(preserveFormatting);
                }

                if (refreshOnLoad != null && refreshOnLoad.Length > 0)
                {
                    this.refreshOnLoad = SpreadsheetEnumUtil.ParseBoolean(refreshOnLoad);
                }

                if (removeDataOnSave != null && removeDataOnSave.Length > 0)
                {
                    this.removeDataOnSave = SpreadsheetEnumUtil.ParseBoolean(removeDataOnSave);
                }

                if (rowNumbers != null && rowNumbers.Length > 0)
                {
                    this.rowNumbers = SpreadsheetEnumUtil.ParseBoolean(rowNumbers);
                }

                // Scans every remaining node of the document. A queryTableRefresh start element is
                // parsed by QueryTableRefresh from this same reader, and if more than one appears
                // the last replaces the earlier ones. Other elements are ignored.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "queryTableRefresh" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        queryTableRefresh = new QueryTableRefresh(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // ReadOuterXml returns the element and all its children as one string and
                        // moves the reader past the element.
                        extensionList = reader.XmlReader.ReadOuterXml();
                    }
                }
            }
        }

        /// <summary>
        /// Copies every setting into a new instance. The refresh settings go through
        /// QueryTableRefresh.Clone, so the copy holds its own QueryTableRefresh object and its own
        /// field lists.
        /// </summary>
        public QueryTable Clone()
        {
            QueryTable clone = new QueryTable();
            clone.adjustColumnWidthOnRefresh = this.adjustColumnWidthOnRefresh;
            clone.applyAlignmentFormats = this.applyAlignmentFormats;
            clone.applyBorderFormats = this.applyBorderFormats;
            clone.applyFontFormats = this.applyFontFormats;
            clone.applyNumberFormats = this.applyNumberFormats;
            clone.applyPatternFormats = this.applyPatternFormats;
            clone.applyWidthHeightFormats = this.applyWidthHeightFormats;
            clone.autoFormatID = this.autoFormatID;
            clone.backgroundRefresh = this.backgroundRefresh;
            clone.connectionID = this.connectionID;
            clone.disableEdit = this.disableEdit;
            clone.disableRefresh = this.disableRefresh;
            clone.fillAdjacentFormulas = this.fillAdjacentFormulas;
            clone.firstBackgroundRefresh = this.firstBackgroundRefresh;
            clone.growShrinkType = this.growShrinkType;
            clone.hasHeaders = this.hasHeaders;
            clone.intermediate = this.intermediate;
            clone.name = this.name;
            clone.preserveFormattingOnRefresh = this.preserveFormattingOnRefresh;
            clone.refreshOnLoad = this.refreshOnLoad;
            clone.removeDataOnSave = this.removeDataOnSave;
            clone.rowNumbers = this.rowNumbers;
            clone.extensionList = this.extensionList;

            // A null refresh stays null in the clone.
            if (queryTableRefresh != null)
            {
                clone.queryTableRefresh = queryTableRefresh.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Produces a complete part: the XML declaration, a queryTable root that carries the
        /// spreadsheet main namespace as its default, the attributes in a fixed order, then the
        /// refresh settings and the extension list. Example: name "Query1", hasHeaders true,
        /// connectionID 3 and all else at its initial value gives &lt;?xml ...?&gt;&lt;queryTable
        /// xmlns="..." name="Query1" headers="1" connectionId="3"&gt;&lt;/queryTable&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // The name passes through Util.EncodeEscapeCharacters before it goes between quotes. A
            // null name leaves the attribute out, while an empty name still writes name="".
            if (this.name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(this.name) + "\"";
            }

            // Flags are only ever written as "1". A false flag produces no attribute, so a value
            // parsed from an explicit "0" is not written back as such.
            if (this.hasHeaders)
            {
                attributes += " headers=\"1\"";
            }

            if (this.rowNumbers)
            {
                attributes += " rowNumbers=\"1\"";
            }

            if (this.disableRefresh)
            {
                attributes += " disableRefresh=\"1\"";
            }

            if (this.backgroundRefresh)
            {
                attributes += " backgroundRefresh=\"1\"";
            }

            if (this.firstBackgroundRefresh)
            {
                attributes += " firstBackgroundRefresh=\"1\"";
            }

            if (this.refreshOnLoad)
            {
                attributes += " refreshOnLoad=\"1\"";
            }

            // Passing the enum to ParseGrowShrinkType yields the attribute text, the reverse of
            // the call in Parse.
            if (growShrinkType != GrowShrinkType.None)
            {
                attributes += " growShrinkType=\"" + SpreadsheetEnumUtil.ParseGrowShrinkType(growShrinkType) + "\"";
            }

            if (this.fillAdjacentFormulas)
            {
                attributes += " fillFormulas=\"1\"";
            }

            if (this.removeDataOnSave)
            {
                attributes += " removeDataOnSave=\"1\"";
            }

            if (this.disableEdit)
            {
                attributes += " disableEdit=\"1\"";
            }

            if (this.preserveFormattingOnRefresh)
            {
                attributes += " preserveFormatting=\"1\"";
            }

            if (this.adjustColumnWidthOnRefresh)
            {
                attributes += " adjustColumnWidth=\"1\"";
            }

            if (this.intermediate)
            {
                attributes += " intermediate=\"1\"";
            }

            // Values of -1 or below count as absent and are skipped, while 0 is written.
            if (this.connectionID > -1)
            {
                attributes += " connectionId=\"" + this.connectionID.ToString() + "\"";
            }

            if (this.autoFormatID > -1)
            {
                attributes += " autoFormatId=\"" + this.autoFormatID.ToString() + "\"";
            }

            if (this.applyNumberFormats)
            {
                attributes += " applyNumberFormats=\"1\"";
            }

            if (this.applyBorderFormats)
            {
                attributes += " applyBorderFormats=\"1\"";
            }

            if (this.applyFontFormats)
            {
                attributes += " applyFontFormats=\"1\"";
            }

            if (this.applyPatternFormats)
            {
                attributes += " applyPatternFormats=\"1\"";
            }

            if (this.applyAlignmentFormats)
            {
                attributes += " applyAlignmentFormats=\"1\"";
            }

            if (this.applyWidthHeightFormats)
            {
                attributes += " applyWidthHeightFormats=\"1\"";
            }

            // The output is built by string concatenation, and the root element always gets an
            // explicit closing tag, even when it has no children.
            string tableText = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
            tableText += "<queryTable xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributes + ">";

            if (this.queryTableRefresh != null)
            {
                tableText += this.queryTableRefresh.ToString();
            }

            // An empty string is handled like null, so no extension content is written.
            if (this.extensionList != null && this.extensionList.Length > 0)
            {
                tableText += this.extensionList;
            }

            tableText += "</queryTable>";

            return tableText;
        }

        /// <summary>
        /// Setting this to null removes the refresh element from the output, and the object
        /// assigned is the one ToString serializes.
        /// </summary>
        public QueryTableRefresh QueryTableRefresh
        {
            get
            {
                return this.queryTableRefresh;
            }

            set
            {
                this.queryTableRefresh = value;
            }
        }

        /// <summary>
        /// Read from and written to the adjustColumnWidth attribute.
        /// </summary>
        public bool AdjustColumnWidthOnRefresh
        {
            get
            {
                return this.adjustColumnWidthOnRefresh;
            }

            set
            {
                this.adjustColumnWidthOnRefresh = value;
            }
        }

        public bool ApplyAlignmentFormats
        {
            get
            {
                return this.applyAlignmentFormats;
            }

            set
            {
                this.applyAlignmentFormats = value;
            }
        }

        public bool ApplyBorderFormats
        {
            get
            {
                return this.applyBorderFormats;
            }

            set
            {
                this.applyBorderFormats = value;
            }
        }

        public bool ApplyFontFormats
        {
            get
            {
                return this.applyFontFormats;
            }

            set
            {
                this.applyFontFormats = value;
            }
        }

        public bool ApplyNumberFormats
        {
            get
            {
                return this.applyNumberFormats;
            }

            set
            {
                this.applyNumberFormats = value;
            }
        }

        public bool ApplyPatternFormats
        {
            get
            {
                return this.applyPatternFormats;
            }

            set
            {
                this.applyPatternFormats = value;
            }
        }

        public bool ApplyWidthHeightFormats
        {
            get
            {
                return this.applyWidthHeightFormats;
            }

            set
            {
                this.applyWidthHeightFormats = value;
            }
        }

        /// <summary>
        /// Returns -1 when no autoFormatId was read or set.
        /// </summary>
        public int AutoFormatID
        {
            get
            {
                return this.autoFormatID;
            }

            set
            {
                this.autoFormatID = value;
            }
        }

        public bool BackgroundRefresh
        {
            get
            {
                return this.backgroundRefresh;
            }

            set
            {
                this.backgroundRefresh = value;
            }
        }

        /// <summary>
        /// -1 means no connection. Setting any negative value keeps connectionId out of ToString's
        /// output.
        /// </summary>
        public int ConnectionID
        {
            get
            {
                return this.connectionID;
            }

            set
            {
                this.connectionID = value;
            }
        }

        public bool DisableEdit
        {
            get
            {
                return this.disableEdit;
            }

            set
            {
                this.disableEdit = value;
            }
        }

        public bool DisableRefresh
        {
            get
            {
                return this.disableRefresh;
            }

            set
            {
                this.disableRefresh = value;
            }
        }

        /// <summary>
        /// Read from and written to the fillFormulas attribute.
        /// </summary>
        public bool FillAdjacentFormulas
        {
            get
            {
                return this.fillAdjacentFormulas;
            }

            set
            {
                this.fillAdjacentFormulas = value;
            }
        }

        public bool FirstBackgroundRefresh
        {
            get
            {
                return this.firstBackgroundRefresh;
            }

            set
            {
                this.firstBackgroundRefresh = value;
            }
        }

        /// <summary>
        /// GrowShrinkType.None keeps the attribute out of the output.
        /// </summary>
        public GrowShrinkType GrowShrinkType
        {
            get
            {
                return this.growShrinkType;
            }

            set
            {
                this.growShrinkType = value;
            }
        }

        /// <summary>
        /// Read from and written to the headers attribute.
        /// </summary>
        public bool HasHeaders
        {
            get
            {
                return this.hasHeaders;
            }

            set
            {
                this.hasHeaders = value;
            }
        }

        public bool Intermediate
        {
            get
            {
                return this.intermediate;
            }

            set
            {
                this.intermediate = value;
            }
        }

        /// <summary>
        /// A null name is left out of the output. The setter neither checks nor escapes the value,
        /// because escaping happens in ToString.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Read from and written to the preserveFormatting attribute.
        /// </summary>
        public bool PreserveFormattingOnRefresh
        {
            get
            {
                return this.preserveFormattingOnRefresh;
            }

            set
            {
                this.preserveFormattingOnRefresh = value;
            }
        }

        public bool RefreshOnLoad
        {
            get
            {
                return this.refreshOnLoad;
            }

            set
            {
                this.refreshOnLoad = value;
            }
        }

        public bool RemoveDataOnSave
        {
            get
            {
                return this.removeDataOnSave;
            }

            set
            {
                this.removeDataOnSave = value;
            }
        }

        public bool RowNumbers
        {
            get
            {
                return this.rowNumbers;
            }

            set
            {
                this.rowNumbers = value;
            }
        }
    }
}
