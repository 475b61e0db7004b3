/*
 * Holds the settings of a spreadsheetML queryTable element and moves them between XML and objects.
 * The internal byte constructor hands the part's bytes to Parse. Parse copies each recognised
 * attribute into a private field, then scans the rest of the document for a queryTableRefresh
 * child, which it hands to QueryTableRefresh. The public setters change the same fields, Clone
 * copies them into a new instance, and ToString writes them back as one queryTable element with
 * the child nested inside. Integer fields use -1 and the enum uses None to mean "not set", and
 * ToString leaves out any attribute that holds that marker or false.
 */
using System.IO;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet.QueryTables
{
    /// <summary>
    /// Represents spreadsheetML query table.
    /// </summary>
    public class QueryTable
    {
        internal string relationshipID;
        /// <summary>
        /// The boolean fields default to false. Parse sets one only when its attribute is present
        /// and non-empty, and ToString emits it only when true, so an explicit "0" in the input and
        /// a missing attribute serialize alike.
        /// </summary>
        private bool adjustColumnWidthOnRefresh;
        private bool applyAlignmentFormats;
        private bool applyBorderFormats;
        private bool applyFontFormats;
        private bool applyNumberFormats;
        private bool applyPatternFormats;
        private bool applyWidthHeightFormats;
        /// <summary>
        /// -1 marks "no autoFormatId". ToString writes the attribute only for values above -1, so 0
        /// is written but any negative value is dropped.
        /// </summary>
        private int autoFormatID = -1;
        private bool backgroundRefresh;
        /// <summary>
        /// -1 marks "no connectionId", with the same above -1 rule when writing.
        /// </summary>
        private int connectionID = -1;
        private bool disableEdit;
        private bool disableRefresh;
        private bool fillAdjacentFormulas;
        private bool firstBackgroundRefresh;
        /// <summary>
        /// None marks "no growShrinkType", and ToString skips the attribute in that case.
        /// </summary>
        private GrowShrinkType growShrinkType = GrowShrinkType.None;
        private bool hasHeaders;
        private bool intermediate;
        /// <summary>
        /// Stays null when the name attribute is absent, and ToString then omits it. An empty
        /// attribute is kept as an empty string and written back as name="".
        /// </summary>
        private string name;
        private bool preserveFormattingOnRefresh;
        private bool refreshOnLoad;
        private bool removeDataOnSave;
        private bool rowNumbers;
        /// <summary>
        /// The queryTableRefresh child, or null when the input had none. ToString nests it inside
        /// the element and Clone copies it through its own Clone.
        /// </summary>
        private QueryTableRefresh refresh;

        public QueryTable()
        { 
        }

        /// <summary>
        /// Parses at construction, so a non-numeric or out-of-range autoFormatId or connectionId
        /// makes this constructor throw from int.Parse.
        /// </summary>
        internal QueryTable(byte[] bytes)
        {
            Parse(bytes);
        }

        private void Parse(byte[] bytes)
        {
            // The stream is disposed when parsing ends, and the reader built on it is not kept, so
            // nothing can be read from it later.
            using (MemoryStream stream = new MemoryStream(bytes))
            {
                XmlStreamReader reader = new XmlStreamReader(stream);
                // Attributes are read from whatever node the reader is on right after
                // construction, before any Read call. Each one is applied only when present and
                // non-empty; otherwise the field keeps its default.
                string attribute = reader.Reader.GetAttribute("adjustColumnWidth");
                if (attribute != null && attribute.Length > 0)
                {
                    // The XML attribute is adjustColumnWidth, while the field carries an OnRefresh
                    // suffix. ToString writes the short name back.
                    adjustColumnWidthOnRefresh = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyAlignmentFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyAlignmentFormats = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyBorderFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyBorderFormats = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyFontFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyFontFormats = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyNumberFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyNumberFormats = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyPatternFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyPatternFormats = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("applyWidthHeightFormats");
                if (attribute != null && attribute.Length > 0)
                {
                    applyWidthHeightFormats = Util.ToBoolean(attribute);
                }

                // int.Parse throws FormatException or OverflowException for bad text. For example,
                // autoFormatId="16" becomes 16 and is written back unchanged, while a missing
                // attribute leaves -1.
                string attributeAutoFormatID = reader.Reader.GetAttribute("autoFormatId");
                if (attributeAutoFormatID != null && attributeAutoFormatID.Length > 0)
                {
                    autoFormatID = int.Parse(attributeAutoFormatID);
                }

                attribute = reader.Reader.GetAttribute("backgroundRefresh");
                if (attribute != null && attribute.Length > 0)
                {
                    backgroundRefresh = Util.ToBoolean(attribute);
                }

                string attributeConnectionID = reader.Reader.GetAttribute("connectionId");
                if (attributeConnectionID != null && attributeConnectionID.Length > 0)
                {
                    connectionID = int.Parse(attributeConnectionID);
                }

                attribute = reader.Reader.GetAttribute("disableEdit");
                if (attribute != null && attribute.Length > 0)
                {
                    disableEdit = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("disableRefresh");
                if (attribute != null && attribute.Length > 0)
                {
                    disableRefresh = Util.ToBoolean(attribute);
                }

                // The fillFormulas attribute in XML maps to fillAdjacentFormulas here.
                attribute = reader.Reader.GetAttribute("fillFormulas");
                if (attribute != null && attribute.Length > 0)
                {
                    fillAdjacentFormulas = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("firstBackgroundRefresh");
                if (attribute != null && attribute.Length > 0)
                {
                    firstBackgroundRefresh = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("growShrinkType");
                if (attribute != null && attribute.Length > 0)
                {
                    // Text is converted by Util.ToGrowShrinkType, and ToString converts it back
                    // with Util.ToString.
                    growShrinkType = Util.ToGrowShrinkType(attribute);
                }

                attribute = reader.Reader.GetAttribute("headers");
                if (attribute != null && attribute.Length > 0)
                {
                    hasHeaders = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("intermediate");
                if (attribute != null && attribute.Length > 0)
                {
                    intermediate = Util.ToBoolean(attribute);
                }

                // Read without the null or empty check, so an absent name gives null and an empty
                // one gives an empty string.
                name = reader.Reader.GetAttribute("name");

                // The preserveFormatting attribute in XML maps to preserveFormattingOnRefresh.
                attribute = reader.Reader.GetAttribute("preserveFormatting");
                if (attribute != null && attribute.Length > 0)
                {
                    preserveFormattingOnRefresh = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("refreshOnLoad");
                if (attribute != null && attribute.Length > 0)
                {
                    refreshOnLoad = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("removeDataOnSave");
                if (attribute != null && attribute.Length > 0)
                {
                    removeDataOnSave = Util.ToBoolean(attribute);
                }

                attribute = reader.Reader.GetAttribute("rowNumbers");
                if (attribute != null && attribute.Length > 0)
                {
                    rowNumbers = Util.ToBoolean(attribute);
                }

                // Scans every remaining node of the document, not only direct children. If several
                // queryTableRefresh elements appear, each replaces the previous one and only the
                // last is kept.
                while (reader.Reader.Read())
                {
                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "queryTableRefresh" && reader.Reader.NamespaceURI == Namespace.S)
                    {
                        // Built with the shared reader, so the loop's next Read resumes from
                        // wherever that constructor left the reader.
                        refresh = new QueryTableRefresh(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Copies every serialized field into a new instance. The name string is shared, which is
        /// harmless because strings are immutable. The refresh child gets its own copy, so edits to
        /// the clone's child do not reach this one.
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

            // Without this check, a table with no refresh child would throw a
            // NullReferenceException when cloned.
            if (refresh != null)
            {
                clone.refresh = this.refresh.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Builds the XML by string concatenation in a fixed attribute order that differs from the
        /// order Parse reads them in. Output therefore matches the loaded data in content, not in
        /// text. Only name passes through Util.ToXmlEscape, since the other values are flags,
        /// numbers or enum text.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.ToXmlEscape(name) + "\"";
            }

            if (hasHeaders)
            {
                attributes = attributes + " headers=\"1\"";
            }

            if (rowNumbers)
            {
                attributes = attributes + " rowNumbers=\"1\"";
            }

            if (disableRefresh)
            {
                attributes = attributes + " disableRefresh=\"1\"";
            }

            if (backgroundRefresh)
            {
                attributes = attributes + " backgroundRefresh=\"1\"";
            }

            if (firstBackgroundRefresh)
            {
                attributes = attributes + " firstBackgroundRefresh=\"1\"";
            }

            if (refreshOnLoad)
            {
                attributes = attributes + " refreshOnLoad=\"1\"";
            }

            if (growShrinkType != GrowShrinkType.None)
            {
                attributes = attributes + " growShrinkType=\"" + Util.ToString(growShrinkType) + "\"";
            }

            if (fillAdjacentFormulas)
            {
                attributes = attributes + " fillFormulas=\"1\"";
            }

            if (removeDataOnSave)
            {
                attributes = attributes + " removeDataOnSave=\"1\"";
            }

            if (disableEdit)
            {
                attributes = attributes + " disableEdit=\"1\"";
            }

            if (preserveFormattingOnRefresh)
            {
                attributes = attributes + " preserveFormatting=\"1\"";
            }

            if (adjustColumnWidthOnRefresh)
            {
                attributes = attributes + " adjustColumnWidth=\"1\"";
            }

            if (intermediate)
            {
                attributes = attributes + " intermediate=\"1\"";
            }

            // Example: a connectionID of 0 writes connectionId="0", while the default -1 writes
            // nothing.
            if (connectionID > -1)
            {
                attributes = attributes + " connectionId=\"" + this.connectionID.ToString() + "\"";
            }

            if (autoFormatID > -1)
            {
                attributes = attributes + " autoFormatId=\"" + this.autoFormatID.ToString() + "\"";
            }

            if (applyNumberFormats)
            {
                attributes = attributes + " applyNumberFormats=\"1\"";
            }

            if (applyBorderFormats)
            {
                attributes = attributes + " applyBorderFormats=\"1\"";
            }

            if (applyFontFormats)
            {
                attributes = attributes + " applyFontFormats=\"1\"";
            }

            if (applyPatternFormats)
            {
                attributes = attributes + " applyPatternFormats=\"1\"";
            }

            if (applyAlignmentFormats)
            {
                attributes = attributes + " applyAlignmentFormats=\"1\"";
            }

            if (applyWidthHeightFormats)
            {
                attributes = attributes + " applyWidthHeightFormats=\"1\"";
            }

            // The root declares the S namespace as default and binds the r prefix, so the string
            // stands alone as a document. The refresh child follows the start tag.
            string output = "<queryTable xmlns=\"" + Namespace.S + "\" xmlns:r=\"" + Namespace.R + "\"" + attributes + ">";

            if (refresh != null)
            {
                output += refresh.ToString();
            }

            output += "</queryTable>";

            return output;
        }

        /// <summary>
        /// Setting null removes the child from ToString output and from clones.
        /// </summary>
        public QueryTableRefresh QueryTableRefresh
        {
            get
            {
                return refresh;
            }
            set
            {
                refresh = value;
            }
        }

        /// <summary>
        /// Backed by the adjustColumnWidth attribute.
        /// </summary>
        public bool AdjustColumnWidthOnRefresh
        {
            get
            {
                return adjustColumnWidthOnRefresh;
            }
            set
            {
                adjustColumnWidthOnRefresh = value;
            }
        }

        public bool ApplyAlignmentFormats
        {
            get
            {
                return applyAlignmentFormats;
            }
            set
            {
                applyAlignmentFormats = value;
            }
        }

        public bool ApplyBorderFormats
        {
            get
            {
                return applyBorderFormats;
            }
            set
            {
                applyBorderFormats = value;
            }
        }

        public bool ApplyFontFormats
        {
            get
            {
                return applyFontFormats;
            }
            set
            {
                applyFontFormats = value;
            }
        }

        public bool ApplyNumberFormats
        {
            get
            {
                return applyNumberFormats;
            }
            set
            {
                applyNumberFormats = value;
            }
        }

        public bool ApplyPatternFormats
        {
            get
            {
                return applyPatternFormats;
            }
            set
            {
                applyPatternFormats = value;
            }
        }

        public bool ApplyWidthHeightFormats
        {
            get
            {
                return applyWidthHeightFormats;
            }
            set
            {
                applyWidthHeightFormats = value;
            }
        }

        /// <summary>
        /// Setting -1 or any lower value makes ToString omit autoFormatId.
        /// </summary>
        public int AutoFormatID
        {
            get
            {
                return autoFormatID;
            }
            set
            {
                autoFormatID = value;
            }
        }

        public bool BackgroundRefresh
        {
            get
            {
                return backgroundRefresh;
            }
            set
            {
                backgroundRefresh = value;
            }
        }

        /// <summary>
        /// Setting -1 or any lower value makes ToString omit connectionId.
        /// </summary>
        public int ConnectionID
        {
            get
            {
                return connectionID;
            }
            set
            {
                connectionID = value;
            }
        }

        public bool DisableEdit
        {
            get
            {
                return disableEdit;
            }
            set
            {
                disableEdit = value;
            }
        }

        public bool DisableRefresh
        {
            get
            {
                return disableRefresh;
            }
            set
            {
                disableRefresh = value;
            }
        }

        /// <summary>
        /// Backed by the fillFormulas attribute.
        /// </summary>
        public bool FillAdjacentFormulas
        {
            get
            {
                return fillAdjacentFormulas;
            }
            set
            {
                fillAdjacentFormulas = value;
            }
        }

        public bool FirstBackgroundRefresh
        {
            get
            {
                return firstBackgroundRefresh;
            }
            set
            {
                firstBackgroundRefresh = value;
            }
        }

        /// <summary>
        /// Setting None makes ToString omit growShrinkType.
        /// </summary>
        public GrowShrinkType GrowShrinkType
        {
            get
            {
                return growShrinkType;
            }
            set
            {
                growShrinkType = value;
            }
        }

        /// <summary>
        /// Backed by the headers attribute.
        /// </summary>
        public bool HasHeaders
        {
            get
            {
                return hasHeaders;
            }
            set
            {
                hasHeaders = value;
            }
        }

        public bool Intermediate
        {
            get
            {
                return intermediate;
            }
            set
            {
                intermediate = value;
            }
        }

        /// <summary>
        /// A null value omits the name attribute; other text is escaped on output.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Backed by the preserveFormatting attribute.
        /// </summary>
        public bool PreserveFormattingOnRefresh
        {
            get
            {
                return preserveFormattingOnRefresh;
            }
            set
            {
                preserveFormattingOnRefresh = value;
            }
        }

        public bool RefreshOnLoad
        {
            get
            {
                return refreshOnLoad;
            }
            set
            {
                refreshOnLoad = value;
            }
        }

        public bool RemoveDataOnSave
        {
            get
            {
                return removeDataOnSave;
            }
            set
            {
                removeDataOnSave = value;
            }
        }

        public bool RowNumbers
        {
            get
            {
                return rowNumbers;
            }
            set
            {
                rowNumbers = value;
            }
        }
    }
}
