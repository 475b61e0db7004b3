using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents a pivot table.
    /// </summary>
    public class PivotTable
    {
        /// <summary>
        /// Set only by the part constructor and by Clone. Tables built with the public constructors
        /// have no path.
        /// </summary>
        private string path;
        private IList<PivotChartFormat> chartFormats = new List<PivotChartFormat>();
        private IList<Field> columnFields = new List<Field>();
        private IList<Item> columnItems = new List<Item>();
        private IList<DataField> dataFields = new List<DataField>();
        private IList<PivotTableFormat> formats = new List<PivotTableFormat>();

        private Location location;
        private PivotCache pivotCache;
        private IList<PageField> pageFields = new List<PageField>();
        private IList<PivotField> pivotFields = new List<PivotField>();
        private PivotTableStyle style;
        private IList<Field> rowFields = new List<Field>();
        private IList<Item> rowItems = new List<Item>();

        private bool applyAlignmentFormats = false;
        private bool applyBorderFormats = false;
        private bool applyFontFormats = false;
        private bool applyNumberFormats = false;
        private bool applyPatternFormats = false;
        private bool applyWidthHeightFormats = false;
        private bool asteriskTotals = false;
        /// <summary>
        /// -1 means the attribute was absent. ToString writes integer settings only when they are
        /// zero or more.
        /// </summary>
        private int autoFormatID = -1;
        private int cacheID = -1;
        private int chartFormatID = -1;
        private bool grandTotalsOnColumns = false;
        private string columnHeaderCaption;
        private bool compactNewFields = false;
        private bool compactData = false;
        private int createdVersion = -1;
        private bool customListAutoSort = false;
        private string dataCaption;
        private bool dataOnRows = false;
        private int defaultDataFieldPosition = -1;
        private bool disableFieldList = false;
        private bool allowEditData = false;
        private bool enableDrillDown = false;
        private bool enableFieldProperties = false;
        private bool enableWizard = false;
        private string errorCaption;
        private bool defaultSortOrder = false;
        private bool fieldPrintTitles = false;
        private string grandTotalCaption;
        private bool enableDropZones = false;
        private bool stopImmersiveUI = false;
        private int indent = -1;
        private bool itemPrintTitles = false;
        private bool mdxSubqueriesSupported = false;
        private bool mergeTitles = false;
        private int minimumRefreshableVersion = -1;
        private string missingCaption;
        private bool multipleFieldFilters = false;
        private string name;
        private bool outlineNewFields = false;
        private bool outlineDataFields = false;
        private bool pageOverThenDown = false;
        private string pageHeaderStyleName;
        private int pageWrapCount = -1;
        private string tableStyleName;
        private bool preserveFormatting = false;
        private bool printDrillIndicators = false;
        private bool dataFieldsPublished = false;
        private bool rowGrandTotals = false;
        private string rowHeaderCaption;
        private bool showCalculatedMembers = false;
        private bool showDataDropDown = false;
        private bool showDataToolTips = false;
        private bool showDrill = false;
        private bool showDropZones = false;
        private bool showEmptyColumn = false;
        private bool showEmptyRow = false;
        private bool showError = false;
        private bool showFieldHeaders = false;
        private bool showItemNames = false;
        private bool showMemberPropertyToolTips = false;
        private bool showMissing = false;
        private bool showMultipleLabels = false;
        private bool subtotalHiddenItems = false;
        private string tag;
        private int lastUpdatedVersion = -1;
        private bool useAutoFormatting = false;
        private string vacatedStyle;
        private bool totalVisualData = false;

        /// <summary>
        /// Create PivotTable object.
        /// </summary>
        public PivotTable()
        {
        }

        /// <summary>
        /// Create PivotTable object.
        /// </summary>
        ///<param name="cacheID">Representation of the pivot cache.</param>
        /// <param name="name">Name of pivot table.</param>
        /// <param name="dataCaption">Data caption.</param>
        public PivotTable(int cacheID, string name, string dataCaption)
        {
            // Other numeric settings keep their -1 "absent" value, and no cache is attached until
            // PivotCache is set.
            this.cacheID = cacheID;
            this.name    = name;
            this.dataCaption = dataCaption;
        }

        /// <summary>
        /// Builds a table from the bytes of a pivot table part, where path is that part's name in
        /// the workbook. All attributes are read from the reader's current node before the body is
        /// walked, because GetAttribute only sees the element the reader is on. This constructor
        /// uses DocumentContext.GetCurrent(), so it has to run while a workbook context is current.
        /// </summary>
        internal PivotTable(byte[] b, string path)
        {
            this.path = path;

            MemoryStream stream = new MemoryStream(b);

            try
            {
                PivotTableXmlReader reader = new PivotTableXmlReader(stream);

                applyAlignmentFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyAlignmentFormats")); 
                applyBorderFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyBorderFormats"));
                applyFontFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyFontFormats"));
                applyNumberFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyNumberFormats"));
                applyPatternFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyPatternFormats"));
                applyWidthHeightFormats = Util.ToBoolean(reader.Reader.GetAttribute("applyWidthHeightFormats"));
                asteriskTotals = Util.ToBoolean(reader.Reader.GetAttribute("asteriskTotals"));

                // Integer attributes are only parsed when present and non-empty, so an absent
                // attribute keeps its -1 default. ToString treats -1 as "do not write". Text that
                // is not an integer makes int.Parse throw, and the exception leaves this
                // constructor.
                string value = reader.Reader.GetAttribute("autoFormatId");
                if (value != null && value.Length > 0)
                {
                    autoFormatID = int.Parse(value);
                }

                value = reader.Reader.GetAttribute("cacheId");
                if (value != null && value.Length > 0)
                {
                    cacheID = int.Parse(value);
                }

                value = reader.Reader.GetAttribute("chartFormat");
                if (value != null && value.Length > 0)
                {
                    chartFormatID = int.Parse(value);
                }

                grandTotalsOnColumns = Util.ToBoolean(reader.Reader.GetAttribute("colGrandTotals"));
                columnHeaderCaption = reader.Reader.GetAttribute("colHeaderCaption");
                compactNewFields = Util.ToBoolean(reader.Reader.GetAttribute("compact"));
                compactData = Util.ToBoolean(reader.Reader.GetAttribute("compactData"));

                value = reader.Reader.GetAttribute("createdVersion");
                if (value != null && value.Length > 0)
                {
                    createdVersion = int.Parse(value);
                }

                customListAutoSort = Util.ToBoolean(reader.Reader.GetAttribute("customListSort"));
                dataCaption = reader.Reader.GetAttribute("dataCaption");
                dataOnRows = Util.ToBoolean(reader.Reader.GetAttribute("dataOnRows"));

                value = reader.Reader.GetAttribute("dataPosition");
                if (value != null && value.Length > 0)
                {
                    defaultDataFieldPosition = int.Parse(value);
                }

                disableFieldList = Util.ToBoolean(reader.Reader.GetAttribute("disableFieldList"));
                allowEditData = Util.ToBoolean(reader.Reader.GetAttribute("editData"));
                enableDrillDown = Util.ToBoolean(reader.Reader.GetAttribute("enableDrill"));
                enableFieldProperties = Util.ToBoolean(reader.Reader.GetAttribute("enableFieldProperties"));
                enableWizard = Util.ToBoolean(reader.Reader.GetAttribute("enableWizard"));
                errorCaption = reader.Reader.GetAttribute("errorCaption");
                defaultSortOrder = Util.ToBoolean(reader.Reader.GetAttribute("fieldListSortAscending"));
                fieldPrintTitles = Util.ToBoolean(reader.Reader.GetAttribute("fieldPrintTitles"));
                grandTotalCaption = reader.Reader.GetAttribute("grandTotalCaption");
                enableDropZones = Util.ToBoolean(reader.Reader.GetAttribute("immersive"));
                stopImmersiveUI = Util.ToBoolean(reader.Reader.GetAttribute("stopImmersiveUi"));

                value = reader.Reader.GetAttribute("indent");
                if (value != null && value.Length > 0)
                {
                    indent = int.Parse(value);
                }

                itemPrintTitles = Util.ToBoolean(reader.Reader.GetAttribute("itemPrintTitles"));
                mdxSubqueriesSupported = Util.ToBoolean(reader.Reader.GetAttribute("mdxSubqueries"));
                mergeTitles = Util.ToBoolean(reader.Reader.GetAttribute("mergeItem"));

                value = reader.Reader.GetAttribute("minRefreshableVersion");
                if (value != null && value.Length > 0)
                {
                    minimumRefreshableVersion = int.Parse(value);
                }

                missingCaption = reader.Reader.GetAttribute("missingCaption");
                multipleFieldFilters = Util.ToBoolean(reader.Reader.GetAttribute("multipleFieldFilters"));
                name = reader.Reader.GetAttribute("name");
                outlineNewFields = Util.ToBoolean(reader.Reader.GetAttribute("outline"));
                outlineDataFields = Util.ToBoolean(reader.Reader.GetAttribute("outlineData"));
                pageOverThenDown = Util.ToBoolean(reader.Reader.GetAttribute("pageOverThenDown"));
                pageHeaderStyleName = reader.Reader.GetAttribute("pageStyle");

                value = reader.Reader.GetAttribute("pageWrap");
                if (value != null && value.Length > 0)
                {
                    pageWrapCount = int.Parse(value);
                }
                tableStyleName = reader.Reader.GetAttribute("pivotTableStyle");
                preserveFormatting = Util.ToBoolean(reader.Reader.GetAttribute("preserveFormatting"));
                printDrillIndicators = Util.ToBoolean(reader.Reader.GetAttribute("printDrill"));
                dataFieldsPublished = Util.ToBoolean(reader.Reader.GetAttribute("published"));
                rowGrandTotals = Util.ToBoolean(reader.Reader.GetAttribute("rowGrandTotals"));
                rowHeaderCaption = reader.Reader.GetAttribute("rowHeaderCaption");
                showCalculatedMembers = Util.ToBoolean(reader.Reader.GetAttribute("showCalcMbrs"));
                showDataDropDown = Util.ToBoolean(reader.Reader.GetAttribute("showDataDropDown"));
                showDataToolTips = Util.ToBoolean(reader.Reader.GetAttribute("showDataTips"));
                showDrill = Util.ToBoolean(reader.Reader.GetAttribute("showDrill"));
                showDropZones = Util.ToBoolean(reader.Reader.GetAttribute("showDropZones"));
                showEmptyColumn = Util.ToBoolean(reader.Reader.GetAttribute("showEmptyCol"));
                showEmptyRow = Util.ToBoolean(reader.Reader.GetAttribute("showEmptyRow"));
                showError = Util.ToBoolean(reader.Reader.GetAttribute("showError"));
                showFieldHeaders = Util.ToBoolean(reader.Reader.GetAttribute("showHeaders"));
                showItemNames = Util.ToBoolean(reader.Reader.GetAttribute("showItems"));
                showMemberPropertyToolTips = Util.ToBoolean(reader.Reader.GetAttribute("showMemberPropertyTips"));
                showMissing = Util.ToBoolean(reader.Reader.GetAttribute("showMissing"));
                showMultipleLabels = Util.ToBoolean(reader.Reader.GetAttribute("showMultipleLabel"));
                subtotalHiddenItems = Util.ToBoolean(reader.Reader.GetAttribute("subtotalHiddenItems"));
                tag = reader.Reader.GetAttribute("tag");

                value = reader.Reader.GetAttribute("updatedVersion");
                if (value != null && value.Length > 0)
                {
                    lastUpdatedVersion = int.Parse(value);
                }

                useAutoFormatting = Util.ToBoolean(reader.Reader.GetAttribute("useAutoFormatting"));
                vacatedStyle = reader.Reader.GetAttribute("vacatedStyle");
                totalVisualData = Util.ToBoolean(reader.Reader.GetAttribute("visualTotals"));

                // Links this table to its cache through the part's relationships file. If there is
                // no relationships part, no "rId1" entry, or no matching cache path, pivotCache
                // stays null.
                DocumentContext context = DocumentContext.GetCurrent();
                string relationshipsPath = Util.GetRelationshipsPath(path);
                byte[] relationshipsBuffer = context.Workbook.Parts[relationshipsPath];

                if (relationshipsBuffer != null)
                {
                    RelationshipsDocument relationshipsDocument = new RelationshipsDocument(relationshipsBuffer);
                    Relationship relationship = relationshipsDocument.Relationships.Find("rId1");

                    if (relationship != null)
                    {
                        string relativePath = relationship.Target;

                        // Trim('.') strips dots from both ends but leaves slashes. For example,
                        // "../pivotCache/pivotCacheDefinition1.xml" becomes
                        // "/pivotCache/pivotCacheDefinition1.xml", which is then appended to the
                        // workbook directory path. The result has to match PivotCache.Path
                        // exactly, because the comparison is ordinal string equality.
                        relativePath = relativePath.Trim('.');
                        relativePath = context.Workbook.DirectoryPath + relativePath;

                        // The loop does not stop at the first match, so if several caches share
                        // the path, the last one wins.
                        foreach (PivotCache pivotCacheItem in context.Workbook.PivotCaches)
                        {
                            if (relativePath == pivotCacheItem.Path)
                            {
                                pivotCache = pivotCacheItem;
                            }
                        }
                    }
                }

                // Walks the rest of the document. Each known container element is consumed by its
                // own inner loop, and other elements are passed over.
                while (reader.Reader.Read())
                {
                    if (reader.Reader.IsStartElement())
                    {
                        if (reader.Reader.LocalName == "rowFields" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            // Each inner loop starts on the container's start element. It ends on
                            // the container's end tag, or at once on a self-closing container, so
                            // an empty container never swallows the elements that follow it. The
                            // check runs before Read, so whatever node a child constructor leaves
                            // the reader on is tested first.
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "field" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        Field field = new Field(reader);
                                        rowFields.Add(field);
                                    }
                                }

                                // The IsEmptyElement test matters for a self-closing container.
                                // Such a container has no end tag, and without the test the loop
                                // would read on into sibling elements.
                                if (reader.Reader.LocalName == "rowFields" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "colFields" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "field" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        Field field = new Field(reader);
                                        columnFields.Add(field);
                                    }
                                }

                                if (reader.Reader.LocalName == "colFields" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "pageFields" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "pageField" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        PageField pageField = new PageField(reader);
                                        pageFields.Add(pageField);
                                    }
                                }

                                if (reader.Reader.LocalName == "pageFields" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "pivotFields" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "pivotField" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        PivotField pivotField = new PivotField(reader);
                                        pivotFields.Add(pivotField);
                                    }
                                }

                                if (reader.Reader.LocalName == "pivotFields" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "rowItems" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "i" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        Item item = new Item(reader);
                                        rowItems.Add(item);
                                    }
                                }

                                if (reader.Reader.LocalName == "rowItems" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "colItems" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "i" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        Item item = new Item(reader);
                                        columnItems.Add(item);
                                    }
                                }

                                if (reader.Reader.LocalName == "colItems" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "dataFields" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "dataField" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        DataField dataField = new DataField(reader);
                                        dataFields.Add(dataField);
                                    }
                                }

                                if (reader.Reader.LocalName == "dataFields" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "formats" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "format" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        PivotTableFormat format = new PivotTableFormat(reader);
                                        formats.Add(format);
                                    }
                                }

                                if (reader.Reader.LocalName == "formats" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "location" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            // Location and the style info are single elements, so they are built
                            // straight from the start tag without a container loop.
                            location = new Location(reader);
                        }
                        else if (reader.Reader.LocalName == "chartFormats" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            while (true)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    if (reader.Reader.LocalName == "chartFormat" && reader.Reader.NamespaceURI == Namespace.S)
                                    {
                                        PivotChartFormat pivotChartFormat = new PivotChartFormat(reader);
                                        chartFormats.Add(pivotChartFormat);
                                    }
                                }

                                if (reader.Reader.LocalName == "chartFormats" && reader.Reader.NamespaceURI == Namespace.S && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.Reader.Read();
                            }
                        }
                        else if (reader.Reader.LocalName == "pivotTableStyleInfo" && reader.Reader.NamespaceURI == Namespace.S)
                        {
                            style = new PivotTableStyle(reader);
                        }
                    }
                }
            }
            finally
            {
                // Only the memory stream is disposed here; the finally block runs whether or not
                // parsing throws.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Gets column fields of pivot table.
        /// </summary>
        public IList<Field> ColumnFields
        {
            get
            {
                return columnFields;
            }
        }

        /// <summary>
        /// Gets row fields of pivot table.
        /// </summary>
        public IList<Field> RowFields
        {
            get
            {
                return rowFields;
            }
        }

        /// <summary>
        /// Gets page fields of pivot table.
        /// </summary>
        public IList<PageField> PageFields
        {
            get
            {
                return pageFields;
            }
        }

        /// <summary>
        /// Gets data fields of pivot table.
        /// </summary>
        public IList<DataField> DataFields
        {
            get
            {
                return dataFields;
            }
        }

        /// <summary>
        /// Gets chart formats of pivot table.
        /// </summary>
        public IList<PivotChartFormat> ChartFormats
        {
            get
            {
                return chartFormats;
            }
        }

        /// <summary>
        /// Gets formats of pivot table.
        /// </summary>
        public IList<PivotTableFormat> Formats
        {
            get
            {
                return formats;
            }
        }

        /// <summary>
        /// Gets of sets location of pivot table.
        /// </summary>
        public Location Location
        {
            get
            {
               return location;
            }
            set
            {
               location = value;
            }
        }

        /// <summary>
        /// Gets or sets style of pivot table.
        /// </summary>
        public PivotTableStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets pivot cache of pivot table.
        /// </summary>
        public PivotCache PivotCache
        {
            get
            {
                // Reading the property copies CacheID into the cache's ID. As a result, changing
                // CacheID is only reflected on the cache the next time this getter or the setter
                // runs. Because the cache object may be shared with the workbook's cache list,
                // this getter mutates shared state.
                if (pivotCache != null)
                {
                    pivotCache.ID = cacheID;
                }

                return pivotCache;
            }
            set
            {
                // Assigning a cache stamps it with this table's current CacheID. Assigning null
                // detaches the table and touches nothing else.
                pivotCache = value;

                if (pivotCache != null)
                {
                    pivotCache.ID = cacheID;
                }
            }
        }

        /// <summary>
        /// Gets pivot fields of pivot table.
        /// </summary>
        public IList<PivotField> PivotFields
        {
            get
            {
                return pivotFields;
            }
        }

        /// <summary>
        /// Gets row items of pivot table.
        /// </summary>
        public IList<Item> RowItems
        {
            get
            {
                return rowItems;
            }
        }

        /// <summary>
        /// Gets column items of pivot table.
        /// </summary>
        public IList<Item> ColumnItems
        {
            get
            {
                return columnItems;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to apply alignment formats.
        /// </summary>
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

        /// <summary>
        /// Gets of sets a value indicating whether to apply border formats.
        /// </summary>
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

        /// <summary>
        /// Gets of sets a value indicating whether to apply font formats.
        /// </summary>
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

        /// <summary>
        /// Gets of sets a value indicating whether to apply number formats.
        /// </summary>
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

        /// <summary>
        /// Gets of sets a value indicating whether to apply pattern formats.
        /// </summary>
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

        /// <summary>
        /// Gets of sets a value indicating whether to apply width height formats.
        /// </summary>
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
        /// Gets of sets a value indicating whether to asterisk totals.
        /// </summary>
        public bool AsteriskTotals
        {
            get
            {
                return this.asteriskTotals;
            }
            set
            {
                this.asteriskTotals = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that contains the identifier of the internal AutoFormat table.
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

        /// <summary>
        /// Gets of sets a value representation of the pivot cache.
        /// </summary>
        public int CacheID
        {
            get
            {
                return this.cacheID;
            }
            set
            {
                this.cacheID = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that contains the identifier of the PivotChart format that is applied to this PivotTable view.
        /// </summary>
        public int ChartFormatID
        {
            get
            {
                return this.chartFormatID;
            }
            set
            {
                this.chartFormatID = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show grand totals for columns on the PivotTable view.
        /// </summary>
        public bool GrandTotalsOnColumns
        {
            get
            {
                return this.grandTotalsOnColumns;
            }
            set
            {
                this.grandTotalsOnColumns = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that contains the text for the captions in the grid column heading.
        /// </summary>
        public string ColumnHeaderCaption
        {
            get
            {
                return this.columnHeaderCaption;
            }
            set
            {
                this.columnHeaderCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether the default field layout for new fields added to the PivotTable view is is compact layout.
        /// </summary>
        public bool CompactNewFields
        {
            get
            {
                return this.compactNewFields;
            }
            set
            {
                this.compactNewFields = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether pivot field item values for the next PivotField, as specified by the user interface (UI) for the application, are used to determine the rows to which these item labels apply.
        /// </summary>
        public bool CompactData
        {
            get
            {
                return this.compactData;
            }
            set
            {
                this.compactData = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating the version of the application that created the pivot table.
        /// </summary>
        public int CreatedVersion
        {
            get
            {
                return this.createdVersion;
            }
            set
            {
                this.createdVersion = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether the names for PivotTable fields from an OLAP (on-line analytical processing) source are to be automatically sorted when displayed in the field list.
        /// </summary>
        public bool CustomListAutoSort
        {
            get
            {
                return this.customListAutoSort;
            }
            set
            {
                this.customListAutoSort = value;
            }
        }

        /// <summary>
        /// Gets of sets a value of that is used for the value column heading.
        /// </summary>
        public string DataCaption
        {
            get
            {
                return this.dataCaption;
            }
            set
            {
                this.dataCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether the data fields are on the columns or the rows.
        /// </summary>
        public bool DataOnRows
        {
            get
            {
                return this.dataOnRows;
            }
            set
            {
                this.dataOnRows = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to determine in which order multiple data fields are placed.
        /// </summary>
        public int DefaultDataFieldPosition
        {
            get
            {
                return this.defaultDataFieldPosition;
            }
            set
            {
                this.defaultDataFieldPosition = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to determine loading behavior of the Excel user interface.
        /// </summary>
        public bool DisableFieldList
        {
            get
            {
                return this.disableFieldList;
            }
            set
            {
                this.disableFieldList = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether the user is allowed to edit data in the pivot table.
        /// </summary>
        public bool AllowEditData
        {
            get
            {
                return this.allowEditData;
            }
            set
            {
                this.allowEditData = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether user is able to drill into pivot data in the pivot view.
        /// </summary>
        public bool EnableDrillDown
        {
            get
            {
                return this.enableDrillDown;
            }
            set
            {
                this.enableDrillDown = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether the field properties for the PivotTable should be enabled.
        /// </summary>
        public bool EnableFieldProperties
        {
            get
            {
                return this.enableFieldProperties;
            }
            set
            {
                this.enableFieldProperties = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether the field wizard is enabled.
        /// </summary>
        public bool EnableWizard
        {
            get
            {
                return this.enableWizard;
            }
            set
            {
                this.enableWizard = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to show a custom error caption in pivot table cell containing an error.
        /// </summary>
        public string ErrorCaption
        {
            get
            {
                return this.errorCaption;
            }
            set
            {
                this.errorCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used for determining whether client UI shows fields in ascending or descending order.
        /// </summary>
        public bool DefaultSortOrder
        {
            get
            {
                return this.defaultSortOrder;
            }
            set
            {
                this.defaultSortOrder = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to print field labels on each page when pivot table gets printed.
        /// </summary>
        public bool FieldPrintTitles
        {
            get
            {
                return this.fieldPrintTitles;
            }
            set
            {
                this.fieldPrintTitles = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used for showing custom caption for Grand Total if pivot table has grand totals.
        /// </summary>
        public string GrandTotalCaption
        {
            get
            {
                return this.grandTotalCaption;
            }
            set
            {
                this.grandTotalCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value showing whether to show custom shadows when user moves fields and column and row drop zones in pivot view.
        /// </summary>
        public bool EnableDropZones
        {
            get
            {
                return this.enableDropZones;
            }
            set
            {
                this.enableDropZones = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether immersive experience is disabled in clients.
        /// </summary>
        public bool StopImmersiveUI
        {
            get
            {
                return this.stopImmersiveUI;
            }
            set
            {
                this.stopImmersiveUI = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating the number of characters that is used to rightward indent item label under parent label in compact report layout.
        /// </summary>
        public int Indent
        {
            get
            {
                return this.indent;
            }
            set
            {
                this.indent = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether item labels are printed on each page when pivot table gets printed.
        /// </summary>
        public bool ItemPrintTitles
        {
            get
            {
                return this.itemPrintTitles;
            }
            set
            {
                this.itemPrintTitles = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether pivot table supports using MDX (multi-dimensional expression) statements like TopCount, Bottom Count, TopSum etc.
        /// </summary>
        public bool MdxSubqueriesSupported
        {
            get
            {
                return this.mdxSubqueriesSupported;
            }
            set
            {
                this.mdxSubqueriesSupported = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether labels that have merged cells are to be placed in merged cells.
        /// </summary>
        public bool MergeTitles
        {
            get
            {
                return this.mergeTitles;
            }
            set
            {
                this.mergeTitles = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating the minimum version that needs to be specified to refresh pivot table.
        /// </summary>
        public int MinimumRefreshableVersion
        {
            get
            {
                return this.minimumRefreshableVersion;
            }
            set
            {
                this.minimumRefreshableVersion = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to show custom caption in empty data area.
        /// </summary>
        public string MissingCaption
        {
            get
            {
                return this.missingCaption;
            }
            set
            {
                this.missingCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether underlying data source that is stored in this pivot cache definition part supports multiple field filters.
        /// </summary>
        public bool MultipleFieldFilters
        {
            get
            {
                return this.multipleFieldFilters;
            }
            set
            {
                this.multipleFieldFilters = value;
            }
        }

        /// <summary>
        /// Gets of sets a value giving the name of the PivotTable view or PivotChart and its associated PivotTable view.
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
        /// Gets of sets a value determining whether automatic subtotals are inserted for new fields that are added to pivot table.
        /// </summary>
        public bool OutlineNewFields
        {
            get
            {
                return this.outlineNewFields;
            }
            set
            {
                this.outlineNewFields = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to format data fields in outline format.
        /// </summary>
        public bool OutlineDataFields
        {
            get
            {
                return this.outlineDataFields;
            }
            set
            {
                this.outlineDataFields = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to show multiple pivot table pages in such report with different pages being placed over then down when printing.
        /// </summary>
        public bool PageOverThenDown
        {
            get
            {
                return this.pageOverThenDown;
            }
            set
            {
                this.pageOverThenDown = value;
            }
        }

        /// <summary>
        /// Gets of sets a value that is used to get and format page header style.
        /// </summary>
        public string PageHeaderStyleName
        {
            get
            {
                return this.pageHeaderStyleName;
            }
            set
            {
                this.pageHeaderStyleName = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating how many pages should appear in PivotTable before next page is split.
        /// </summary>
        public int PageWrapCount
        {
            get
            {
                return this.pageWrapCount;
            }
            set
            {
                this.pageWrapCount = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating pivot table style.
        /// </summary>
        public string TableStyleName
        {
            get
            {
                return this.tableStyleName;
            }
            set
            {
                this.tableStyleName = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether formatting is to be preserved when field is removed from pivot table.
        /// </summary>
        public bool PreserveFormatting
        {
            get
            {
                return this.preserveFormatting;
            }
            set
            {
                this.preserveFormatting = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether automatic drilldown buttons are printed when printing pivot table, regardless of whether control is shown in UI.
        /// </summary>
        public bool PrintDrillIndicators
        {
            get
            {
                return this.printDrillIndicators;
            }
            set
            {
                this.printDrillIndicators = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether pivot table data fields are published, if pivot table data is linked to Excel Services, so that field data is viewable in published version of workbook containing pivot table.
        /// </summary>
        public bool DataFieldsPublished
        {
            get
            {
                return this.dataFieldsPublished;
            }
            set
            {
                this.dataFieldsPublished = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether grand totals are to be shown for rows in specified pivot table.
        /// </summary>
        public bool RowGrandTotals
        {
            get
            {
                return this.rowGrandTotals;
            }
            set
            {
                this.rowGrandTotals = value;
            }
        }

        /// <summary>
        /// Gets of sets a value of row header caption.
        /// </summary>
        public string RowHeaderCaption
        {
            get
            {
                return this.rowHeaderCaption;
            }
            set
            {
                this.rowHeaderCaption = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show calculated members in field list.
        /// </summary>
        public bool ShowCalculatedMembers
        {
            get
            {
                return this.showCalculatedMembers;
            }
            set
            {
                this.showCalculatedMembers = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show drop down buttons in pivot table.
        /// </summary>
        public bool ShowDataDropDown
        {
            get
            {
                return this.showDataDropDown;
            }
            set
            {
                this.showDataDropDown = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show cell values in pivot table cells as data tips.
        /// </summary>
        public bool ShowDataToolTips
        {
            get
            {
                return this.showDataToolTips;
            }
            set
            {
                this.showDataToolTips = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show drill entries in pivot table.
        /// </summary>
        public bool ShowDrill
        {
            get
            {
                return this.showDrill;
            }
            set
            {
                this.showDrill = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show drop zones in the pivot table.
        /// </summary>
        public bool ShowDropZones
        {
            get
            {
                return this.showDropZones;
            }
            set
            {
                this.showDropZones = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show empty columns in pivot table.
        /// </summary>
        public bool ShowEmptyColumn
        {
            get
            {
                return this.showEmptyColumn;
            }
            set
            {
                this.showEmptyColumn = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show empty rows in pivot table.
        /// </summary>
        public bool ShowEmptyRow
        {
            get
            {
                return this.showEmptyRow;
            }
            set
            {
                this.showEmptyRow = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show error caption in pivot table cells in pivot table.
        /// </summary>
        public bool ShowError
        {
            get
            {
                return this.showError;
            }
            set
            {
                this.showError = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to populate captions with field names in RowLabels and ColumnLabels for pivot fields.
        /// </summary>
        public bool ShowFieldHeaders
        {
            get
            {
                return this.showFieldHeaders;
            }
            set
            {
                this.showFieldHeaders = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show labels in pivot table for fields that do not have item names.
        /// </summary>
        public bool ShowItemNames
        {
            get
            {
                return this.showItemNames;
            }
            set
            {
                this.showItemNames = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether to show member property tool tips for members in pivot table.
        /// </summary>
        public bool ShowMemberPropertyToolTips
        {
            get
            {
                return this.showMemberPropertyToolTips;
            }
            set
            {
                this.showMemberPropertyToolTips = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether or not to show missing items in pivot field.
        /// </summary>
        public bool ShowMissing
        {
            get
            {
                return this.showMissing;
            }
            set
            {
                this.showMissing = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether or not to show multiple of filtered items in the Report Filter area.
        /// </summary>
        public bool ShowMultipleLabels
        {
            get
            {
                return this.showMultipleLabels;
            }
            set
            {
                this.showMultipleLabels = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether or not hidden page items are subtotaled in pivot table.
        /// </summary>
        public bool SubtotalHiddenItems
        {
            get
            {
                return this.subtotalHiddenItems;
            }
            set
            {
                this.subtotalHiddenItems = value;
            }
        }

        /// <summary>
        /// Gets of sets a value providing the container for storing PivotTable view tag.
        /// </summary>
        public string Tag
        {
            get
            {
                return this.tag;
            }
            set
            {
                this.tag = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating the version of the application that last updated the pivot table.
        /// </summary>
        public int LastUpdatedVersion
        {
            get
            {
                return this.lastUpdatedVersion;
            }
            set
            {
                this.lastUpdatedVersion = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating whether or not to apply auto formatting.
        /// </summary>
        public bool UseAutoFormatting
        {
            get
            {
                return this.useAutoFormatting;
            }
            set
            {
                this.useAutoFormatting = value;
            }
        }

        /// <summary>
        /// Gets of sets a value indicating how to handle a vacated PivotTable cell formatting when pivot table is refreshed.
        /// </summary>
        public string VacatedStyle
        {
            get
            {
                return this.vacatedStyle;
            }
            set
            {
                this.vacatedStyle = value;
            }
        }

        /// <summary>
        /// Gets of sets a value determining whether totals are calculates based on the actual data fields or on the values displayed in pivot view.
        /// </summary>
        public bool TotalVisualData
        {
            get
            {
                return this.totalVisualData;
            }
            set
            {
                this.totalVisualData = value;
            }
        }
        
        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        public PivotTable Clone()
        {
            // Makes a deep copy: every collection element, the location, the style and the cache
            // are cloned. The copy therefore shares no child objects with this table. The cache is
            // cloned too, so the copy is no longer the instance held in the workbook's cache list.
            PivotTable copy = new PivotTable();
                
            // The part path is copied unchanged, so the copy still names the same part as the
            // original.
            copy.path = this.path;

            foreach (PivotChartFormat pivotChartFormat in this.chartFormats)
            {
                copy.chartFormats.Add(pivotChartFormat.Clone());
            }

            foreach (Field field in this.columnFields)
            {
                copy.columnFields.Add(field.Clone());
            }

            foreach (Item item in this.columnItems)
            {
                copy.columnItems.Add(item.Clone());
            }

            foreach (DataField dataField in this.dataFields)
            {
                copy.dataFields.Add(dataField.Clone());
            }

            foreach (PivotTableFormat format in this.formats)
            {
                copy.formats.Add(format.Clone());
            }

            if(location != null)
            {
               copy.location = location.Clone();
            }

            foreach (PageField pageField in this.pageFields)
            {
                copy.pageFields.Add(pageField.Clone());
            }

            foreach (PivotField pivotField in this.pivotFields)
            {
                copy.pivotFields.Add(pivotField.Clone());
            }

            if (pivotCache != null)
            {
                copy.pivotCache = pivotCache.Clone();
            }

            if (style != null)
            {
                copy.style = style.Clone();
            }

            foreach (Field field in this.rowFields)
            {
                copy.rowFields.Add(field.Clone());
            }

            foreach (Item item in this.rowItems)
            {
                copy.rowItems.Add(item.Clone());
            }

            copy.applyAlignmentFormats = this.applyAlignmentFormats;
            copy.applyBorderFormats = this.applyBorderFormats;
            copy.applyFontFormats = this.applyFontFormats;
            copy.applyNumberFormats = this.applyNumberFormats;
            copy.applyPatternFormats = this.applyPatternFormats;
            copy.applyWidthHeightFormats = this.applyWidthHeightFormats;
            copy.asteriskTotals = this.asteriskTotals;
            copy.autoFormatID = this.autoFormatID;
            copy.cacheID = this.cacheID;
            copy.chartFormatID = this.chartFormatID;
            copy.grandTotalsOnColumns = this.grandTotalsOnColumns;
            copy.columnHeaderCaption = this.columnHeaderCaption;
            copy.compactNewFields = this.compactNewFields;
            copy.compactData = this.compactData;
            copy.createdVersion = this.createdVersion;
            copy.customListAutoSort = this.customListAutoSort;
            copy.dataCaption = this.dataCaption;
            copy.dataOnRows = this.dataOnRows;
            copy.defaultDataFieldPosition = this.defaultDataFieldPosition;
            copy.disableFieldList = this.disableFieldList;
            copy.allowEditData = this.allowEditData;
            copy.enableDrillDown = this.enableDrillDown;
            copy.enableFieldProperties = this.enableFieldProperties;
            copy.enableWizard = this.enableWizard;
            copy.errorCaption = this.errorCaption;
            copy.defaultSortOrder = this.defaultSortOrder;
            copy.fieldPrintTitles = this.fieldPrintTitles;
            copy.grandTotalCaption = this.grandTotalCaption;
            copy.enableDropZones = this.enableDropZones;
            copy.stopImmersiveUI = this.stopImmersiveUI;
            copy.indent = this.indent;
            copy.itemPrintTitles = this.itemPrintTitles;
            copy.mdxSubqueriesSupported = this.mdxSubqueriesSupported;
            copy.mergeTitles = this.mergeTitles;
            copy.minimumRefreshableVersion = this.minimumRefreshableVersion;
            copy.missingCaption = this.missingCaption;
            copy.multipleFieldFilters = this.multipleFieldFilters;
            copy.name = this.name;
            copy.outlineNewFields = this.outlineNewFields;
            copy.outlineDataFields = this.outlineDataFields;
            copy.pageOverThenDown = this.pageOverThenDown;
            copy.pageHeaderStyleName = this.pageHeaderStyleName;
            copy.pageWrapCount = this.pageWrapCount;
            copy.tableStyleName = this.tableStyleName;
            copy.preserveFormatting = this.preserveFormatting;
            copy.printDrillIndicators = this.printDrillIndicators;
            copy.dataFieldsPublished = this.dataFieldsPublished;
            copy.rowGrandTotals = this.rowGrandTotals;
            copy.rowHeaderCaption = this.rowHeaderCaption;
            copy.showCalculatedMembers = this.showCalculatedMembers;
            copy.showDataDropDown = this.showDataDropDown;
            copy.showDataToolTips = this.showDataToolTips;
            copy.showDrill = this.showDrill;
            copy.showDropZones = this.showDropZones;
            copy.showEmptyColumn = this.showEmptyColumn;
            copy.showEmptyRow = this.showEmptyRow;
            copy.showError = this.showError;
            copy.showFieldHeaders = this.showFieldHeaders;
            copy.showItemNames = this.showItemNames;
            copy.showMemberPropertyToolTips = this.showMemberPropertyToolTips;
            copy.showMissing = this.showMissing;
            copy.showMultipleLabels = this.showMultipleLabels;
            copy.subtotalHiddenItems = this.subtotalHiddenItems;
            copy.tag = this.tag;
            copy.lastUpdatedVersion = this.lastUpdatedVersion;
            copy.useAutoFormatting = this.useAutoFormatting;
            copy.vacatedStyle = this.vacatedStyle;
            copy.totalVisualData = this.totalVisualData;

            return copy;
        }

        /// <summary>
        /// Gets pivot table xml presentation string.
        /// </summary>
        public override string ToString()
        {
            // Builds the pivotTableDefinition XML by string concatenation. Integer attributes are
            // written only when they are zero or more, and text attributes only when they are
            // non-null. An empty string is still written, as an empty attribute.
            string param = "";

            if (name != null)
            {
                // Text values go through Util.EncodeToXmlValue, so quotes and markup characters in
                // a name cannot break the attribute.
                param = param + " name = \"" + Util.EncodeToXmlValue(name) + "\"";
            }

            if (cacheID > -1)
            {
                param = param + " cacheId = \"" + cacheID + "\"";
            }

            if (dataOnRows == true)
            {
                param = param + " dataOnRows = \"1\"";
            }

            if (defaultDataFieldPosition > -1)
            {
                param = param + " dataPosition = \"" + defaultDataFieldPosition + "\"";
            }

            if (autoFormatID > -1)
            {
                param = param + " autoFormatId = \"" + autoFormatID + "\"";
            }

            // These format flags are written as "1" or "0" in every case, so a false value is
            // stated in the output rather than left to a reader's default. The same pattern
            // applies to showMemberPropertyTips, compact and compactData. Other flags are written
            // only when true.
            if (applyNumberFormats == true)
            {
                param = param + " applyNumberFormats = \"1\"";
            }
            else
            {
                param = param + " applyNumberFormats = \"0\"";
            }

            if (applyBorderFormats == true)
            {
                param = param + " applyBorderFormats = \"1\"";
            }
            else
            {
                param = param + " applyBorderFormats = \"0\"";
            }

            if (applyFontFormats == true)
            {
                param = param + " applyFontFormats = \"1\"";
            }
            else
            {
                param = param + " applyFontFormats = \"0\"";
            }

            if (applyPatternFormats == true)
            {
                param = param + " applyPatternFormats = \"1\"";
            }
            else
            {
                param = param + " applyPatternFormats = \"0\"";
            }

            if (applyAlignmentFormats == true)
            {
                param = param + " applyAlignmentFormats = \"1\"";
            }
            else
            {
                param = param + " applyAlignmentFormats = \"0\"";
            }

            // Unlike the other apply flags, this one is omitted when false.
            if (applyWidthHeightFormats == true)
            {
                param = param + " applyWidthHeightFormats = \"1\"";
            }

            if (dataCaption != null)
            {
                param = param + " dataCaption = \"" + Util.EncodeToXmlValue(dataCaption) + "\"";
            }

            if (grandTotalCaption != null)
            {
                param = param + " grandTotalCaption = \"" + Util.EncodeToXmlValue(grandTotalCaption) + "\"";
            }

            if (errorCaption != null)
            {
                param = param + " errorCaption = \"" + Util.EncodeToXmlValue(errorCaption) + "\"";
            }

            if (showError == true)
            {
                param = param + " showError = \"1\"";
            }

            if (missingCaption != null)
            {
                param = param + " missingCaption = \"" + Util.EncodeToXmlValue(missingCaption) + "\"";
            }

            if (showMissing == true)
            {
                param = param + " showMissing = \"1\"";
            }

            if (pageHeaderStyleName != null)
            {
                param = param + " pageStyle = \"" + Util.EncodeToXmlValue(pageHeaderStyleName) + "\"";
            }

            if (tableStyleName != null)
            {
                param = param + " pivotTableStyle = \"" + Util.EncodeToXmlValue(tableStyleName) + "\"";
            }

            if (vacatedStyle != null)
            {
                param = param + " vacatedStyle = \"" + Util.EncodeToXmlValue(vacatedStyle) + "\"";
            }

            if (tag != null)
            {
                param = param + " tag = \"" + Util.EncodeToXmlValue(tag) + "\"";
            }

            if (lastUpdatedVersion > -1)
            {
                param = param + " updatedVersion = \"" + lastUpdatedVersion + "\"";
            }

            if (minimumRefreshableVersion > -1)
            {
                param = param + " minRefreshableVersion = \"" + minimumRefreshableVersion + "\"";
            }

            if (asteriskTotals == true)
            {
                param = param + " asteriskTotals = \"1\"";
            }

            if (showItemNames == true)
            {
                param = param + " showItems = \"1\"";
            }

            if (allowEditData == true)
            {
                param = param + " editData = \"1\"";
            }

            if (disableFieldList == true)
            {
                param = param + " disableFieldList = \"1\"";
            }

            if (showCalculatedMembers == true)
            {
                param = param + " showCalcMbrs = \"1\"";
            }

            if (totalVisualData == true)
            {
                param = param + " visualTotals = \"1\"";
            }

            if (showMultipleLabels == true)
            {
                param = param + " showMultipleLabel = \"1\"";
            }

            if (showDataDropDown == true)
            {
                param = param + " showDataDropDown = \"1\"";
            }

            if (showDrill == true)
            {
                param = param + " showDrill = \"1\"";
            }

            if (printDrillIndicators == true)
            {
                param = param + " printDrill = \"1\"";
            }

            if (showMemberPropertyToolTips == true)
            {
                param = param + " showMemberPropertyTips = \"1\"";
            }
            else
            {
                param = param + " showMemberPropertyTips = \"0\"";
            }

            if (showDataToolTips == true)
            {
                param = param + " showDataTips = \"1\"";
            }

            if (enableWizard == true)
            {
                param = param + " enableWizard = \"1\"";
            }

            if (enableDrillDown == true)
            {
                param = param + " enableDrill = \"1\"";
            }

            if (enableFieldProperties == true)
            {
                param = param + " enableFieldProperties = \"1\"";
            }

            if (preserveFormatting == true)
            {
                param = param + " preserveFormatting = \"1\"";
            }

            if (useAutoFormatting == true)
            {
                param = param + " useAutoFormatting = \"1\"";
            }

            if (pageWrapCount > -1)
            {
                param = param + " pageWrap = \"" + pageWrapCount + "\"";
            }

            if (pageOverThenDown == true)
            {
                param = param + " pageOverThenDown = \"1\"";
            }

            if (subtotalHiddenItems == true)
            {
                param = param + " subtotalHiddenItems = \"1\"";
            }

            if (rowGrandTotals == true)
            {
                param = param + " rowGrandTotals = \"1\"";
            }

            if (grandTotalsOnColumns == true)
            {
                param = param + " colGrandTotals = \"1\"";
            }

            if (fieldPrintTitles == true)
            {
                param = param + " fieldPrintTitles = \"1\"";
            }

            if (itemPrintTitles == true)
            {
                param = param + " itemPrintTitles = \"1\"";
            }

            if (mergeTitles == true)
            {
                param = param + " mergeItem = \"1\"";
            }

            if (showDropZones == true)
            {
                param = param + " showDropZones = \"1\"";
            }

            if (createdVersion > -1)
            {
                param = param + " createdVersion = \"" + createdVersion + "\"";
            }

            if (indent > -1)
            {
                param = param + " indent = \"" + indent + "\"";
            }

            if (showEmptyRow == true)
            {
                param = param + " showEmptyRow = \"1\"";
            }

            if (showEmptyColumn == true)
            {
                param = param + " showEmptyCol = \"1\"";
            }

            if (showFieldHeaders == true)
            {
                param = param + " showHeaders = \"1\"";
            }

            if (compactNewFields == true)
            {
                param = param + " compact = \"1\"";
            }
            else
            {
                param = param + " compact = \"0\"";
            }

            if (outlineNewFields == true)
            {
                param = param + " outline = \"1\"";
            }

            if (outlineDataFields == true)
            {
                param = param + " outlineData = \"1\"";
            }

            if (compactData == true)
            {
                param = param + " compactData = \"1\"";
            }
            else
            {
                param = param + " compactData = \"0\"";
            }

            if (dataFieldsPublished == true)
            {
                param = param + " published = \"1\"";
            }

            if (enableDropZones == true)
            {
                param = param + " immersive = \"1\"";
            }

            if (stopImmersiveUI == true)
            {
                param = param + " stopImmersiveUi = \"1\"";
            }

            if (multipleFieldFilters == true)
            {
                param = param + " multipleFieldFilters = \"1\"";
            }

            if (chartFormatID > -1)
            {
                param = param + " chartFormat = \"" + chartFormatID + "\"";
            }

            if (rowHeaderCaption != null)
            {
                param = param + " rowHeaderCaption = \"" + Util.EncodeToXmlValue(rowHeaderCaption) + "\"";
            }

            if (columnHeaderCaption != null)
            {
                param = param + " colHeaderCaption = \"" + Util.EncodeToXmlValue(columnHeaderCaption) + "\"";
            }

            if (defaultSortOrder == true)
            {
                param = param + " fieldListSortAscending = \"1\"";
            }

            if (mdxSubqueriesSupported == true)
            {
                param = param + " mdxSubqueries = \"1\"";
            }

            if (customListAutoSort == true)
            {
                param = param + " customListSort = \"1\"";
            }
            
            // The child elements follow a fixed order: location, pivotFields, rowFields, rowItems,
            // colFields, colItems, pageFields, dataFields, formats, chartFormats, style info.
            // SpreadsheetML defines these children as an ordered sequence, so reordering them can
            // make the part unreadable.
            string definition = "<pivotTableDefinition" + param + ">";

            if(location != null)
            {
                definition = definition + location.ToString();
            }

            // Each collection is written only when it is non-empty. Its count attribute comes from
            // the list size, so it always agrees with the number of children written.
            if(pivotFields.Count > 0)
            {
                definition = definition + "<pivotFields count =\"" + pivotFields.Count + "\">";

                for(int i = 0; i < pivotFields.Count; i++ )
                {
                    definition = definition + pivotFields[i].ToString();
                }

                definition = definition + "</pivotFields>";
            }

            if (rowFields.Count > 0)
            {
                definition = definition + "<rowFields count =\"" + rowFields.Count + "\">";

                for (int i = 0; i < rowFields.Count; i++)
                {
                    definition = definition + rowFields[i].ToString();
                }

                definition = definition + "</rowFields>";
            }

            if (rowItems.Count > 0)
            {
                definition = definition + "<rowItems count =\"" + rowItems.Count + "\">";

                for (int i = 0; i < rowItems.Count; i++)
                {
                    definition = definition + rowItems[i].ToString();
                }

                definition = definition + "</rowItems>";
            }

            if (columnFields.Count > 0)
            {
                definition = definition + "<colFields count =\"" + columnFields.Count + "\">";

                for (int i = 0; i < columnFields.Count; i++)
                {
                    definition = definition + columnFields[i].ToString();
                }

                definition = definition + "</colFields>";
            }

            if (columnItems.Count > 0)
            {
                definition = definition + "<colItems count =\"" + columnItems.Count + "\">";

                for (int i = 0; i < columnItems.Count; i++)
                {
                    definition = definition + columnItems[i].ToString();
                }

                definition = definition + "</colItems>";
            }

            if (pageFields.Count > 0)
            {
                definition = definition + "<pageFields count =\"" + pageFields.Count + "\">";

                for (int i = 0; i < pageFields.Count; i++)
                {
                    definition = definition + pageFields[i].ToString();
                }

                definition = definition + "</pageFields>";
            }

            if (dataFields.Count > 0)
            {
                definition = definition + "<dataFields count =\"" + dataFields.Count + "\">";

                for (int i = 0; i < dataFields.Count; i++)
                {
                    definition = definition + dataFields[i].ToString();
                }

                definition = definition + "</dataFields>";
            }

            if (formats.Count > 0)
            {
                definition = definition + "<formats count =\"" + formats.Count + "\">";
                
                for (int i = 0; i < formats.Count; i++)
                {
                    definition = definition + formats[i].ToString();
                }

                definition = definition + "</formats>";
            }

            if (chartFormats.Count > 0)
            {
                definition = definition + "<chartFormats count =\"" + chartFormats.Count + "\">";

                for (int i = 0; i < chartFormats.Count; i++)
                {
                    definition = definition + chartFormats[i].ToString();
                }

                definition = definition + "</chartFormats>";
            }

            // The style info is written last and only when set. A table built with the public
            // constructors has none until Style is assigned.
            if (style != null)
            {
                definition = definition + style.ToString();
            }

            definition = definition + "</pivotTableDefinition>";

            return definition;
        }
    }
}
