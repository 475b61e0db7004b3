/*
 * Holds one worksheet in memory, reading it from a worksheet XML part and writing it back out. The
 * internal constructor stores the part's relationships and runs Parse. Parse first loads related
 * parts (comments, pivot tables, printer settings) from the shared workbook's input file table. It
 * then walks the XML once, handing each known element to its own type and keeping raw markup for
 * alternate content it does not model. Rows live in a list whose position gives the row number,
 * and the cell indexers pad and address that list. BuildStream writes the sections back in the
 * worksheet schema's order, first syncing table headers into cells, renumbering rows, collecting
 * cell hyperlinks and rebuilding the relationship set; Clone copies the element objects so a sheet
 * can be duplicated.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Text;	
using Independentsoft.Office.Spreadsheet.Comments;
using Independentsoft.Office.Spreadsheet.Drawing;
using Independentsoft.Office.Spreadsheet.Extensions;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.Tables;
using Independentsoft.Office.Vml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the worksheet.
    /// </summary>
    public class Worksheet : Sheet
    {
        /// <summary>
        /// Raw text of the dimension element's ref attribute, such as A1:D20. It is read and
        /// written back verbatim, only escaped on output, and this class never recomputes it when
        /// rows or cells change.
        /// </summary>
        private String dimension;
		/// <summary>
		/// Written only when it does not intersect any table's range, because BuildStream
		/// suppresses a sheet-level filter that overlaps a table.
		/// </summary>
		private AutoFilter autoFilter;
		private DataConsolidate dataConsolidate;
		private DataValidations dataValidations;
		private ExtensionList extensionList;
		private PrintOptions printOptions;
		/// <summary>
		/// Concatenated markup of mc:AlternateContent blocks met directly under the root whose
		/// Choice requires a namespace other than the 2009 SpreadsheetML main one. Each captured
		/// block is rewrapped and appended during parsing, then written verbatim just before the
		/// extension list. The field starts null and stays null when no such block exists.
		/// </summary>
		private String alternateContent;
		private Scenarios scenarios;
		/// <summary>
		/// Taken from the fullCalcOnLoad attribute of sheetCalcPr. When true the writer emits
		/// sheetCalcPr with the attribute set to 1; when false the element is left out entirely.
		/// </summary>
		private bool fullCalculateOnLoad;
		private SheetProtection sheetProtection;
		private SortState sortState;
		/// <summary>
		/// Filled from the first comments relationship during parsing and copied by Clone.
		/// BuildStream does not serialize it, since comments are a separate part rather than
		/// worksheet markup.
		/// </summary>
		private CommentSet commentSet;
		private BackgroundImage backgroundImage;
		/// <summary>
		/// Besides its element data it carries the raw bytes of the header/footer drawing part and
		/// that part's relationships, filled during parsing.
		/// </summary>
		private HeaderFooterDrawing headerFooterDrawing;

		/// <summary>
		/// Each entry comes from one cellWatch element. BuildStream writes the list inside a
		/// cellWatches wrapper only when it is non-empty.
		/// </summary>
		private IList<CellWatch> cellWatches = new List<CellWatch>();
		/// <summary>
		/// Filled from colBreaks. On output the count and manualBreakCount attributes are
		/// recomputed from this list rather than taken from the source.
		/// </summary>
		private IList<Break> verticalPageBreaks = new List<Break>();
		private IList<ConditionalFormatting> conditionalFormattings = new List<ConditionalFormatting>();
		/// <summary>
		/// Each control carries an isAlternateContent flag. The flag records whether it was read
		/// inside an mc:Choice, which decides whether the controls element is rewrapped on output.
		/// </summary>
		private IList<EmbeddedControl> controls = new List<EmbeddedControl>();
		private IList<CustomProperty> customProperties = new List<CustomProperty>();
		private IList<CustomSheetView> customSheetViews = new List<CustomSheetView>();
		private IList<Hyperlink> hyperlinks = new List<Hyperlink>();
		private IList<IgnoredError> ignoredErrors = new List<IgnoredError>();
		/// <summary>
		/// Written with a count attribute equal to the list size, so adding or removing entries
		/// keeps the attribute correct without extra bookkeeping.
		/// </summary>
		private IList<MergedCell> mergedCells = new List<MergedCell>();
		/// <summary>
		/// Never null: it is initialized here, has no setter and is only replaced by a parsed
		/// instance. Its PrinterSettings receives raw printer-settings bytes when pageSetup names a
		/// relationship that resolves.
		/// </summary>
		private PageSetupSettings pageSetupSettings = new PageSetupSettings();
		/// <summary>
		/// Relationship IDs of printer-settings parts, kept parallel to
		/// preservedPrinterSettingsBuffers. Entries are added in pairs during parsing, so index i
		/// of both lists always describes the same part.
		/// </summary>
		internal IList<String> preservedPrinterSettingsIds = new List<String>();
		/// <summary>
		/// Unparsed bytes of each printer-settings part, at the same index as its ID in
		/// preservedPrinterSettingsIds. Clone shares these arrays rather than copying them.
		/// </summary>
		internal IList<byte[]> preservedPrinterSettingsBuffers = new List<byte[]>();
		/// <summary>
		/// Slicer, timeline and threaded-comment relationship items from the source part. They are
		/// kept as the original item objects so these features stay attached to the worksheet and
		/// to its clones.
		/// </summary>
		internal IList<RelationshipItem> preservedFeatureRelationshipItems = new List<RelationshipItem>();
		/// <summary>
		/// Extra namespace declarations and the Ignorable attribute captured from the source root,
		/// appended verbatim to the root tag on output. It starts empty so concatenation and
		/// IndexOf work without a null check.
		/// </summary>
		private String rootExtraAttributes = "";
		private IList<Break> horizontalPageBreaks = new List<Break>();		
		private IList<ProtectedRange> protectedRanges = new List<ProtectedRange>();		
		/// <summary>
		/// Default instance so the sheet-format wrapper properties work on a new worksheet. Output
		/// is skipped when its serialized form counts as empty.
		/// </summary>
		private SheetFormatProperties sheetFormatProperties = new SheetFormatProperties();
		/// <summary>
		/// Default instance backing the tab color, code name, sync and outline wrapper properties.
		/// A parsed sheetPr element replaces it wholesale.
		/// </summary>
		private SheetProperties sheetProperties = new SheetProperties();
		/// <summary>
		/// Each table is parsed from its own part. BuildStream writes a header cell from every
		/// named column when HeaderRowCount is at least 1, and emits one tablePart per entry.
		/// </summary>
		private IList<Table> tables = new List<Table>();
		/// <summary>
		/// Index i holds row number i+1, and null entries mark row numbers with no row. BuildStream
		/// rewrites every row's index from its position, so list position, not the stored index,
		/// decides the output row number.
		/// </summary>
		private IList<Row> rows = new List<Row>();
		private IList<Column> columns = new List<Column>();
		/// <summary>
		/// Written inside sheetViews only when non-empty. An empty sheetViews element in the source
		/// is ignored, so the list stays empty.
		/// </summary>
		private IList<SheetView> views = new List<SheetView>();
		private PhoneticProperties phoneticProperties = new PhoneticProperties();
		private IList<CellSmartTagSet> smartTags = new List<CellSmartTagSet>();
		private IList<WebPublishingItem> webPublishingItems = new List<WebPublishingItem>();
		private IList<EmbeddedObject> embeddedObjects = new List<EmbeddedObject>();
        /// <summary>
        /// Each entry is parsed from a pivotTable relationship target together with its resolved
        /// part path.
        /// </summary>
        private IList<PivotTable> pivotTables = new List<PivotTable>();

        /// <summary>
        /// Creates a new worksheet instance.
        /// </summary>
		public Worksheet()
		{
		}
        
        /// <summary>
		/// Creates a new worksheet instance and sets name.
		/// </summary>
		/// <param name="name">Worksheet name.</param>
		public Worksheet(String name)
		{
            // Only the name is set here; every collection starts empty and the defaults above
            // apply.
            this.name = name;
		}

        /// <summary>
        /// Returns a list of cells appearing on this sheet.
        /// </summary>
        /// <returns></returns>
		public IList<Cell> GetCells()
		{
			// Flattens the rows in row-major order, skipping null rows and null cells, so the
			// result holds only existing cells and is empty for a blank sheet. The list is new,
			// but the Cell objects in it are the live ones stored in the rows.
			IList<Cell> cells = new List<Cell>();

			for (int i = 0; i < rows.Count; i++)
			{
                if (rows[i] != null)
                {
                    for (int j = 0; j < rows[i].Cells.Count; j++)
                    {
                        if (rows[i].Cells[j] != null)
                        {
                            cells.Add(rows[i].Cells[j]);
                        }
                    }
                }
			}

			return cells;
		}        


		/// <summary>
		/// Builds a worksheet from a serialized part. The relationship is stored before Parse runs
		/// because Parse resolves comments, pivot tables, printer settings, drawings and tables
		/// through it.
		/// </summary>
		internal Worksheet(byte[] buffer, Relationship relationship)
        {
            this.relationship = relationship;

			Parse(buffer);
        }

        /// <summary>
        /// Single forward pass over the worksheet XML. Related parts are loaded from relationship
        /// types first; element handlers then fill the fields, with drawings, tables and printer
        /// settings pulled in as their referencing elements are met.
        /// </summary>
        private void Parse(byte[] buffer)
		{
            // Publishes this worksheet as current on the shared instance before anything else is
            // read. The shared Workbook also supplies the folder name and input file table that
            // every related-part lookup below uses.
            SharedSpreadsheet sharedObject = SharedSpreadsheet.GetInstance();
            sharedObject.CurrentWorksheet = this;

			if (relationship != null)
			{                
				// Only the first relationship of the comments type is used. Its target is resolved
				// relative to the worksheets folder, and a null buffer leaves commentSet null.
				RelationshipItem comentsRelationshipItem = relationship.Items.GetByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments");
				if (comentsRelationshipItem != null)
				{
                    string commentSetFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", comentsRelationshipItem.Target);
                    byte[] commentSetBuffer = sharedObject.Workbook.inputFileTable[commentSetFilePath];

                    if (commentSetBuffer != null)
                    {
                        commentSet = new CommentSet(commentSetBuffer);
                    }
				}
			}


            if (relationship != null)
            {
                // Unlike comments, every pivot table relationship is loaded, in the order the
                // relationship items list them.
                var pivotTableRelationshipItems = relationship.Items.GetAllByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable");
                foreach (RelationshipItem pivotTableRelationshipItem in pivotTableRelationshipItems)
                {
                    string pivotTableFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", pivotTableRelationshipItem.Target);
                    byte[] pivotTableBuffer = sharedObject.Workbook.inputFileTable[pivotTableFilePath];

                    if (pivotTableBuffer != null)
                    {
                        PivotTable pivotTable = new PivotTable(pivotTableBuffer, pivotTableFilePath);
                        pivotTables.Add(pivotTable);
                    }
                }
            }

            if (relationship != null)
            {
                // Printer-settings parts are kept as raw bytes with their relationship IDs. Items
                // without a target, or whose bytes come back null, are skipped so the two parallel
                // lists stay the same length.
                var printerSettingsItems = relationship.Items.GetAllByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/printerSettings");
                foreach (RelationshipItem printerSettingsItem in printerSettingsItems)
                {
                    if (printerSettingsItem.Target != null)
                    {
                        string printerSettingsPath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", printerSettingsItem.Target);
                        byte[] printerSettingsBuffer = sharedObject.Workbook.inputFileTable[printerSettingsPath];

                        if (printerSettingsBuffer != null)
                        {
                            preservedPrinterSettingsIds.Add(printerSettingsItem.ID);
                            preservedPrinterSettingsBuffers.Add(printerSettingsBuffer);
                        }
                    }
                }

                // A second pass over all items keeps the three preserved feature types as
                // relationship objects; their parts are not loaded here.
                foreach (RelationshipItem item in relationship.Items)
                {
                    if (item.Type == "http://schemas.microsoft.com/office/2007/relationships/slicer"
                     || item.Type == "http://schemas.microsoft.com/office/2011/relationships/timeline"
                     || item.Type == "http://schemas.microsoft.com/office/2017/relationships/threadedComment")
                    {
                        preservedFeatureRelationshipItems.Add(item);
                    }
                }
            }            

			using(MemoryStream stream = new MemoryStream(buffer))
			{
				InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // Captures the root's extra namespaces when the reader already sits on the root
                // element. The same capture repeats inside the loop for when Read reaches the
                // root. The r prefix is excluded because the writer always declares it itself.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "worksheet" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    rootExtraAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, new string[] { "r" });
                }
				
				// Set when a top-level mc:Choice requiring the 2009 SpreadsheetML main namespace
				// was taken. Its matching mc:Fallback is then skipped instead of being read a
				// second time.
				bool isAlternateContentChoice = false;

                // Each pass looks at one node. Containers are consumed by inner loops or child
                // constructors, and elements with no handler are simply walked through, so their
                // children are examined too.
                while (reader.XmlReader.Read())
				{
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "worksheet" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        rootExtraAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, new string[] { "r" });
                    } 
					
					// An empty sheetData is ignored. The inner loop follows the pattern used for
					// every container below: from the container's start tag, it builds an object
					// from each matching child, stops when the reader rests on the container's end
					// tag (or on an empty container), and otherwise advances one node.
					if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement &&  reader.XmlReader.LocalName == "sheetData" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        string xmlRoot = "sheetData";

                        while (true)	
                        {	
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "row" && reader.XmlReader.NamespaceURI == Util.S)
							{
								Row row = new Row(reader);

                                // Pads with nulls so the row lands at position index-1. For
                                // example, if the first row read has index 3 and the list is
                                // empty, i runs 0 and 1, adding two nulls, and the row becomes the
                                // third entry.
                                if (rows.Count < row.index - 1)
                                {
                                    for (long i = rows.Count; i < row.index - 1; i++)
                                    {
                                        rows.Add(null);
                                    }
                                }

								// Rows are always appended. Padding only adds entries, so a row
								// whose index is at or below the current count lands at the next
								// free position.
								rows.Add(row);
							}
							
                            if (reader.XmlReader.LocalName == xmlRoot && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
						
							reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dimension" && reader.XmlReader.NamespaceURI == Util.S)
					{
						dimension = reader.XmlReader.GetAttribute("ref");
					}    
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoFilter" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    autoFilter = new AutoFilter(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataConsolidate" && reader.XmlReader.NamespaceURI == Util.S)
				    {
	                    dataConsolidate = new DataConsolidate(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataValidations" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    dataValidations = new DataValidations(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerFooter" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    // Replaces the inherited header/footer settings with the parsed ones.
					    // BuildStream later writes them only when their text is not empty.
					    headerFooterSettings = new HeaderFooterSettings(reader);
				    }                   
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "conditionalFormatting" && reader.XmlReader.NamespaceURI == Util.S)
				    {
                        // A sheet can hold many conditionalFormatting elements. Each becomes one
                        // entry in document order and is written back without a wrapper element.
                        ConditionalFormatting conditionalFormatting = new ConditionalFormatting(reader);    
                        conditionalFormattings.Add(conditionalFormatting);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scenarios" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    scenarios = new Scenarios(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetPr" && reader.XmlReader.NamespaceURI == Util.S)
				    {
                        // Replaces the default instance, so every sheet-properties wrapper
                        // property reflects the parsed values afterwards.
                        sheetProperties = new SheetProperties(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sortState" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    sortState = new SortState(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetProtection" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    sheetProtection = new SheetProtection(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetCalcPr" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    // A missing or empty attribute leaves fullCalculateOnLoad unchanged, which
					    // is false on a freshly built worksheet.
					    String calculateOnLoadElement = reader.XmlReader.GetAttribute("fullCalcOnLoad");
					    if (calculateOnLoadElement != null && calculateOnLoadElement.Length > 0)
                        {                            
							fullCalculateOnLoad = SpreadsheetEnumUtil.ParseBoolean(calculateOnLoadElement);                            
                        }
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellWatches" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
                            if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellWatch" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                // An empty or missing r attribute leaves the CellWatch reference
                                // at whatever its constructor sets.
                                String reference = reader.XmlReader.GetAttribute("r");
                                CellWatch cellWatch = new CellWatch();

                                if (reference != null && reference.Length > 0)
                                {
                                    cellWatch.Reference = reference;
                                }

                                cellWatches.Add(cellWatch);
                            }

                            if (reader.XmlReader.LocalName == "cellWatches" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }

		                    reader.XmlReader.Read();
                        }
					}							
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetFormatPr" && reader.XmlReader.NamespaceURI == Util.S)
					{
						sheetFormatProperties = new SheetFormatProperties(reader);
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "colBreaks" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)	
                        {	
							// colBreaks hold column breaks, stored as vertical page breaks;
							// rowBreaks below fill the horizontal list.
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Util.S)
							{
								Break breakVariable = new Break(reader);
								verticalPageBreaks.Add(breakVariable);
							}
							
                            if (reader.XmlReader.LocalName == "colBreaks" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
						
							reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "controls" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // isAlternateContent marks controls read inside a taken Choice.
                        // isAlternateContentChoice2007 remembers that the following Fallback must
                        // be skipped.
                        bool isAlternateContent = false;
                        bool isAlternateContentChoice2007 = false;

                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                EmbeddedControl control = new EmbeddedControl(reader);
                                control.isAlternateContent = isAlternateContent;
                                controls.Add(control);
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.LocalName == "Choice")
                            {
                                // Requires holds a prefix. LookupNamespace maps it to the URI in
                                // scope, so the test works whatever prefix the file declares.
                                String requires = reader.XmlReader.GetAttribute("Requires");
                                String prefix = requires != null ? reader.XmlReader.LookupNamespace(requires.Trim()) : null;

                                if (prefix == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                                {
                                    // Controls read while this is set are flagged, so BuildStream
                                    // wraps the controls element in AlternateContent again on
                                    // output.
                                    isAlternateContent = true;
                                    isAlternateContentChoice2007 = true;
                                }
                                else
                                {
                                    // Choices for any other namespace are skipped whole, so their
                                    // controls are read from the Fallback instead.
                                    reader.XmlReader.Skip();
                                }

                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.LocalName == "Fallback")
                            {
                                // The Fallback is skipped only when the Choice was taken, and both
                                // flags are then reset. Otherwise its controls are read as plain
                                // controls with the flag false.
                                if (isAlternateContentChoice2007)
                                {
                                    reader.XmlReader.Skip();
                                    isAlternateContentChoice2007 = false;
                                    isAlternateContent = false;
                                }
                            }


                            if (reader.XmlReader.LocalName == "controls" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customProperties" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customPr" && reader.XmlReader.NamespaceURI == Util.S)
							{
								CustomProperty customProperty = new CustomProperty(reader);
								customProperties.Add(customProperty);
							}
	
                            if (reader.XmlReader.LocalName == "customProperties" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
	
		                    reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protectedRanges" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        {
                            if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protectedRange" && reader.XmlReader.NamespaceURI == Util.S)
							{
								ProtectedRange protectedRange = new ProtectedRange(reader);
								protectedRanges.Add(protectedRange);
							}
	
                            if (reader.XmlReader.LocalName == "protectedRanges" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
		                    reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetViews" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
                            if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetView" && reader.XmlReader.NamespaceURI == Util.S)
							{
								CustomSheetView customSheetView = new CustomSheetView(reader);
								customSheetViews.Add(customSheetView);
							}
	
                            if (reader.XmlReader.LocalName == "customSheetViews" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
		                    reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetup" && reader.XmlReader.NamespaceURI == Util.S)
					{
						pageSetupSettings = new PageSetupSettings(reader);

                        // Needs both a relationship id and a matching relationship item. The
                        // resolved part's raw bytes go into PrinterSettings so they travel with
                        // the page setup.
                        if (pageSetupSettings.RelationshipID != null && relationship != null && relationship.Items[pageSetupSettings.RelationshipID] != null)
						{
                            string PageSetupSettingsFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[pageSetupSettings.RelationshipID].Target);
                            byte[] PageSetupSettingsBuffer = sharedObject.Workbook.inputFileTable[PageSetupSettingsFilePath];

                            if (PageSetupSettingsBuffer != null)
					        {
						        pageSetupSettings.PrinterSettings = PageSetupSettingsBuffer;
					        }
						}					
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "printOptions" && reader.XmlReader.NamespaceURI == Util.S)
					{
						printOptions = new PrintOptions(reader);
					}                    
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "phoneticPr" && reader.XmlReader.NamespaceURI == Util.S)
				    {
					    phoneticProperties = new PhoneticProperties(reader);
				    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "picture" && reader.XmlReader.NamespaceURI == Util.S)
					{
						backgroundImage = new BackgroundImage(reader);
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "drawing" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        // The r:id attribute names the relationship item whose target is the
                        // drawing part. The drawing's own relationship part, located by
                        // Util.GetRelationshipFilePath, is parsed when present and handed to
                        // DrawingObjects.
                        String id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					
						if (id != null)
						{
                            string drawingFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[id].Target);
                            byte[] drawingBuffer = sharedObject.Workbook.inputFileTable[drawingFilePath];

                            string drawingRelationshipPath = Util.GetRelationshipFilePath(drawingFilePath);
                            byte[] drawingRelationshipBuffer = sharedObject.Workbook.inputFileTable[drawingRelationshipPath];

                            Relationship drawingRelationship = null;
                            if (drawingRelationshipBuffer != null) {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            drawingObjects = new DrawingObjects(drawingBuffer, drawingRelationship);
						}					
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawing" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        // Same lookup as for drawing, but the part is read as VML into the
                        // inherited vmlDrawing. That field's content count later decides whether
                        // legacyDrawing is written.
                        String id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					
						if (id != null)
						{
                            string vmlDrawingFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[id].Target);
                            byte[] vmlDrawingBuffer = sharedObject.Workbook.inputFileTable[vmlDrawingFilePath];

                            string vmlDrawingRelationshipPath = Util.GetRelationshipFilePath(vmlDrawingFilePath);
                            byte[] vmlDrawingRelationshipBuffer = sharedObject.Workbook.inputFileTable[vmlDrawingRelationshipPath];

                            Relationship vmlDrawingRelationship = null;
                            if (vmlDrawingRelationshipBuffer != null) {
                                vmlDrawingRelationship = new Relationship(vmlDrawingRelationshipBuffer);
                            }

                            vmlDrawing = new VmlDrawing(vmlDrawingBuffer, vmlDrawingRelationship);
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawingHF" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        // Header/footer VML goes into vmlDrawingHeaderFooter through the same path
                        // and relationship lookup as legacyDrawing.
                        String id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
					
						if (id != null)
						{
                            string vmlDrawingFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[id].Target);
                            byte[] vmlDrawingBuffer = sharedObject.Workbook.inputFileTable[vmlDrawingFilePath];

                            string vmlDrawingRelationshipPath = Util.GetRelationshipFilePath(vmlDrawingFilePath);
                            byte[] vmlDrawingRelationshipBuffer = sharedObject.Workbook.inputFileTable[vmlDrawingRelationshipPath];

                            Relationship vmlDrawingRelationship = null;
                            if (vmlDrawingRelationshipBuffer != null) {
                                vmlDrawingRelationship = new Relationship(vmlDrawingRelationshipBuffer);
                            }

                            vmlDrawingHeaderFooter = new VmlDrawing(vmlDrawingBuffer, vmlDrawingRelationship);
						}					
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "drawingHF" && reader.XmlReader.NamespaceURI == Util.S)
					{
						// The part and its relationship bytes are stored unparsed on the
						// HeaderFooterDrawing. This happens only when relationshipId names an
						// existing relationship item.
						headerFooterDrawing = new HeaderFooterDrawing(reader);

                        if (headerFooterDrawing.relationshipId != null && relationship.Items[headerFooterDrawing.relationshipId] != null)
						{
                            string drawingHFFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[headerFooterDrawing.relationshipId].Target);
                            headerFooterDrawing.partBuffer = sharedObject.Workbook.inputFileTable[drawingHFFilePath];
                            
                            string drawingHFRelationshipPath = Util.GetRelationshipFilePath(drawingHFFilePath);
                            headerFooterDrawing.partRelationshipBuffer = sharedObject.Workbook.inputFileTable[drawingHFRelationshipPath];							
						}					
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oleObjects" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        {
                            // mc:Choice blocks are skipped entirely. Objects wrapped in
                            // AlternateContent are therefore taken from the Fallback branch, whose
                            // oleObject children the loop reads as ordinary elements.
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oleObject" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                EmbeddedObject embeddedObject = new EmbeddedObject(reader);
                                embeddedObjects.Add(embeddedObject);
                            }
                            else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.LocalName == "Choice")
                            {
                                reader.XmlReader.Skip();
                            }

                            if (reader.XmlReader.LocalName == "oleObjects" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "webPublishItems" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
                            if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "webPublishItem" && reader.XmlReader.NamespaceURI == Util.S)
							{
								WebPublishingItem webPublishingItem = new WebPublishingItem(reader);
								webPublishingItems.Add(webPublishingItem);
							}
	
                            if (reader.XmlReader.LocalName == "webPublishItems" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
		                    reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rowBreaks" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Util.S)
							{
								Break breakVariable = new Break(reader);
								horizontalPageBreaks.Add(breakVariable);
							}
	
                            if (reader.XmlReader.LocalName == "rowBreaks" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
		                    reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageMargins" && reader.XmlReader.NamespaceURI == Util.S)
					{
						pageMargins = new PageMargins(reader);
					}
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hyperlinks" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)
                        { 
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "hyperlink" && reader.XmlReader.NamespaceURI == Util.S)
							{
								// The relationship is passed so the hyperlink can resolve its
								// r:id. The link is attached to its cell when that cell exists and
								// is kept in the list either way.
								Hyperlink hyperlink = new Hyperlink(reader, relationship);
								hyperlinks.Add(hyperlink);

                                if (hyperlink.Reference != null && hyperlink.Reference.Length > 0)
                                {
                                    // The string indexer uses the first position of the reference,
                                    // so a range reference attaches the link to a single cell.
                                    Cell cell = this[hyperlink.Reference];

                                    if (cell != null)
                                    {
                                        cell.Hyperlink = hyperlink;
                                    }
                                }
							}

                            if (reader.XmlReader.LocalName == "hyperlinks" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
		                    reader.XmlReader.Read();
						}
					}    
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tableParts" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tablePart" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                // Each tablePart names a relationship item. The table part and its
                                // own relationship part, when present, are parsed into a Table.
                                String id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                                if (id != null)
                                {
                                    string tableFilePath = Util.ResolvePartPath(sharedObject.Workbook.mainDocumentFolderName + "/worksheets", relationship.Items[id].Target);
                                    byte[] tableBuffer = sharedObject.Workbook.inputFileTable[tableFilePath];

                                    string tableRelationshipPath = Util.GetRelationshipFilePath(tableFilePath);
                                    byte[] tableRelationshipBuffer = sharedObject.Workbook.inputFileTable[tableRelationshipPath];

                                    Relationship tableRelationship = null;
                                    if (tableRelationshipBuffer != null) {
                                        tableRelationship = new Relationship(tableRelationshipBuffer);
                                    }

                                    Table table = new Table(tableBuffer, tableRelationship);
                                    tables.Add(table);
                                }
                            }

                            if (reader.XmlReader.LocalName == "tableParts" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ignoredErrors" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ignoredError" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                IgnoredError ignoredError = new IgnoredError(reader);
                                ignoredErrors.Add(ignoredError);
                            }

                            if (reader.XmlReader.LocalName == "ignoredErrors" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "mergeCells" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "mergeCell" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                // A null ref leaves the MergedCell reference at its default; an
                                // empty string is still assigned.
                                String reference = reader.XmlReader.GetAttribute("ref");

                                MergedCell mergedCell = new MergedCell();

                                if (reference != null)
                                {
                                    mergedCell.Reference = reference;
                                }

                                mergedCells.Add(mergedCell);
                            }

                            if (reader.XmlReader.LocalName == "mergeCells" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // The Worksheet content factory tells ExtensionList which extension kinds
                        // to build for this part.
                        extensionList = new ExtensionList(reader, ExtensionContentFactory.Worksheet);
                    }
                    else if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "cols" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        // An empty cols element is ignored, as with sheetData and sheetViews.
                        while (true)	
                        {	
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "col" && reader.XmlReader.NamespaceURI == Util.S)
							{
								Column sheetColumn = new Column(reader);
								columns.Add(sheetColumn);
							}
							
                            if (reader.XmlReader.LocalName == "cols" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
						
							reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S)
					{
                        while (true)	
                        {	
							if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetView" && reader.XmlReader.NamespaceURI == Util.S)
							{
								SheetView sheetView = new SheetView(reader);
								views.Add(sheetView);
							}
							
                            if (reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
	                        {
	                            break;
	                        }
						
							reader.XmlReader.Read();
						}
					}
                    else if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "cellSmartTags" && reader.XmlReader.NamespaceURI == Util.S)
				    {
                        // Each cellSmartTags element becomes one set. BuildStream writes them all
                        // inside a single smartTags wrapper.
                        CellSmartTagSet smartTagSet = new CellSmartTagSet(reader);
					    smartTags.Add(smartTagSet);
				    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.LocalName == "Choice")
                    {
                        // Top-level alternate content. A Choice requiring the 2009 SpreadsheetML
                        // main namespace is read in place; other Choices are either captured as
                        // raw markup or skipped.
                        String requires = reader.XmlReader.GetAttribute("Requires");
                        String prefix = requires != null ? reader.XmlReader.LookupNamespace(requires.Trim()) : null;

                        if (prefix == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                        {
							// Nothing is consumed here, so the Choice's children are read by the
							// normal handlers on later passes.
							isAlternateContentChoice = true;
						}
						else if (reader.XmlReader.Depth == 2)
						{
							// ReadOuterXml returns the whole Choice and moves the reader past it,
							// onto the next sibling.
							String tempAlternateContent = reader.XmlReader.ReadOuterXml();

							// Collects the sibling Choice and Fallback elements of the same block,
							// skipping whitespace and comments. It stops at the first other node,
							// normally the AlternateContent end tag.
							while (true)
							{
								if (reader.XmlReader.NodeType == XmlNodeType.Whitespace || reader.XmlReader.NodeType == XmlNodeType.SignificantWhitespace || reader.XmlReader.NodeType == XmlNodeType.Comment)
								{
									reader.XmlReader.Read();
								}
								else if (reader.XmlReader.NodeType == XmlNodeType.Element && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && (reader.XmlReader.LocalName == "Choice" || reader.XmlReader.LocalName == "Fallback"))
								{
									tempAlternateContent += reader.XmlReader.ReadOuterXml();
								}
								else
								{
									break;
								}
							}

							// The collected siblings are rewrapped in a new AlternateContent that
							// declares the mc namespace. Util.DeclareCompatibilityPrefixes
							// processes the markup, and successive blocks are concatenated.
							alternateContent += Util.DeclareCompatibilityPrefixes("<mc:AlternateContent xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\">" + tempAlternateContent + "</mc:AlternateContent>");
						}
						else
						{
							// Choices nested deeper than directly under a root-level
							// AlternateContent are dropped.
							reader.XmlReader.Skip();
						}
                    }
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006" && reader.XmlReader.LocalName == "Fallback")
		            {
			            // A Fallback is consumed only after its Choice was taken. Otherwise its
			            // content is walked and read as normal elements.
			            if (isAlternateContentChoice)
			            {
				            reader.XmlReader.Skip();
                            isAlternateContentChoice = false;
			            }
		            }
                }
			}
		}

        /// <summary>
        /// Builds a separate worksheet: element objects are copied through their own Clone methods,
        /// while the relationship, the printer-settings byte arrays and the preserved relationship
        /// items are shared by reference.
        /// </summary>
        public Worksheet Clone()
		{
			Worksheet worksheet = new Worksheet();
            worksheet.relationship = relationship;
			worksheet.name = this.name;
            worksheet.ID = this.ID;
            worksheet.visibilityState = visibilityState;
			worksheet.rootExtraAttributes = rootExtraAttributes;
			worksheet.alternateContent = alternateContent;
			// headerFooterSettings, vmlDrawing, vmlDrawingHeaderFooter, sheetFormatProperties,
			// sheetProperties and phoneticProperties are cloned without a null check.
			worksheet.headerFooterSettings = headerFooterSettings.Clone();

			if(pageMargins != null)
			{
				worksheet.pageMargins = pageMargins.Clone();
			}

            foreach(PivotTable pivotTable in pivotTables)
			{
                worksheet.pivotTables.Add(pivotTable.Clone());
			}

            worksheet.vmlDrawing = vmlDrawing.Clone();
			worksheet.vmlDrawingHeaderFooter = vmlDrawingHeaderFooter.Clone();

			if(headerFooterDrawing != null)
			{
                worksheet.headerFooterDrawing = headerFooterDrawing.Clone();
			}

            // IDs and buffers are copied in the same order, so their pairing by index survives in
            // the clone.
            foreach(String id in preservedPrinterSettingsIds)
			{
                worksheet.preservedPrinterSettingsIds.Add(id);
			}

			foreach(byte[] buffer in preservedPrinterSettingsBuffers)
			{
                worksheet.preservedPrinterSettingsBuffers.Add(buffer);
			}

            foreach (RelationshipItem item in preservedFeatureRelationshipItems)
            {
                worksheet.preservedFeatureRelationshipItems.Add(item);
            }

			if(drawingObjects != null)
			{
                worksheet.drawingObjects = drawingObjects.Clone();
			}

            worksheet.dimension = dimension;


			if(autoFilter != null)
			{
                worksheet.autoFilter = autoFilter.Clone();
			}

			foreach(CellWatch cellWatch in cellWatches)
			{
                worksheet.cellWatches.Add(cellWatch.Clone());
			}

			foreach(Break breakVariable in verticalPageBreaks)
			{
                worksheet.verticalPageBreaks.Add(breakVariable.Clone());
			}

			foreach(ConditionalFormatting conditionalFormatting in conditionalFormattings)
			{
                worksheet.conditionalFormattings.Add(conditionalFormatting.Clone());
			}

			foreach(EmbeddedControl control in controls)
			{
                worksheet.controls.Add(control.Clone());
			}

			foreach(CustomProperty customProperty in customProperties)
			{
                worksheet.customProperties.Add(customProperty.Clone());
			}

			foreach(CustomSheetView customSheetView in customSheetViews)
			{
                worksheet.customSheetViews.Add(customSheetView.Clone());
			}

			if(dataConsolidate != null)
			{
                worksheet.dataConsolidate = dataConsolidate.Clone();
			}

			if(dataValidations != null)
			{
                worksheet.dataValidations = dataValidations.Clone();
			}

			foreach(Hyperlink hyperlink in hyperlinks)
			{
                worksheet.hyperlinks.Add(hyperlink.Clone());
			}

			foreach(IgnoredError ignoredError in ignoredErrors)
			{
                worksheet.ignoredErrors.Add(ignoredError.Clone());
			}

			foreach(MergedCell mergedCell in mergedCells)
			{
                worksheet.mergedCells.Add(mergedCell.Clone());
			}

			if(extensionList != null)
			{
				worksheet.extensionList = extensionList.Clone();
			}

			if(pageSetupSettings != null)
			{
                worksheet.pageSetupSettings = pageSetupSettings.Clone();
			}

			if(printOptions != null)
			{
                worksheet.printOptions = printOptions.Clone();
			}

			foreach(Break breakVariable in horizontalPageBreaks)
			{
                worksheet.horizontalPageBreaks.Add(breakVariable.Clone());
			}

			foreach(ProtectedRange protectedRange in protectedRanges)
			{
                worksheet.protectedRanges.Add(protectedRange.Clone());
			}

			if(scenarios != null)
			{
                worksheet.scenarios = scenarios.Clone();
			}

            worksheet.fullCalculateOnLoad = fullCalculateOnLoad;
			worksheet.sheetFormatProperties = sheetFormatProperties.Clone();
            worksheet.sheetProperties = sheetProperties.Clone();

			if(sheetProtection != null)
			{
                worksheet.sheetProtection = sheetProtection.Clone();
			}

			if(sortState != null)
			{
                worksheet.sortState = sortState.Clone();
			}

			foreach(Table table in tables)
			{
                worksheet.tables.Add(table.Clone());
			}

			if(commentSet != null)
			{
				worksheet.commentSet = commentSet.Clone();
			}

			// Null rows are copied as null so every row keeps its list position and therefore its
			// row number.
			foreach(Row row in rows)
			{
                if(row != null)
                {
                    worksheet.rows.Add(row.Clone());
                }
                else
                {
                    worksheet.rows.Add(null);
                }

			}

			foreach(Column column in columns)
			{
                worksheet.columns.Add(column.Clone());
			}


			foreach(SheetView sheetView in views)
			{
                worksheet.views.Add(sheetView.Clone());
			}

            worksheet.phoneticProperties = phoneticProperties.Clone();

			foreach(CellSmartTagSet smartTagSet in smartTags)
			{
                worksheet.smartTags.Add(smartTagSet.Clone());
			}

			foreach(WebPublishingItem webPublishingItem in webPublishingItems)
			{
                worksheet.webPublishingItems.Add(webPublishingItem.Clone());
			}

			foreach(EmbeddedObject embeddedObject in embeddedObjects)
			{
                worksheet.embeddedObjects.Add(embeddedObject.Clone());
			}

			if(backgroundImage != null)
			{
                worksheet.backgroundImage = backgroundImage.Clone();
			}

			return worksheet;
		}

        /// <summary>
        /// Lets Sheet-level code duplicate a worksheet; the result is the same copy Clone returns.
        /// </summary>
        internal override Sheet CloneSheet()
		{
			return this.Clone();
		}

        /// <summary>
        /// Returns a String that represents the worksheet.
        /// </summary>
        /// <returns>A String that represents the worksheet.</returns>
        public override string ToString()
        {
            // Runs the full build and decodes its UTF-8 bytes. Calling it has the same side
            // effects as saving: the relationship set is replaced, row indexes are renumbered,
            // table header cells are rewritten and cell hyperlinks are collected.
            return UTF8Encoding.UTF8.GetString(GetBytes());
        }

        /// <summary>
        /// Writes worksheet to a byte array
        /// </summary>
        /// <returns>The byte array containing the data</returns>
        public byte[] GetBytes()
        {
            // The stream is disposed once ToArray has copied its contents, so the returned array
            // is independent of it.
            using (MemoryStream stream = BuildStream())
            {                
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Serializes the worksheet into a new MemoryStream that the caller owns and must dispose.
        /// It changes state along the way, so relationship IDs assigned here match only the markup
        /// from the latest build. Sections are written in the worksheet schema's sequence; a new
        /// section must go in its schema position.
        /// </summary>
        internal MemoryStream BuildStream()
        {
            // A fresh relationship set per build; within this method only external hyperlinks add
            // items to it, so IDs from an earlier build are discarded.
            relationship = new Relationship();

            foreach (Table table in tables)
            {
                int startColumn;
                int startRow;
                int endColumn;
                int endRow;

                // Tables without a header row, without a reference, or with a reference that does
                // not parse as an A1 range leave the cells alone.
                if (table == null || table.HeaderRowCount < 1L || table.Reference == null
                    || !TryParseRange(table.Reference, out startColumn, out startRow, out endColumn, out endRow))
                {
                    continue;
                }

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    TableColumn column = table.Columns[i];
                    if (column == null || column.Name == null || column.Name.Length == 0)
                    {
                        continue;
                    }

                    // Header cells sit on the table's first row, one column per table column. For
                    // reference B3:D10 with columns Name and Qty, startColumn is 2 and startRow is
                    // 3, so cells (2,3) and (3,3) get the text Name and Qty.
                    Cell cell = this[startColumn + i, startRow];
                    if (cell == null)
                    {
                        cell = new Cell();
                        this[startColumn + i, startRow] = cell;
                    }

                    // A missing or differing value is replaced with the column name as a string
                    // cell, so the header row always matches the table definition on output.
                    if (cell.Value == null || cell.Value != column.Name)
                    {
                        cell.Type = CellType.String;
                        cell.Value = column.Name;
                    }
                }
            }

            // Rough capacity guess to limit buffer growth: 1024 bytes plus 64 per row slot and 64
            // per cell. For 10 rows of 5 cells this gives 1024 + 640 + 3200 = 4864.
            long initialSize = 1024 + (rows.Count * 64);

            for (int i = 0; i < rows.Count; i++)
            {
                Row row = rows[i];
                if (row != null)
                {
                    initialSize += row.Cells.Count * 64;
                }
            }
            
            // MemoryStream capacity is an int, so the long estimate is clamped before the cast.
            if (initialSize > int.MaxValue)
            {
                initialSize = int.MaxValue;
            }
                       
            MemoryStream stream = new MemoryStream((int)initialSize);
                       
			AddStringToMemoryStream(stream, "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>");

            string rootExtraOutput = rootExtraAttributes;
            // When the source root did not declare the x14ac prefix, it is added along with an
            // Ignorable entry and the mc namespace. This happens only if some row carries a
            // Descent value other than the default of -1.
            if (rootExtraOutput.IndexOf("xmlns:x14ac", StringComparison.Ordinal) < 0)
            {
                foreach (Row row in rows)
                {
                    if (row != null && row.Descent > -1)
                    {
                        rootExtraOutput += " xmlns:x14ac=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/ac\" mc:Ignorable=\"x14ac\" xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\"";
                        break;
                    }
                }
            }
            // The default and r namespaces are always written here, which is why the captured root
            // attributes exclude r.
            AddStringToMemoryStream(stream, "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + rootExtraOutput + ">");

            string sheetPropertiesString = sheetProperties.ToString();
            // sheetPr is written only when its serialized form is not empty.
            if (!SheetProperties.IsEmpty(sheetPropertiesString))
            {
                AddStringToMemoryStream(stream, sheetPropertiesString);
            }

            if(dimension != null)
			{
				AddStringToMemoryStream(stream, "<dimension ref=\"" + Util.EncodeEscapeCharacters(dimension) + "\" />");
			}                        

            if (views != null && views.Count > 0)    
			{
				AddStringToMemoryStream(stream, "<sheetViews>");
				
				for(int i= 0; i < views.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, views[i].ToString());
				}

				AddStringToMemoryStream(stream, "</sheetViews>");
			}	

            string sheetFormatPropertiesString = sheetFormatProperties.ToString();
            if (!SheetFormatProperties.IsEmpty(sheetFormatPropertiesString))
            {
                AddStringToMemoryStream(stream, sheetFormatPropertiesString);
            }
								
            if (columns != null && columns.Count > 0)	
			{	
				AddStringToMemoryStream(stream, "<cols>");
				
				for(int i= 0; i < columns.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, columns[i].ToString());
				}

				AddStringToMemoryStream(stream, "</cols>");
			}
			
			// sheetData is always written, even with no rows, since it is the one required
			// section.
			AddStringToMemoryStream(stream, "<sheetData>");

            for (int i = 0; i < rows.Count; i++)
            {
                if (rows[i] != null)
                {
                    // Renumbers from list position: the entry at index 4 is written as row 5
                    // whatever index it had before.
                    rows[i].index = i + 1;

                    AddStringToMemoryStream(stream, rows[i].ToString());

                    for (int j = 0; j < rows[i].Cells.Count; j++)
                    {
                        // Links assigned to cells that are not yet in the list are added, taking
                        // the cell's reference. They are written later in this method, so
                        // sheetData must be processed before the hyperlinks section, and the list
                        // keeps these additions after the build.
                        if (rows[i].Cells[j] != null && rows[i].Cells[j].Hyperlink != null && !hyperlinks.Contains(rows[i].Cells[j].Hyperlink))
                        {
                            rows[i].Cells[j].Hyperlink.Reference = rows[i].Cells[j].reference;
                            hyperlinks.Add(rows[i].Cells[j].Hyperlink);
                        }
                    }
                }
            }

			AddStringToMemoryStream(stream, "</sheetData>");
			
            if (fullCalculateOnLoad)
            {
                AddStringToMemoryStream(stream, "<sheetCalcPr fullCalcOnLoad=\"1\"/>");
            }

			if(sheetProtection != null)
			{
				AddStringToMemoryStream(stream, sheetProtection.ToString());
			}

			if(protectedRanges.Count > 0)
			{
				AddStringToMemoryStream(stream, "<protectedRanges>");
				
				for(int i= 0; i < protectedRanges.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, protectedRanges[i].ToString());
				}

				AddStringToMemoryStream(stream, "</protectedRanges>");
			}	
			
			if(scenarios != null)        
			{	
                AddStringToMemoryStream(stream, scenarios.ToString());
            }

            // A sheet-level filter overlapping any table range is left out. For a filter on A1:D20
            // and a table on B2:C5, the ranges intersect and no autoFilter element is written.
            bool coveredByTable = false;
            if (autoFilter != null && autoFilter.Reference != null)
            {
                for (int i = 0; i < tables.Count; i++)
                {
                    if (tables[i] != null && ReferencesOverlap(autoFilter.Reference, tables[i].Reference))
                    {
                        coveredByTable = true;
                        break;
                    }
                }
            }

            if (autoFilter != null && !coveredByTable)
            {   
                AddStringToMemoryStream(stream, autoFilter.ToString());
            }
			
			if(sortState != null)        
			{	
                AddStringToMemoryStream(stream, sortState.ToString());
            }

            if (dataConsolidate != null)
            {
                AddStringToMemoryStream(stream, dataConsolidate.ToString());
            } 

			if(customSheetViews.Count > 0)
			{
				AddStringToMemoryStream(stream, "<customSheetViews>");
				
				for(int i= 0; i < customSheetViews.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, customSheetViews[i].ToString());
				}

				AddStringToMemoryStream(stream, "</customSheetViews>");
			}
			
			if(mergedCells.Count > 0)
			{
                AddStringToMemoryStream(stream, "<mergeCells count=\"" + mergedCells.Count.ToString() + "\">");

				for(int i= 0; i < mergedCells.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, mergedCells[i].ToString());
				}

				AddStringToMemoryStream(stream, "</mergeCells>");
			}	

            string phoneticPropertiesString = phoneticProperties.ToString();
            if (!PhoneticProperties.IsEmpty(phoneticPropertiesString))
            { 
                AddStringToMemoryStream(stream, phoneticPropertiesString);
            }

			// Each conditional formatting is written as its own element with no wrapper.
			for(int i= 0; i < conditionalFormattings.Count; i++)	
			{ 
                AddStringToMemoryStream(stream, conditionalFormattings[i].ToString());
			}	

			if(dataValidations != null)
			{
                AddStringToMemoryStream(stream, dataValidations.ToString());
			}
			
			if(hyperlinks.Count > 0)
			{
				AddStringToMemoryStream(stream, "<hyperlinks>");
				
				for(int i= 0; i < hyperlinks.Count; i++)	
				{ 
                    // External links with a location get a new External relationship item whose
                    // target is that location. The ID it receives is stored on the hyperlink
                    // before it is written, so the r:id in the markup matches this build's
                    // relationship set.
                    if (hyperlinks[i] != null && hyperlinks[i].Location != null && hyperlinks[i].IsExternal)
                    {
                        RelationshipItem hyperlinkRelationshipItem = new RelationshipItem("http://schemas.openxmlformats.org/officeDocument/2006/relationships/hyperlink", hyperlinks[i].Location, "External");
                        string hyperlinkRelationshipItemID = relationship.Items.Add(hyperlinkRelationshipItem);
                        hyperlinks[i].relationshipID = hyperlinkRelationshipItemID;
                    }
                    
                    AddStringToMemoryStream(stream, hyperlinks[i].ToString());
				}

				AddStringToMemoryStream(stream, "</hyperlinks>");
			}	
			
			if(printOptions != null)
			{
				AddStringToMemoryStream(stream, printOptions.ToString());
			}

            if (pageMargins != null)
            {
                AddStringToMemoryStream(stream, pageMargins.ToString());
            }
			
			// The page setup is always present but written only when its text is not empty.
			String pageSetupString = pageSetupSettings.ToString();
			if(!PageSetupSettings.IsEmpty(pageSetupString))
			{
				AddStringToMemoryStream(stream, pageSetupString);
			}

            String headerFooterSettingsString = headerFooterSettings.ToString();
            if (!HeaderFooterSettings.IsEmpty(headerFooterSettingsString))
            {
                AddStringToMemoryStream(stream, headerFooterSettingsString);
            }

			if(horizontalPageBreaks.Count > 0)
			{
                // The count attribute is the total number of breaks and manualBreakCount counts
                // those flagged manual. Three breaks with two manual ones give count 3 and
                // manualBreakCount 2.
                int manualBreakCount = 0;
                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    if (horizontalPageBreaks[i].IsManual)
                    {
                        manualBreakCount++;
                    }
                }
                AddStringToMemoryStream(stream, "<rowBreaks count=\"" + horizontalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + manualBreakCount.ToString() + "\">");

				for(int i= 0; i < horizontalPageBreaks.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, horizontalPageBreaks[i].ToString());
				}

				AddStringToMemoryStream(stream, "</rowBreaks>");
			}


			if(verticalPageBreaks.Count > 0)
			{
                int manualBreakCount = 0;
                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    if (verticalPageBreaks[i].IsManual)
                    {
                        manualBreakCount++;
                    }
                }
                AddStringToMemoryStream(stream, "<colBreaks count=\"" + verticalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + manualBreakCount.ToString() + "\">");

				for(int i= 0; i < verticalPageBreaks.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, verticalPageBreaks[i].ToString());
				}

				AddStringToMemoryStream(stream, "</colBreaks>");
			}

			if(customProperties.Count > 0)
			{
				AddStringToMemoryStream(stream, "<customProperties>");
				
				for(int i= 0; i < customProperties.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, customProperties[i].ToString());
				}

				AddStringToMemoryStream(stream, "</customProperties>");
			}

            if (cellWatches.Count > 0)
            {
                AddStringToMemoryStream(stream, "<cellWatches>");
                
                for (int i = 0; i < cellWatches.Count; i++)
                {
                    AddStringToMemoryStream(stream, cellWatches[i].ToString());
                }

                AddStringToMemoryStream(stream, "</cellWatches>");
            }
			
			if(ignoredErrors.Count > 0)
			{
				AddStringToMemoryStream(stream, "<ignoredErrors>");
				
				for(int i= 0; i < ignoredErrors.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, ignoredErrors[i].ToString());
				}

				AddStringToMemoryStream(stream, "</ignoredErrors>");
			}
	
			if(smartTags.Count > 0)
			{
				AddStringToMemoryStream(stream, "<smartTags>");
				
				for(int i= 0; i < smartTags.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, smartTags[i].ToString());
				}

				AddStringToMemoryStream(stream, "</smartTags>");
			}
			
			if(drawingObjects != null)
			{
                // Uses the recorded drawing reference when one exists; otherwise it forms an id
                // from rId and the object's hash code. The same rule applies to the VML drawings
                // and table parts below.
                AddStringToMemoryStream(stream, "<drawing r:id=\"" + (drawingReference != null ? drawingReference : "rId" + drawingObjects.GetHashCode()) + "\"/>");
			}

			// VML drawings are written only when they hold content, so empty drawing objects
			// produce no element.
			if(vmlDrawing.Content.Count > 0)
			{
                AddStringToMemoryStream(stream, "<legacyDrawing r:id=\"" + (vmlDrawingReference != null ? vmlDrawingReference : "rId" + vmlDrawing.GetHashCode()) + "\"/>");
			}

			if(vmlDrawingHeaderFooter.Content.Count > 0)
			{
                AddStringToMemoryStream(stream, "<legacyDrawingHF r:id=\"" + (vmlDrawingHeaderFooterReference != null ? vmlDrawingHeaderFooterReference : "rId" + vmlDrawingHeaderFooter.GetHashCode()) + "\"/>");
			}
      
            if(headerFooterDrawing != null)
			{
				AddStringToMemoryStream(stream, headerFooterDrawing.ToString());
			}

			if(backgroundImage != null)
			{
				AddStringToMemoryStream(stream, backgroundImage.ToString());
			}

            if (embeddedObjects.Count > 0)
            {
                AddStringToMemoryStream(stream, "<oleObjects>");

                for (int i = 0; i < embeddedObjects.Count; i++)
                {
                    AddStringToMemoryStream(stream, embeddedObjects[i].ToString());
                }

                AddStringToMemoryStream(stream, "</oleObjects>");
            }

            // If any control was read from a taken Choice or has ControlProperties, the whole
            // controls element is wrapped in an AlternateContent Choice that requires x14,
            // declared inline.
            if (controls.Count > 0)
            {
                bool hasAlternateContent = false;

                for (int i = 0; i < controls.Count; i++)
                {
                    if (controls[i].isAlternateContent || controls[i].ControlProperties != null)
                    {
                        hasAlternateContent = true;
                        break;
                    }
                }

                if (hasAlternateContent)
                {
                    AddStringToMemoryStream(stream, "<mc:AlternateContent xmlns:mc=\"http://schemas.openxmlformats.org/markup-compatibility/2006\"><mc:Choice xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\" Requires=\"x14\">");
                }

                AddStringToMemoryStream(stream, "<controls>");

                for (int i = 0; i < controls.Count; i++)
                {
                    AddStringToMemoryStream(stream, controls[i].ToString());
                }

                AddStringToMemoryStream(stream, "</controls>");

                if (hasAlternateContent)
                {
                    AddStringToMemoryStream(stream, "</mc:Choice></mc:AlternateContent>");
                }
            }
			
			if(webPublishingItems.Count > 0)
			{
				AddStringToMemoryStream(stream, "<webPublishItems count=\"" + webPublishingItems.Count.ToString() + "\">");
				
				for(int i= 0; i < webPublishingItems.Count; i++)	
				{ 
                    AddStringToMemoryStream(stream, webPublishingItems[i].ToString());
				}

				AddStringToMemoryStream(stream, "</webPublishItems>");
			}			

			if(tables.Count > 0)	
			{	
				AddStringToMemoryStream(stream, "<tableParts count=\""+tables.Count.ToString()+"\">");
				
				for(int i= 0; i < tables.Count; i++)	
				{ 
                    // Same id rule as for drawings: referenceId when set, otherwise rId plus the
                    // table's hash code.
                    AddStringToMemoryStream(stream, "<tablePart r:id=\"" + (tables[i].referenceId != null ? tables[i].referenceId : "rId" + tables[i].GetHashCode()) + "\"/>");
				}

				AddStringToMemoryStream(stream, "</tableParts>");
			}

            // Raw alternate-content blocks kept from parsing go just before the extension list.
            if (alternateContent != null && alternateContent.Length > 0)
            {                
                AddStringToMemoryStream(stream, alternateContent);
            }

			// The extension list is the last child of the root.
			if(extensionList != null)
			{
				AddStringToMemoryStream(stream, extensionList.ToString());
			}
		
			AddStringToMemoryStream(stream, "</worksheet>");            

            return stream;
        }

        /// <summary>
        /// Null or empty input writes nothing. Text is encoded as UTF-8 without a byte order mark,
        /// matching the declaration written first.
        /// </summary>
        private void AddStringToMemoryStream(MemoryStream stream, String input)
        {
            if (input != null && input.Length > 0)
            {
                byte[] buffer = UTF8Encoding.UTF8.GetBytes(input);
                stream.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// Gets a cell at the specific one-based coordinate
        /// </summary>
		public Cell this[int column, int row]
		{
			// Coordinates are one-based, and row must be at least 1. A row past the end of the
			// list, or a null row, returns null instead of creating anything.
			get
			{
                if (rows.Count < row)
                {
                    return null;
                }

				if(rows[row - 1] == null)
				{
					return null;
				}

				return rows[row - 1][column - 1];
			}
			// Writing pads the list with nulls up to the row, creates that row if it is null, then
			// stores the cell. Setting row 5 on an empty sheet adds five nulls and replaces the
			// fifth with a new Row.
			set
			{
				if(rows.Count < row)
                {
                    for (int i = rows.Count; i < row; i++)
                    {
                        rows.Add(null);
                    }
                }

				if(rows[row - 1] == null)
				{
                    rows[row - 1] = new Row();
				}

				rows[row - 1][column - 1] = value;
			}
		}

        /// <summary>
        /// Gets a cell at the specific column name and one-based row
        /// </summary>
        public Cell this[string column, int row]
        {
            get
            {
                // CellPosition turns the column name and row into numeric coordinates, which the
                // numeric indexer then uses.
                CellPosition cellPosition = new CellPosition(column, row);
                return this[cellPosition.Column, cellPosition.Row];                
            }
            set
            {
                CellPosition cellPosition = new CellPosition(column, row);
                this[cellPosition.Column, cellPosition.Row] = value;
            }
        }

        /// <summary>
        /// Gets a cell at the specific reference, for example A4.
        /// </summary>
        public Cell this[string reference]
        {
            get
            {
                // Only the first position of the reference is used, so a range addresses a single
                // cell.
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
        /// Gets cells in the worksheet by cell reference.
        /// </summary>
        public IList<Cell> this[CellReference reference]
        {
            get
            {
                // A null reference yields an empty list. Otherwise there is one entry per position
                // in order, and null entries stand for cells that do not exist.
                if (reference == null)
                {
                    return new List<Cell>();
                }

                IList<Cell> cells = new List<Cell>();

                for (int i = 0; i < reference.Positions.Length; i++)
                {
                    Cell cell = this[reference.Positions[i].Column, reference.Positions[i].Row];
                    cells.Add(cell);
                }

                return cells;
            }
        }


        /// <summary>
		/// Gets a list of smart tags applied to the worksheet.
		/// </summary>
		public IList<CellSmartTagSet> SmartTags
		{
			get
			{
				return smartTags;
			}
		}

        /// <summary>
        /// Gets east asian phonetic guide properties for cells.
        /// </summary>
        public PhoneticProperties PhoneticProperties
        {
            get
            {
                return phoneticProperties;
            }
        }

        /// <summary>
        /// Gets a list of row instances this sheet.
        /// </summary>
        public IList<Row> Rows
        {
            // This is the live list, not a copy. Inserting or removing entries shifts the row
            // numbers of every later row, since BuildStream numbers rows by position.
            get
            {
                return rows;
            }
        }

		/// <summary>
        /// Gets a list of column properties instances this sheet.
		/// </summary>
		public IList<Column> Columns
        {
			get
            {
				return columns;
			}
		}

        /// <summary>
        /// Gets a list of tables instances this sheet.
        /// </summary>
        public IList<Table> Tables
        {
            get
            {
                // Live list; on save every table with a header row overwrites its header cells
                // with the column names.
                return tables;
            }
        }

		/// <summary>
        /// Gets a list of sheet views.
		/// </summary>
        /// <remarks>
        /// <para>At most one sheetView shall have its tabSelected value as true, signifying that this sheetView was the active sheetView within the containing workbook when it was last saved.</para>
        /// </remarks>
        public IList<SheetView> Views
        {
            get
            {
                return views;
            }
        }

        /// <summary>
        /// Gets a list of cell watch locations.
        /// </summary>
        public IList<CellWatch> CellWatches
		{
			get
			{
				return cellWatches;
			}
		}

        /// <summary>
        /// Gets a list of manual vertical page breaks on the worksheet.
        /// </summary>
		public IList<Break> VerticalPageBreaks
		{
			get
			{
				return verticalPageBreaks;
			}
		}

        /// <summary>
        /// Gets a list of controls.
        /// </summary>
		public IList<EmbeddedControl> Controls
		{
			get
			{
				return controls;
			}
		}

        /// <summary>
        /// Gets a list of custom properties.
        /// </summary>
		public IList<CustomProperty> CustomProperties
		{
			get
			{
				return customProperties;
			}
		}
        
		/// <summary>
        /// Gets a list of protected ranges on the worksheet.
		/// </summary>
		public IList<ProtectedRange> ProtectedRanges
        {
			get
            {
				return protectedRanges;
			}
		}

        /// <summary>
        /// Gets a list of custom sheet views.
        /// </summary>
		public IList<CustomSheetView> CustomSheetViews
		{
			get
			{
				return customSheetViews;
			}
		}

		/// <summary>
        /// Gets a list of hyperlinks found on the worksheet.
		/// </summary>
        public IList<Hyperlink> Hyperlinks
		{
			get
			{
				// Live list; saving also appends links found on cells, so it can grow after a
				// build.
				return hyperlinks;
			}
		}

        /// <summary>
        /// Gets a list of ignored errors found on the worksheet.
        /// </summary>
		public IList<IgnoredError> IgnoredErrors
		{
			get
			{
				return ignoredErrors;
			}
		}

        /// <summary>
        /// Gets a list of merged cells on the worksheet.
        /// </summary>
        public IList<MergedCell> MergedCells
		{
			get
			{
				return mergedCells;
			}
		}

		/// <summary>
        /// Gets a list of embedded objects.
		/// </summary>
		public IList<EmbeddedObject> EmbeddedObjects
        {
			get
            {
				return embeddedObjects;
			}
		}

        /// <summary>
        /// Gets a list of web publishing items.
        /// </summary>
		public IList<WebPublishingItem> WebPublishingItems
		{
			get
			{
				return webPublishingItems;
			}
		}

        /// <summary>
        /// Gets or sets the background image of the worksheet.
        /// </summary>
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
        /// Gets or sets extension list.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

		/// <summary>
		///  Gets or sets header and footer image.
		/// </summary>
		public HeaderFooterDrawing HeaderFooterDrawing
        {
			get
            {
				return headerFooterDrawing;
			}
            set
            {
                headerFooterDrawing = value;
            }
		}

        /// <summary>
        /// Gets or sets comments set on the worksheet.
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
		/// Gets or sets the referenced range of this worksheet.
        /// </summary>
        /// <remarks>
        /// <para>This implementation does not attempt to parse and understand this value(A1:B2, for example)</para>
        /// </remarks>
        public String Dimension
        {
            get
            {
                // Returned as stored; no range parsing or checking takes place.
                return dimension;
            }
            set
            {
                dimension = value;
            }
        }

        /// <summary>
        /// Gets or sets AutoFilter.
        /// </summary>
        public AutoFilter AutoFilter
        {
            get
            {
                // A filter set here is not written when it overlaps any table range.
                return autoFilter;
            }
            set
            {
                autoFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets consolidation settings.
        /// </summary>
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

        /// <summary>
        /// Gets or sets data validation settings.
        /// </summary>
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

        /// <summary>
        /// Gets a list of conditional formattings.
        /// </summary>
        public IList<ConditionalFormatting> ConditionalFormattings
        {
            get
            {
                return conditionalFormattings;
            }
        }
        
        /// <summary>
        /// Gets the page setup.
        /// </summary>
		public PageSetupSettings PageSetupSettings
        {
			get
            {
				// There is no setter, so this instance is never null.
				return pageSetupSettings;
			}
		}             
                        
        /// <summary>
        /// Gets or sets print options.
        /// </summary>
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

        /// <summary>
        /// Gets or sets scenarios.
        /// </summary>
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

        /// <summary>
        /// Gets or sets protection settings.
        /// </summary>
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
        /// Gets or sets whether to force formulas to recalculate on load.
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
        /// Gets a list of manual horizontal page breaks on the worksheet.
        /// </summary>
        public IList<Break> HorizontalPageBreaks
        {
            get
            {
                return horizontalPageBreaks;
            }
        }

        /// <summary>
        /// Gets a list of pivot tables which are on a worksheet.
        /// </summary>
        public IList<PivotTable> PivotTables
        {
            get
            {
                return pivotTables;
            }
        }

        /// <summary>
		/// Gets or sets a base column width that can be modified for each individual column.
        /// </summary>
        /// <remarks>
        /// <para>Value must be between 0 and 255</para>
        /// </remarks>
        public int BaseColumnWidth
		{
			get
			{
				// Every sheet-format property below reads and writes sheetFormatProperties, whose
				// element is omitted on output when it serializes as empty.
				return sheetFormatProperties.BaseColumnWidth;
			}
			set
			{
				sheetFormatProperties.BaseColumnWidth = value;
			}
		}
        
        /// <summary>
        /// Gets or sets default value for all rows which have their customHeight property unspecified. 
        /// </summary>
        /// <remarks>
        /// <para>This value specifies the default height for all rows as specified by the defaultRowHeight attribute.</para>
        /// <para>Use DefaultRowHeight to set default value</para>
        /// </remarks>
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
        
        /// <summary>
        /// Gets or sets default value for all rows which have their customWidth property unspecified. 
        /// </summary>
        /// <remarks>
        /// <para>This value specifies the default width for all columns as specified by the defaultColWidth element.</para>
        /// <para>Use DefaultColumnWidth to set default value</para>
        /// </remarks>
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
        
        /// <summary>
        /// Gets or sets default value for all rows which have their customHeight property unspecified. 
        /// </summary>
        /// <remarks>
        /// <para>This specifies the default height for all rows as specified by the defaultRowHeight attribute.</para>
        /// </remarks>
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
        
        /// <summary>
        /// Gets or sets the number of levels of columns outline in this sheet.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets the number of levels of row outline in the sheet. 
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets whether rows have a thick bottom border by default.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets whether rows have a thick top border by default.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets whether rows and columns are hidden by default, i.e. outline levels that have their showOutlineSymbols value set to true.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the worksheet level sorting information that last generated the current worksheet ordering.
        /// </summary>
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

        /// <summary>
        /// Gets a group of enhancements to the outline features of a worksheet.
        /// </summary>
		public OutlineProperties OutlineProperties
        {
			get
            {
				// The properties from here to TransitionFormulaEvaluation delegate to
				// sheetProperties, which a parsed sheetPr element replaces wholesale.
				return sheetProperties.OutlineProperties;
			}
		}

        /// <summary>
        /// Gets settings for page setup.
        /// </summary>
		public PageSetupProperties PageSetupProperties
        {
			get
            {
				return sheetProperties.PageSetupProperties;
			}
		}

        /// <summary>
		/// Gets or sets the color of the sheet tab.
        /// </summary>
        /// <remarks>
        /// <para>This element specifies the color that is used to highlight the sheet tab.</para>
        /// </remarks>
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
        
        /// <summary>
        /// Gets or sets code name for cached sheet object.
        /// </summary>
        public String CodeName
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

        /// <summary>
        /// Gets or sets whether to enable conditional formatting calculations for pivot tables.
        /// </summary>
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

        /// <summary>
        /// Gets or sets whether to filter mode for the sheet.
        /// </summary>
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

        /// <summary>
        /// Gets or sets whether or not the worksheet is published to the web
        /// </summary>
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

        /// <summary>
		/// Gets or sets alignment of worksheet to its left and right columns for scrolling and printing purposes.
        /// </summary>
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
        
        /// <summary>
        /// Gets or sets cell that is the current reference for horizontal synchronization when displaying or printing this worksheet.
        /// </summary>
        public String SyncReference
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

        /// <summary>
		/// Gets or sets alignment of worksheet to its upper and bottom rows for scrolling and printing purposes.
        /// </summary>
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

        /// <summary>
        /// Gets or sets whether to transition to Lotus 1-2-3 formula entry within this worksheet.
        /// </summary>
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

        /// <summary>
        /// Gets or sets whether to transition to Lotus 1-2-3 formula evaluation within this worksheet.
        /// </summary>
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

        /// <summary>
        /// Scans rows top to bottom and cells left to right, returning the first shared formula in
        /// the group that carries a range, i.e. the group's master cell. Returns null when none is
        /// found. For a group whose master is B2 with range B2:B10, asking for that group index
        /// returns B2's reference, body and range.
        /// </summary>
        public MasterSharedFormula GetSharedFormula(int sharedGroupIndex)
        {
            for (int rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                Row row = rows[rowIndex];
                if (row == null)
                {
                    continue;
                }

                for (int columnIndex = 0; columnIndex < row.Cells.Count; columnIndex++)
                {
                    Cell cell = row.Cells[columnIndex];
                    // Only cells with a range qualify, and a negative group index never matches.
                    if (cell != null && cell.Formula != null && cell.Formula.Type == FormulaType.Shared &&
                        cell.Formula.SharedGroupIndex == sharedGroupIndex && cell.Formula.RangeOfCells != null &&
                        cell.Formula.SharedGroupIndex > -1)
                    {
                        return new MasterSharedFormula(cell.Reference, cell.Formula.Body,
                            cell.Formula.RangeOfCells);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// True when two A1-style references intersect.
        /// </summary>
        private static bool ReferencesOverlap(string first, string second)
        {
            // Two ranges intersect when they overlap on both axes. A1:C3 and B2:D4 overlap, while
            // A1 and B1 do not, because column 2 is not at most column 1. A reference that does
            // not parse is treated as no overlap.
            int fc1, fr1, fc2, fr2, sc1, sr1, sc2, sr2;

            if (!TryParseRange(first, out fc1, out fr1, out fc2, out fr2) ||
                !TryParseRange(second, out sc1, out sr1, out sc2, out sr2))
            {
                return false;
            }

            return fc1 <= sc2 && sc1 <= fc2 && fr1 <= sr2 && sr1 <= fr2;
        }

        /// <summary>
        /// Splits at the first colon into two cell references. Without a colon both corners are the
        /// same cell, so C7 gives left=right=3 and top=bottom=7.
        /// </summary>
        private static bool TryParseRange(string value, out int left, out int top, out int right, out int bottom)
        {
            left = top = right = bottom = 0;
            if (value == null || value.Length == 0) { return false; }

            int colon = value.IndexOf(':');
            string firstCell = colon > -1 ? value.Substring(0, colon) : value;
            string lastCell = colon > -1 ? value.Substring(colon + 1) : value;
            return TryParseCell(firstCell, out left, out top) && TryParseCell(lastCell, out right, out bottom);
        }

        /// <summary>
        /// Reads leading ASCII letters as a base-26 column (A=1 … Z=26), then the rest as a
        /// positive row number.
        /// </summary>
        private static bool TryParseCell(string value, out int column, out int row)
        {
            column = 0;
            row = 0;
            if (value == null || value.Length == 0) { return false; }

            int letters = 0;
            while (letters < value.Length && ((value[letters] >= 'A' && value[letters] <= 'Z') ||
                (value[letters] >= 'a' && value[letters] <= 'z')))
            {
                // For AB12: A gives 1, then B gives 1*26+2=28, and row 12 follows.
                column = column * 26 + (char.ToUpperInvariant(value[letters]) - 'A' + 1);
                letters++;
            }
            // Fails when there are no letters, no digits after them, text that is not an integer,
            // or a row of 0 or less, such as 12, AB or A0.
            return letters != 0 && letters < value.Length && int.TryParse(value.Substring(letters), out row) && row > 0;
        }
    }
}
