/*
 * Models one SpreadsheetML pivot table definition part: it reads the part's XML into fields and
 * child collections, can copy itself, and writes itself back out as XML text. The internal
 * constructor stores the part path and then calls Parse. Parse reads the root element's
 * attributes, uses the part's relationships file and the shared workbook's loaded pivot caches to
 * attach the matching cache, and then walks child elements into typed lists. ToString emits the
 * same attributes and child blocks, leaving out values that are still at their defaults of -1 or
 * null, and most flags that are false. The PivotCache property keeps the cache's cacheID in step
 * with this table's CacheID whenever the cache is read or assigned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Holds the parsed state as private fields, one per root attribute or child element. The
    /// properties expose these fields without validation, and ToString writes back whatever a
    /// setter accepted, after escaping string values.
    /// </summary>
    public class PivotTable
    {        
        /// <summary>
        /// Package path of this pivot table part. Parse derives the relationships file path from
        /// it, and the folder used to resolve the cache target. Clone copies it and ToString never
        /// writes it. It stays null for tables built through the public constructors.
        /// </summary>
        private string pivotTableFilePath;

        /// <summary>
        /// Set only when a location child element is parsed or through the Location property;
        /// ToString skips the location element while this is null.
        /// </summary>
        private Location location;

        /// <summary>
        /// Cache matched by part path during Parse, or assigned through the PivotCache property. It
        /// stays null when there is no relationship or no loaded cache matches. ToString writes
        /// only the cacheId attribute, never the cache itself.
        /// </summary>
        private PivotCache pivotCache;

        /// <summary>
        /// Built from the pivotTableStyleInfo child; ToString emits it after the chartFormats block
        /// and before the extension list.
        /// </summary>
        private PivotTableStyle style;

        private bool applyAlignmentFormats;

        private bool applyBorderFormats;

        private bool applyFontFormats;

        private bool applyNumberFormats;

        private bool applyPatternFormats;

        private bool applyWidthHeightFormats;

        private bool asteriskTotals;

        /// <summary>
        /// Defaults to true, like rowGrandTotals, so a definition whose root lacks colGrandTotals
        /// keeps column grand totals switched on after parsing.
        /// </summary>
        private bool grandTotalsOnColumns = true;

        private string columnHeaderCaption;

        /// <summary>
        /// Nullable flags, like compactData and multipleFieldFilters below, use null to mean the
        /// attribute was absent. ToString then omits the attribute, while the matching property
        /// getter reports true.
        /// </summary>
        private bool? compactNewFields;

        private bool? compactData;

        private bool customListAutoSort;

        private string dataCaption;

        private bool dataOnRows;

        private bool disableFieldList;

        private bool allowEditData;

        private bool enableDrillDown;

        private bool enableFieldProperties;

        private bool enableWizard;

        private string errorCaption;

        private bool defaultSortOrder;

        private bool fieldPrintTitles;

        private string grandTotalCaption;

        private bool enableDropZones;

        private bool stopImmersiveUI;

        private bool itemPrintTitles;

        private bool mdxSubqueriesSupported;

        private bool mergeTitles;

        private string missingCaption;

        private bool? multipleFieldFilters;

        /// <summary>
        /// Root name attribute, set by the three-argument constructor or by Parse; ToString writes
        /// it first when it is not null.
        /// </summary>
        private string name;

        private bool outlineNewFields;

        private bool outlineDataFields;

        private bool pageOverThenDown;

        private string pageHeaderStyleName;

        private string tableStyleName;

        private bool preserveFormatting;

        private bool printDrillIndicators;

        private bool dataFieldsPublished;

        /// <summary>
        /// Backs both the RowGrandTotals and GrandTotalsOnRows properties; defaults to true.
        /// </summary>
        private bool rowGrandTotals = true;

        private string rowHeaderCaption;

        private bool showCalculatedMembers;

        private bool showDataDropDown;

        private bool showDataToolTips;

        private bool showDrill;

        private bool showDropZones;

        private bool showEmptyColumn;

        private bool showEmptyRow;

        private bool showError;

        private bool showFieldHeaders;

        private bool showItemNames;

        private bool showMemberPropertyToolTips;

        private bool showMissing;

        private bool showMultipleLabels;

        private bool subtotalHiddenItems;

        private string tag;

        private bool useAutoFormatting;

        private string vacatedStyle;

        private bool totalVisualData;

        /// <summary>
        /// Raw outer XML of the root-level extLst element, kept as text and appended unchanged just
        /// before the closing root tag.
        /// </summary>
        private string extensionList;

        /// <summary>
        /// The child collections start empty and are never replaced. Parse appends to them, Clone
        /// fills the copy's own lists, and the read-only properties return these same instances, so
        /// callers edit them in place.
        /// </summary>
        IList<PivotChartFormat> chartFormats = new List<PivotChartFormat>();
        IList<Field> columnFields = new List<Field>();
        IList<Item> columnItems = new List<Item>();
        IList<DataField> dataFields = new List<DataField>();
        IList<PivotTableFormat> formats = new List<PivotTableFormat>();
        IList<PageField> pageFields = new List<PageField>();
        IList<PivotField> pivotFields = new List<PivotField>();
        IList<Field> rowFields = new List<Field>();
        IList<Item> rowItems = new List<Item>();

        /// <summary>
        /// Integer settings use -1 to mean absent. ToString writes each one only when it is greater
        /// than -1, so 0 is written, while any negative value such as -5 is dropped like the
        /// default.
        /// </summary>
        int autoFormatID = -1;
        int cacheID = -1;
        int chartFormatID = -1;
        int createdVersion = -1;
        int defaultDataFieldPosition = -1;        
        int indent = -1;
        int minimumRefreshableVersion = -1;
        int pageWrapCount = -1;
        int lastUpdatedVersion = -1;

        /// <summary>
        /// Creates an empty definition with every default in place: no part path, no cache, no
        /// location and empty lists. Callers fill it through the properties before calling
        /// ToString.
        /// </summary>
        public PivotTable()
        {
        
        }

        /// <summary>
        /// Sets only the cache id, name and data caption; every other value keeps its default. For
        /// example, PivotTable(3, "PivotTable1", "Values") serializes with name, cacheId 3 and
        /// dataCaption, plus the always-written flags such as applyNumberFormats 0 and
        /// rowGrandTotals 1, but with no child elements.
        /// </summary>
        public PivotTable(int cacheID, string name, string dataCaption)
        {
            this.cacheID = cacheID;
            this.name = name;
            this.dataCaption = dataCaption;
        }

        /// <summary>
        /// Used when loading a package; the buffer holds the part's XML. The path is stored before
        /// Parse runs because Parse resolves the relationships file and the cache target from it.
        /// </summary>
        internal PivotTable(byte[] buffer, string pivotTableFilePath)
        {
            this.pivotTableFilePath = pivotTableFilePath;

            Parse(buffer);
        }  

        /// <summary>
        /// Fills this instance in three stages over one reader: root attributes, cache lookup
        /// through the relationships file, then child elements. It relies on
        /// SharedSpreadsheet.GetInstance() already holding the workbook's input file table and its
        /// parsed PivotCaches. If the caches are not loaded yet, no cache can match and pivotCache
        /// stays null.
        /// </summary>
        private void Parse(byte[] buffer)
        {
            // The stream is disposed when parsing ends, so the child constructors and ReadOuterXml
            // all have to run inside this block.
            using (MemoryStream documentStream = new MemoryStream(buffer))
            {
                InternalXmlReader xmlReader = new InternalXmlReader(documentStream);

                // GetAttribute is called before any Read, so these values come from whichever node
                // the reader sits on after InternalXmlReader is constructed. A missing attribute
                // gives null, which leaves the caption fields null and out of ToString's output.
                columnHeaderCaption = xmlReader.XmlReader.GetAttribute("colHeaderCaption");
                dataCaption = xmlReader.XmlReader.GetAttribute("dataCaption");
                errorCaption = xmlReader.XmlReader.GetAttribute("errorCaption");
                grandTotalCaption = xmlReader.XmlReader.GetAttribute("grandTotalCaption");
                missingCaption = xmlReader.XmlReader.GetAttribute("missingCaption");
                name = xmlReader.XmlReader.GetAttribute("name");
                pageHeaderStyleName = xmlReader.XmlReader.GetAttribute("pageStyle");
                tableStyleName = xmlReader.XmlReader.GetAttribute("pivotTableStyle");
                rowHeaderCaption = xmlReader.XmlReader.GetAttribute("rowHeaderCaption");
                tag = xmlReader.XmlReader.GetAttribute("tag");
                vacatedStyle = xmlReader.XmlReader.GetAttribute("vacatedStyle");

                // Flag and number attributes are captured first as raw strings, so each one can be
                // checked for null or empty text before it is converted.
                string sApplyAlignmentFormats = xmlReader.XmlReader.GetAttribute("applyAlignmentFormats");
                string sApplyBorderFormats = xmlReader.XmlReader.GetAttribute("applyBorderFormats");
                string sApplyFontFormats = xmlReader.XmlReader.GetAttribute("applyFontFormats");
                string sApplyNumberFormats = xmlReader.XmlReader.GetAttribute("applyNumberFormats");
                string sApplyPatternFormats = xmlReader.XmlReader.GetAttribute("applyPatternFormats");
                string sApplyWidthHeightFormats = xmlReader.XmlReader.GetAttribute("applyWidthHeightFormats");
                string sAsteriskTotals = xmlReader.XmlReader.GetAttribute("asteriskTotals");
                string sAutoFormatID = xmlReader.XmlReader.GetAttribute("autoFormatId");
                string sCacheID = xmlReader.XmlReader.GetAttribute("cacheId");
                string sChartFormatID = xmlReader.XmlReader.GetAttribute("chartFormat");
                string sGrandTotalsOnColumns = xmlReader.XmlReader.GetAttribute("colGrandTotals");
                string sCompactNewFields = xmlReader.XmlReader.GetAttribute("compact");
                string sCompactData = xmlReader.XmlReader.GetAttribute("compactData");
                string sCreatedVersion = xmlReader.XmlReader.GetAttribute("createdVersion");
                string sCustomListAutoSort = xmlReader.XmlReader.GetAttribute("customListSort");
                string sDataOnRows = xmlReader.XmlReader.GetAttribute("dataOnRows");
                string sDefaultDataFieldPosition = xmlReader.XmlReader.GetAttribute("dataPosition");
                string sDisableFieldList = xmlReader.XmlReader.GetAttribute("disableFieldList");
                string sAllowEditData = xmlReader.XmlReader.GetAttribute("editData");
                string sEnableDrillDown = xmlReader.XmlReader.GetAttribute("enableDrill");
                string sEnableFieldProperties = xmlReader.XmlReader.GetAttribute("enableFieldProperties");
                string sEnableWizard = xmlReader.XmlReader.GetAttribute("enableWizard");
                string sDefaultSortOrder = xmlReader.XmlReader.GetAttribute("fieldListSortAscending");
                string sFieldPrintTitles = xmlReader.XmlReader.GetAttribute("fieldPrintTitles");
                string sEnableDropZones = xmlReader.XmlReader.GetAttribute("gridDropZones");
                string sStopImmersiveUI = xmlReader.XmlReader.GetAttribute("immersive");
                string sIndent = xmlReader.XmlReader.GetAttribute("indent");
                string sItemPrintTitles = xmlReader.XmlReader.GetAttribute("itemPrintTitles");
                string sMdxSubqueriesSupported = xmlReader.XmlReader.GetAttribute("mdxSubqueries");
                string sMergeTitles = xmlReader.XmlReader.GetAttribute("mergeItem");
                string sMinimumRefreshableVersion = xmlReader.XmlReader.GetAttribute("minRefreshableVersion");
                string sMultipleFieldFilters = xmlReader.XmlReader.GetAttribute("multipleFieldFilters");
                string sOutlineNewFields = xmlReader.XmlReader.GetAttribute("outline");
                string sOutlineDataFields = xmlReader.XmlReader.GetAttribute("outlineData");
                string sPageOverThenDown = xmlReader.XmlReader.GetAttribute("pageOverThenDown");
                string sPageWrapCount = xmlReader.XmlReader.GetAttribute("pageWrap");
                string sPreserveFormatting = xmlReader.XmlReader.GetAttribute("preserveFormatting");
                string sPrintDrillIndicators = xmlReader.XmlReader.GetAttribute("printDrill");
                string sDataFieldsPublished = xmlReader.XmlReader.GetAttribute("published");
                string sRowGrandTotals = xmlReader.XmlReader.GetAttribute("rowGrandTotals");
                string sShowCalculatedMembers = xmlReader.XmlReader.GetAttribute("showCalcMbrs");
                string sShowDataDropDown = xmlReader.XmlReader.GetAttribute("showDataDropDown");
                string sShowDataToolTips = xmlReader.XmlReader.GetAttribute("showDataTips");
                string sShowDrill = xmlReader.XmlReader.GetAttribute("showDrill");
                string sShowDropZones = xmlReader.XmlReader.GetAttribute("showDropZones");
                string sShowEmptyColumn = xmlReader.XmlReader.GetAttribute("showEmptyCol");
                string sShowEmptyRow = xmlReader.XmlReader.GetAttribute("showEmptyRow");
                string sShowError = xmlReader.XmlReader.GetAttribute("showError");
                string sShowFieldHeaders = xmlReader.XmlReader.GetAttribute("showHeaders");
                string sShowItemNames = xmlReader.XmlReader.GetAttribute("showItems");
                string sShowMemberPropertyToolTips = xmlReader.XmlReader.GetAttribute("showMemberPropertyTips");
                string sShowMissing = xmlReader.XmlReader.GetAttribute("showMissing");
                string sShowMultipleLabels = xmlReader.XmlReader.GetAttribute("showMultipleLabel");
                string sShowMultipleLabels2 = xmlReader.XmlReader.GetAttribute("showMultipleLabel");
                string sSubtotalHiddenItems = xmlReader.XmlReader.GetAttribute("subtotalHiddenItems");
                string sLastUpdatedVersion = xmlReader.XmlReader.GetAttribute("updatedVersion");
                string sUseAutoFormatting = xmlReader.XmlReader.GetAttribute("useAutoFormatting");
                string sTotalVisualData = xmlReader.XmlReader.GetAttribute("visualTotals");

                // Null or empty attribute values are skipped, so the field keeps its default:
                // false for most flags (true for the two grand-total flags), -1 for numbers, and
                // null for nullable flags.
                if (sApplyAlignmentFormats != null && sApplyAlignmentFormats.Length > 0)
                {
                    applyAlignmentFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyAlignmentFormats);
                }

                if (sApplyBorderFormats != null && sApplyBorderFormats.Length > 0)
                {
                    applyBorderFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyBorderFormats);
                }

                if (sApplyFontFormats != null && sApplyFontFormats.Length > 0)
                {
                    applyFontFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyFontFormats);
                }

                if (sApplyNumberFormats != null && sApplyNumberFormats.Length > 0)
                {
                    applyNumberFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyNumberFormats);
                }

                if (sApplyPatternFormats != null && sApplyPatternFormats.Length > 0)
                {
                    applyPatternFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyPatternFormats);
                }

                if (sApplyWidthHeightFormats != null && sApplyWidthHeightFormats.Length > 0)
                {
                    applyWidthHeightFormats = SpreadsheetEnumUtil.ParseBoolean(sApplyWidthHeightFormats);
                }

                if (sAsteriskTotals != null && sAsteriskTotals.Length > 0)
                {
                    asteriskTotals = SpreadsheetEnumUtil.ParseBoolean(sAsteriskTotals);
                }

                if (sAutoFormatID != null && sAutoFormatID.Length > 0)
                {
                    // int.Parse throws FormatException for non-numeric text and OverflowException
                    // for values outside the Int32 range. Nothing in Parse catches either, so a
                    // bad value stops the load at this point.
                    autoFormatID = int.Parse(sAutoFormatID);
                }

                if (sCacheID != null && sCacheID.Length > 0)
                {
                    cacheID = int.Parse(sCacheID);
                }

                if (sChartFormatID != null && sChartFormatID.Length > 0)
                {
                    chartFormatID = int.Parse(sChartFormatID);
                }

                if (sGrandTotalsOnColumns != null && sGrandTotalsOnColumns.Length > 0)
                {
                    grandTotalsOnColumns = SpreadsheetEnumUtil.ParseBoolean(sGrandTotalsOnColumns);
                }

                if (sCompactNewFields != null && sCompactNewFields.Length > 0)
                {
                    // Assigning the nullable field marks the attribute as present, so ToString
                    // later writes compact back even when the parsed value is false.
                    compactNewFields = SpreadsheetEnumUtil.ParseBoolean(sCompactNewFields);
                }

                if (sCompactData != null && sCompactData.Length > 0)
                {
                    compactData = SpreadsheetEnumUtil.ParseBoolean(sCompactData);
                }

                if (sCreatedVersion != null && sCreatedVersion.Length > 0)
                {
                    createdVersion = int.Parse(sCreatedVersion);
                }

                if (sCustomListAutoSort != null && sCustomListAutoSort.Length > 0)
                {
                    customListAutoSort = SpreadsheetEnumUtil.ParseBoolean(sCustomListAutoSort);
                }
                
                if (sDataOnRows != null && sDataOnRows.Length > 0)
                {
                    dataOnRows = SpreadsheetEnumUtil.ParseBoolean(sDataOnRows);
                }

                if (sDefaultDataFieldPosition != null && sDefaultDataFieldPosition.Length > 0)
                {
                    defaultDataFieldPosition = int.Parse(sDefaultDataFieldPosition);
                }

                if (sDisableFieldList != null && sDisableFieldList.Length > 0)
                {
                    disableFieldList = SpreadsheetEnumUtil.ParseBoolean(sDisableFieldList);
                }

                if (sAllowEditData != null && sAllowEditData.Length > 0)
                {
                    allowEditData = SpreadsheetEnumUtil.ParseBoolean(sAllowEditData);
                }

                if (sEnableDrillDown != null && sEnableDrillDown.Length > 0)
                {
                    enableDrillDown = SpreadsheetEnumUtil.ParseBoolean(sEnableDrillDown);
                }

                if (sEnableFieldProperties != null && sEnableFieldProperties.Length > 0)
                {
                    enableFieldProperties = SpreadsheetEnumUtil.ParseBoolean(sEnableFieldProperties);
                }

                if (sEnableWizard != null && sEnableWizard.Length > 0)
                {
                    enableWizard = SpreadsheetEnumUtil.ParseBoolean(sEnableWizard);
                }

                if (sDefaultSortOrder != null && sDefaultSortOrder.Length > 0)
                {
                    defaultSortOrder = SpreadsheetEnumUtil.ParseBoolean(sDefaultSortOrder);
                }

                if (sFieldPrintTitles != null && sFieldPrintTitles.Length > 0)
                {
                    fieldPrintTitles = SpreadsheetEnumUtil.ParseBoolean(sFieldPrintTitles);
                }

                if (sEnableDropZones != null && sEnableDropZones.Length > 0)
                {
                    enableDropZones = SpreadsheetEnumUtil.ParseBoolean(sEnableDropZones);
                }

                if (sStopImmersiveUI != null && sStopImmersiveUI.Length > 0)
                {
                    stopImmersiveUI = SpreadsheetEnumUtil.ParseBoolean(sStopImmersiveUI);
                }

                if (sIndent != null && sIndent.Length > 0)
                {
                    indent = int.Parse(sIndent);
                }

                if (sItemPrintTitles != null && sItemPrintTitles.Length > 0)
                {
                    itemPrintTitles = SpreadsheetEnumUtil.ParseBoolean(sItemPrintTitles);
                }

                if (sMdxSubqueriesSupported != null && sMdxSubqueriesSupported.Length > 0)
                {
                    mdxSubqueriesSupported = SpreadsheetEnumUtil.ParseBoolean(sMdxSubqueriesSupported);
                }

                if (sMergeTitles != null && sMergeTitles.Length > 0)
                {
                    mergeTitles = SpreadsheetEnumUtil.ParseBoolean(sMergeTitles);
                }

                if (sMinimumRefreshableVersion != null && sMinimumRefreshableVersion.Length > 0)
                {
                    minimumRefreshableVersion = int.Parse(sMinimumRefreshableVersion);
                }

                if (sMultipleFieldFilters != null && sMultipleFieldFilters.Length > 0)
                {
                    // Like compactNewFields, any parsed value here, true or false, makes ToString
                    // write multipleFieldFilters explicitly.
                    multipleFieldFilters = SpreadsheetEnumUtil.ParseBoolean(sMultipleFieldFilters);
                }

                if (sOutlineNewFields != null && sOutlineNewFields.Length > 0)
                {
                    outlineNewFields = SpreadsheetEnumUtil.ParseBoolean(sOutlineNewFields);
                }

                if (sOutlineDataFields != null && sOutlineDataFields.Length > 0)
                {
                    outlineDataFields = SpreadsheetEnumUtil.ParseBoolean(sOutlineDataFields);
                }

                if (sPageOverThenDown != null && sPageOverThenDown.Length > 0)
                {
                    pageOverThenDown = SpreadsheetEnumUtil.ParseBoolean(sPageOverThenDown);
                }

                if (sPageWrapCount != null && sPageWrapCount.Length > 0)
                {
                    pageWrapCount = int.Parse(sPageWrapCount);
                }

                if (sPreserveFormatting != null && sPreserveFormatting.Length > 0)
                {
                    preserveFormatting = SpreadsheetEnumUtil.ParseBoolean(sPreserveFormatting);
                }

                if (sPrintDrillIndicators != null && sPrintDrillIndicators.Length > 0)
                {
                    printDrillIndicators = SpreadsheetEnumUtil.ParseBoolean(sPrintDrillIndicators);
                }

                if (sDataFieldsPublished != null && sDataFieldsPublished.Length > 0)
                {
                    dataFieldsPublished = SpreadsheetEnumUtil.ParseBoolean(sDataFieldsPublished);
                }
                
                if (sRowGrandTotals != null && sRowGrandTotals.Length > 0)
                {
                    rowGrandTotals = SpreadsheetEnumUtil.ParseBoolean(sRowGrandTotals);
                }

                if (sShowCalculatedMembers != null && sShowCalculatedMembers.Length > 0)
                {
                    showCalculatedMembers = SpreadsheetEnumUtil.ParseBoolean(sShowCalculatedMembers);
                }

                if (sShowDataDropDown != null && sShowDataDropDown.Length > 0)
                {
                    showDataDropDown = SpreadsheetEnumUtil.ParseBoolean(sShowDataDropDown);
                }

                if (sShowDataToolTips != null && sShowDataToolTips.Length > 0)
                {
                    showDataToolTips = SpreadsheetEnumUtil.ParseBoolean(sShowDataToolTips);
                }

                if (sShowDrill != null && sShowDrill.Length > 0)
                {
                    showDrill = SpreadsheetEnumUtil.ParseBoolean(sShowDrill);
                }

                if (sShowDropZones != null && sShowDropZones.Length > 0)
                {
                    showDropZones = SpreadsheetEnumUtil.ParseBoolean(sShowDropZones);
                }

                if (sShowEmptyColumn != null && sShowEmptyColumn.Length > 0)
                {
                    showEmptyColumn = SpreadsheetEnumUtil.ParseBoolean(sShowEmptyColumn);
                }

                if (sShowEmptyRow != null && sShowEmptyRow.Length > 0)
                {
                    showEmptyRow = SpreadsheetEnumUtil.ParseBoolean(sShowEmptyRow);
                }

                if (sShowError != null && sShowError.Length > 0)
                {
                    showError = SpreadsheetEnumUtil.ParseBoolean(sShowError);
                }

                if (sShowFieldHeaders != null && sShowFieldHeaders.Length > 0)
                {
                    showFieldHeaders = SpreadsheetEnumUtil.ParseBoolean(sShowFieldHeaders);
                }

                if (sShowItemNames != null && sShowItemNames.Length > 0)
                {
                    showItemNames = SpreadsheetEnumUtil.ParseBoolean(sShowItemNames);
                }

                if (sShowMemberPropertyToolTips != null && sShowMemberPropertyToolTips.Length > 0)
                {
                    showMemberPropertyToolTips = SpreadsheetEnumUtil.ParseBoolean(sShowMemberPropertyToolTips);
                }

                if (sShowMissing != null && sShowMissing.Length > 0)
                {
                    showMissing = SpreadsheetEnumUtil.ParseBoolean(sShowMissing);
                }

                if (sShowMultipleLabels != null && sShowMultipleLabels.Length > 0)
                {
                    showMultipleLabels = SpreadsheetEnumUtil.ParseBoolean(sShowMultipleLabels);
                }

                if (sShowMultipleLabels2 != null && sShowMultipleLabels2.Length > 0)
                {
                    showMultipleLabels = SpreadsheetEnumUtil.ParseBoolean(sShowMultipleLabels2);
                }
                
                if (sSubtotalHiddenItems != null && sSubtotalHiddenItems.Length > 0)
                {
                    subtotalHiddenItems = SpreadsheetEnumUtil.ParseBoolean(sSubtotalHiddenItems);
                }

                if (sLastUpdatedVersion != null && sLastUpdatedVersion.Length > 0)
                {
                    lastUpdatedVersion = int.Parse(sLastUpdatedVersion);
                }

                if (sUseAutoFormatting != null && sUseAutoFormatting.Length > 0)
                {
                    useAutoFormatting = SpreadsheetEnumUtil.ParseBoolean(sUseAutoFormatting);
                }

                if (sTotalVisualData != null && sTotalVisualData.Length > 0)
                {
                    totalVisualData = SpreadsheetEnumUtil.ParseBoolean(sTotalVisualData);
                }


                // The shared singleton supplies the workbook's raw input parts, keyed by path, and
                // its pivot caches that have already been parsed.
                SharedSpreadsheet sharedSpreadsheet = SharedSpreadsheet.GetInstance();

                // Looks up the raw bytes of this part's relationships file in the workbook's input
                // table, using the path that Util.GetRelationshipFilePath derives from the part
                // path.
                string relationsFilePath = Util.GetRelationshipFilePath(pivotTableFilePath);

                byte[] buf = sharedSpreadsheet.Workbook.inputFileTable[relationsFilePath];

                // A null entry means no relationships bytes are recorded for this part, and the
                // cache stays unset.
                if (buf != null)
                {
                    Relationship relv = new Relationship(buf);

                    // Picks the relationship whose type is the pivot cache definition type; a null
                    // result leaves the cache unset.
                    RelationshipItem cacheRelationship = relv.Items.GetByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition");

                    if (cacheRelationship != null)
                    {
                        // Relationship targets are relative to the folder that holds the part, so
                        // the folder is cut from the path at its last slash. For
                        // xl/pivotTables/pivotTable1.xml, LastIndexOf('/') is 14 and the folder is
                        // xl/pivotTables. A path with no slash leaves the folder empty.
                        string pivotTableFolderPath = "";

                        int index = pivotTableFilePath == null ? -1 : pivotTableFilePath.LastIndexOf('/');
                        if (index > -1)
                        {
                            pivotTableFolderPath = pivotTableFilePath.Substring(0, index);
                        }

                        // The resolved path is compared as a plain string with each cache's stored
                        // pivotCacheFilePath, so both sides must use the same path form for a
                        // match.
                        string pivotCachePath = Util.ResolvePartPath(pivotTableFolderPath, cacheRelationship.Target);

                        // The loop does not stop at the first match. If two caches share a path,
                        // the later one wins, and with no match pivotCache keeps its previous
                        // value of null.
                        for(int i = 0; i < sharedSpreadsheet.Workbook.PivotCaches.Count; i++ )
                        {
                            if( pivotCachePath == sharedSpreadsheet.Workbook.PivotCaches[i].pivotCacheFilePath)
                            {
                                pivotCache = sharedSpreadsheet.Workbook.PivotCaches[i];
                            }
                        }                        
                    }
                }            

                // Walks the remaining nodes. Each recognized start element in the Util.S namespace
                // is handled in place, and everything else, including same-named elements from
                // other namespaces, is simply read past.
                while (xmlReader.XmlReader.Read())
                {
                    if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "dataFields" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Inner loop for dataFields: each dataField start element is handed to the
                        // DataField constructor, which reads from the shared reader. The exit test
                        // also matches the container's own start tag when it is self-closing. An
                        // empty dataFields element therefore ends the loop at once, instead of
                        // reading on through later siblings in search of an end tag that never
                        // comes.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "dataField" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                DataField dataField = new DataField(xmlReader);
                                dataFields.Add(dataField);
                            }

                            if (xmlReader.XmlReader.LocalName == "dataFields" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            // Advances one node per pass. After a child constructor has read its
                            // element, this call moves on from wherever that constructor left the
                            // reader.
                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "chartFormats" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Same container pattern as dataFields, collecting chartFormat children
                        // into chartFormats in document order.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "chartFormat" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                PivotChartFormat pivotChartFormat = new PivotChartFormat(xmlReader);
                                chartFormats.Add(pivotChartFormat);
                            }

                            if (xmlReader.XmlReader.LocalName == "chartFormats" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "formats" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Collects format children. The child test uses the singular name, while
                        // the plural formats name only triggers the exit test.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "format" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                PivotTableFormat format = new PivotTableFormat(xmlReader);
                                formats.Add(format);
                            }

                            if (xmlReader.XmlReader.LocalName == "formats" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "location" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Location has no container loop: the Location constructor reads from the
                        // current element, and a second location element would replace the first.
                        location = new Location(xmlReader);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "pivotFields" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // pivotField children are collected in document order, and ToString writes
                        // them back in that same order.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "pivotField" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                PivotField pivotField = new PivotField(xmlReader);
                                pivotFields.Add(pivotField);
                            }

                            if (xmlReader.XmlReader.LocalName == "pivotFields" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "rowItems" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Row and column item lists both use i elements. Which list an i element
                        // lands in depends only on which container loop is running when it is met.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "i" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                Item item = new Item(xmlReader);
                                rowItems.Add(item);
                            }

                            if (xmlReader.XmlReader.LocalName == "rowItems" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "colItems" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Same as rowItems, but the i children land in columnItems.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "i" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                Item item = new Item(xmlReader);
                                columnItems.Add(item);
                            }

                            if (xmlReader.XmlReader.LocalName == "colItems" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "colFields" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // field children here go to columnFields; the same element name under
                        // rowFields goes to rowFields instead.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "field" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                Field field = new Field(xmlReader);
                                columnFields.Add(field);
                            }

                            if (xmlReader.XmlReader.LocalName == "colFields" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "rowFields" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Mirror of the colFields loop, filling rowFields.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "field" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                Field field = new Field(xmlReader);
                                rowFields.Add(field);
                            }

                            if (xmlReader.XmlReader.LocalName == "rowFields" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "pageFields" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // pageField children go to pageFields; an empty or self-closing pageFields
                        // container leaves the list empty.
                        while (true)
                        {
                            if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "pageField" && xmlReader.XmlReader.NamespaceURI == Util.S)
                            {
                                PageField pageField = new PageField(xmlReader);
                                pageFields.Add(pageField);
                            }

                            if (xmlReader.XmlReader.LocalName == "pageFields" && xmlReader.XmlReader.NamespaceURI == Util.S && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "pivotTableStyleInfo" && xmlReader.XmlReader.NamespaceURI == Util.S)
                    {
                        // pivotTableStyleInfo is parsed into style; a repeated element would
                        // overwrite the earlier one.
                        style = new PivotTableStyle(xmlReader);
                    }
                    else if (xmlReader.XmlReader.IsStartElement() && xmlReader.XmlReader.LocalName == "extLst" && xmlReader.XmlReader.NamespaceURI == Util.S && xmlReader.XmlReader.Depth ==1 )
                    {
                        // Only an extLst at Depth 1 is stored, meaning a direct child of the root
                        // at depth 0. ReadOuterXml returns the element and its children as text
                        // and moves the reader past it.
                        extensionList = xmlReader.XmlReader.ReadOuterXml();
                    }
                }
            }                     
        }

        /// <summary>
        /// Builds a separate table through the parameterless constructor, so Parse never runs and
        /// no relationship lookup happens. Each child object, and the location, cache and style, is
        /// copied through its own Clone method into fresh lists. Adding or removing entries in the
        /// copy's lists therefore does not touch this table's lists.
        /// </summary>
        public PivotTable Clone()
        {
            PivotTable pivotTable = new PivotTable();

            // The part path is carried over, though nothing in this class reads it again, because
            // Parse is not run for the copy.
            pivotTable.pivotTableFilePath = pivotTableFilePath;

            foreach (PivotChartFormat chartFormat in chartFormats)
            {
                pivotTable.chartFormats.Add(chartFormat.Clone());
            }

            foreach (Field field in columnFields)
            {
                pivotTable.columnFields.Add(field.Clone());
            }

            foreach (Item item in columnItems)
            {
                pivotTable.columnItems.Add(item.Clone());
            }

            foreach (DataField dataField in dataFields)
            {
                pivotTable.dataFields.Add(dataField.Clone());
            }

            foreach (PivotTableFormat format in formats)
            {
                pivotTable.formats.Add(format.Clone());
            }

            if (location != null)
            {
                pivotTable.location = location.Clone();
            }

            foreach (PageField pageField in pageFields)
            {
                pivotTable.pageFields.Add(pageField.Clone());
            }

            foreach (PivotField pivotField in pivotFields)
            {
                pivotTable.pivotFields.Add(pivotField.Clone());
            }

            // The copy's cache comes from PivotCache.Clone rather than from this table's field
            // reference.
            if (pivotCache != null)
            {
                pivotTable.pivotCache = pivotCache.Clone();
            }         

            if (style != null)
            {
                pivotTable.style = style.Clone();
            }

            foreach (Field rowField in rowFields)
            {
                pivotTable.rowFields.Add(rowField.Clone());
            }

            foreach (Item rowItem in rowItems)
            {
                pivotTable.rowItems.Add(rowItem.Clone());
            }
        

            // Scalars are assigned directly. Strings and nullable bools are immutable, so sharing
            // them creates no link between the two tables.
            pivotTable.applyAlignmentFormats = applyAlignmentFormats;
            pivotTable.applyBorderFormats = applyBorderFormats;
            pivotTable.applyFontFormats = applyFontFormats;
            pivotTable.applyNumberFormats = applyNumberFormats;
            pivotTable.applyPatternFormats = applyPatternFormats;
            pivotTable.applyWidthHeightFormats = applyWidthHeightFormats;
            pivotTable.asteriskTotals = asteriskTotals;            
            pivotTable.autoFormatID = autoFormatID;
            pivotTable.cacheID = cacheID;
            pivotTable.chartFormatID = chartFormatID;
            pivotTable.grandTotalsOnColumns = grandTotalsOnColumns;
            pivotTable.columnHeaderCaption = columnHeaderCaption;
            pivotTable.compactNewFields = compactNewFields;
            pivotTable.compactData = compactData;
            pivotTable.createdVersion = createdVersion;
            pivotTable.customListAutoSort = customListAutoSort;
            pivotTable.dataCaption = dataCaption;
            pivotTable.dataOnRows = dataOnRows;
            pivotTable.defaultDataFieldPosition = defaultDataFieldPosition;
            pivotTable.disableFieldList = disableFieldList;
            pivotTable.allowEditData = allowEditData;
            pivotTable.enableDrillDown = enableDrillDown;
            pivotTable.enableFieldProperties = enableFieldProperties;
            pivotTable.enableWizard = enableWizard;
            pivotTable.errorCaption = errorCaption;
            pivotTable.defaultSortOrder = defaultSortOrder;
            pivotTable.fieldPrintTitles = fieldPrintTitles;
            pivotTable.grandTotalCaption = grandTotalCaption;
            pivotTable.enableDropZones = enableDropZones;
            pivotTable.stopImmersiveUI = stopImmersiveUI;
            pivotTable.indent = indent;
            pivotTable.itemPrintTitles = itemPrintTitles;
            pivotTable.mdxSubqueriesSupported = mdxSubqueriesSupported;
            pivotTable.mergeTitles = mergeTitles;
            pivotTable.minimumRefreshableVersion = minimumRefreshableVersion;
            pivotTable.missingCaption = missingCaption;
            pivotTable.multipleFieldFilters = multipleFieldFilters;
            pivotTable.name = name;
            pivotTable.outlineNewFields = outlineNewFields;
            pivotTable.outlineDataFields = outlineDataFields;
            pivotTable.pageOverThenDown = pageOverThenDown;
            pivotTable.pageHeaderStyleName = pageHeaderStyleName;
            pivotTable.pageWrapCount = pageWrapCount;
            pivotTable.tableStyleName = tableStyleName;
            pivotTable.preserveFormatting = preserveFormatting;
            pivotTable.printDrillIndicators = printDrillIndicators;
            pivotTable.dataFieldsPublished = dataFieldsPublished;
            pivotTable.rowGrandTotals = rowGrandTotals;
            pivotTable.rowHeaderCaption = rowHeaderCaption;
            pivotTable.showCalculatedMembers = showCalculatedMembers;
            pivotTable.showDataDropDown = showDataDropDown;
            pivotTable.showDataToolTips = showDataToolTips;
            pivotTable.showDrill = showDrill;
            pivotTable.showDropZones = showDropZones;
            pivotTable.showEmptyColumn = showEmptyColumn;
            pivotTable.showEmptyRow = showEmptyRow;
            pivotTable.showError = showError;
            pivotTable.showFieldHeaders = showFieldHeaders;
            pivotTable.showItemNames = showItemNames;
            pivotTable.showMemberPropertyToolTips = showMemberPropertyToolTips;
            pivotTable.showMissing = showMissing;
            pivotTable.showMultipleLabels = showMultipleLabels;
            pivotTable.subtotalHiddenItems = subtotalHiddenItems;
            pivotTable.tag = tag;
            pivotTable.lastUpdatedVersion = lastUpdatedVersion;
            pivotTable.useAutoFormatting = useAutoFormatting;
            pivotTable.vacatedStyle = vacatedStyle;
            pivotTable.totalVisualData = totalVisualData;
                                   
            // The extension XML is the same string, so the copy also writes it unchanged.
            pivotTable.extensionList = extensionList;

            return pivotTable;
        }

        /// <summary>
        /// Serializes the definition as a complete XML document string, with the declaration and
        /// the default namespace, built by string concatenation. Attribute order is fixed by the
        /// sequence of checks below, not by field order. Most booleans are written only when true,
        /// so a false flag comes back as an absent attribute; the few written as 0 are noted where
        /// they occur.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Strings pass through Util.EncodeEscapeCharacters before being placed in quotes. A
            // null string is skipped, but an empty string is still written as an empty attribute.
            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // cacheId 0 is written, because only -1 and below count as unset.
            if( cacheID > -1)
            {
                attributes += " cacheId=\"" + cacheID.ToString() + "\"";
            }
            
            if (dataOnRows == true)
            {
                attributes += " dataOnRows=\"1\"";
            }

            if (defaultDataFieldPosition > -1)
            {
                attributes += " dataPosition=\"" + defaultDataFieldPosition.ToString() + "\"";
            }

            if (autoFormatID > -1)
            {
                attributes += " autoFormatId=\"" + autoFormatID.ToString() + "\"";
            }

            // These five apply flags are written even when false, as 0, so the output always
            // states them explicitly.
            if (applyNumberFormats == true)
            {
                attributes += " applyNumberFormats=\"1\"";
            }
            else
            {
                attributes += " applyNumberFormats=\"0\"";
            }

            if (applyBorderFormats == true)
            {
                attributes += " applyBorderFormats=\"1\"";
            }
            else
            {
                attributes += " applyBorderFormats=\"0\"";
            }

            if (applyFontFormats == true)
            {
                attributes += " applyFontFormats=\"1\"";
            }
            else
            {
                attributes += " applyFontFormats=\"0\"";
            }

            if (applyPatternFormats == true)
            {
                attributes += " applyPatternFormats=\"1\"";
            }
            else
            {
                attributes += " applyPatternFormats=\"0\"";
            }

            if (applyAlignmentFormats == true)
            {
                attributes += " applyAlignmentFormats=\"1\"";
            }
            else
            {
                attributes += " applyAlignmentFormats=\"0\"";
            }

            // applyWidthHeightFormats is handled differently from the five above: false is omitted
            // rather than written as 0.
            if (applyWidthHeightFormats == true)
            {
                attributes += " applyWidthHeightFormats=\"1\"";
            }

            if (dataCaption != null)
            {
                attributes += " dataCaption=\"" + Util.EncodeEscapeCharacters(dataCaption) + "\"";
            }

            if (grandTotalCaption != null)
            {
                attributes += " grandTotalCaption=\"" + Util.EncodeEscapeCharacters(grandTotalCaption) + "\"";
            }

            if (errorCaption != null)
            {
                attributes += " errorCaption=\"" + Util.EncodeEscapeCharacters(errorCaption) + "\"";
            }

            // showError is written independently of errorCaption, so a caption can appear with its
            // display flag absent.
            if (showError == true)
            {
                attributes += " showError=\"1\"";
            }

            if (missingCaption != null)
            {
                attributes += " missingCaption=\"" + Util.EncodeEscapeCharacters(missingCaption) + "\"";
            }

            if (showMissing == true)
            {
                attributes += " showMissing=\"1\"";
            }

            if (pageHeaderStyleName != null)
            {
                attributes += " pageStyle=\"" + Util.EncodeEscapeCharacters(pageHeaderStyleName) + "\"";
            }

            if (tableStyleName != null)
            {
                attributes += " pivotTableStyle=\"" + Util.EncodeEscapeCharacters(tableStyleName) + "\"";
            }

            if (vacatedStyle != null)
            {
                attributes += " vacatedStyle=\"" + Util.EncodeEscapeCharacters(vacatedStyle) + "\"";
            }

            if (tag != null)
            {
                attributes += " tag=\"" + Util.EncodeEscapeCharacters(tag) + "\"";
            }


            // Version numbers follow the -1 rule: updatedVersion and minRefreshableVersion appear
            // only when they were parsed or set to 0 or more.
            if (lastUpdatedVersion > -1)
            {
                attributes += " updatedVersion=\"" + lastUpdatedVersion.ToString() + "\"";
            }

            if (minimumRefreshableVersion > -1)
            {
                attributes += " minRefreshableVersion=\"" + minimumRefreshableVersion.ToString() + "\"";
            }

            if (asteriskTotals == true)
            {
                attributes += " asteriskTotals=\"1\"";
            }

            if (showItemNames == true)
            {
                attributes += " showItems=\"1\"";
            }

            if (allowEditData == true)
            {
                attributes += " editData=\"1\"";
            }

            if (disableFieldList == true)
            {
                attributes += " disableFieldList=\"1\"";
            }

            if (showCalculatedMembers == true)
            {
                attributes += " showCalcMbrs=\"1\"";
            }

            if (totalVisualData == true)
            {
                attributes += " visualTotals=\"1\"";
            }

            if (showMultipleLabels == true)
            {
                attributes += " showMultipleLabel=\"1\"";
            }

            if (showDataDropDown == true)
            {
                attributes += " showDataDropDown=\"1\"";
            }

            if (showDrill == true)
            {
                attributes += " showDrill=\"1\"";
            }

            if (printDrillIndicators == true)
            {
                attributes += " printDrill=\"1\"";
            }

            // showMemberPropertyTips is always written, as 0 when false, unlike its neighbouring
            // display flags.
            if (showMemberPropertyToolTips == true)
            {
                attributes += " showMemberPropertyTips=\"1\"";
            }
            else
            {
                attributes += " showMemberPropertyTips=\"0\"";
            }

            if (showDataToolTips == true)
            {
                attributes += " showDataTips=\"1\"";
            }

            if (enableWizard == true)
            {
                attributes += " enableWizard=\"1\"";
            }

            if (enableDrillDown == true)
            {
                attributes += " enableDrill=\"1\"";
            }

            if (enableFieldProperties == true)
            {
                attributes += " enableFieldProperties=\"1\"";
            }

            if (preserveFormatting == true)
            {
                attributes += " preserveFormatting=\"1\"";
            }

            if (useAutoFormatting == true)
            {
                attributes += " useAutoFormatting=\"1\"";
            }

            if(pageWrapCount > -1)
            {
                attributes += " pageWrap=\"" + pageWrapCount.ToString() + "\"";
            }

            if (pageOverThenDown == true)
            {
                attributes += " pageOverThenDown=\"1\"";
            }

            if (subtotalHiddenItems == true)
            {
                attributes += " subtotalHiddenItems=\"1\"";
            }

            // Both grand-total flags are always written. Because they default to true, a table
            // built from scratch emits rowGrandTotals 1 and colGrandTotals 1.
            if (rowGrandTotals == true)
            {
                attributes += " rowGrandTotals=\"1\"";
            }
            else
            {
                attributes += " rowGrandTotals=\"0\"";
            }

            if (grandTotalsOnColumns == true)
            {
                attributes += " colGrandTotals=\"1\"";
            }
            else
            {
                attributes += " colGrandTotals=\"0\"";
            }

            if (fieldPrintTitles == true)
            {
                attributes += " fieldPrintTitles=\"1\"";
            }

            if (itemPrintTitles == true)
            {
                attributes += " itemPrintTitles=\"1\"";
            }

            if (mergeTitles == true)
            {
                attributes += " mergeItem=\"1\"";
            }

            if (showDropZones == true)
            {
                attributes += " showDropZones=\"1\"";
            }

            if (createdVersion > -1)
            {
                attributes += " createdVersion=\"" + createdVersion.ToString() + "\"";
            }

            if (indent > -1)
            {
                attributes += " indent=\"" + indent.ToString() + "\"";
            }

            if (showEmptyRow == true)
            {
                attributes += " showEmptyRow=\"1\"";
            }

            if (showEmptyColumn == true)
            {
                attributes += " showEmptyCol=\"1\"";
            }
            
            if (showFieldHeaders == true)
            {
                attributes += " showHeaders=\"1\"";
            }

            // Nullable flags write 1 or 0 only when set. Null means the source lacked the
            // attribute and no setter has run, and in that case nothing is written.
            if (compactNewFields!= null)
            {
                if (compactNewFields.Value == true)
                {
                    attributes += " compact=\"1\"";
                }
                else
                {
                    attributes += " compact=\"0\"";
                }
            }
            
            if (outlineNewFields == true)
            {
                attributes += " outline=\"1\"";
            }

            if (outlineDataFields == true)
            {
                attributes += " outlineData=\"1\"";
            }

            if (compactData != null)
            {
                if (compactData.Value == true)
                {
                    attributes += " compactData=\"1\"";
                }
                else
                {
                    attributes += " compactData=\"0\"";
                }
            }

            if (dataFieldsPublished == true)
            {
                attributes += " published=\"1\"";
            }

            if (enableDropZones == true)
            {
                attributes += " gridDropZones=\"1\"";
            }

            if (stopImmersiveUI == true)
            {
                attributes += " immersive=\"1\"";
            }

            if (multipleFieldFilters != null)
            {
                if (multipleFieldFilters.Value == true)
                {
                    attributes += " multipleFieldFilters=\"1\"";
                }
                else
                {
                    attributes += " multipleFieldFilters=\"0\"";
                }
            }

            if (chartFormatID > -1)
            {
                attributes += " chartFormat=\"" + chartFormatID.ToString() + "\"";
            }

            if (rowHeaderCaption != null)
            {
                attributes += " rowHeaderCaption=\"" + Util.EncodeEscapeCharacters(rowHeaderCaption) + "\"";
            }

            if (columnHeaderCaption != null)
            {
                attributes += " colHeaderCaption=\"" + Util.EncodeEscapeCharacters(columnHeaderCaption) + "\"";
            }
                      
            if (defaultSortOrder == true)
            {
                attributes += " fieldListSortAscending=\"1\"";
            }

            if (mdxSubqueriesSupported == true)
            {
                attributes += " mdxSubqueries=\"1\"";
            }

            if (customListAutoSort == true)
            {
                attributes += " customListSort=\"1\"";
            }

            // The attribute string goes into the root start tag after the namespace declaration.
            // Each appended attribute already starts with a space, so no separator is added here.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
            "<pivotTableDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"" + attributes + ">";


            // Child blocks follow in a fixed order: location, pivotFields, rowFields, rowItems,
            // colFields, colItems, pageFields, dataFields, formats, chartFormats, the style
            // element, then the extension list. Parse accepts these children in any order, so
            // output order comes from here, not from the source.
            if (location != null)
            {
                xml += location.ToString();
            }

            // Each list block is written only when the list is not empty, and its count attribute
            // is the list's Count. For example, three pivot fields give a pivotFields start tag
            // with count 3, followed by the three children's ToString output.
            if (pivotFields.Count > 0)
            {
                xml += "<pivotFields count=\"" + pivotFields.Count.ToString() + "\">";

                for (int i = 0; i < pivotFields.Count; i++)
                {
                    xml += pivotFields[i].ToString();
                }

                xml += "</pivotFields>";
            }

            if (rowFields.Count > 0)
            {
                xml += "<rowFields count=\"" + rowFields.Count.ToString() + "\">";

                for (int i = 0; i < rowFields.Count; i++)
                {
                    xml += rowFields[i].ToString();
                }

                xml += "</rowFields>";
            }

            if (rowItems.Count > 0)
            {
                xml += "<rowItems count=\"" + rowItems.Count.ToString() + "\">";

                for (int i = 0; i < rowItems.Count; i++)
                {
                    xml += rowItems[i].ToString();
                }

                xml += "</rowItems>";
            }

            if (columnFields.Count > 0)
            {
                xml += "<colFields count=\"" + columnFields.Count.ToString() + "\">";

                for (int i = 0; i < columnFields.Count; i++)
                {
                    xml += columnFields[i].ToString();
                }

                xml += "</colFields>";
            }
         

            if (columnItems.Count > 0)
            {
                xml += "<colItems count=\"" + columnItems.Count.ToString() + "\">";

                for (int i = 0; i < columnItems.Count; i++)
                {
                    xml += columnItems[i].ToString();
                }

                xml += "</colItems>";
            }

            if (pageFields.Count > 0)
            {
                xml += "<pageFields count=\"" + pageFields.Count.ToString() + "\">";

                for (int i = 0; i < pageFields.Count; i++)
                {
                    xml += pageFields[i].ToString();
                }

                xml += "</pageFields>";
            }

            if (dataFields.Count > 0)
            {
                xml += "<dataFields count=\"" + dataFields.Count.ToString() + "\">";

                for (int i = 0; i < dataFields.Count; i++)
                {
                    xml += dataFields[i].ToString();
                }

                xml += "</dataFields>";
            }


            if (formats.Count > 0)
            {
                xml += "<formats count=\"" + formats.Count.ToString() + "\">";

                for (int i = 0; i < formats.Count; i++)
                {
                    xml += formats[i].ToString();
                }

                xml += "</formats>";
            }

            if (chartFormats.Count > 0)
            {
                xml += "<chartFormats count=\"" + chartFormats.Count.ToString() + "\">";

                for (int i = 0; i < chartFormats.Count; i++)
                {
                    xml += chartFormats[i].ToString();
                }

                xml += "</chartFormats>";
            }

            if (style != null)
            {
                xml += style.ToString();
            }

            // An empty extension string is skipped, just like null.
            if (extensionList != null && extensionList.Length > 0)
            {
                xml += extensionList;
            }

            xml += "</pivotTableDefinition>";

            return xml;
        }

        /// <summary>
        /// Live list of colFields entries. There is no setter, so callers add or remove items on
        /// this instance, and ToString picks them up with a matching count.
        /// </summary>
        public IList<Field> ColumnFields
        {
            get
            {
                return columnFields;
            }
        }

        /// <summary>
        /// Live list of rowFields entries; edits here change the rowFields block and its count in
        /// ToString.
        /// </summary>
        public IList<Field> RowFields
        {
            get
            {
                return rowFields;
            }
        }

        /// <summary>
        /// Live list behind the pageFields block; an empty list means no pageFields element is
        /// written.
        /// </summary>
        public IList<PageField> PageFields
        {
            get
            {
                return pageFields;
            }
        }

        /// <summary>
        /// Live list of dataField entries, filled by Parse in document order and written back in
        /// that same order.
        /// </summary>
        public IList<DataField> DataFields
        {
            get
            {
                return dataFields;
            }
        }
       
        /// <summary>
        /// Live list behind the chartFormats block, written after formats.
        /// </summary>
        public IList<PivotChartFormat> ChartFormats
        {
            get
            {
                return chartFormats;
            }
        }

        /// <summary>
        /// Live list behind the formats block, written after dataFields.
        /// </summary>
        public IList<PivotTableFormat> Formats
        {
            get
            {
                return formats;
            }
        }
         
        /// <summary>
        /// Setting null removes the location element from ToString output; no check is made on the
        /// value assigned.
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
        /// Setting null removes the style element from the output; this is separate from
        /// TableStyleName, which is a root attribute.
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
        /// Both the getter and the setter copy this table's cacheID into the cache, so the two ids
        /// agree after every access. For example, if CacheID is set to 5 after a cache is assigned,
        /// the cache keeps its old id until the next PivotCache read writes 5. A table from the
        /// parameterless constructor pushes -1 into any cache assigned to it.
        /// </summary>
        public PivotCache PivotCache
        { 
            get
            {   
                // Writing on read means that even inspecting the cache changes its cacheID.
                if(pivotCache != null)
                {
                    pivotCache.cacheID = cacheID;
                }
                
                return pivotCache;
            }
            set
            {
                pivotCache = value;

                if (pivotCache != null)
                {
                    pivotCache.cacheID = cacheID;
                }
            }
        }

        public IList<PivotField> PivotFields
        {
            get
            {
                return pivotFields;
            }
        }
        
        public IList<Item> RowItems
        {
            get
            {
                return rowItems;
            }
        }

        public IList<Item> ColumnItems
        {
            get
            {
                return columnItems;
            }
        }

        /// <summary>
        /// Written as applyAlignmentFormats in every output, as 1 or 0.
        /// </summary>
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

        /// <summary>
        /// Written as applyBorderFormats in every output, as 1 or 0.
        /// </summary>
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

        /// <summary>
        /// Written as applyFontFormats in every output, as 1 or 0.
        /// </summary>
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

        /// <summary>
        /// Written as applyNumberFormats in every output, as 1 or 0.
        /// </summary>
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

        /// <summary>
        /// Written as applyPatternFormats in every output, as 1 or 0.
        /// </summary>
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

        /// <summary>
        /// Written as applyWidthHeightFormats only when true; false comes back as an absent
        /// attribute.
        /// </summary>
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
        /// Maps to asteriskTotals, which is written only when true.
        /// </summary>
        public bool AsteriskTotals
        {
            get
            {
                return asteriskTotals;
            }
            set
            {
                asteriskTotals = value;
            }
        }

        /// <summary>
        /// Maps to autoFormatId. Any value below 0 leaves the attribute out, and a non-numeric
        /// source value makes Parse throw.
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

        /// <summary>
        /// Changing this does not update the cache object until the PivotCache property is next
        /// read or set.
        /// </summary>
        public int CacheID
        {
            get
            {
                return cacheID;
            }
            set
            {
                cacheID = value;
            }
        }

        /// <summary>
        /// Read from and written to the chartFormat attribute; -1 or lower leaves it out.
        /// </summary>
        public int ChartFormatID
        {
            get
            {
                return chartFormatID;
            }
            set
            {
                chartFormatID = value;
            }
        }

        /// <summary>
        /// Maps to colGrandTotals. It defaults to true and is always written, as 1 or 0.
        /// </summary>
        public bool GrandTotalsOnColumns
        {
            get
            {
                return grandTotalsOnColumns;
            }
            set
            {
                grandTotalsOnColumns = value;
            }
        }

        /// <summary>
        /// Reads and writes the same field as RowGrandTotals, so the two properties always agree.
        /// </summary>
        public bool GrandTotalsOnRows
        {
            get
            {
                return rowGrandTotals;
            }
            set
            {
                rowGrandTotals = value;
            }
        }

        /// <summary>
        /// Maps to colHeaderCaption, which is escaped on output; null leaves it out.
        /// </summary>
        public string ColumnHeaderCaption
        {
            get
            {
                return columnHeaderCaption;
            }
            set
            {
                columnHeaderCaption = value;
            }
        }

        /// <summary>
        /// Reports true while the field is null. Setting either value makes the field non-null, so
        /// from then on ToString writes compact explicitly. A fresh table returns true here yet
        /// writes no compact attribute.
        /// </summary>
        public bool CompactNewFields
        {
            get
            {
                return compactNewFields == null ? true : compactNewFields.Value;
            }
            set
            {
                compactNewFields = value;
            }
        }

        /// <summary>
        /// Reports true while unset, like CompactNewFields; once it is assigned, compactData is
        /// written as 1 or 0.
        /// </summary>
        public bool CompactData
        {
            get
            {
                return compactData == null ? true : compactData.Value;
            }
            set
            {
                compactData = value;
            }
        }

        /// <summary>
        /// Maps to createdVersion; -1 or lower omits it.
        /// </summary>
        public int CreatedVersion
        {
            get
            {
                return createdVersion;
            }
            set
            {
                createdVersion = value;
            }
        }

        /// <summary>
        /// Maps to customListSort, which is written only when true.
        /// </summary>
        public bool CustomListAutoSort
        {
            get
            {
                return customListAutoSort;
            }
            set
            {
                customListAutoSort = value;
            }
        }

        /// <summary>
        /// Maps to dataCaption, which is escaped on output and left out when null.
        /// </summary>
        public string DataCaption
        {
            get
            {
                return dataCaption;
            }
            set
            {
                dataCaption = value;
            }
        }

        /// <summary>
        /// Maps to dataOnRows, which is written only when true.
        /// </summary>
        public bool DataOnRows
        {
            get
            {
                return dataOnRows;
            }
            set
            {
                dataOnRows = value;
            }
        }

        /// <summary>
        /// Maps to dataPosition. The -1 default omits it, while 0 is written.
        /// </summary>
        public int DefaultDataFieldPosition
        {
            get
            {
                return defaultDataFieldPosition;
            }
            set
            {
                defaultDataFieldPosition = value;
            }
        }

        /// <summary>
        /// Maps to disableFieldList, which is written only when true.
        /// </summary>
        public bool DisableFieldList
        {
            get
            {
                return disableFieldList;
            }
            set
            {
                disableFieldList = value;
            }
        }

        /// <summary>
        /// Maps to editData, which is written only when true.
        /// </summary>
        public bool AllowEditData
        {
            get
            {
                return allowEditData;
            }
            set
            {
                allowEditData = value;
            }
        }

        /// <summary>
        /// Maps to enableDrill, which is written only when true; parsing leaves it false when the
        /// attribute is missing.
        /// </summary>
        public bool EnableDrillDown
        {
            get
            {
                return enableDrillDown;
            }
            set
            {
                enableDrillDown = value;
            }
        }

        /// <summary>
        /// Maps to enableFieldProperties, which is written only when true.
        /// </summary>
        public bool EnableFieldProperties
        {
            get
            {
                return enableFieldProperties;
            }
            set
            {
                enableFieldProperties = value;
            }
        }

        /// <summary>
        /// Maps to enableWizard, which is written only when true.
        /// </summary>
        public bool EnableWizard
        {
            get
            {
                return enableWizard;
            }
            set
            {
                enableWizard = value;
            }
        }

        /// <summary>
        /// Maps to errorCaption, which is escaped and written whenever it is not null, whatever
        /// ShowError holds.
        /// </summary>
        public string ErrorCaption
        {
            get
            {
                return errorCaption;
            }
            set
            {
                errorCaption = value;
            }
        }

        /// <summary>
        /// Maps to fieldListSortAscending; true writes 1, and false writes nothing.
        /// </summary>
        public bool DefaultSortOrder
        {
            get
            {
                return defaultSortOrder;
            }
            set
            {
                defaultSortOrder = value;
            }
        }
      
        /// <summary>
        /// Maps to fieldPrintTitles, which is written only when true.
        /// </summary>
        public bool FieldPrintTitles
        {
            get
            {
                return fieldPrintTitles;
            }
            set
            {
                fieldPrintTitles = value;
            }
        }

        /// <summary>
        /// Maps to grandTotalCaption, which is escaped and left out when null.
        /// </summary>
        public string GrandTotalCaption
        {
            get
            {
                return grandTotalCaption;
            }
            set
            {
                grandTotalCaption = value;
            }
        }

        /// <summary>
        /// Maps to gridDropZones, which is written only when true.
        /// </summary>
        public bool EnableDropZones
        {
            get
            {
                return enableDropZones;
            }
            set
            {
                enableDropZones = value;
            }
        }

        /// <summary>
        /// Maps to the immersive attribute, which is written only when true.
        /// </summary>
        public bool StopImmersiveUI
        {
            get
            {
                return stopImmersiveUI;
            }
            set
            {
                stopImmersiveUI = value;
            }
        }

        /// <summary>
        /// Maps to indent. The -1 default omits it, and 0 is written as given.
        /// </summary>
        public int Indent
        {
            get
            {
                return indent;
            }
            set
            {
                indent = value;
            }
        }

        /// <summary>
        /// Maps to itemPrintTitles, which is written only when true.
        /// </summary>
        public bool ItemPrintTitles
        {
            get
            {
                return itemPrintTitles;
            }
            set
            {
                itemPrintTitles = value;
            }
        }

        /// <summary>
        /// Maps to mdxSubqueries, which is written only when true.
        /// </summary>
        public bool MdxSubqueriesSupported
        {
            get
            {
                return mdxSubqueriesSupported;
            }
            set
            {
                mdxSubqueriesSupported = value;
            }
        }

        /// <summary>
        /// Maps to the mergeItem attribute, which is written only when true.
        /// </summary>
        public bool MergeTitles
        {
            get
            {
                return mergeTitles;
            }
            set
            {
                mergeTitles = value;
            }
        }

        /// <summary>
        /// Maps to minRefreshableVersion; -1 or lower omits it.
        /// </summary>
        public int MinimumRefreshableVersion
        {
            get
            {
                return minimumRefreshableVersion;
            }
            set
            {
                minimumRefreshableVersion = value;
            }
        }

        /// <summary>
        /// Maps to missingCaption, which is escaped and written whenever it is not null,
        /// independent of ShowMissing.
        /// </summary>
        public string MissingCaption
        {
            get
            {
                return missingCaption;
            }
            set
            {
                missingCaption = value;
            }
        }

        /// <summary>
        /// Reports true while unset. Assigning any value makes ToString write multipleFieldFilters
        /// as 1 or 0.
        /// </summary>
        public bool MultipleFieldFilters
        {
            get
            {
                return multipleFieldFilters == null ? true : multipleFieldFilters.Value;
            }
            set
            {
                multipleFieldFilters = value;
            }
        }

        /// <summary>
        /// Maps to the root name attribute, which is escaped and written first when not null.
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
        /// Maps to the outline attribute, which is written only when true.
        /// </summary>
        public bool OutlineNewFields
        {
            get
            {
                return outlineNewFields;
            }
            set
            {
                outlineNewFields = value;
            }
        }

        /// <summary>
        /// Maps to outlineData, which is written only when true.
        /// </summary>
        public bool OutlineDataFields
        { 
            get
            {
                return outlineDataFields;
            }
            set
            {
                outlineDataFields = value;
            }
        }
      
        /// <summary>
        /// Maps to pageOverThenDown, which is written only when true.
        /// </summary>
        public bool PageOverThenDown
        {
            get
            {
                return pageOverThenDown;
            }
            set
            {
                pageOverThenDown = value;
            }
        }

        /// <summary>
        /// Maps to the pageStyle attribute, which is escaped and left out when null.
        /// </summary>
        public string PageHeaderStyleName
        {
            get
            {
                return pageHeaderStyleName;
            }
            set
            {
                pageHeaderStyleName = value;
            }
        }

        /// <summary>
        /// Maps to pageWrap. The -1 default omits it, and 0 is written.
        /// </summary>
        public int PageWrapCount
        {
            get
            {
                return pageWrapCount;
            }
            set
            {
                pageWrapCount = value;
            }
        }

        /// <summary>
        /// Maps to the pivotTableStyle root attribute. This is separate from the Style property,
        /// which produces the pivotTableStyleInfo element.
        /// </summary>
        public string TableStyleName
        {
            get
            {
                return tableStyleName;
            }
            set
            {
                tableStyleName = value;
            }
        }

        /// <summary>
        /// Maps to preserveFormatting, which is written only when true.
        /// </summary>
        public bool PreserveFormatting
        {
            get
            {
                return preserveFormatting;
            }
            set
            {
                preserveFormatting = value;
            }
        }

        /// <summary>
        /// Maps to printDrill, which is written only when true.
        /// </summary>
        public bool PrintDrillIndicators
        {
            get
            {
                return printDrillIndicators;
            }
            set
            {
                printDrillIndicators = value;
            }
        }

        /// <summary>
        /// Maps to the published attribute, which is written only when true.
        /// </summary>
        public bool DataFieldsPublished
        {
            get
            {
                return dataFieldsPublished;
            }
            set
            {
                dataFieldsPublished = value;
            }
        }

        /// <summary>
        /// Maps to rowGrandTotals. It defaults to true and is always written, as 1 or 0;
        /// GrandTotalsOnRows shares the same field.
        /// </summary>
        public bool RowGrandTotals
        {
            get
            {
                return rowGrandTotals;
            }
            set
            {
                rowGrandTotals = value;
            }
        }

        /// <summary>
        /// Maps to rowHeaderCaption, which is escaped and left out when null.
        /// </summary>
        public string RowHeaderCaption
        {
            get
            {
                return rowHeaderCaption;
            }
            set
            {
                rowHeaderCaption = value;
            }
        }

        /// <summary>
        /// Maps to showCalcMbrs, which is written only when true.
        /// </summary>
        public bool ShowCalculatedMembers
        {
            get
            {
                return showCalculatedMembers;
            }
            set
            {
                showCalculatedMembers = value;
            }
        }

        /// <summary>
        /// Maps to showDataDropDown, which is written only when true.
        /// </summary>
        public bool ShowDataDropDown
        {
            get
            {
                return showDataDropDown;
            }
            set
            {
                showDataDropDown = value;
            }
        }

        /// <summary>
        /// Maps to showDataTips, which is written only when true.
        /// </summary>
        public bool ShowDataToolTips
        {
            get
            {
                return showDataToolTips;
            }
            set
            {
                showDataToolTips = value;
            }
        }

        /// <summary>
        /// Maps to showDrill, which is written only when true; a false value comes back as an
        /// absent attribute.
        /// </summary>
        public bool ShowDrill
        {
            get
            {
                return showDrill;
            }
            set
            {
                showDrill = value;
            }
        }

        /// <summary>
        /// Maps to showDropZones, which is written only when true.
        /// </summary>
        public bool ShowDropZones
        {
            get
            {
                return showDropZones;
            }
            set
            {
                showDropZones = value;
            }
        }

        /// <summary>
        /// Maps to showEmptyCol, which is written only when true.
        /// </summary>
        public bool ShowEmptyColumn
        {
            get
            {
                return showEmptyColumn;
            }
            set
            {
                showEmptyColumn = value;
            }
        }

        /// <summary>
        /// Maps to showEmptyRow, which is written only when true.
        /// </summary>
        public bool ShowEmptyRow
        {
            get
            {
                return showEmptyRow;
            }
            set
            {
                showEmptyRow = value;
            }
        }

        /// <summary>
        /// Maps to showError, which is written only when true.
        /// </summary>
        public bool ShowError
        {
            get
            {
                return showError;
            }
            set
            {
                showError = value;
            }
        }

        /// <summary>
        /// Maps to showHeaders, which is written only when true.
        /// </summary>
        public bool ShowFieldHeaders
        {
            get
            {
                return showFieldHeaders;
            }
            set
            {
                showFieldHeaders = value;
            }
        }

        /// <summary>
        /// Maps to showItems, which is written only when true.
        /// </summary>
        public bool ShowItemNames
        {
            get
            {
                return showItemNames;
            }
            set
            {
                showItemNames = value;
            }
        }

        /// <summary>
        /// Maps to showMemberPropertyTips, which is always written, as 0 when false.
        /// </summary>
        public bool ShowMemberPropertyToolTips
        {
            get
            {
                return showMemberPropertyToolTips;
            }
            set
            {
                showMemberPropertyToolTips = value;
            }
        }

        /// <summary>
        /// Maps to showMissing, which is written only when true.
        /// </summary>
        public bool ShowMissing
        {
            get
            {
                return showMissing;
            }
            set
            {
                showMissing = value;
            }
        }

        /// <summary>
        /// Maps to showMultipleLabel, which is written only when true.
        /// </summary>
        public bool ShowMultipleLabels
        {
            get
            {
                return showMultipleLabels;
            }
            set
            {
                showMultipleLabels = value;
            }
        }

        /// <summary>
        /// Maps to subtotalHiddenItems, which is written only when true.
        /// </summary>
        public bool SubtotalHiddenItems
        {
            get
            {
                return subtotalHiddenItems;
            }
            set
            {
                subtotalHiddenItems = value;
            }
        }

        /// <summary>
        /// Maps to the tag attribute, which is escaped and left out when null.
        /// </summary>
        public string Tag
        {
            get
            {
                return tag;
            }
            set
            {
                tag = value;
            }
        }

        /// <summary>
        /// Maps to updatedVersion; -1 or lower omits it.
        /// </summary>
        public int LastUpdatedVersion
        {
            get
            {
                return lastUpdatedVersion;
            }
            set
            {
                lastUpdatedVersion = value;
            }
        }

        /// <summary>
        /// Maps to useAutoFormatting, which is written only when true.
        /// </summary>
        public bool UseAutoFormatting
        {
            get
            {
                return useAutoFormatting;
            }
            set
            {
                useAutoFormatting = value;
            }
        }

        /// <summary>
        /// Maps to vacatedStyle, which is escaped and left out when null.
        /// </summary>
        public string VacatedStyle
        {
            get
            {
                return vacatedStyle;
            }
            set
            {
                vacatedStyle = value;
            }
        }

        /// <summary>
        /// Maps to the visualTotals attribute, which is written only when true.
        /// </summary>
        public bool TotalVisualData
        {
            get
            {
                return totalVisualData;
            }
            set
            {
                totalVisualData = value;
            }
        }
    }
}
