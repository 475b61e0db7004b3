/*
 * Holds one worksheet part as in-memory objects: it builds them from the part's XML bytes,
 * deep-copies them, and writes them back out as XML text or UTF-8 bytes. Load makes a single
 * forward pass over the XML and dispatches on the local name of each element in the main
 * namespace. Child parts that the sheet reaches through relationships (comments, a pivot table,
 * drawings, legacy drawings, tables, printer settings) are resolved through the package
 * relationships and read from the entries of the shared current Context reader. Rows are kept by
 * position: list index i holds row i+1, with null placeholders filling gaps, and every cell
 * indexer converts 1-based column and row numbers to that layout. ToString and GetBytes write the
 * same element sequence, and both change state: each replaces the package, registers external
 * hyperlink relationships in it, and moves hyperlinks found on cells into the hyperlinks list.
 */
using Independentsoft.Office.Spreadsheet.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Independentsoft.Office.Spreadsheet.Tables;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.Comments;
using OpenXmlReader = Independentsoft.Office.OpenXmlReader;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Inherits from Sheet, whose fields package, headerFooterSettings, pageMargins,
    /// drawingObjects, vmlDrawingObjects and vmlDrawingHeaderFooterObjects are also filled by Load
    /// and read by the write methods, alongside the fields below.
    /// </summary>
    public class Worksheet : Sheet
    {
        /// <summary>
        /// Raw ref attribute text of the dimension element. It is written back exactly as stored
        /// whenever it is non-null, and nothing here recomputes it from the rows.
        /// </summary>
        private string dimension;
        /// <summary>
        /// This and the nullable single-element fields below stay null until they are loaded or
        /// set, and a null value means the write methods leave that element out.
        /// </summary>
        private AutoFilter autoFilter;
        private DataConsolidate dataConsolidate;
        private DataValidations dataValidations;
        /// <summary>
        /// Holds the complete outer XML of the extension-list element as read. It is appended
        /// verbatim just before the closing worksheet tag.
        /// </summary>
        private string docString;

        /// <summary>
        /// This field and sheetProperties, pageSetupSettings and phoneticProperties start non-null,
        /// so the write methods can call ToString on them unconditionally. Whether their output is
        /// actually written depends on the matching static IsEmpty check.
        /// </summary>
        private SheetFormatProperties sheetFormatProperties = new SheetFormatProperties();
        private SheetProperties sheetProperties = new SheetProperties();

        private PageSetupSettings pageSetupSettings = new PageSetupSettings();
        private PrintOptions printOptions;
        /// <summary>
        /// Namespace declaration text taken from the root element on load and inserted verbatim
        /// after the worksheet start tag. The empty default adds nothing for sheets created in
        /// code.
        /// </summary>
        private string nameSpaceUri = "";
        /// <summary>
        /// Filled from breaks inside the row-breaks container. These are written back with their
        /// total count and manual count.
        /// </summary>
        private IList<Break> horizontalPageBreaks = new List<Break>();
        private Scenarios scenarios;
        /// <summary>
        /// Only a true value is written, as a fixed calculation-properties element. On load it
        /// becomes true only when the attribute is present and non-empty.
        /// </summary>
        private bool fullCalculateOnLoad;
        private SheetProtection sheetProtection;
        private SortState sortState = null;
        private IList<ProtectedRange> protectedRanges = new List<ProtectedRange>();

        private IList<CellWatch> cellWatches = new List<CellWatch>();
        /// <summary>
        /// Filled from breaks inside the column-breaks container, which makes them the vertical
        /// breaks.
        /// </summary>
        private IList<Break> verticalPageBreaks = new List<Break>();
        private IList<ConditionalFormatting> conditionalFormattings = new List<ConditionalFormatting>();
        private IList<EmbeddedControl> controls = new List<EmbeddedControl>();
        private IList<CustomProperty> customProperties = new List<CustomProperty>();
        private IList<CustomSheetView> customSheetViews = new List<CustomSheetView>();
        private IList<Table> tables = new List<Table>();
        private IList<Hyperlink> hyperlinks = new List<Hyperlink>();
        private IList<IgnoredError> ignoredErrors = new List<IgnoredError>();
        private IList<MergedCell> mergedCells = new List<MergedCell>();
        /// <summary>
        /// Position-indexed store: entry i is row number i+1, or null when that row has no data.
        /// The write methods reassign each row's Reference from its index, so inserting or removing
        /// entries renumbers every later row.
        /// </summary>
        private IList<Row> rows = new List<Row>();
        private IList<Column> columns = new List<Column>();
        private IList<SheetView> views = new List<SheetView>();
        private PhoneticProperties phoneticProperties = new PhoneticProperties();
        private IList<CellSmartTagSet> smartTags = new List<CellSmartTagSet>();
        private IList<WebPublishingItem> webPublishingItems = new List<WebPublishingItem>();
        private IList<EmbeddedObject> embeddedObjects = new List<EmbeddedObject>();
        private BackgroundImage backgroundImage;
        /// <summary>
        /// Loaded from the sheet's comments relationship. It is copied by Clone, but the worksheet
        /// XML written here never references it.
        /// </summary>
        private CommentSet commentSet;
        /// <summary>
        /// Load adds at most one pivot table, because it looks up a single relationship of that
        /// type. The list is copied by Clone but is not written by ToString or GetBytes.
        /// </summary>
        private IList<PivotTable> pivotTables= new List<PivotTable>();

        /// <summary>
        /// 1,048,576 is 2^20, the row limit of the spreadsheet format. Load rejects any row whose
        /// reference exceeds it.
        /// </summary>
        private const int MaxRowCount = 1048576;

        /// <summary>
        /// Produces an empty sheet with no package, no rows and default property objects.
        /// </summary>
        public Worksheet() { }

        /// <summary>
        /// Sets only the name. Every other member keeps its field default.
        /// </summary>
        public Worksheet(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Flattens the sheet into one list, row by row and then cell by cell in list order. Null
        /// row placeholders and null cell slots are skipped, so an empty sheet yields an empty
        /// list. GetSharedFormula depends on this order.
        /// </summary>
        public IList<Cell> GetCells()
        {
            IList<Cell> cells = new List<Cell>();

            for (int i = 0; i < rows.Count; i++)
            {
                Row row = rows[i];

                // Null entries are the gap placeholders that Load and the setter indexer add for
                // missing row numbers.
                if (row == null)
                {
                    continue;
                }

                for (int j = 0; j < rows[i].Cells.Count; j++)
                {
                    if (rows[i].Cells[j] != null)
                    {
                        cells.Add(rows[i].Cells[j]);
                    }
                }
            }
            return cells;
        }

        /// <summary>
        /// The package must be stored before Load runs, because Load resolves comment, pivot table,
        /// drawing, table and printer-settings relationships through it. A null package skips only
        /// the comment, pivot-table and printer-settings lookups.
        /// </summary>
        internal Worksheet(byte[] b, Package package)
        {
            this.package = package;
            Load(b);
        }

        /// <summary>
        /// Parses the worksheet XML into the fields. Elements it does not recognise are passed over
        /// by the outer Read loop. Related parts are fetched eagerly, so missing or malformed parts
        /// surface during construction.
        /// </summary>
        private void Load(byte[] b)
        {
            // The current Context is shared: its Worksheet is set to this instance before parsing
            // starts and is not reset here. Its Reader supplies the base URI and the entries
            // dictionary used below.
            Context context = Context.GetCurrent();
            context.Worksheet = this;

            // Related-part lookups all follow the same path: find the relationship, combine the
            // reader URI plus the worksheets path with the relationship target, then fetch the
            // entry bytes. A missing relationship or a null entry simply leaves the field unset.
            if (package != null)
            {
                Relationship property = package.Relationships.GetRelationshipByType(Namespace.Commentscomments);

                if (property != null)
                {
                    string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, property.Target);
                    byte[] commentSetBytes = context.Reader.Entries[uri];

                    if (commentSetBytes != null)
                    {
                        commentSet = new CommentSet(commentSetBytes);
                    }
                }
            }

            // Only one pivot-table relationship is resolved, so a sheet with several pivot tables
            // gets just one here. The resolved URI is also passed to the PivotTable constructor.
            if ( package != null )
            {
                Relationship pivotTableProperty = package.Relationships.GetRelationshipByType(Namespace.PivottableRelationship);

                if ( pivotTableProperty != null )
                {
                    string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, pivotTableProperty.Target);
                    byte[] pivotTableBytes = context.Reader.Entries[uri];

                    if ( pivotTableBytes != null )
                    {
                        PivotTable pivotTable = new PivotTable(pivotTableBytes, uri);
                        pivotTables.Add(pivotTable);
                    }                    
                }
            }

            // The finally block below disposes this stream, even when the row-limit check throws
            // partway through.
            MemoryStream stream = new MemoryStream(b);

            try
            {
                OpenXmlReader reader = new OpenXmlReader(stream, package);

                // Outer pass: each iteration tests the current node against every handler.
                // Handlers that end in continue go straight to the next Read. Container handlers
                // leave the reader on the container's closing node, and the next Read moves past
                // it.
                while (reader.xmlReader.Read())
                {
                    // Only the root worksheet element in the main namespace supplies namespace
                    // declarations. Constants.rAttribute is passed so GetNamespaceDeclarations can
                    // treat that attribute specially.
                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.worksheetTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        nameSpaceUri = Util.GetNamespaceDeclarations(reader.xmlReader, new string[] { Constants.rAttribute });
                    }

                    // An empty sheetData element is not entered, so the sheet ends up with no
                    // rows. Rows are read in document order by the inner loop below.
                    if (reader.xmlReader.IsStartElement() && !reader.xmlReader.IsEmptyElement && reader.xmlReader.LocalName == Constants.sheetDataTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.sheetDataTag;

                        // This is the container pattern repeated below for each list element:
                        // handle matching children as they appear, stop on this container's end
                        // tag (or on the container itself when it is an empty element), and
                        // otherwise advance one node.
                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.rowTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                Row row = new Row(reader);

                                // Guards against a row reference beyond the format limit before
                                // that value is used to size the padding loop. For example, a
                                // reference of 1,048,577 throws InvalidDataException.
                                if (row.Reference > MaxRowCount)
                                {
                                    throw new InvalidDataException("Row index " + row.Reference + " exceeds the maximum number of rows in a worksheet.");
                                }

                                // Pads with nulls so that the row lands at index Reference-1.
                                // Example: with no rows yet and a first row reference of 3,
                                // indexes 0 and 1 become null and the row goes to index 2. Padding
                                // only adds entries, so the index invariant holds when rows arrive
                                // in ascending order.
                                if (rows.Count < row.Reference - 1)
                                {
                                    for (int i = rows.Count; i < row.Reference - 1; i++)
                                    {
                                        rows.Add(null);
                                    }
                                }

                                rows.Add(row);
                            }

                            // Both checks are needed. The EndElement test stops at the closing
                            // sheetData tag, and the IsEmptyElement test stops at a self-closing
                            // container, which never produces an end node.
                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            // One Read per iteration. A row element is handled when the loop
                            // reaches its start, and the Row constructor reads from the same
                            // reader.
                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.dimensionTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // The ref attribute is stored as a string. If the attribute is absent,
                        // GetAttribute returns null, and then no dimension element is written
                        // back.
                        dimension = reader.xmlReader.GetAttribute(Constants.refAttribute);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.autoFilterTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Single-element children like this one are handed to their own
                        // constructor, which reads from the shared reader. The continue skips the
                        // remaining name checks for this node.
                        autoFilter = new AutoFilter(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.dataConsolidateTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        dataConsolidate = new DataConsolidate(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.dataValidationsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        dataValidations = new DataValidations(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.headerFooterTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Stored in the base-class field, which the write methods serialise
                        // through HeaderFooterSettings.IsEmpty.
                        headerFooterSettings = new HeaderFooterSettings(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.conditionalFormattingTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // This element may repeat, and each occurrence is appended, so the list
                        // keeps document order for writing.
                        ConditionalFormatting c = new ConditionalFormatting(reader);
                        conditionalFormattings.Add(c);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.scenariosTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        scenarios = new Scenarios(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sheetPropertiesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Replaces the default instance created at field initialisation, so the
                        // values read from the file determine what the delegating properties later
                        // return.
                        sheetProperties = new SheetProperties(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sortStateTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        sortState = new SortState(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sheetProtectionTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        sheetProtection = new SheetProtection(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sheetCalculationPropertiesTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        string fullCalculateOnLoadString = reader.xmlReader.GetAttribute(Constants.fullCalculateOnLoadAttribute);

                        // An absent or empty attribute leaves the flag at its previous value,
                        // which is false for a newly loaded sheet.
                        if (fullCalculateOnLoadString != null && fullCalculateOnLoadString.Length > 0)
                        {
                            fullCalculateOnLoad = ValueConverter.ParseBoolean(fullCalculateOnLoadString);
                        }
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.cellWatchesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Cell watches are built directly from their r attribute rather than by a
                        // constructor that reads the element.
                        String endTagName = Constants.cellWatchesTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.cellWatchTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                string reference = reader.xmlReader.GetAttribute(Constants.rAttribute);

                                CellWatch cellWatch = new CellWatch();

                                // A missing or empty r attribute leaves the watch's Reference at
                                // whatever CellWatch initialises it to, and the watch is still
                                // added.
                                if (reference != null && reference.Length > 0)
                                {
                                    cellWatch.Reference = reference;
                                }

                                cellWatches.Add(cellWatch);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sheetFormatPropertiesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        sheetFormatProperties = new SheetFormatProperties(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.protectedRangesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.protectedRangesTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.protectedRangeTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                ProtectedRange protectedRange = new ProtectedRange(reader);
                                protectedRanges.Add(protectedRange);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.colBreaksTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Breaks inside the column-breaks container are stored as vertical page
                        // breaks. The row-breaks handler further down uses the same break element
                        // name but fills the horizontal list.
                        String endTagName = Constants.colBreaksTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.breakTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                Break p = new Break(reader);
                                verticalPageBreaks.Add(p);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.controlsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.controlsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.controlTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                EmbeddedControl control = new EmbeddedControl(reader);
                                controls.Add(control);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.customPropertiesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.customPropertiesTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.customPropertyTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                CustomProperty customProperty = new CustomProperty(reader);
                                customProperties.Add(customProperty);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.customSheetViewsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.customSheetViewsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.customSheetViewTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                CustomSheetView customSheetView = new CustomSheetView(reader);
                                customSheetViews.Add(customSheetView);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.pageSetupTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // The page-setup attributes are kept even when the printer-settings part
                        // cannot be reached. Each early continue leaves PrinterSettings unset but
                        // keeps the parsed object.
                        pageSetupSettings = new PageSetupSettings(reader);

                        // There are four exits in order: no relationship id, no package, no
                        // relationship with that id, and no entry bytes. Only when all four
                        // succeed are the printer-settings bytes attached.
                        if (pageSetupSettings.RelationshipID == null)
                        {
                            continue;
                        }

                        if (package == null)
                        {
                            continue;
                        }

                        if (package.Relationships[pageSetupSettings.RelationshipID] == null)
                        {
                            continue;
                        }

                        string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, package.Relationships[pageSetupSettings.RelationshipID].Target);

                        byte[] printerSettingsBytes = context.Reader.Entries[uri];

                        if (printerSettingsBytes == null)
                        {
                            continue;
                        }

                        // The related part's raw bytes are attached as they are; they are not
                        // parsed.
                        pageSetupSettings.PrinterSettings = printerSettingsBytes;
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.printOptionsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        printOptions = new PrintOptions(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.phoneticPropertiesTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        phoneticProperties = new PhoneticProperties(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.backgroundTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        backgroundImage = new BackgroundImage(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.drawingTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // The relationship id is read from the id attribute in the
                        // RelationshipWordprocessingml namespace. The same attribute lookup is
                        // used for legacy drawings, header/footer drawings and table parts.
                        string relationshipId = reader.xmlReader.GetAttribute(Constants.id, Namespace.RelationshipWordprocessingml);

                        if (relationshipId == null)
                        {
                            continue;
                        }

                        // The id found here is looked up in the sheet package's relationships to
                        // find the drawing part's target, and the entry bytes are fetched from the
                        // context reader.
                        string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, package.Relationships[relationshipId].Target);
                        byte[] drawingObjectsBytes = context.Reader.Entries[uri];

                        // The drawing part has its own relationships entry next to it. When that
                        // entry exists it is parsed into a separate Package, so the drawing can
                        // resolve its own targets; otherwise a null package is passed.
                        string relationsUri = Util.GetRelsUri(uri);
                        byte[] drawingObjectsRelationsBytes = context.Reader.Entries[relationsUri];

                        Package drawingsObjectspackage = null;

                        if (drawingObjectsRelationsBytes != null)
                        {
                            drawingsObjectspackage = new Package(drawingObjectsRelationsBytes);
                        }


                        // This stores into the base-class drawingObjects field. A second drawing
                        // element would replace the first.
                        drawingObjects = new DrawingObjects(drawingObjectsBytes, drawingsObjectspackage);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.legacyDrawingTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Follows the same resolution steps as the drawing handler, but the result
                        // goes to vmlDrawingObjects. The write methods emit it only when that
                        // object has at least one source.
                        string relationshipId = reader.xmlReader.GetAttribute(Constants.id, Namespace.RelationshipWordprocessingml);

                        if (relationshipId == null)
                        {
                            continue;
                        }

                        string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, package.Relationships[relationshipId].Target);
                        byte[] vmlDrawingsBytes = context.Reader.Entries[uri];

                        string relationsUri = Util.GetRelsUri(uri);
                        byte[] drawingObjectsRelationsBytes = context.Reader.Entries[relationsUri];

                        Package drawingsObjectspackage = null;

                        if (drawingObjectsRelationsBytes != null)
                        {
                            drawingsObjectspackage = new Package(drawingObjectsRelationsBytes);
                        }

                        vmlDrawingObjects = new VmlDrawingObjects(vmlDrawingsBytes, drawingsObjectspackage);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.legacyDrawingHeaderFooterTag &&
                     reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // The header/footer legacy drawing uses the same steps and fills the
                        // separate vmlDrawingHeaderFooterObjects field.
                        string relationshipId = reader.xmlReader.GetAttribute(Constants.id, Namespace.RelationshipWordprocessingml);

                        if (relationshipId == null)
                        {
                            continue;
                        }

                        string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, package.Relationships[relationshipId].Target);
                        byte[] vmlDrawingsBytes = context.Reader.Entries[uri];

                        string relationsUri = Util.GetRelsUri(uri);
                        byte[] drawingObjectsRelationsBytes = context.Reader.Entries[relationsUri];

                        Package drawingsObjectspackage = null;

                        if (drawingObjectsRelationsBytes != null)
                        {
                            drawingsObjectspackage = new Package(drawingObjectsRelationsBytes);
                        }

                        vmlDrawingHeaderFooterObjects = new VmlDrawingObjects(vmlDrawingsBytes, drawingsObjectspackage);
                        continue;
                    }


                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.tablePartsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.tablePartsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.tablePartTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                string relationshipId = reader.xmlReader.GetAttribute(Constants.id, Namespace.RelationshipWordprocessingml);

                                // A table part without a relationship id is skipped. Each part
                                // that resolves becomes one Table, built from its bytes plus its
                                // own relationships package when that entry exists.
                                if (relationshipId != null)
                                {
                                    string uri = Util.CombineUri(context.Reader.Uri + Constants.worksheetsPath, package.Relationships[relationshipId].Target);
                                    byte[] tableBytes = context.Reader.Entries[uri];

                                    string relationsUri = Util.GetRelsUri(uri);
                                    byte[] tableRelationsBytes = context.Reader.Entries[relationsUri];

                                    Package tablePackage = null;

                                    if (tableRelationsBytes != null)
                                    {
                                        tablePackage = new Package(tableRelationsBytes);
                                    }

                                    // Tables are added in document order. On write they are
                                    // referenced by hash code, not by the ids read here.
                                    Table table = new Table(tableBytes, tablePackage);
                                    tables.Add(table);
                                }
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.mergeCellsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.mergeCellsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.mergeCellTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                // Merged ranges keep only their ref text. A missing ref still adds
                                // a MergedCell with its default Reference.
                                string attribute = reader.xmlReader.GetAttribute(Constants.refAttribute);

                                MergedCell region = new MergedCell();

                                if (attribute != null)
                                {
                                    region.Reference = attribute;
                                }

                                mergedCells.Add(region);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.extensionListTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // ReadOuterXml both captures the subtree and moves the reader past it. The
                        // captured text is re-emitted unchanged on write, so extension content
                        // survives without being interpreted.
                        docString = reader.xmlReader.ReadOuterXml();
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.pageMarginsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Stored in the base-class pageMargins field. Clone and the write methods
                        // check it for null.
                        pageMargins = new PageMargins(reader);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.hyperlinksTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.hyperlinksTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.hyperlinkTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                // The package is passed so the hyperlink can resolve an external
                                // target from its relationship id.
                                Hyperlink hyperlink = new Hyperlink(reader, package);
                                hyperlinks.Add(hyperlink);

                                if (hyperlink.Reference != null && hyperlink.Reference.Length > 0)
                                {
                                    // Linking works only for cells that already exist, which
                                    // relies on the rows having been read earlier in the same
                                    // pass. The string indexer returns null when the row is beyond
                                    // the rows read, and in that case the hyperlink stays only in
                                    // the list.
                                    Cell cell = this[hyperlink.Reference];

                                    if (cell != null)
                                    {
                                        cell.Hyperlink = hyperlink;
                                    }
                                }
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.ignoredErrorsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.ignoredErrorsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.ignoredErrorTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                IgnoredError ignoredError = new IgnoredError(reader);
                                ignoredErrors.Add(ignoredError);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && !reader.xmlReader.IsEmptyElement && reader.xmlReader.LocalName == Constants.cellsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // Column definitions are collected from columnTag children of the
                        // container named by Constants.cellsTag. An empty container is not
                        // entered.
                        String endTagName = Constants.cellsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.columnTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                Column column = new Column(reader);
                                columns.Add(column);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.rowBreaksTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.rowBreaksTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.breakTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                Break b = new Break(reader);
                                horizontalPageBreaks.Add(b);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && !reader.xmlReader.IsEmptyElement && reader.xmlReader.LocalName == Constants.sheetViewsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.sheetViewsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.sheetViewTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                SheetView view = new SheetView(reader);
                                views.Add(view);
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && !reader.xmlReader.IsEmptyElement && reader.xmlReader.LocalName == Constants.smartTagsTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        // The whole container becomes one CellSmartTagSet, so a sheet normally
                        // contributes a single entry here.
                        CellSmartTagSet smartTag = new CellSmartTagSet(reader);
                        smartTags.Add(smartTag);
                        continue;
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.oleObjectsTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.oleObjectsTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.oleObjectTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                EmbeddedObject embeddedObject = new EmbeddedObject(reader);
                                embeddedObjects.Add(embeddedObject);                               
                            }
                            else if (reader.xmlReader.IsStartElement() && reader.xmlReader.NamespaceURI == Namespace.OfficeDocumentPackage &&
                            reader.xmlReader.LocalName == Constants.alternateContentTag)
                            {
                                // Skip already moves past the whole alternate-content subtree. The
                                // continue re-tests the node that follows it without calling the
                                // Read at the bottom of the loop, which would otherwise pass over
                                // that node unexamined.
                                reader.xmlReader.Skip();
                                continue;
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.webPublishingTag &&
                        reader.xmlReader.NamespaceURI == Namespace.Main)
                    {
                        String endTagName = Constants.webPublishingTag;

                        while (true)
                        {
                            if (reader.xmlReader.IsStartElement() && reader.xmlReader.LocalName == Constants.webPublishTag &&
                            reader.xmlReader.NamespaceURI == Namespace.Main)
                            {
                                WebPublishingItem webPublishingItem = new WebPublishingItem(reader);
                                webPublishingItems.Add(webPublishingItem);                               
                            }

                            if (reader.xmlReader.LocalName == endTagName &&
                            reader.xmlReader.NamespaceURI == Namespace.Main &&
                            (reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement
                            || reader.xmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.xmlReader.Read();
                        }
                    }

                    // Top-level alternate-content blocks are discarded entirely, so nothing inside
                    // them reaches the model or the written output.
                    if (reader.xmlReader.IsStartElement() && reader.xmlReader.NamespaceURI == Namespace.OfficeDocumentPackage &&
                        reader.xmlReader.LocalName == Constants.alternateContentTag)
                    {
                        // The start element's depth identifies its matching end element, so nested
                        // elements with the same name are not confused with the block's own
                        // closing tag.
                        int alternateContentDepth = reader.xmlReader.Depth;

                        if (!reader.xmlReader.IsEmptyElement)
                        {
                            // Reads until the end element at the recorded depth. The outer Read
                            // then moves past it. An empty block has no end node and needs no
                            // inner reading.
                            while (reader.xmlReader.Read() &&
                                !(reader.xmlReader.NodeType == System.Xml.XmlNodeType.EndElement && reader.xmlReader.Depth == alternateContentDepth))
                            {
                            }
                        }
                    }
                }
            }
            finally
            {
                // The stream is released whether parsing finishes or throws. The OpenXmlReader
                // built on it is not used after this method returns.
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// Deep copy: each owned object and each list item is cloned through its own Clone, so
        /// editing the copy leaves this sheet unchanged. The package is the one exception, because
        /// it is shared by reference.
        /// </summary>
        public Worksheet Clone()
        {
            Worksheet clone = new Worksheet();
            // Both sheets refer to the same package object. The write methods replace their own
            // sheet's package with a new one, which separates the two sheets after the first
            // write.
            clone.package = package;
            clone.ID = ID;
            clone.Name = Name;
            clone.State = State;
            clone.nameSpaceUri = nameSpaceUri;
            // These three clones are called without a null check. This sheet's
            // headerFooterSettings and both VML drawing objects must therefore be non-null.
            clone.headerFooterSettings = headerFooterSettings.Clone();

            if (this.pageMargins != null)
            {
                clone.pageMargins = this.pageMargins.Clone();
            }

            foreach (PivotTable pivotTable in this.pivotTables)
            {
                clone.pivotTables.Add(pivotTable.Clone());
            }
           
            clone.vmlDrawingObjects = this.vmlDrawingObjects.Clone();
            clone.vmlDrawingHeaderFooterObjects = this.vmlDrawingHeaderFooterObjects.Clone();

            if (drawingObjects != null)
            {
                clone.drawingObjects = drawingObjects.Clone();
            }

            clone.dimension = dimension;


            if (autoFilter != null)
            {
                clone.autoFilter = autoFilter.Clone();
            }

            foreach (CellWatch item in cellWatches)
            {
                clone.cellWatches.Add(item.Clone());
            }

            foreach (Break item in verticalPageBreaks)
            {
                clone.verticalPageBreaks.Add(item.Clone());
            }

            foreach (ConditionalFormatting item in conditionalFormattings)
            {
                clone.conditionalFormattings.Add(item.Clone());
            }

            foreach (EmbeddedControl item in controls)
            {
                clone.controls.Add(item.Clone());
            }

            foreach (CustomProperty item in customProperties)
            {
                clone.customProperties.Add(item.Clone());
            }

            foreach (CustomSheetView item in customSheetViews)
            {
                clone.customSheetViews.Add(item.Clone());
            }

            if (dataConsolidate != null)
            {
                clone.dataConsolidate = dataConsolidate.Clone();
            }

            if (dataValidations != null)
            {
                clone.dataValidations = dataValidations.Clone();
            }

            foreach (Hyperlink item in hyperlinks)
            {
                clone.hyperlinks.Add(item.Clone());
            }

            foreach (IgnoredError item in ignoredErrors)
            {
                clone.ignoredErrors.Add(item.Clone());
            }

            foreach (MergedCell item in mergedCells)
            {
                clone.mergedCells.Add(item.Clone());
            }

            // Strings are immutable, so copying the reference is enough for the raw extension XML.
            clone.docString = docString;

            if (pageSetupSettings != null)
            {
                clone.pageSetupSettings = pageSetupSettings.Clone();
            }

            if (printOptions != null)
            {
                clone.printOptions = printOptions.Clone();
            }

            foreach (Break item in horizontalPageBreaks)
            {
                clone.horizontalPageBreaks.Add(item.Clone());
            }

            foreach (ProtectedRange item in protectedRanges)
            {
                clone.protectedRanges.Add(item.Clone());
            }

            if (scenarios != null)
            {
                clone.scenarios = scenarios.Clone();
            }

            clone.fullCalculateOnLoad = fullCalculateOnLoad;
            clone.sheetFormatProperties = sheetFormatProperties.Clone();
            clone.sheetProperties = sheetProperties.Clone();

            if (sheetProtection != null)
            {
                clone.sheetProtection = sheetProtection.Clone();
            }

            if (sortState != null)
            {
                clone.sortState = sortState.Clone();
            }

            foreach (Table item in tables)
            {
                clone.tables.Add(item.Clone());
            }

            if (commentSet != null)
            {
                clone.commentSet = commentSet.Clone();
            }

            // Null placeholders are copied as null, so every row in the clone keeps the same index
            // and therefore the same row number.
            foreach (Row row in this.rows)
            {
                if (row != null)
                {
                    clone.rows.Add(row.Clone());
                }
                else
                {
                    clone.rows.Add(null);
                }
            }

            foreach (Column item in columns)
            {
                clone.columns.Add(item.Clone());
            }

            foreach (SheetView item in views)
            {
                clone.views.Add(item.Clone());
            }

            clone.phoneticProperties = phoneticProperties.Clone();

            foreach (CellSmartTagSet item in smartTags)
            {
                clone.smartTags.Add(item.Clone());
            }

            foreach (WebPublishingItem item in webPublishingItems)
            {
                clone.webPublishingItems.Add(item.Clone());
            }

            foreach (EmbeddedObject item in embeddedObjects)
            {
                clone.embeddedObjects.Add(item.Clone());
            }

            if (backgroundImage != null)
            {
                clone.backgroundImage = backgroundImage.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets base-class code copy a sheet polymorphically while returning the Worksheet-specific
        /// deep copy.
        /// </summary>
        internal override Sheet Clone0()
        {
            return this.Clone();
        }

        /// <summary>
        /// Builds the worksheet XML as a string, with child elements in a fixed order. It starts by
        /// replacing the package with a new one, then fills it with the external hyperlink
        /// relationships created during this call, so the package afterwards reflects only the
        /// latest write.
        /// </summary>
        public override String ToString()
        {
            package = new Package();

            // 16384 is only the builder's starting capacity. The builder grows as needed, so large
            // sheets are handled.
            StringBuilder b = new StringBuilder(16384);

            b.Append(Constants.headerXml);

            // The root start tag carries the namespace declarations that were captured on load.
            // For a sheet built in code this adds nothing.
            b.Append(Constants.worksheetTagStart + nameSpaceUri + Constants.gt);

            // This serialise-then-test pattern repeats for the always-present property objects.
            // The text is produced first, and the static IsEmpty check decides whether it carries
            // anything worth writing.
            string sheetPropertiesString = sheetProperties.ToString();

            if (!SheetProperties.IsEmpty(sheetPropertiesString))
            {
                b.Append(sheetPropertiesString);
            }

            if (dimension != null)
            {
                b.Append(Constants.dimensionStart + Util.ToXmlAttribute(dimension) + Constants.slashAndGt);
            }

            if (views != null && views.Count > 0)
            {
                b.Append(Constants.sheetViewsTagStart);
                for (int i = 0; i < views.Count; i++)
                {
                    b.Append(views[i].ToString());
                }
                b.Append(Constants.sheetViewsTagEnd);
            }

            string sheetFormatPropertiesString = sheetFormatProperties.ToString();

            if (!SheetFormatProperties.IsEmpty(sheetFormatPropertiesString))
            {
                b.Append(sheetFormatPropertiesString);
            }

            if (columns != null && columns.Count > 0)
            {
                b.Append(Constants.colsTagStart);
                for (int i = 0; i < columns.Count; i++)
                {
                    b.Append(columns[i].ToString());
                }
                b.Append(Constants.colsTagEnd);
            }

            // The sheetData element is always written, even with no rows.
            b.Append(Constants.sheetDataTagStart);

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    // Each row's reference is rewritten from its position, so row numbers in the
                    // output always follow list order. Example: a row at index 4 is written as row
                    // 5, whatever its Reference was before.
                    rows[i].Reference = i + 1;
                    b.Append(rows[i].ToString());

                    for (int j = 0; j < rows[i].Cells.Count; j++)
                    {
                        if (rows[i].Cells[j] != null)
                        {
                            // A hyperlink attached directly to a cell reaches the hyperlinks list
                            // here, before that list is written further down.
                            if (rows[i].Cells[j].Hyperlink != null)
                            {
                                // The Contains check stops a second write from adding the same
                                // hyperlink again. A newly added hyperlink takes the cell's
                                // reference, so it points at the cell it was attached to.
                                if (!hyperlinks.Contains(rows[i].Cells[j].Hyperlink))
                                {
                                    rows[i].Cells[j].Hyperlink.Reference = rows[i].Cells[j].Reference;
                                    hyperlinks.Add(rows[i].Cells[j].Hyperlink);
                                }
                            }
                        }
                    }
                }
            }

            b.Append(Constants.sheetDataTagEnd);

            if (fullCalculateOnLoad)
            {
                // The element is a fixed constant, so only the fact that the flag is true is
                // written.
                b.Append(Constants.sheetCalculationPropertiesElement);
            }

            if (sheetProtection != null)
            {
                b.Append(sheetProtection.ToString());
            }

            if (protectedRanges.Count > 0)
            {
                b.Append(Constants.protectedRangesStart);

                for (int i = 0; i < protectedRanges.Count; i++)
                {
                    b.Append(protectedRanges[i].ToString());
                }

                b.Append(Constants.protectedRangesEnd);
            }

            if (scenarios != null)
            {
                b.Append(scenarios.ToString());
            }

            if (autoFilter != null)
            {
                b.Append(autoFilter.ToString());
            }

            if (sortState != null)
            {
                b.Append(sortState.ToString());
            }

            if (dataConsolidate != null)
            {
                b.Append(dataConsolidate.ToString());
            }

            if (customSheetViews.Count > 0)
            {
                b.Append(Constants.customSheetViewsStart);
                for (int i = 0; i < customSheetViews.Count; i++)
                {
                    b.Append(customSheetViews[i].ToString());
                }

                b.Append(Constants.customSheetViewsEnd);
            }

            if (mergedCells.Count > 0)
            {
                // The merge-cells count attribute is the list size. Example: three merged ranges
                // produce a count of 3 followed by three entries.
                b.Append(Constants.mergeCellsTagStart + mergedCells.Count + Constants.quoteAndGt);
                for (int i = 0; i < mergedCells.Count; i++)
                {
                    b.Append(mergedCells[i].ToString());
                }

                b.Append(Constants.mergeCellsTagEnd);
            }

            string phoneticPropertiesString = phoneticProperties.ToString();

            if (!PhoneticProperties.IsEmpty(phoneticPropertiesString))
            {
                b.Append(phoneticPropertiesString);
            }

            for (int i = 0; i < conditionalFormattings.Count; i++)
            {
                b.Append(conditionalFormattings[i].ToString());
            }

            if (dataValidations != null)
            {
                b.Append(dataValidations.ToString());
            }

            // This runs after the row loop, so hyperlinks set only on cells are already included.
            if (hyperlinks.Count > 0)
            {
                b.Append(Constants.hyperlinksTagStart);
                for (int i = 0; i < hyperlinks.Count; i++)
                {
                    if (hyperlinks[i] != null)
                    {
                        if (hyperlinks[i].Location != null)
                        {
                            // Only external hyperlinks with a non-null Location receive a
                            // relationship. Its target is the Location, with the external target
                            // mode, and the returned id is stored on the hyperlink before it is
                            // serialised so that its output can refer to it.
                            if (hyperlinks[i].IsExternal)
                            {
                                Relationship relationship = new Relationship(Constants.ooxmlHyperlinkType, hyperlinks[i].Location, Constants.externalTargetMode);
                                string relationshipId = package.Relationships.Add(relationship);
                                hyperlinks[i].relationshipId = relationshipId;
                            }
                        }
                    }

                    // This line sits outside the null check, so every list entry is serialised,
                    // including entries that got no relationship.
                    b.Append(hyperlinks[i].ToString());
                }

                b.Append(Constants.hyperlinksTagEnd);
            }

            if (printOptions != null)
            {
                b.Append(printOptions.ToString());
            }

            if (pageMargins != null)
            {
                b.Append(pageMargins.ToString());
            }

            string pageSetupSettingsString = pageSetupSettings.ToString();

            if (!PageSetupSettings.IsEmpty(pageSetupSettingsString))
            {
                b.Append(pageSetupSettingsString);
            }

            string headerFooterSettingsString = headerFooterSettings.ToString();

            if (!HeaderFooterSettings.IsEmpty(headerFooterSettingsString))
            {
                b.Append(headerFooterSettingsString);
            }

            // The start tag carries two numbers: the total number of breaks and the number flagged
            // manual. Example: three breaks of which two are manual write 3 and then 2.
            if (horizontalPageBreaks.Count > 0)
            {
                int count = 0;

                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    if (horizontalPageBreaks[i].IsManual)
                    {
                        count++;
                    }
                }

                b.Append(Constants.rowBreakStart + horizontalPageBreaks.Count + Constants.countAttribute + count + Constants.quoteAndGt);

                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    b.Append(horizontalPageBreaks[i].ToString());
                }

                b.Append(Constants.rowBreakEnd);
            }

            if (verticalPageBreaks.Count > 0)
            {
                int count = 0;

                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    if (verticalPageBreaks[i].IsManual)
                    {
                        count++;
                    }
                }

                b.Append(Constants.columnBreakStart + verticalPageBreaks.Count + Constants.countAttribute + count + Constants.quoteAndGt);

                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    b.Append(verticalPageBreaks[i].ToString());
                }

                b.Append(Constants.columnBreakEnd);
            }

            if (customProperties.Count > 0)
            {
                b.Append(Constants.customPropertiesStart);

                for (int i = 0; i < customProperties.Count; i++)
                {
                    b.Append(customProperties[i].ToString());
                }

                b.Append(Constants.customPropertiesEnd);
            }

            if (cellWatches.Count > 0)
            {
                b.Append(Constants.cellWatchesStart);

                for (int i = 0; i < cellWatches.Count; i++)
                {
                    b.Append(cellWatches[i].ToString());
                }

                b.Append(Constants.cellWatchesEnd);
            }

            if (ignoredErrors.Count > 0)
            {
                b.Append(Constants.ignoredErrorsStart);

                for (int i = 0; i < ignoredErrors.Count; i++)
                {
                    b.Append(ignoredErrors[i].ToString());
                }

                b.Append(Constants.ignoredErrorseEnd);
            }

            if (smartTags.Count > 0)
            {
                b.Append(Constants.smartTagsStart);

                for (int i = 0; i < smartTags.Count; i++)
                {
                    b.Append(smartTags[i].ToString());
                }

                b.Append(Constants.smartTagsEnd);
            }

            if (drawingObjects != null)
            {
                // The drawing's relationship id is written as the drawing object's hash code. It
                // is not an id from the package created at the top of this method.
                b.Append(Constants.drawingStart + drawingObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            // The legacy drawing is written only when the VML object has at least one source. The
            // object is dereferenced without a null check, so it must be non-null.
            if (vmlDrawingObjects.Sources.Count > 0)
            {
                b.Append(Constants.legacyDrawingStart + vmlDrawingObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            if (vmlDrawingHeaderFooterObjects.Sources.Count > 0)
            {
                b.Append(Constants.legacyDrawingHeaderFooterStart + vmlDrawingHeaderFooterObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            if (backgroundImage != null)
            {
                b.Append(backgroundImage.ToString());
            }

            if (embeddedObjects.Count > 0)
            {
                b.Append(Constants.oleObjectsStart);

                for (int i = 0; i < embeddedObjects.Count; i++)
                {
                    b.Append(embeddedObjects[i].ToString());
                }

                b.Append(Constants.oleObjectsEnd);
            }

            if (controls.Count > 0)
            {
                b.Append(Constants.controlsStart);

                for (int i = 0; i < controls.Count; i++)
                {
                    b.Append(controls[i].ToString());
                }

                b.Append(Constants.controlsEnd);
            }

            if (webPublishingItems.Count > 0)
            {
                b.Append(Constants.webPublishingStart + webPublishingItems.Count + Constants.quoteAndGt);

                for (int i = 0; i < webPublishingItems.Count; i++)
                {
                    b.Append(webPublishingItems[i].ToString());
                }

                b.Append(Constants.webPublishingEnd);
            }

            if (tables.Count > 0)
            {
                b.Append(Constants.tablePartsStart + tables.Count + Constants.quoteAndGt);

                for (int i = 0; i < tables.Count; i++)
                {
                    // Each table is referenced by its hash code, in list order, after a count
                    // attribute equal to the number of tables.
                    b.Append(Constants.tablePartStart + tables[i].GetHashCode() + Constants.quoteSlashAndGt);
                }

                b.Append(Constants.tablePartsEnd);
            }

            // Both checks are needed: null means no extension list was loaded, and an empty string
            // adds nothing.
            if (docString != null)
            {
                if (docString.Length > 0)
                {
                    b.Append(docString);
                }
            }

            b.Append(Constants.worksheetTagEnd);

            return b.ToString();
        }

        /// <summary>
        /// Produces the same XML as ToString, encoded as UTF-8 bytes without a byte-order mark. It
        /// makes the same state changes: a new package, external hyperlink relationships added to
        /// it, and cell hyperlinks appended to the list.
        /// </summary>
        public byte[] GetBytes()
        {
            package = new Package();

            // The initial capacity is an estimate of 128 bytes per row entry and grows as needed.
            // Example: 1,000 rows start with a 128,000-byte buffer, and an empty sheet starts at
            // zero.
            MemoryStream stream = new MemoryStream(rows.Count * 128);

            // Each piece goes through AppendBytes, which skips null or empty text, so optional
            // strings need no separate checks.
            AppendBytes(stream, Constants.headerXml);

            AppendBytes(stream, Constants.worksheetTagStart + nameSpaceUri + Constants.gt);

            string sheetPropertiesString = sheetProperties.ToString();

            if (!SheetProperties.IsEmpty(sheetPropertiesString))
            {
                AppendBytes(stream, sheetPropertiesString);
            }


            if (dimension != null)
            {
                AppendBytes(stream, Constants.dimensionStart + Util.ToXmlAttribute(dimension) + Constants.slashAndGt);
            }

            if (views != null && views.Count > 0)
            {
                AppendBytes(stream, Constants.sheetViewsTagStart);
                for (int i = 0; i < views.Count; i++)
                {
                    AppendBytes(stream, views[i].ToString());
                }

                AppendBytes(stream, Constants.sheetViewsTagEnd);
            }

            string sheetFormatPropertiesString = sheetFormatProperties.ToString();

            if (!SheetFormatProperties.IsEmpty(sheetFormatPropertiesString))
            {
                AppendBytes(stream, sheetFormatPropertiesString);
            }

            if (columns != null && columns.Count > 0)
            {
                AppendBytes(stream, Constants.colsTagStart);
                for (int i = 0; i < columns.Count; i++)
                {
                    AppendBytes(stream, columns[i].ToString());
                }

                AppendBytes(stream, Constants.colsTagEnd);
            }

            AppendBytes(stream, Constants.sheetDataTagStart);

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    // As in ToString, row references are renumbered from their list positions
                    // before each row is written.
                    rows[i].Reference = i + 1;
                    AppendBytes(stream, rows[i].ToString());

                    for (int j = 0; j < rows[i].Cells.Count; j++)
                    {
                        if (rows[i].Cells[j] != null)
                        {
                            if (rows[i].Cells[j].Hyperlink != null)
                            {
                                // This is the same hyperlink collection as in ToString. Calling
                                // both methods still adds each hyperlink to the list only once,
                                // because of the Contains check.
                                if (!hyperlinks.Contains(rows[i].Cells[j].Hyperlink))
                                {
                                    rows[i].Cells[j].Hyperlink.Reference = rows[i].Cells[j].Reference;
                                    hyperlinks.Add(rows[i].Cells[j].Hyperlink);
                                }
                            }
                        }
                    }
                }
            }

            AppendBytes(stream, Constants.sheetDataTagEnd);

            if (fullCalculateOnLoad)
            {
                AppendBytes(stream, Constants.sheetCalculationPropertiesElement);
            }

            if (sheetProtection != null)
            {
                AppendBytes(stream, sheetProtection.ToString());
            }


            if (protectedRanges.Count > 0)
            {
                AppendBytes(stream, Constants.protectedRangesStart);

                for (int i = 0; i < protectedRanges.Count; i++)
                {
                    AppendBytes(stream, protectedRanges[i].ToString());
                }

                AppendBytes(stream, Constants.protectedRangesEnd);
            }

            if (scenarios != null)
            {
                AppendBytes(stream, scenarios.ToString());
            }

            if (autoFilter != null)
            {
                AppendBytes(stream, autoFilter.ToString());
            }

            if (sortState != null)
            {
                AppendBytes(stream, sortState.ToString());
            }

            if (dataConsolidate != null)
            {
                AppendBytes(stream, dataConsolidate.ToString());
            }

            if (customSheetViews.Count > 0)
            {
                AppendBytes(stream, Constants.customSheetViewsStart);

                for (int i = 0; i < customSheetViews.Count; i++)
                {
                    AppendBytes(stream, customSheetViews[i].ToString());
                }

                AppendBytes(stream, Constants.customSheetViewsEnd);
            }

            if (mergedCells.Count > 0)
            {
                AppendBytes(stream, Constants.mergeCellsTagStart + mergedCells.Count + Constants.quoteAndGt);
                for (int i = 0; i < mergedCells.Count; i++)
                {
                    AppendBytes(stream, mergedCells[i].ToString());
                }

                AppendBytes(stream, Constants.mergeCellsTagEnd);
            }

            string phoneticPropertiesString = phoneticProperties.ToString();

            if (!PhoneticProperties.IsEmpty(phoneticPropertiesString))
            {
                AppendBytes(stream, phoneticPropertiesString);
            }

            for (int i = 0; i < conditionalFormattings.Count; i++)
            {
                AppendBytes(stream, conditionalFormattings[i].ToString());
            }

            if (dataValidations != null)
            {
                AppendBytes(stream, dataValidations.ToString());
            }

            if (hyperlinks.Count > 0)
            {
                AppendBytes(stream, Constants.hyperlinksTagStart);
                for (int i = 0; i < hyperlinks.Count; i++)
                {
                    if (hyperlinks[i] != null)
                    {
                        if (hyperlinks[i].Location != null)
                        {
                            if (hyperlinks[i].IsExternal)
                            {
                                Relationship relationship = new Relationship(Constants.ooxmlHyperlinkType, hyperlinks[i].Location, Constants.externalTargetMode);
                                // The relationship goes into this call's new package. Each
                                // hyperlink's relationshipId is overwritten with the id from the
                                // latest call.
                                string relationshipId = package.Relationships.Add(relationship);
                                hyperlinks[i].relationshipId = relationshipId;
                            }
                        }
                    }

                    AppendBytes(stream, hyperlinks[i].ToString());
                }

                AppendBytes(stream, Constants.hyperlinksTagEnd);
            }

            if (printOptions != null)
            {
                AppendBytes(stream, printOptions.ToString());
            }

            if (pageMargins != null)
            {
                AppendBytes(stream, pageMargins.ToString());
            }

            string pageSetupSettingsString = pageSetupSettings.ToString();

            if (!PageSetupSettings.IsEmpty(pageSetupSettingsString))
            {
                AppendBytes(stream, pageSetupSettingsString);
            }

            string headerFooterSettingsString = headerFooterSettings.ToString();

            if (!HeaderFooterSettings.IsEmpty(headerFooterSettingsString))
            {
                AppendBytes(stream, headerFooterSettingsString);
            }

            if (horizontalPageBreaks.Count > 0)
            {
                int count = 0;

                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    if (horizontalPageBreaks[i].IsManual)
                    {
                        count++;
                    }
                }

                // This writes the same total and manual break counts as the string path does.
                AppendBytes(stream, Constants.rowBreakStart + horizontalPageBreaks.Count + Constants.countAttribute + count + Constants.quoteAndGt);

                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    AppendBytes(stream, horizontalPageBreaks[i].ToString());
                }

                AppendBytes(stream, Constants.rowBreakEnd);
            }

            if (verticalPageBreaks.Count > 0)
            {
                int count = 0;

                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    if (verticalPageBreaks[i].IsManual)
                    {
                        count++;
                    }
                }

                AppendBytes(stream, Constants.columnBreakStart + verticalPageBreaks.Count + Constants.countAttribute + count + Constants.quoteAndGt);

                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    AppendBytes(stream, verticalPageBreaks[i].ToString());
                }

                AppendBytes(stream, Constants.columnBreakEnd);
            }

            if (customProperties.Count > 0)
            {
                AppendBytes(stream, Constants.customPropertiesStart);

                for (int i = 0; i < customProperties.Count; i++)
                {
                    AppendBytes(stream, customProperties[i].ToString());
                }

                AppendBytes(stream, Constants.customPropertiesEnd);
            }

            if (cellWatches.Count > 0)
            {
                AppendBytes(stream, Constants.cellWatchesStart);

                for (int i = 0; i < cellWatches.Count; i++)
                {
                    AppendBytes(stream, cellWatches[i].ToString());
                }

                AppendBytes(stream, Constants.cellWatchesEnd);
            }

            if (ignoredErrors.Count > 0)
            {
                AppendBytes(stream, Constants.ignoredErrorsStart);

                for (int i = 0; i < ignoredErrors.Count; i++)
                {
                    AppendBytes(stream, ignoredErrors[i].ToString());
                }

                AppendBytes(stream, Constants.ignoredErrorseEnd);
            }

            if (smartTags.Count > 0)
            {
                AppendBytes(stream, Constants.smartTagsStart);

                for (int i = 0; i < smartTags.Count; i++)
                {
                    AppendBytes(stream, smartTags[i].ToString());
                }

                AppendBytes(stream, Constants.smartTagsEnd);
            }

            if (drawingObjects != null)
            {
                // As in ToString, drawing and table references use object hash codes as their ids.
                AppendBytes(stream, Constants.drawingStart + drawingObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            if (vmlDrawingObjects.Sources.Count > 0)
            {
                AppendBytes(stream, Constants.legacyDrawingStart + vmlDrawingObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            if (vmlDrawingHeaderFooterObjects.Sources.Count > 0)
            {
                AppendBytes(stream, Constants.legacyDrawingHeaderFooterStart + vmlDrawingHeaderFooterObjects.GetHashCode() + Constants.quoteSlashAndGt);
            }

            if (backgroundImage != null)
            {
                AppendBytes(stream, backgroundImage.ToString());
            }

            if (embeddedObjects.Count > 0)
            {
                AppendBytes(stream, Constants.oleObjectsStart);

                for (int i = 0; i < embeddedObjects.Count; i++)
                {
                    AppendBytes(stream, embeddedObjects[i].ToString());
                }

                AppendBytes(stream, Constants.oleObjectsEnd);
            }

            if (controls.Count > 0)
            {
                AppendBytes(stream, Constants.controlsStart);

                for (int i = 0; i < controls.Count; i++)
                {
                    AppendBytes(stream, controls[i].ToString());
                }

                AppendBytes(stream, Constants.controlsEnd);
            }

            if (webPublishingItems.Count > 0)
            {
                AppendBytes(stream, Constants.webPublishingStart + webPublishingItems.Count + Constants.quoteAndGt);

                for (int i = 0; i < webPublishingItems.Count; i++)
                {
                    AppendBytes(stream, webPublishingItems[i].ToString());
                }

                AppendBytes(stream, Constants.webPublishingEnd);
            }

            if (tables.Count > 0)
            {
                AppendBytes(stream, Constants.tablePartsStart + tables.Count + Constants.quoteAndGt);

                for (int i = 0; i < tables.Count; i++)
                {
                    AppendBytes(stream, Constants.tablePartStart + tables[i].GetHashCode() + Constants.quoteSlashAndGt);
                }

                AppendBytes(stream, Constants.tablePartsEnd);
            }

            if (docString != null)
            {
                if (docString.Length > 0)
                {
                    AppendBytes(stream, docString);
                }
            }

            AppendBytes(stream, Constants.worksheetTagEnd);


            // ToArray copies only the written length, not the whole buffer capacity.
            return stream.ToArray();
        }

        /// <summary>
        /// Encodes each piece with UTF8.GetBytes, which emits no byte-order mark, so pieces can be
        /// joined without stray marker bytes. Null and empty text are skipped.
        /// </summary>
        private void AppendBytes(MemoryStream stream, string text)
        {
            if (text != null && text.Length > 0)
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Column and row are 1-based. The getter only reads and never grows the sheet. The setter
        /// creates whatever placeholder rows and Row objects are needed before storing the cell.
        /// </summary>
        public Cell this[int column, int row]
        {
            get
            {
                int rowsCount = rows.Count;

                // This loop returns on its first pass, so it acts as a bounds check. A row past
                // the last stored row yields null instead of throwing.
                while (rowsCount < row)
                {
                    return null;
                }

                if (rows[row - 1] != null)
                {
                    // Both numbers move to zero-based indexes. Example: column 2, row 3 reads
                    // rows[2][1]. A null placeholder row yields null.
                    return rows[row - 1][column - 1];
                }

                return null;
            }
            set
            {
                int currentSize = rows.Count;

                // Grows the list with null placeholders until it is long enough to hold the row.
                // Example: with 2 rows stored and row 5 requested, indexes 2, 3 and 4 are added as
                // null.
                while (currentSize < row)
                {
                    currentSize = rows.Count;
                    while (rows.Count < row)
                    {
                        rows.Add(null);
                    }
                }

                // A placeholder or newly added slot becomes an empty Row before the cell is
                // stored, so the row only comes into existence when a cell is set.
                if (rows[row - 1] == null)
                {
                    rows[row - 1] = new Row();
                }

                rows[row - 1][column - 1] = value;
            }
        }

        /// <summary>
        /// Converts a column given as a string, together with a row number, through CellPosition,
        /// then delegates to the numeric indexer. Reads and writes therefore follow the same growth
        /// and null rules.
        /// </summary>
        public Cell this[string column, int row]
        {
            get
            {
                CellPosition position = new CellPosition(column, row);
                return this[position.Column, position.Row];
            }
            set
            {
                CellPosition position = new CellPosition(column, row);
                this[position.Column, position.Row] = value;
            }
        }

        /// <summary>
        /// Parses the reference text through CellReference and uses only its first position, so any
        /// further positions in a range reference are ignored by both get and set.
        /// </summary>
        public Cell this[string reference]
        {
            get
            {
                CellReference cellReference = new CellReference(reference);
                CellPosition position = cellReference.Positions[0];
                return this[position.Column, position.Row];
            }
            set
            {
                CellReference cellReference = new CellReference(reference);
                CellPosition position = cellReference.Positions[0];
                this[position.Column, position.Row] = value;
            }
        }

        /// <summary>
        /// Returns one entry per position in the reference, in order, including null for each
        /// missing cell. The list length therefore always equals Positions.Length. A null reference
        /// yields an empty list.
        /// </summary>
        public IList<Cell> this[CellReference reference]
        {
            get
            {
                if (reference == null)
                {
                    return new List<Cell>();
                }

                IList<Cell> cells = new List<Cell>();

                for (int i = 0; i < reference.Positions.Length; i++)
                {
                    // Each position goes through the numeric getter, so positions beyond the
                    // stored rows produce null instead of an exception.
                    Cell cell = this[reference.Positions[i].Column, reference.Positions[i].Row];
                    cells.Add(cell);
                }

                return cells;
            }
        }

        public IList<CellSmartTagSet> SmartTags
        {
            get
            {
                return smartTags;
            }
        }

        public PhoneticProperties PhoneticProperties
        {
            get
            {
                return phoneticProperties;
            }
        }

        /// <summary>
        /// Returns the live list. Because the write methods renumber rows from their index,
        /// inserting or removing an entry shifts the row numbers of every later row, and null
        /// entries keep a row number unused.
        /// </summary>
        public IList<Row> Rows
        {
            get
            {
                return rows;
            }
        }

        public IList<Column> Columns
        {
            get
            {
                return columns;
            }
        }

        public IList<Table> Tables
        {
            get
            {
                return tables;
            }
        }

        public IList<SheetView> Views
        {
            get
            {
                return views;
            }
        }

        public IList<CellWatch> CellWatches
        {
            get
            {
                return cellWatches;
            }
        }

        public IList<Break> VerticalPageBreaks
        {
            get
            {
                return verticalPageBreaks;
            }
        }

        public IList<EmbeddedControl> Controls
        {
            get
            {
                return controls;
            }
        }

        public IList<CustomProperty> CustomProperties
        {
            get
            {
                return customProperties;
            }
        }

        public IList<ProtectedRange> ProtectedRanges
        {
            get
            {
                return protectedRanges;
            }
        }

        public IList<CustomSheetView> CustomSheetViews
        {
            get
            {
                return customSheetViews;
            }
        }

        /// <summary>
        /// Returns the live list. The write methods may append hyperlinks from cells to it and set
        /// relationship ids on external entries.
        /// </summary>
        public IList<Hyperlink> Hyperlinks
        {
            get
            {
                return hyperlinks;
            }
        }

        public IList<IgnoredError> IgnoredErrors
        {
            get
            {
                return ignoredErrors;
            }
        }

        public IList<MergedCell> MergedCells
        {
            get
            {
                return mergedCells;
            }
        }

        public IList<EmbeddedObject> EmbeddedObjects
        {
            get
            {
                return embeddedObjects;
            }
        }

        public IList<WebPublishingItem> WebPublishingItems
        {
            get
            {
                return webPublishingItems;
            }
        }

        public BackgroundImage BackgroundImage
        {
            get
            {
                return backgroundImage;
            }
            set
            {
                backgroundImage = value;
            }
        }

        /// <summary>
        /// Replacing this affects Clone only. The worksheet XML written by this class does not
        /// include it.
        /// </summary>
        public CommentSet CommentSet
        {
            get
            {
                return commentSet;
            }
            set
            {
                commentSet = value;
            }
        }

        /// <summary>
        /// Set the raw ref text exactly as it should appear. No check is made against the rows
        /// actually stored.
        /// </summary>
        public string Dimension
        {
            get
            {
                return dimension;
            }
            set
            {
                dimension = value;
            }
        }


        public AutoFilter AutoFilter
        {
            get
            {
                return autoFilter;
            }
            set
            {
                autoFilter = value;
            }
        }


        public DataConsolidate DataConsolidate
        {
            get
            {
                return dataConsolidate;
            }
            set
            {
                dataConsolidate = value;
            }
        }


        public DataValidations DataValidations
        {
            get
            {
                return dataValidations;
            }
            set
            {
                dataValidations = value;
            }
        }

        public IList<ConditionalFormatting> ConditionalFormattings
        {
            get
            {
                return conditionalFormattings;
            }
        }

        /// <summary>
        /// There is no setter. Callers change the object in place, and it is written only when its
        /// text is not empty by PageSetupSettings.IsEmpty.
        /// </summary>
        public PageSetupSettings PageSetupSettings
        {
            get
            {
                return pageSetupSettings;
            }
        }

        public PrintOptions PrintOptions
        {
            get
            {
                return printOptions;
            }
            set
            {
                printOptions = value;
            }
        }

        public Scenarios Scenarios
        {
            get
            {
                return scenarios;
            }
            set
            {
                scenarios = value;
            }
        }

        public SheetProtection SheetProtection
        {
            get
            {
                return sheetProtection;
            }
            set
            {
                sheetProtection = value;
            }
        }

        /// <summary>
        /// Setting true adds the fixed calculation-properties element on write, and false omits it.
        /// </summary>
        public bool FullCalculateOnLoad
        {
            get
            {
                return fullCalculateOnLoad;
            }
            set
            {
                fullCalculateOnLoad = value;
            }
        }

        /// <summary>
        /// Live list of the breaks written inside the row-breaks container. Its manual entries are
        /// counted separately on write.
        /// </summary>
        public IList<Break> HorizontalPageBreaks
        {
            get
            {
                return horizontalPageBreaks;
            }
        }

        /// <summary>
        /// Live list of loaded or added pivot tables. They are deep-copied by Clone but not written
        /// by ToString or GetBytes.
        /// </summary>
        public IList<PivotTable> PivotTables
        {
            get
            {
                return pivotTables;
            }
        }

        /// <summary>
        /// This and the following sheet-format properties read and write the sheetFormatProperties
        /// instance directly. After a load that instance is the one parsed from the file, and its
        /// text is written only when SheetFormatProperties.IsEmpty allows it.
        /// </summary>
        public int BaseColumnWidth
        {
            get
            {
                return sheetFormatProperties.BaseColumnWidth;
            }
            set
            {
                sheetFormatProperties.BaseColumnWidth = value;
            }
        }

        public int CustomHeight
        {
            get
            {
                return sheetFormatProperties.CustomHeight;
            }
            set
            {
                sheetFormatProperties.CustomHeight = value;
            }
        }

        public double DefaultColumnWidth
        {
            get
            {
                return sheetFormatProperties.DefaultColumnWidth;
            }
            set
            {
                sheetFormatProperties.DefaultColumnWidth = value;
            }
        }

        public double DefaultRowHeight
        {
            get
            {
                return sheetFormatProperties.DefaultRowHeight;
            }
            set
            {
                sheetFormatProperties.DefaultRowHeight = value;
            }
        }

        public int OutlineLevelColumn
        {
            get
            {
                return sheetFormatProperties.OutlineLevelColumn;
            }
            set
            {
                sheetFormatProperties.OutlineLevelColumn = value;
            }
        }

        public int OutlineLevelRow
        {
            get
            {
                return sheetFormatProperties.OutlineLevelRow;
            }
            set
            {
                sheetFormatProperties.OutlineLevelRow = value;
            }
        }

        public bool HasThickBottomBorder
        {
            get
            {
                return sheetFormatProperties.HasThickBottomBorder;
            }
            set
            {
                sheetFormatProperties.HasThickBottomBorder = value;
            }
        }

        public bool HasThickTopBorder
        {
            get
            {
                return sheetFormatProperties.HasThickTopBorder;
            }
            set
            {
                sheetFormatProperties.HasThickTopBorder = value;
            }
        }

        public bool HiddenByDefault
        {
            get
            {
                return sheetFormatProperties.HiddenByDefault;
            }
            set
            {
                sheetFormatProperties.HiddenByDefault = value;
            }
        }

        public SortState SortState
        {
            get
            {
                return sortState;
            }
            set
            {
                sortState = value;
            }
        }

        #region SheetProperties

        /// <summary>
        /// These properties delegate to sheetProperties, which Load may replace. Its serialised
        /// text is written only when SheetProperties.IsEmpty reports that it is not empty.
        /// </summary>
        public OutlineProperties OutlineProperties
        {
            get
            {
                return sheetProperties.OutlineProperties;
            }
        }

        public PageSetupProperties PageSetupProperties
        {
            get
            {
                return sheetProperties.PageSetupProperties;
            }
        }

        public SheetTabColor SheetTabColor
        {
            get
            {
                return sheetProperties.SheetTabColor;
            }
            set
            {
                sheetProperties.SheetTabColor = value;
            }
        }

        public string CodeName
        {
            get
            {
                return sheetProperties.CodeName;
            }
            set
            {
                sheetProperties.CodeName = value;
            }
        }

        public bool EnableConditionalFormattingCalculations
        {
            get
            {
                return sheetProperties.EnableConditionalFormattingCalculations;
            }
            set
            {
                sheetProperties.EnableConditionalFormattingCalculations = value;
            }
        }

        public bool FilterMode
        {
            get
            {
                return sheetProperties.FilterMode;
            }
            set
            {
                sheetProperties.FilterMode = value;
            }
        }

        public bool Published
        {
            get
            {
                return sheetProperties.Published;
            }
            set
            {
                sheetProperties.Published = value;
            }
        }

        public bool SyncHorizontal
        {
            get
            {
                return sheetProperties.SyncHorizontal;
            }
            set
            {
                sheetProperties.SyncHorizontal = value;
            }
        }

        public string SyncReference
        {
            get
            {
                return sheetProperties.SyncReference;
            }
            set
            {
                sheetProperties.SyncReference = value;
            }
        }

        public bool SyncVertical
        {
            get
            {
                return sheetProperties.SyncVertical;
            }
            set
            {
                sheetProperties.SyncVertical = value;
            }
        }

        public bool TransitionFormulaEntry
        {
            get
            {
                return sheetProperties.TransitionFormulaEntry;
            }
            set
            {
                sheetProperties.TransitionFormulaEntry = value;
            }
        }

        public bool TransitionFormulaEvaluation
        {
            get
            {
                return sheetProperties.TransitionFormulaEvaluation;
            }
            set
            {
                sheetProperties.TransitionFormulaEvaluation = value;
            }
        }

        #endregion

        /// <summary>
        /// Finds the cell that defines a shared-formula group: the first cell, in GetCells
        /// row-then-cell order, whose formula is shared, matches the group index and has a range.
        /// GetCells is rebuilt on every call, so each lookup scans the whole sheet.
        /// </summary>
        public MasterSharedFormula GetSharedFormula(int sharedGroupIndex)
        {
            foreach (Cell cell in GetCells())
            {
                Formula formula = cell.Formula;

                // A cell must pass all four conditions. Cells whose shared formula has no range do
                // not define the group. The check that the index is above -1 means a negative
                // argument never matches. Example: index 0 with a cell B2 holding a shared formula
                // of group 0 and range B2:B5 matches at B2.
                if (formula != null &&
                    formula.Type == FormulaType.Shared &&
                    cell.Formula.SharedGroupIndex == sharedGroupIndex &&
                    cell.Formula.RangeOfCells != null &&
                    cell.Formula.SharedGroupIndex > -1
                    )
                {                   
                    // The result copies the defining cell's reference, the formula body and the
                    // range into a new object, so changing the result does not change the cell.
                    return new MasterSharedFormula(cell.Reference, cell.Formula.Body, cell.Formula.RangeOfCells);
                }
            }

            // Null means no cell in the sheet defines that group, which includes an empty sheet
            // and any negative index.
            return null;
        }
    }
}
