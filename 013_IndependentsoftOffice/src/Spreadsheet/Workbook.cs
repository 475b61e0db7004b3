/*
 * Reads, edits and writes a spreadsheet package held as a part table. ReadPackage picks the main
 * part by content type and builds styles, shared strings, sheets, pivot caches, links, revisions
 * and theme from the table. WritePackage rebuilds content types and both relationship sets from
 * scratch on every save, writes each sheet with its attached parts using workbook-wide counters,
 * then the workbook-level parts, the main part from ToString, and last the relationship and
 * content type parts. ToString and WritePackage must agree on sheet numbering, pivot cache IDs and
 * external link relationships. Both Open and WritePackage lock the instance and publish it through
 * the shared scopes while they run.
 */
using Independentsoft.Office.Charts;
using Independentsoft.Office.Spreadsheet.Connections;
using Independentsoft.Office.Spreadsheet.ExternalLinks;
using Independentsoft.Office.Spreadsheet.PivotTables;
using Independentsoft.Office.Spreadsheet.QueryTables;
using Independentsoft.Office.Spreadsheet.Revisions;
using Independentsoft.Office.Spreadsheet.Styles;
using Independentsoft.Office.Themes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Holds the parsed workbook in the fields below. The part tables (inputFileTable,
	/// customFileTable), the content type table, the relationship sets, the theme and the zip
	/// writer used here are inherited members, not declared in this class.
	/// </summary>
	public class Workbook : OfficeDocument
	{
		/// <summary>
		/// Set by ReadPackage from the content type the main part was found under. WritePackage
		/// maps this flag and isMacroEnabled back to one of four main content types.
		/// </summary>
		private bool isTemplate;
		private bool isMacroEnabled;
		/// <summary>
		/// Set on read when a shared strings part is present, and exposed through UseSharedStrings.
		/// </summary>
		private bool useSharedStrings;
		/// <summary>
		/// Passed to the new SharedStringTable that WritePackage creates at the start of every
		/// save. It is also turned on when the package that was read had a shared strings part.
		/// </summary>
		private bool optimizeSharedStrings;
		/// <summary>
		/// Extra namespace and ignorable attributes of the root element, captured by
		/// ParseWorkbookPart and spliced back into the root element by ToString. Stays empty for a
		/// workbook that was never read.
		/// </summary>
		private string rootAttributes = "";
		/// <summary>
		/// Custom XML parts keyed by their part name, copied from the input table as raw bytes and
		/// written back byte for byte on save.
		/// </summary>
		private Dictionary<string, byte[]> customXmlParts = new Dictionary<string, byte[]>();
		private StyleSheet styleSheet = new StyleSheet();
		private SharedStringTable sharedStringTable = new SharedStringTable();
		private CalculationChain calculationChain = new CalculationChain();
		private SheetList sheets = new SheetList();
		private List<WorkbookView> views = new List<WorkbookView>();
		private CalculationProperties calculationProperties = new CalculationProperties();
		private List<CustomWorkbookView> customWorkbookViews = new List<CustomWorkbookView>();
		private List<DefinedName> definedNames = new List<DefinedName>();
		private List<FunctionGroup> functionGroups = new List<FunctionGroup>();
		private FileRecoveryProperties fileRecoveryProperties = new FileRecoveryProperties();
		private FileSharing fileSharing = new FileSharing();
		private FileVersion fileVersion = new FileVersion();
		private WorkbookProperties workbookProperties = new WorkbookProperties();
		private WorkbookProtection workbookProtection = new WorkbookProtection();
		private List<WebPublishingObject> webPublishingObjects = new List<WebPublishingObject>();
		private WebPublishingProperties webPublishingProperties = new WebPublishingProperties();
		private SmartTagProperties smartTagProperties = new SmartTagProperties();
		private List<SmartTagType> smartTagTypes = new List<SmartTagType>();
		/// <summary>
		/// Filled on read from the pivot cache list in the main part, but cleared and rebuilt on
		/// every save from the pivot tables that the worksheets reference.
		/// </summary>
		private List<PivotCache> pivotCaches = new List<PivotCache>();
		private ConnectionsRoot connections = new ConnectionsRoot();
		private List<ExternalLinks.ExternalLink> externalLinks = new List<ExternalLinks.ExternalLink>();
		private List<QueryTable> queryTables = new List<QueryTable>();
		/// <summary>
		/// Raw outer XML of the extension list element, kept verbatim and written by ToString just
		/// before the root element closes.
		/// </summary>
		private string extensionListXml;
		/// <summary>
		/// Null unless the read package had a map relationship or a caller sets XmlMaps; only a
		/// non-null value makes the save write the map part.
		/// </summary>
		private MapInfo mapInfo;
		/// <summary>
		/// Null unless revisions were read or set. A non-null value also makes the save write the
		/// revision logs and the user names part.
		/// </summary>
		private RevisionHeaderSet revisionHeaderSet;
		private Users userNames = new Users();
		/// <summary>
		/// Raw outer XML of every alternate content element met while reading, concatenated in
		/// order and written back after workbook protection.
		/// </summary>
		private string alternateContentXml;
		private string customElementXml;
		/// <summary>
		/// Workbook relationships of the custom XML type, kept aside on read because WritePackage
		/// rebuilds customRelationships. They are re-added only when custom XML parts exist.
		/// </summary>
		private List<RelationshipItem> customXmlRelationships = new List<RelationshipItem>();
		/// <summary>
		/// Leaves every field at its initializer: no sheets, empty lists and default property
		/// objects.
		/// </summary>
		public Workbook()
		{
		}
		/// <summary>
		/// Parses the file at once; a package that fails as a zip surfaces as a FileFormatException
		/// from ReadPackage.
		/// </summary>
		public Workbook(string file) : this()
		{
			this.Open(file);
		}
		/// <summary>
		/// Same as the file constructor but parses the given stream, which is not disposed here.
		/// </summary>
		public Workbook(Stream stream) : this()
		{
			this.Open(stream);
		}
		/// <summary>
		/// Opens the file read-only and disposes the stream whether parsing succeeds or throws.
		/// </summary>
		public override void Open(string file)
		{
			FileStream fileStream = new FileStream(file, FileMode.Open, FileAccess.Read);
			try
			{
				this.Open(fileStream);
			}
			finally
			{
				if (fileStream != null)
				{
					((IDisposable)fileStream).Dispose();
				}
			}
		}
		/// <summary>
		/// Publishes this instance through both shared scopes before parsing, so code reached while
		/// the parts are built can find the current document and workbook, and clears them once
		/// ReadPackage returns. The lock on this instance keeps Open and WritePackage of the same
		/// workbook from overlapping.
		/// </summary>
		public override void Open(Stream stream)
		{
			SharedOfficeDocument documentScope = SharedOfficeDocument.GetInstance();
			SharedSpreadsheet workbookScope = SharedSpreadsheet.GetInstance();
			documentScope.OfficeDocument = this;
			workbookScope.Workbook = this;
			object lockObject = this;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockObject, ref lockTaken);
				this.ReadPackage(stream);
				documentScope.OfficeDocument = null;
				workbookScope.Workbook = null;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockObject);
				}
			}
		}
		/// <summary>
		/// Unpacks the stream into inputFileTable through ReadParts, then builds each model from
		/// that table, locating parts either by content type or through the main part's
		/// relationships.
		/// </summary>
		private void ReadPackage(Stream stream)
		{
			try
			{
				this.ReadParts(stream);
			}
			catch (InvalidDataException)
			{
				// Only InvalidDataException from reading the zip is translated; other exceptions
				// pass through unchanged.
				throw new FileFormatException(jv.vtr(2631));
			}
			// The main part is found by trying four content types in a fixed order. The first one
			// with a registered part decides isTemplate and isMacroEnabled, mirroring the choice
			// WritePackage makes when it writes the main part back.
			string workbookPartName = this.contentTypeTable.GetPartName(jv.vtr(72636));
			string templatePartName = this.contentTypeTable.GetPartName(jv.vtr(72521));
			string macroEnabledPartName = this.contentTypeTable.GetPartName(jv.vtr(72475));
			string macroEnabledTemplatePartName = this.contentTypeTable.GetPartName(jv.vtr(71886));
			string mainPartName = null;
			if (workbookPartName != null)
			{
				mainPartName = workbookPartName;
			}
			else
			{
				if (templatePartName != null)
				{
					this.isTemplate = true;
					mainPartName = templatePartName;
				}
				else
				{
					if (macroEnabledPartName != null)
					{
						this.isMacroEnabled = true;
						mainPartName = macroEnabledPartName;
					}
					else
					{
						if (macroEnabledTemplatePartName != null)
						{
							this.isTemplate = true;
							this.isMacroEnabled = true;
							mainPartName = macroEnabledTemplatePartName;
						}
						else
						{
							// With none of the four types registered, a fixed part name is tried
							// in the part table before the package is rejected.
							if (this.inputFileTable[jv.vtr(71862)] != null)
							{
								mainPartName = jv.vtr(71862);
							}
							else
							{
								throw new FileFormatException(jv.vtr(2842));
							}
						}
					}
				}
			}
			// Splits the main part name at the first separator. With the separator at index 2, the
			// first two characters become mainDocumentFolderName and everything after index 2
			// becomes extraValue2. Without a separator, slashIndex is -1, so extraValue2 is the
			// whole name and the folder name keeps its prior value.
			int slashIndex = mainPartName.IndexOf(jv.vtr(27454));
			if (slashIndex > -1)
			{
				this.mainDocumentFolderName = mainPartName.Substring(0, slashIndex);
			}
			this.extraValue2 = mainPartName.Substring(slashIndex + 1);
			// Builds the name of the main part's relationships part from folder and file name; an
			// empty folder name uses its own prefix instead.
			string relationshipsPartName = this.mainDocumentFolderName + jv.vtr(32402) + this.extraValue2 + jv.vtr(32362);
			if (this.mainDocumentFolderName.Length == 0)
			{
				relationshipsPartName = jv.vtr(32364) + this.extraValue2 + jv.vtr(32362);
			}
			// Indexing age with a missing name is expected to give null. A main part without
			// relationships then still builds an Relationship from a null buffer.
			byte[] relationshipsBuffer = this.inputFileTable[relationshipsPartName];
			this.customRelationships = new Relationship(relationshipsBuffer);
			// Every input part whose name starts with the custom XML prefix is copied into
			// customXmlParts so that it can be written back on save.
			foreach (string key in this.inputFileTable.Keys)
			{
				if (key.StartsWith(jv.vtr(71814)))
				{
					this.customXmlParts[key] = this.inputFileTable[key];
				}
			}
			if (this.customRelationships != null)
			{
				foreach (RelationshipItem relationship in this.customRelationships.Items)
				{
					if (relationship.Type == jv.vtr(71827))
					{
						this.customXmlRelationships.Add(relationship);
					}
				}
			}
			// Styles and shared strings replace the default empty models only when their parts
			// exist; otherwise the field initializers stay in place.
			string stylesPartName = this.contentTypeTable.GetPartName(jv.vtr(71725));
			if (stylesPartName != null)
			{
				byte[] stylesBuffer = this.inputFileTable[stylesPartName];
				this.styleSheet = new StyleSheet(stylesBuffer);
			}
			string sharedStringsPartName = this.contentTypeTable.GetPartName(jv.vtr(72166));
			if (sharedStringsPartName != null)
			{
				byte[] sharedStringsBuffer = this.inputFileTable[sharedStringsPartName];
				this.sharedStringTable = new SharedStringTable(sharedStringsBuffer);
				// A package that had shared strings keeps both flags on, so the next save also
				// uses and optimizes shared strings.
				this.useSharedStrings = true;
				this.optimizeSharedStrings = true;
			}
			// Each query table remembers its part name in internalPath. Their list order later
			// sets the numbers used for query table part names and for the relationships from
			// tables to query tables.
			string[] queryTablePartNames = this.contentTypeTable.GetPartNames(jv.vtr(72112));
			if (queryTablePartNames != null && queryTablePartNames.Length != 0)
			{
				for (int i = 0; i < queryTablePartNames.Length; i++)
				{
					QueryTable queryTable = new QueryTable(this.inputFileTable[queryTablePartNames[i]]);
					queryTable.internalPath = queryTablePartNames[i];
					this.queryTables.Add(queryTable);
				}
			}
			// ParseWorkbookPart resolves sheet and pivot cache IDs through customRelationships, so
			// those relationships must be built first. Styles, shared strings and query tables are
			// also in place before the sheets are created.
			byte[] workbookBuffer = this.inputFileTable[mainPartName];
			this.ParseWorkbookPart(workbookBuffer);
			string calculationChainPartName = this.contentTypeTable.GetPartName(jv.vtr(72013));
			if (calculationChainPartName != null)
			{
				byte[] calculationChainBuffer = this.inputFileTable[calculationChainPartName];
				this.calculationChain = new CalculationChain(calculationChainBuffer);
			}
			string connectionsPartName = this.contentTypeTable.GetPartName(jv.vtr(71963));
			if (connectionsPartName != null)
			{
				byte[] connectionsBuffer = this.inputFileTable[connectionsPartName];
				this.connections = new ConnectionsRoot(connectionsBuffer);
			}
			// Each external link is read with its own relationships part when one exists, and with
			// null relationships otherwise.
			string[] externalLinkPartNames = this.contentTypeTable.GetPartNames(jv.vtr(71383));
			if (externalLinkPartNames != null && externalLinkPartNames.Length != 0)
			{
				for (int i = 0; i < externalLinkPartNames.Length; i++)
				{
					string linkRelationshipsPartName = Util.GetRelationshipFilePath(externalLinkPartNames[i]);
					byte[] linkRelationshipsBuffer = this.inputFileTable[linkRelationshipsPartName];
					Relationship linkRelationships = null;
					if (linkRelationshipsBuffer != null)
					{
						linkRelationships = new Relationship(linkRelationshipsBuffer);
					}
					ExternalLinks.ExternalLink externalLink = new ExternalLinks.ExternalLink(this.inputFileTable[externalLinkPartNames[i]], linkRelationships);
					this.externalLinks.Add(externalLink);
				}
			}
			// The map and the macro project are located through workbook relationships rather than
			// content types, with their targets resolved against the main part's folder.
			if (this.customRelationships != null)
			{
				RelationshipItem mapRelationship = this.customRelationships.Items.GetByType(jv.vtr(71266));
				if (mapRelationship != null)
				{
					string mapTarget = mapRelationship.Target;
					string mapPartName = Util.ResolvePartPath(this.mainDocumentFolderName, mapTarget);
					byte[] mapBuffer = this.inputFileTable[mapPartName];
					this.mapInfo = new MapInfo(mapBuffer);
				}
				RelationshipItem projectRelationship = this.customRelationships.Items.GetByType(jv.vtr(2053));
				if (projectRelationship != null)
				{
					string projectTarget = projectRelationship.Target;
					string projectPartName = Util.ResolvePartPath(this.mainDocumentFolderName, projectTarget);
					// The project part is kept as raw bytes in vba and written back unchanged on
					// save.
					this.vba = this.inputFileTable[projectPartName];
				}
			}
			// The revisions folder is the header part name up to its last separator. It is passed
			// to RevisionHeaderSet together with the header part's relationships, which may be
			// null.
			string revisionsPartName = this.contentTypeTable.GetPartName(jv.vtr(71230));
			if (revisionsPartName != null)
			{
				string revisionsFolder = revisionsPartName.Substring(0, revisionsPartName.LastIndexOf(jv.vtr(27454)));
				string revisionsRelationshipsPartName = Util.GetRelationshipFilePath(revisionsPartName);
				byte[] revisionsRelationshipsBuffer = this.inputFileTable[revisionsRelationshipsPartName];
				Relationship revisionsRelationships = null;
				if (revisionsRelationshipsBuffer != null)
				{
					revisionsRelationships = new Relationship(revisionsRelationshipsBuffer);
				}
				byte[] revisionsBuffer = this.inputFileTable[revisionsPartName];
				this.revisionHeaderSet = new RevisionHeaderSet(revisionsBuffer, revisionsRelationships, revisionsFolder);
			}
			// Replaces the empty Users model only when a user names part exists.
			string userNamesPartName = this.contentTypeTable.GetPartName(jv.vtr(71630));
			if (userNamesPartName != null)
			{
				byte[] userNamesBuffer = this.inputFileTable[userNamesPartName];
				this.userNames = new Users(userNamesBuffer);
			}
			// The theme is read with its relationships part, if any; it replaces the inherited
			// theme only when a theme part exists.
			string themePartName = this.contentTypeTable.GetPartName(jv.vtr(58927));
			if (themePartName != null)
			{
				string themeRelationshipsPartName = Util.GetRelationshipFilePath(themePartName);
				byte[] themeRelationshipsBuffer = this.inputFileTable[themeRelationshipsPartName];
				Relationship themeRelationships = null;
				if (themeRelationshipsBuffer != null)
				{
					themeRelationships = new Relationship(themeRelationshipsBuffer);
				}
				byte[] themeBuffer = this.inputFileTable[themePartName];
				this.theme = new Independentsoft.Office.Themes.Theme(themeBuffer, themeRelationships);
			}
		}
		/// <summary>
		/// Refuses to overwrite an existing file, because FileMode.CreateNew throws when the file
		/// is already there.
		/// </summary>
		public override void Save(string file)
		{
			this.Save(file, false);
		}
		/// <summary>
		/// With overwrite false, CreateNew throws on an existing file; with true, Create truncates
		/// it. The stream is disposed even when the write fails.
		/// </summary>
		public override void Save(string file, bool overwrite)
		{
			FileMode mode = FileMode.CreateNew;
			if (overwrite)
			{
				mode = FileMode.Create;
			}
			FileStream fileStream = new FileStream(file, mode, FileAccess.Write);
			try
			{
				this.WritePackage(fileStream);
			}
			finally
			{
				if (fileStream != null)
				{
					((IDisposable)fileStream).Dispose();
				}
			}
		}
		/// <summary>
		/// Writes straight into the caller's stream, which this method does not dispose.
		/// </summary>
		public override void Save(Stream stream)
		{
			this.WritePackage(stream);
		}
		/// <summary>
		/// Saves into a new MemoryStream and returns the ZipWriter built over it as the result
		/// stream; the memory stream is not disposed here.
		/// </summary>
		public override Stream GetStream()
		{
			MemoryStream outputStream = new MemoryStream();
			return this.WritePackage(outputStream);
		}
		/// <summary>
		/// Saves into a MemoryStream and copies out as many bytes as the stream's Position after
		/// the write. For example, a position of 5000 yields a 5000-byte array.
		/// </summary>
		public override byte[] GetBytes()
		{
			byte[] array = null;
			MemoryStream memoryStream = new MemoryStream();
			try
			{
				this.WritePackage(memoryStream);
				array = new byte[memoryStream.Position];
				Array.Copy(memoryStream.ToArray(), 0, array, 0, array.Length);
			}
			finally
			{
				if (memoryStream != null)
				{
					((IDisposable)memoryStream).Dispose();
				}
			}
			return array;
		}
		/// <summary>
		/// Resolves a sheet-qualified reference. The text before the first separator, with a set of
		/// characters removed, names the sheet; the rest goes to CellReference and the worksheet
		/// indexer. A null reference, a reference without the separator, or a sheet that is not a
		/// Worksheet each return an empty list instead of throwing.
		/// </summary>
		public IList<Cell> GetCells(string reference)
		{
			if (reference == null)
			{
				return new List<Cell>();
			}
			int separatorIndex = reference.IndexOf(jv.vtr(71556));
			if (separatorIndex == -1)
			{
				return new List<Cell>();
			}
			string sheetName = reference.Substring(0, separatorIndex);
			sheetName = sheetName.Replace(jv.vtr(32416), "");
			// A chart or dialog sheet fails the as cast and gives null, which is handled like a
			// missing sheet.
			Worksheet worksheet = this.sheets[sheetName] as Worksheet;
			if (worksheet == null)
			{
				return new List<Cell>();
			}
			// Substring(separatorIndex + 1) keeps what follows the character at the separator
			// position.
			if (reference.Length > separatorIndex)
			{
				reference = reference.Substring(separatorIndex + 1);
			}
			else
			{
				return new List<Cell>();
			}
			CellReference cellReference = new CellReference(reference);
			return worksheet[cellReference];
		}
		/// <summary>
		/// Writes the optional style, color style and theme override buffers of one chart. Each
		/// buffer that is present becomes its own part named with chartIndex, gets an override
		/// content type, and gets a relationship in chartRelationships whose ID is built from the
		/// buffer's hash code. A null chartSpace adds nothing. Callers check chartRelationships
		/// only after this call, so these entries decide whether the chart's relationships part is
		/// written.
		/// </summary>
		private void WriteChartParts(ChartSpace chartSpace, int chartIndex, Relationship chartRelationships)
		{
			if (chartSpace == null)
			{
				return;
			}
			if (chartSpace.ChartStyleBuffer != null)
			{
				string partFileName = jv.vtr(17316) + chartIndex.ToString() + jv.vtr(59634);
				this.WritePart(jv.vtr(71578) + partFileName, chartSpace.ChartStyleBuffer);
				this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(71575) + partFileName, jv.vtr(71523));
				RelationshipItem relationship = new RelationshipItem(jv.vtr(71514), partFileName)
				{
					ID = jv.vtr(24891) + chartSpace.ChartStyleBuffer.GetHashCode().ToString()
				};
				chartRelationships.Items.Add(relationship);
			}
			if (chartSpace.ChartColorStyleBuffer != null)
			{
				string partFileName = jv.vtr(58067) + chartIndex.ToString() + jv.vtr(59634);
				this.WritePart(jv.vtr(71578) + partFileName, chartSpace.ChartColorStyleBuffer);
				this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(71575) + partFileName, jv.vtr(71448));
				RelationshipItem relationship = new RelationshipItem(jv.vtr(70858), partFileName)
				{
					ID = jv.vtr(24891) + chartSpace.ChartColorStyleBuffer.GetHashCode().ToString()
				};
				chartRelationships.Items.Add(relationship);
			}
			// The theme override part goes under a different folder than the two style parts, and
			// its relationship target carries an extra prefix.
			if (chartSpace.ThemeOverrideBuffer != null)
			{
				string partFileName = jv.vtr(58488) + chartIndex.ToString() + jv.vtr(59634);
				this.WritePart(jv.vtr(70787) + partFileName, chartSpace.ThemeOverrideBuffer);
				this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70809) + partFileName, jv.vtr(58850));
				RelationshipItem relationship = new RelationshipItem(jv.vtr(58438), jv.vtr(58388) + partFileName)
				{
					ID = jv.vtr(24891) + chartSpace.ThemeOverrideBuffer.GetHashCode().ToString()
				};
				chartRelationships.Items.Add(relationship);
			}
		}
		/// <summary>
		/// Serializes the whole workbook into a zip over stream and returns the writer. Each save
		/// starts from a fresh content type table and empty workbook and package relationship sets,
		/// so nothing from the input package carries over except what the models emit again. The
		/// instance lock and the shared scopes are held for the whole write.
		/// </summary>
		private ZipWriter WritePackage(Stream stream)
		{
			SharedOfficeDocument documentScope = SharedOfficeDocument.GetInstance();
			SharedSpreadsheet workbookScope = SharedSpreadsheet.GetInstance();
			documentScope.OfficeDocument = this;
			workbookScope.Workbook = this;
			object lockObject = this;
			bool lockTaken = false;
			try
			{
				Monitor.Enter(lockObject, ref lockTaken);
				this.writer = new ZipWriter(stream);
				// Cleared at the start of every save, together with the tables and relationship
				// sets reset below.
				this.writtenContentTypeSet.Clear();
				this.contentTypeTable = new ContentTypeTable();
				this.customRelationships = new Relationship();
				this.documentRelationships = new Relationship();
				// Default content types keyed by extension, registered up front. Later steps add
				// more for image and extra part extensions, and printer settings may replace one
				// of these.
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61356), jv.vtr(61344));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61360), jv.vtr(61364));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61337), jv.vtr(61341));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61284), jv.vtr(61311));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61245), jv.vtr(61233));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61203), jv.vtr(25096));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(61206), jv.vtr(60648));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(60529), jv.vtr(60533));
				this.contentTypeTable.DefaultContentTypes.Add(jv.vtr(60476), jv.vtr(60464));
				// Argument to the package writer. Its meaning is defined by ZipWriter.
				this.writer.SetLevel(5);
				// Maps the flags back to a main content type. With neither flag the first type
				// stays; template only, macro only and both select the other three, in the same
				// order that ReadPackage tries them.
				string contentType = jv.vtr(72636);
				if (this.isTemplate && !this.isMacroEnabled)
				{
					contentType = jv.vtr(72521);
				}
				else
				{
					if (!this.isTemplate && this.isMacroEnabled)
					{
						contentType = jv.vtr(72475);
					}
					else
					{
						if (this.isTemplate && this.isMacroEnabled)
						{
							contentType = jv.vtr(71886);
						}
					}
				}
				// Shared part context for this save. It gathers the charts, embedded binaries,
				// images and theme images found while parts are turned into text, and SharedObjects.Dispose()
				// ends it after the package is closed.
				SharedObjects partContext = SharedObjects.Create();
				// A new shared string table is created for every save, so it holds only what is
				// added while the sheets below are serialized. It is written later only if it then
				// has items.
				this.sharedStringTable = new SharedStringTable(this.optimizeSharedStrings);
				// Pivot caches are collected again from the pivot tables below, so a cache that no
				// pivot table references is not written.
				this.pivotCaches.Clear();
				// These counters run across all sheets of every kind, so tables, comments,
				// drawings, charts and VML parts get numbers unique in the whole package. For
				// example, two sheets with one drawing each produce drawing numbers 1 and 2.
				int pivotTableIndex = 1;
				int vmlDrawingIndex = 1;
				int drawingIndex = 1;
				int chartIndex = 1;
				int tableIndex = 1;
				int commentIndex = 1;
				int printerSettingsIndex = 1;
				if (this.sheets != null)
				{
					// Worksheets, dialog sheets and chart sheets are numbered separately. ToString
					// walks the sheets in the same order with the same three counters, so the
					// targets it writes match these part names. For sheets [worksheet, chart
					// sheet, worksheet] the numbers are worksheet 1, chart sheet 1 and worksheet
					// 2.
					int worksheetIndex = 1;
					int dialogSheetIndex = 1;
					int chartSheetIndex = 1;
					for (int i = 0; i < this.sheets.Count; i++)
					{
						if (this.sheets[i] is Worksheet)
						{
							Worksheet worksheet = (Worksheet)this.sheets[i];
							// All three sheet kinds share one file name prefix plus their per-kind
							// number, but each kind is written under a different folder prefix.
							string sheetFileName = jv.vtr(75690) + worksheetIndex.ToString() + jv.vtr(59634);
							// The sheet's XML is written first; its relationships part is written
							// last, after every relationship below has been added.
							this.WritePart(jv.vtr(70806) + sheetFileName, worksheet.GetBytes());
							this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70759) + sheetFileName, jv.vtr(70775));
							// Each table takes the next workbook-wide table number and a
							// relationship from the sheet whose ID is built from the table's hash
							// code.
							for (int j = 0; j < worksheet.Tables.Count; j++)
							{
								string tableFileName = jv.vtr(4571) + tableIndex++.ToString() + jv.vtr(59634);
								this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70669) + tableFileName, jv.vtr(70681));
								RelationshipItem tableRelationship = new RelationshipItem(jv.vtr(71123), jv.vtr(71017) + tableFileName)
								{
									ID = jv.vtr(24891) + worksheet.Tables[j].GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(tableRelationship);
								this.WritePart(jv.vtr(71014) + tableFileName, worksheet.Tables[j].ToString());
								// A table bound to a query table gets its own relationships part.
								// The query table is found by reference in queryTables and
								// numbered by its position plus one, the same numbering used when
								// query table parts are written, so the second entry becomes
								// number 2. If it is not in the list, the relationships part is
								// still written with no items.
								if (worksheet.Tables[j].QueryTable != null)
								{
									Relationship tableRelationships = new Relationship();
									for (int k = 0; k < this.queryTables.Count; k++)
									{
										if (this.queryTables[k] == worksheet.Tables[j].QueryTable)
										{
											int queryTableNumber = k + 1;
											string queryTableFileName = jv.vtr(67058) + queryTableNumber.ToString() + jv.vtr(59634);
											RelationshipItem queryTableRelationship = new RelationshipItem(jv.vtr(71027), jv.vtr(70924) + queryTableFileName)
											{
												ID = jv.vtr(24891) + worksheet.Tables[j].QueryTable.GetHashCode().ToString()
											};
											tableRelationships.Items.Add(queryTableRelationship);
											break;
										}
									}
									this.WritePart(jv.vtr(70940) + tableFileName + jv.vtr(32362), tableRelationships.ToString());
								}
							}
							// Embedded objects are named by their own FileName after escaping, and
							// a null name is skipped. When an override for that name already
							// exists, the object is skipped entirely, so the part and its
							// relationship come only from the first object that used the name.
							for (int j = 0; j < worksheet.EmbeddedObjects.Count; j++)
							{
								string embeddedFileName = worksheet.EmbeddedObjects[j].FileName;
								if (embeddedFileName != null)
								{
									embeddedFileName = Util.ReplaceFileNameEscapeCharacters(embeddedFileName);
									if (!this.contentTypeTable.OverrideContentTypes.ContainsKey(jv.vtr(70371) + embeddedFileName))
									{
										this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70371) + embeddedFileName, jv.vtr(60464));
										RelationshipItem embeddedRelationship = new RelationshipItem(jv.vtr(70387), jv.vtr(70285) + embeddedFileName)
										{
											ID = jv.vtr(24891) + worksheet.EmbeddedObjects[j].GetHashCode().ToString()
										};
										worksheet.relationship.Items.Add(embeddedRelationship);
										if (worksheet.EmbeddedObjects[j].Buffer != null)
										{
											this.WritePart(jv.vtr(70302) + embeddedFileName, worksheet.EmbeddedObjects[j].Buffer);
										}
									}
								}
							}
							// Only controls with an ActiveX part are handled, with the same
							// first-name-wins rule as embedded objects.
							for (int j = 0; j < worksheet.Controls.Count; j++)
							{
								if (worksheet.Controls[j] != null && worksheet.Controls[j].ActiveX != null)
								{
									string controlFileName = worksheet.Controls[j].ActiveX.FileName;
									if (controlFileName != null)
									{
										controlFileName = Util.ReplaceFileNameEscapeCharacters(controlFileName);
										if (!this.contentTypeTable.OverrideContentTypes.ContainsKey(jv.vtr(70255) + controlFileName))
										{
											this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70255) + controlFileName, jv.vtr(70266));
											RelationshipItem controlRelationship = new RelationshipItem(jv.vtr(70236), jv.vtr(70632) + controlFileName)
											{
												ID = jv.vtr(24891) + worksheet.Controls[j].ActiveX.GetHashCode().ToString()
											};
											worksheet.relationship.Items.Add(controlRelationship);
											if (worksheet.Controls[j].ActiveX.Buffer != null)
											{
												this.WritePart(jv.vtr(70628) + controlFileName, worksheet.Controls[j].ActiveX.Buffer);
											}
										}
									}
								}
							}
							// The background image relationship is added even when Buffer is null.
							// The text after dotIndex in FileName is lowercased, so an extension
							// PNG becomes png, and it registers a default content type built from
							// a fixed prefix when that extension has none yet.
							if (worksheet.BackgroundImage != null)
							{
								string imageFileName = worksheet.BackgroundImage.FileName;
								imageFileName = Util.ReplaceFileNameEscapeCharacters(imageFileName);
								RelationshipItem imageRelationship = new RelationshipItem(jv.vtr(54290), jv.vtr(70640) + imageFileName)
								{
									ID = jv.vtr(24891) + worksheet.BackgroundImage.GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(imageRelationship);
								if (worksheet.BackgroundImage.Buffer != null)
								{
									this.WritePart(jv.vtr(70606) + imageFileName, worksheet.BackgroundImage.Buffer);
								}
								if (worksheet.BackgroundImage.FileName != null)
								{
									int dotIndex = worksheet.BackgroundImage.FileName.LastIndexOf(jv.vtr(32357));
									if (dotIndex > -1)
									{
										string extension = worksheet.BackgroundImage.FileName.Substring(dotIndex + 1);
										extension = extension.ToLower();
										if (!this.contentTypeTable.DefaultContentTypes.ContainsKey(extension))
										{
											this.contentTypeTable.DefaultContentTypes.Add(extension, jv.vtr(57407) + extension);
										}
									}
								}
							}
							// A comment set takes the next workbook-wide comment number and is
							// written from its ToString.
							if (worksheet.CommentSet != null)
							{
								string commentsFileName = jv.vtr(28915) + commentIndex++.ToString() + jv.vtr(59634);
								this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70596) + commentsFileName, jv.vtr(70623));
								RelationshipItem commentsRelationship = new RelationshipItem(jv.vtr(2031), jv.vtr(58903) + commentsFileName)
								{
									ID = jv.vtr(24891) + worksheet.CommentSet.GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(commentsRelationship);
								this.WritePart(jv.vtr(70550) + commentsFileName, worksheet.CommentSet.ToString());
							}
							// Pivot tables are numbered across the workbook, and shared caches are
							// written once. The first table to use a cache appends it and takes
							// the new Count as its number; later tables reuse IndexOf plus one.
							// With tables A and B on cache X and table C on cache Y, A and B point
							// to cache 1 and C to cache 2.
							for (int j = 0; j < worksheet.PivotTables.Count; j++)
							{
								string pivotTableFileName = jv.vtr(66824) + pivotTableIndex++.ToString() + jv.vtr(59634);
								RelationshipItem pivotTableRelationship = new RelationshipItem(jv.vtr(70506), jv.vtr(70459) + pivotTableFileName);
								worksheet.relationship.Items.Add(pivotTableRelationship);
								// Pivot table relationships get no explicit ID here, unlike most
								// other relationships in this method.
								this.WritePart(jv.vtr(70411) + pivotTableFileName, worksheet.PivotTables[j].ToString());
								this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(70427) + pivotTableFileName, jv.vtr(69866));
								if (worksheet.PivotTables[j].PivotCache != null)
								{
									Relationship pivotTableRelationships = new Relationship();
									int pivotCacheNumber = this.pivotCaches.Count;
									if (this.pivotCaches.Contains(worksheet.PivotTables[j].PivotCache))
									{
										pivotCacheNumber = this.pivotCaches.IndexOf(worksheet.PivotTables[j].PivotCache);
									}
									else
									{
										this.pivotCaches.Add(worksheet.PivotTables[j].PivotCache);
										pivotCacheNumber = this.pivotCaches.Count - 1;
									}
									pivotCacheNumber++;
									RelationshipItem pivotCacheRelationship = new RelationshipItem(jv.vtr(69799), jv.vtr(69710) + pivotCacheNumber.ToString() + jv.vtr(59634))
									{
										ID = jv.vtr(24891) + worksheet.PivotTables[j].PivotCache.GetHashCode().ToString()
									};
									pivotTableRelationships.Items.Add(pivotCacheRelationship);
									// The pivot table's relationships part is written only for
									// tables that have a cache.
									this.WritePart(jv.vtr(69667) + pivotTableFileName + jv.vtr(32362), pivotTableRelationships.ToString());
								}
							}
							// The drawing's ToString fills partContext.Charts with its charts, so wbe
							// is cleared first and holds only this drawing's charts.
							if (worksheet.drawingObjects != null)
							{
								partContext.Charts.Clear();
								// drawingIndex advances once per drawing part, across all sheet
								// kinds.
								string drawingFileName = jv.vtr(19269) + drawingIndex++.ToString() + jv.vtr(59634);
								this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(69685) + drawingFileName, jv.vtr(69639));
								RelationshipItem drawingRelationship = new RelationshipItem(jv.vtr(70093), jv.vtr(58706) + drawingFileName)
								{
									ID = jv.vtr(24891) + worksheet.drawingObjects.GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(drawingRelationship);
								this.WritePart(jv.vtr(70041) + drawingFileName, worksheet.drawingObjects.ToString());
								// Relationships of this drawing: every image gathered so far, then
								// one entry per chart collected while the drawing was serialized.
								Relationship drawingRelationships = new Relationship();
								// Images gathered so far in partContext.Images are copied into this
								// drawing's relationships with their target prefixed. wbh is not
								// cleared between sheets, so later drawings also list earlier
								// images.
								if (partContext.Images.Count > 0)
								{
									foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
									{
										RelationshipItem copy = imageRelationship.Clone();
										copy.Target = jv.vtr(58903) + imageRelationship.Target;
										drawingRelationships.Items.Add(copy);
									}
								}
								// Each chart takes the current chartIndex for its part name and
								// for the names of its user shapes, style, color style and theme
								// override parts, so all of one chart's parts share a number.
								// chartIndex advances only after all of them are written.
								foreach (RelationshipItem chartRelationship in partContext.Charts.Keys)
								{
									string chartFileName = jv.vtr(58589) + chartIndex.ToString() + jv.vtr(59634);
									string chartPartName = jv.vtr(71578) + chartFileName;
									// The drawing gets a clone whose target is another prefix plus
									// the chart file name; in this worksheet branch the key held
									// in partContext.Charts is not changed.
									RelationshipItem chartRelationshipCopy = chartRelationship.Clone();
									chartRelationshipCopy.Target = jv.vtr(70036) + chartFileName;
									drawingRelationships.Items.Add(chartRelationshipCopy);
									// Cleared before the chart is serialized, so the loop below
									// sees only the objects this chart adds.
									partContext.EmbeddedChartObjects.Clear();
									// The loop that follows writes whatever this serialization
									// placed in partContext.EmbeddedChartObjects.
									this.WritePart(chartPartName, partContext.Charts[chartRelationship].ToString());
									this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + chartPartName, jv.vtr(58554));
									Relationship chartRelationships = new Relationship();
									foreach (RelationshipItem embeddedRelationship in partContext.EmbeddedChartObjects.Keys)
									{
										chartRelationships.Items.Add(embeddedRelationship);
										string embeddedPartName = embeddedRelationship.Target;
										// TrimStart removes leading dots only: a target such as
										// ../embeddings/x.bin becomes /embeddings/x.bin before the
										// fixed prefix is added.
										embeddedPartName = embeddedPartName.TrimStart(new char[] { '.' });
										embeddedPartName = jv.vtr(69985) + embeddedPartName;
										this.WritePart(embeddedPartName, partContext.EmbeddedChartObjects[embeddedRelationship]);
									}
									// The cast requires every value in partContext.Charts to be a
									// ChartSpace.
									ChartSpace chartSpace = (ChartSpace)partContext.Charts[chartRelationship];
									if (chartSpace.UserShapes != null)
									{
										// User shapes reuse chartIndex and the drawing folder, and
										// are related from the chart rather than from the sheet.
										string userShapesFileName = jv.vtr(58786) + chartIndex.ToString() + jv.vtr(59634);
										string userShapesPartName = jv.vtr(70041) + userShapesFileName;
										this.WritePart(userShapesPartName, chartSpace.UserShapes.ToString());
										RelationshipItem userShapesRelationship = new RelationshipItem(jv.vtr(58766), jv.vtr(58706) + userShapesFileName)
										{
											ID = jv.vtr(24891) + chartSpace.UserShapes.GetHashCode().ToString()
										};
										chartRelationships.Items.Add(userShapesRelationship);
										this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + userShapesPartName, jv.vtr(58669));
									}
									this.WriteChartParts(chartSpace, chartIndex, chartRelationships);
									// The chart's relationships part is written only when it has
									// items; the drawing's relationships part below is written
									// even when it is empty.
									if (chartRelationships.Items.Count > 0)
									{
										this.WritePart(jv.vtr(69990) + chartFileName + jv.vtr(32362), chartRelationships.ToString());
									}
									chartIndex++;
								}
								this.WritePart(jv.vtr(70005) + drawingFileName + jv.vtr(32362), drawingRelationships.ToString());
							}
							// The sheet's VML drawing and its header and footer VML drawing share
							// vmlDrawingIndex. Each writes a relationships part only when images
							// have been gathered, and that part lists all of them.
							if (worksheet.vmlDrawing.Content.Count > 0)
							{
								string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
								RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
								{
									ID = jv.vtr(24891) + worksheet.vmlDrawing.GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(vmlDrawingRelationship);
								this.WritePart(jv.vtr(70041) + vmlDrawingFileName, worksheet.vmlDrawing.ToString());
								if (partContext.Images.Count > 0)
								{
									Relationship vmlDrawingRelationships = new Relationship();
									foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
									{
										RelationshipItem copy = imageRelationship.Clone();
										copy.Target = jv.vtr(58903) + imageRelationship.Target;
										vmlDrawingRelationships.Items.Add(copy);
									}
									this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
								}
							}
							if (worksheet.vmlDrawingHeaderFooter.Content.Count > 0)
							{
								string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
								RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
								{
									ID = jv.vtr(24891) + worksheet.vmlDrawingHeaderFooter.GetHashCode().ToString()
								};
								worksheet.relationship.Items.Add(vmlDrawingRelationship);
								this.WritePart(jv.vtr(70041) + vmlDrawingFileName, worksheet.vmlDrawingHeaderFooter.ToString());
								if (partContext.Images.Count > 0)
								{
									Relationship vmlDrawingRelationships = new Relationship();
									foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
									{
										RelationshipItem copy = imageRelationship.Clone();
										copy.Target = jv.vtr(58903) + imageRelationship.Target;
										vmlDrawingRelationships.Items.Add(copy);
									}
									this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
								}
							}
							// Printer settings take the next workbook-wide number. Writing any of
							// them replaces the value that the start of the save registered under
							// the same default content type key.
							if (worksheet.PageSetupSettings != null)
							{
								if (worksheet.PageSetupSettings.PrinterSettings != null)
								{
									byte[] printerSettings = worksheet.PageSetupSettings.PrinterSettings;
									string printerSettingsFileName = jv.vtr(35923) + printerSettingsIndex++.ToString() + jv.vtr(36192);
									this.WritePart(jv.vtr(126715) + printerSettingsFileName, printerSettings);
									this.contentTypeTable.DefaultContentTypes[jv.vtr(60476)] = jv.vtr(126671);
									RelationshipItem printerSettingsRelationship = new RelationshipItem(jv.vtr(36219), jv.vtr(126619) + printerSettingsFileName)
									{
										ID = jv.vtr(24891) + printerSettings.GetHashCode().ToString()
									};
									worksheet.relationship.Items.Add(printerSettingsRelationship);
								}
							}
							// Written last so that it includes every relationship added above; a
							// sheet with none gets no relationships part.
							if (worksheet.relationship.Items.Count > 0)
							{
								this.WritePart(jv.vtr(126575) + sheetFileName + jv.vtr(32362), worksheet.relationship.ToString());
							}
							worksheetIndex++;
						}
						else
						{
							// Dialog sheets handle drawings, charts and VML parts like worksheets,
							// but their XML comes from ToString, and they have no tables, embedded
							// objects, controls, comments, pivot tables or printer settings here.
							if (this.sheets[i] is DialogSheet)
							{
								DialogSheet dialogSheet = (DialogSheet)this.sheets[i];
								string dialogSheetFileName = jv.vtr(75690) + dialogSheetIndex.ToString() + jv.vtr(59634);
								this.WritePart(jv.vtr(126578) + dialogSheetFileName, this.sheets[i].ToString());
								this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126529) + dialogSheetFileName, jv.vtr(126551));
								if (dialogSheet.drawingObjects != null)
								{
									partContext.Charts.Clear();
									string drawingFileName = jv.vtr(19269) + drawingIndex++.ToString() + jv.vtr(59634);
									this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(69685) + drawingFileName, jv.vtr(69639));
									RelationshipItem drawingRelationship = new RelationshipItem(jv.vtr(70093), jv.vtr(58706) + drawingFileName)
									{
										ID = jv.vtr(24891) + dialogSheet.drawingObjects.GetHashCode().ToString()
									};
									dialogSheet.relationship.Items.Add(drawingRelationship);
									this.WritePart(jv.vtr(70041) + drawingFileName, dialogSheet.drawingObjects.ToString());
									Relationship drawingRelationships = new Relationship();
									if (partContext.Images.Count > 0)
									{
										foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
										{
											RelationshipItem copy = imageRelationship.Clone();
											copy.Target = jv.vtr(58903) + imageRelationship.Target;
											drawingRelationships.Items.Add(copy);
										}
									}
									foreach (RelationshipItem chartRelationship in partContext.Charts.Keys)
									{
										string chartFileName = jv.vtr(58589) + chartIndex.ToString() + jv.vtr(59634);
										string chartPartName = jv.vtr(71578) + chartFileName;
										// This changes the target of the relationship object held
										// as a key in partContext.Charts before it is copied for the
										// drawing.
										chartRelationship.Target = jv.vtr(58530) + chartFileName;
										// The rewritten relationship is also added to the workbook
										// relationships, so it goes out with them at the end of
										// the save.
										this.customRelationships.Items.Add(chartRelationship);
										RelationshipItem chartRelationshipCopy = chartRelationship.Clone();
										chartRelationshipCopy.Target = jv.vtr(70036) + chartFileName;
										drawingRelationships.Items.Add(chartRelationshipCopy);
										partContext.EmbeddedChartObjects.Clear();
										this.WritePart(chartPartName, partContext.Charts[chartRelationship].ToString());
										this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + chartPartName, jv.vtr(58554));
										Relationship chartRelationships = new Relationship();
										foreach (RelationshipItem embeddedRelationship in partContext.EmbeddedChartObjects.Keys)
										{
											chartRelationships.Items.Add(embeddedRelationship);
											string embeddedPartName = embeddedRelationship.Target;
											embeddedPartName = embeddedPartName.TrimStart(new char[] { '.' });
											embeddedPartName = jv.vtr(69985) + embeddedPartName;
											this.WritePart(embeddedPartName, partContext.EmbeddedChartObjects[embeddedRelationship]);
										}
										ChartSpace chartSpace = (ChartSpace)partContext.Charts[chartRelationship];
										if (chartSpace.UserShapes != null)
										{
											string userShapesFileName = jv.vtr(58786) + chartIndex.ToString() + jv.vtr(59634);
											string userShapesPartName = jv.vtr(70041) + userShapesFileName;
											this.WritePart(userShapesPartName, chartSpace.UserShapes.ToString());
											RelationshipItem userShapesRelationship = new RelationshipItem(jv.vtr(58766), jv.vtr(58706) + userShapesFileName)
											{
												ID = jv.vtr(24891) + chartSpace.UserShapes.GetHashCode().ToString()
											};
											chartRelationships.Items.Add(userShapesRelationship);
											this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + userShapesPartName, jv.vtr(58669));
										}
										this.WriteChartParts(chartSpace, chartIndex, chartRelationships);
										if (chartRelationships.Items.Count > 0)
										{
											this.WritePart(jv.vtr(69990) + chartFileName + jv.vtr(32362), chartRelationships.ToString());
										}
										chartIndex++;
									}
									this.WritePart(jv.vtr(70005) + drawingFileName + jv.vtr(32362), drawingRelationships.ToString());
								}
								if (dialogSheet.vmlDrawing.Content.Count > 0)
								{
									string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
									RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
									{
										ID = jv.vtr(24891) + dialogSheet.vmlDrawing.GetHashCode().ToString()
									};
									dialogSheet.relationship.Items.Add(vmlDrawingRelationship);
									this.WritePart(jv.vtr(70041) + vmlDrawingFileName, dialogSheet.vmlDrawing.ToString());
									if (partContext.Images.Count > 0)
									{
										Relationship vmlDrawingRelationships = new Relationship();
										foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
										{
											RelationshipItem copy = imageRelationship.Clone();
											copy.Target = jv.vtr(58903) + imageRelationship.Target;
											vmlDrawingRelationships.Items.Add(copy);
										}
										this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
									}
								}
								if (dialogSheet.vmlDrawingHeaderFooter.Content.Count > 0)
								{
									string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
									RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
									{
										ID = jv.vtr(24891) + dialogSheet.vmlDrawingHeaderFooter.GetHashCode().ToString()
									};
									dialogSheet.relationship.Items.Add(vmlDrawingRelationship);
									this.WritePart(jv.vtr(70041) + vmlDrawingFileName, dialogSheet.vmlDrawingHeaderFooter.ToString());
									if (partContext.Images.Count > 0)
									{
										Relationship vmlDrawingRelationships = new Relationship();
										foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
										{
											RelationshipItem copy = imageRelationship.Clone();
											copy.Target = jv.vtr(58903) + imageRelationship.Target;
											vmlDrawingRelationships.Items.Add(copy);
										}
										this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
									}
								}
								if (dialogSheet.relationship.Items.Count > 0)
								{
									this.WritePart(jv.vtr(126947) + dialogSheetFileName + jv.vtr(32362), dialogSheet.relationship.ToString());
								}
								dialogSheetIndex++;
							}
							else
							{
								// Chart sheets follow the same steps as dialog sheets, including
								// adding each rewritten chart relationship to the workbook
								// relationships.
								if (this.sheets[i] is ChartSheet)
								{
									ChartSheet chartSheet = (ChartSheet)this.sheets[i];
									string chartSheetFileName = jv.vtr(75690) + chartSheetIndex.ToString() + jv.vtr(59634);
									this.WritePart(jv.vtr(126964) + chartSheetFileName, this.sheets[i].ToString());
									this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126916) + chartSheetFileName, jv.vtr(126891));
									if (chartSheet.drawingObjects != null)
									{
										partContext.Charts.Clear();
										string drawingFileName = jv.vtr(19269) + drawingIndex++.ToString() + jv.vtr(59634);
										this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(69685) + drawingFileName, jv.vtr(69639));
										RelationshipItem drawingRelationship = new RelationshipItem(jv.vtr(70093), jv.vtr(58706) + drawingFileName)
										{
											ID = jv.vtr(24891) + chartSheet.drawingObjects.GetHashCode().ToString()
										};
										chartSheet.relationship.Items.Add(drawingRelationship);
										this.WritePart(jv.vtr(70041) + drawingFileName, chartSheet.drawingObjects.ToString());
										Relationship drawingRelationships = new Relationship();
										if (partContext.Images.Count > 0)
										{
											foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
											{
												RelationshipItem copy = imageRelationship.Clone();
												copy.Target = jv.vtr(58903) + imageRelationship.Target;
												drawingRelationships.Items.Add(copy);
											}
										}
										foreach (RelationshipItem chartRelationship in partContext.Charts.Keys)
										{
											string chartFileName = jv.vtr(58589) + chartIndex.ToString() + jv.vtr(59634);
											string chartPartName = jv.vtr(71578) + chartFileName;
											chartRelationship.Target = jv.vtr(58530) + chartFileName;
											this.customRelationships.Items.Add(chartRelationship);
											RelationshipItem chartRelationshipCopy = chartRelationship.Clone();
											chartRelationshipCopy.Target = jv.vtr(70036) + chartFileName;
											drawingRelationships.Items.Add(chartRelationshipCopy);
											partContext.EmbeddedChartObjects.Clear();
											this.WritePart(chartPartName, partContext.Charts[chartRelationship].ToString());
											this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + chartPartName, jv.vtr(58554));
											Relationship chartRelationships = new Relationship();
											foreach (RelationshipItem embeddedRelationship in partContext.EmbeddedChartObjects.Keys)
											{
												chartRelationships.Items.Add(embeddedRelationship);
												string embeddedPartName = embeddedRelationship.Target;
												embeddedPartName = embeddedPartName.TrimStart(new char[] { '.' });
												embeddedPartName = jv.vtr(69985) + embeddedPartName;
												this.WritePart(embeddedPartName, partContext.EmbeddedChartObjects[embeddedRelationship]);
											}
											ChartSpace chartSpace = (ChartSpace)partContext.Charts[chartRelationship];
											if (chartSpace.UserShapes != null)
											{
												string userShapesFileName = jv.vtr(58786) + chartIndex.ToString() + jv.vtr(59634);
												string userShapesPartName = jv.vtr(70041) + userShapesFileName;
												this.WritePart(userShapesPartName, chartSpace.UserShapes.ToString());
												RelationshipItem userShapesRelationship = new RelationshipItem(jv.vtr(58766), jv.vtr(58706) + userShapesFileName)
												{
													ID = jv.vtr(24891) + chartSpace.UserShapes.GetHashCode().ToString()
												};
												chartRelationships.Items.Add(userShapesRelationship);
												this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + userShapesPartName, jv.vtr(58669));
											}
											this.WriteChartParts(chartSpace, chartIndex, chartRelationships);
											if (chartRelationships.Items.Count > 0)
											{
												this.WritePart(jv.vtr(69990) + chartFileName + jv.vtr(32362), chartRelationships.ToString());
											}
											chartIndex++;
										}
										this.WritePart(jv.vtr(70005) + drawingFileName + jv.vtr(32362), drawingRelationships.ToString());
									}
									if (chartSheet.vmlDrawing.Content.Count > 0)
									{
										string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
										RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
										{
											ID = jv.vtr(24891) + chartSheet.vmlDrawing.GetHashCode().ToString()
										};
										chartSheet.relationship.Items.Add(vmlDrawingRelationship);
										this.WritePart(jv.vtr(70041) + vmlDrawingFileName, chartSheet.vmlDrawing.ToString());
										if (partContext.Images.Count > 0)
										{
											Relationship vmlDrawingRelationships = new Relationship();
											foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
											{
												RelationshipItem copy = imageRelationship.Clone();
												copy.Target = jv.vtr(58903) + imageRelationship.Target;
												vmlDrawingRelationships.Items.Add(copy);
											}
											this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
										}
									}
									if (chartSheet.vmlDrawingHeaderFooter.Content.Count > 0)
									{
										string vmlDrawingFileName = jv.vtr(69978) + vmlDrawingIndex++.ToString() + jv.vtr(69975);
										RelationshipItem vmlDrawingRelationship = new RelationshipItem(jv.vtr(69930), jv.vtr(58706) + vmlDrawingFileName)
										{
											ID = jv.vtr(24891) + chartSheet.vmlDrawingHeaderFooter.GetHashCode().ToString()
										};
										chartSheet.relationship.Items.Add(vmlDrawingRelationship);
										this.WritePart(jv.vtr(70041) + vmlDrawingFileName, chartSheet.vmlDrawingHeaderFooter.ToString());
										if (partContext.Images.Count > 0)
										{
											Relationship vmlDrawingRelationships = new Relationship();
											foreach (RelationshipItem imageRelationship in partContext.Images.Keys)
											{
												RelationshipItem copy = imageRelationship.Clone();
												copy.Target = jv.vtr(58903) + imageRelationship.Target;
												vmlDrawingRelationships.Items.Add(copy);
											}
											this.WritePart(jv.vtr(70005) + vmlDrawingFileName + jv.vtr(32362), vmlDrawingRelationships.ToString());
										}
									}
									if (chartSheet.relationship.Items.Count > 0)
									{
										this.WritePart(jv.vtr(126816) + chartSheetFileName + jv.vtr(32362), chartSheet.relationship.ToString());
									}
									chartSheetIndex++;
								}
							}
						}
					}
				}
				// Writes every cache collected above with number i+1, the same number its pivot
				// tables' relationships point to. The workbook relationship ID is built from the
				// cache's hash code, which ToString rebuilds the same way for the pivot cache
				// list.
				for (int i = 0; i < this.pivotCaches.Count; i++)
				{
					int pivotCacheNumber = i + 1;
					string pivotCacheFileName = jv.vtr(126794) + pivotCacheNumber.ToString() + jv.vtr(59634);
					string pivotCachePartName = jv.vtr(126813) + pivotCacheFileName;
					this.WritePart(pivotCachePartName, this.pivotCaches[i].ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126766) + pivotCacheFileName, jv.vtr(126782));
					RelationshipItem pivotCacheRelationship = new RelationshipItem(jv.vtr(69799), jv.vtr(126145) + pivotCacheFileName)
					{
						ID = jv.vtr(24891) + this.pivotCaches[i].GetHashCode().ToString()
					};
					this.customRelationships.Items.Add(pivotCacheRelationship);
					Relationship pivotCacheRelationships = new Relationship();
					PivotCacheRecords records = this.pivotCaches[i].pivotCacheRecords;
					// The records part, and with it the cache's relationships part, appears only
					// when the cache has at least one record.
					if (records.Records.Count > 0)
					{
						string recordsFileName = jv.vtr(126173) + pivotCacheNumber.ToString() + jv.vtr(59634);
						string recordsPartName = jv.vtr(126813) + recordsFileName;
						this.WritePart(recordsPartName, records.ToString());
						this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126766) + recordsFileName, jv.vtr(126115));
						RelationshipItem recordsRelationship = new RelationshipItem(jv.vtr(126065), recordsFileName)
						{
							ID = jv.vtr(24891) + records.GetHashCode().ToString()
						};
						pivotCacheRelationships.Items.Add(recordsRelationship);
					}
					if (pivotCacheRelationships.Items.Count > 0)
					{
						this.WritePart(jv.vtr(125979) + pivotCacheFileName + jv.vtr(32362), pivotCacheRelationships.ToString());
					}
				}
				// Core and extended properties are related from the package relationships, not the
				// workbook ones; custom properties are written only when at least one exists.
				if (this.coreProperties != null)
				{
					this.WritePart(jv.vtr(59680), this.coreProperties.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(59702), jv.vtr(25546));
					RelationshipItem coreRelationship = new RelationshipItem(jv.vtr(25527), jv.vtr(59680));
					this.documentRelationships.Items.Add(coreRelationship);
				}
				if (this.extendedProperties != null)
				{
					this.WritePart(jv.vtr(59675), this.extendedProperties.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(59114), jv.vtr(25433));
					RelationshipItem extendedRelationship = new RelationshipItem(jv.vtr(25363), jv.vtr(59675));
					this.documentRelationships.Items.Add(extendedRelationship);
				}
				if (this.customProperties != null && this.customProperties.CustomPropertyCollection.Count > 0)
				{
					this.WritePart(jv.vtr(59128), this.customProperties.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(59084), jv.vtr(24763));
					RelationshipItem customRelationship = new RelationshipItem(jv.vtr(59095), jv.vtr(59128));
					this.documentRelationships.Items.Add(customRelationship);
				}
				// Checked only after all sheets have been written, since serializing them fills
				// the table that was replaced at the start of the save.
				if (this.sharedStringTable != null && this.sharedStringTable.Items.Count > 0)
				{
					this.WritePart(jv.vtr(126446), this.sharedStringTable.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126449), jv.vtr(72166));
					RelationshipItem sharedStringsRelationship = new RelationshipItem(jv.vtr(126427), jv.vtr(126313));
					this.customRelationships.Items.Add(sharedStringsRelationship);
				}
				// The connections part is written only when the list has at least one connection.
				if (this.connections != null && this.connections.connections.Count > 0)
				{
					this.WritePart(jv.vtr(126335), this.connections.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(126284), jv.vtr(71963));
					RelationshipItem connectionsRelationship = new RelationshipItem(jv.vtr(126288), jv.vtr(125664));
					this.customRelationships.Items.Add(connectionsRelationship);
				}
				// External links are numbered by list position plus one. Their workbook
				// relationships use the type that ToString collects with GetAllByType to list
				// external references, so they must be added before ToString runs.
				for (int i = 0; i < this.externalLinks.Count; i++)
				{
					int externalLinkNumber = i + 1;
					string externalLinkFileName = jv.vtr(125680) + externalLinkNumber.ToString() + jv.vtr(59634);
					string externalLinkPartName = jv.vtr(125635) + externalLinkFileName;
					this.WritePart(externalLinkPartName, this.externalLinks[i].ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125649) + externalLinkFileName, jv.vtr(71383));
					RelationshipItem externalLinkRelationship = new RelationshipItem(jv.vtr(125606), jv.vtr(125557) + externalLinkFileName);
					this.customRelationships.Items.Add(externalLinkRelationship);
					Relationship linkRelationships = new Relationship();
					// The external workbook link and the OLE link each become a relationship built
					// with a third argument; the link's relationships part is written only when at
					// least one of them is present.
					if (this.externalLinks[i].ExternalWorkbook != null && this.externalLinks[i].ExternalWorkbook.Link != null)
					{
						RelationshipItem workbookLinkRelationship = new RelationshipItem(jv.vtr(125510), this.externalLinks[i].ExternalWorkbook.Link, jv.vtr(24535))
						{
							ID = jv.vtr(24891) + this.externalLinks[i].ExternalWorkbook.Link.GetHashCode().ToString()
						};
						linkRelationships.Items.Add(workbookLinkRelationship);
					}
					if (this.externalLinks[i].OleLink != null && this.externalLinks[i].OleLink.Link != null)
					{
						RelationshipItem oleLinkRelationship = new RelationshipItem(jv.vtr(125510), this.externalLinks[i].OleLink.Link, jv.vtr(24535))
						{
							ID = jv.vtr(24891) + this.externalLinks[i].OleLink.Link.GetHashCode().ToString()
						};
						linkRelationships.Items.Add(oleLinkRelationship);
					}
					if (linkRelationships.Items.Count > 0)
					{
						this.WritePart(jv.vtr(125929) + externalLinkFileName + jv.vtr(32362), linkRelationships.ToString());
					}
				}
				// Query table parts are numbered by list position plus one, matching the numbers
				// the table relationships computed above.
				for (int i = 0; i < this.queryTables.Count; i++)
				{
					int queryTableNumber = i + 1;
					string queryTableFileName = jv.vtr(67058) + queryTableNumber.ToString() + jv.vtr(59634);
					string queryTablePartName = jv.vtr(125937) + queryTableFileName;
					this.WritePart(queryTablePartName, this.queryTables[i].ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125889) + queryTableFileName, jv.vtr(72112));
				}
				// The map part gets a workbook relationship here.
				if (this.mapInfo != null)
				{
					this.WritePart(jv.vtr(125904), this.mapInfo.ToString());
					RelationshipItem mapRelationship = new RelationshipItem(jv.vtr(71266), jv.vtr(125857));
					this.customRelationships.Items.Add(mapRelationship);
				}
				// Custom XML parts are written back byte for byte. Only names that contain a
				// marker and end with a suffix get an override content type, and the saved custom
				// XML relationships are re-added only in this branch.
				if (this.customXmlParts.Count > 0)
				{
					foreach (KeyValuePair<string, byte[]> customXmlPart in this.customXmlParts)
					{
						this.WritePart(customXmlPart.Key, customXmlPart.Value);
						if (customXmlPart.Key.Contains(jv.vtr(125885)) && customXmlPart.Key.EndsWith(jv.vtr(59634)))
						{
							this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + customXmlPart.Key, jv.vtr(125835));
						}
					}
					foreach (RelationshipItem customXmlRelationship in this.customXmlRelationships)
					{
						this.customRelationships.Items.Add(customXmlRelationship);
					}
				}
				// The raw project bytes are written back with a workbook relationship and an
				// override content type.
				if (this.vba != null)
				{
					this.WritePart(jv.vtr(125773), this.vba);
					RelationshipItem projectRelationship = new RelationshipItem(jv.vtr(2053), jv.vtr(60735));
					this.customRelationships.Items.Add(projectRelationship);
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125779), jv.vtr(125728));
				}
				// Revision logs are numbered from 1 among headers that have a RevisionSet; headers
				// without one are skipped without using a number. The user names part is written
				// only inside this branch, so SharedUsers are saved only when a revision header
				// set exists.
				if (this.revisionHeaderSet != null)
				{
					this.WritePart(jv.vtr(125723), this.revisionHeaderSet.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125178), jv.vtr(71230));
					RelationshipItem revisionHeadersRelationship = new RelationshipItem(jv.vtr(125144), jv.vtr(125036));
					this.customRelationships.Items.Add(revisionHeadersRelationship);
					Relationship revisionRelationships = new Relationship();
					int revisionLogIndex = 1;
					foreach (RevisionHeader revisionHeader in this.revisionHeaderSet.Headers)
					{
						if (revisionHeader.RevisionSet != null)
						{
							string revisionLogFileName = jv.vtr(125006) + revisionLogIndex++.ToString() + jv.vtr(59634);
							string revisionLogPartName = jv.vtr(125018) + revisionLogFileName;
							this.WritePart(revisionLogPartName, revisionHeader.RevisionSet.ToString());
							this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125012) + revisionLogFileName, jv.vtr(124965));
							RelationshipItem revisionLogRelationship = new RelationshipItem(jv.vtr(125425), revisionLogFileName)
							{
								ID = jv.vtr(24891) + revisionHeader.RevisionSet.GetHashCode().ToString()
							};
							revisionRelationships.Items.Add(revisionLogRelationship);
						}
					}
					if (revisionRelationships.Items.Count > 0)
					{
						this.WritePart(jv.vtr(125313), revisionRelationships.ToString());
					}
					this.WritePart(jv.vtr(125309), this.userNames.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(125274), jv.vtr(71630));
					RelationshipItem userNamesRelationship = new RelationshipItem(jv.vtr(125222), jv.vtr(124656));
					this.customRelationships.Items.Add(userNamesRelationship);
				}
				// IsHeaderFooterImage is set while the theme serializes, and the theme's image
				// relationships are then read from HeaderFooterImages. The flag is reset and that
				// collection cleared afterwards.
				if (this.theme != null)
				{
					string themeFileName = jv.vtr(59001);
					string themePartName = jv.vtr(124632);
					RelationshipItem themeRelationship = new RelationshipItem(jv.vtr(1978), jv.vtr(58968));
					this.customRelationships.Items.Add(themeRelationship);
					partContext.IsHeaderFooterImage = true;
					this.WritePart(themePartName, this.theme.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(27454) + themePartName, jv.vtr(58927));
					Relationship themeRelationships = new Relationship();
					foreach (RelationshipItem themeImageRelationship in partContext.HeaderFooterImages.Keys)
					{
						RelationshipItem copy = themeImageRelationship.Clone();
						copy.Target = jv.vtr(58903) + themeImageRelationship.Target;
						themeRelationships.Items.Add(copy);
					}
					if (themeRelationships.Items.Count > 0)
					{
						this.WritePart(jv.vtr(124588) + themeFileName + jv.vtr(32362), themeRelationships.ToString());
					}
					partContext.IsHeaderFooterImage = false;
					partContext.HeaderFooterImages.Clear();
				}
				// The style sheet is written whenever it is non-null, which the field initializer
				// and ReadPackage keep it.
				if (this.styleSheet != null)
				{
					this.WritePart(jv.vtr(124604), this.styleSheet.ToString());
					this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(124558), jv.vtr(71725));
					RelationshipItem stylesRelationship = new RelationshipItem(jv.vtr(2120), jv.vtr(60818));
					this.customRelationships.Items.Add(stylesRelationship);
				}
				// Each image gathered during the save is written once at workbook level and added
				// to the workbook relationships; its extension registers a default content type if
				// none exists yet.
				foreach (RelationshipItem mediaRelationship in partContext.Images.Keys)
				{
					this.customRelationships.Items.Add(mediaRelationship);
					string mediaPartName = jv.vtr(70550) + mediaRelationship.Target;
					this.WritePart(mediaPartName, partContext.Images[mediaRelationship]);
					int dotIndex = mediaPartName.LastIndexOf(jv.vtr(32357));
					if (dotIndex > -1)
					{
						string extension = mediaPartName.Substring(dotIndex + 1);
						extension = extension.ToLower();
						if (!this.contentTypeTable.DefaultContentTypes.ContainsKey(extension))
						{
							this.contentTypeTable.DefaultContentTypes.Add(extension, jv.vtr(57407) + extension);
						}
					}
				}
				// Extra parts from customFileTable are written unchanged; an unregistered
				// extension gets a default content type built from a different prefix than images
				// use.
				foreach (string extraPartName in this.customFileTable.Keys)
				{
					this.WritePart(extraPartName, this.customFileTable[extraPartName]);
					int dotIndex = extraPartName.LastIndexOf(jv.vtr(32357));
					if (dotIndex > -1)
					{
						string extension = extraPartName.Substring(dotIndex + 1);
						extension = extension.ToLower();
						if (!this.contentTypeTable.DefaultContentTypes.ContainsKey(extension))
						{
							this.contentTypeTable.DefaultContentTypes.Add(extension, jv.vtr(57842) + extension);
						}
					}
				}
				// The main part is built after the other parts because ToString reads the pivot
				// cache and external link relationships added above, and it adds one relationship
				// per sheet to customRelationships, which is written right after it.
				this.WritePart(jv.vtr(71862), this.ToString());
				this.contentTypeTable.OverrideContentTypes.Add(jv.vtr(124575), contentType);
				RelationshipItem officeDocumentRelationship = new RelationshipItem(jv.vtr(60920), jv.vtr(71862));
				this.documentRelationships.Items.Add(officeDocumentRelationship);
				this.WritePart(jv.vtr(124526), this.customRelationships.ToString());
				this.WritePart(jv.vtr(57768), this.documentRelationships.ToString());
				// The content type table is written last, since nearly every step above adds to
				// it.
				this.WritePart(jv.vtr(25124), this.contentTypeTable.ToString());
				// Both scopes are cleared before Finish completes the zip; the shared part context
				// is disposed after it.
				documentScope.OfficeDocument = null;
				workbookScope.Workbook = null;
				this.writer.Finish();
				SharedObjects.Dispose();
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockObject);
				}
			}
			// Returned so that GetStream can hand it back as its result stream.
			return this.writer;
		}
		/// <summary>
		/// Streams through the main part XML once. Top-level elements in the spreadsheet namespace
		/// are matched by local name and either parsed into a model or, for container elements,
		/// scanned child by child. Sheet entries are only collected here and turned into sheets
		/// after the reader is done.
		/// </summary>
		private void ParseWorkbookPart(byte[] data)
		{
			List<SheetInfo> sheetEntries = new List<SheetInfo>();
			// The part buffer is wrapped in a MemoryStream that is disposed after parsing;
			// InternalXmlReader exposes the XmlReader used throughout.
			using (MemoryStream input = new MemoryStream(data))
			{
				InternalXmlReader reader = new InternalXmlReader(input);
				while (reader.XmlReader.Read())
				{
					if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124491) && reader.XmlReader.NamespaceURI == Util.S)
					{
						// Keeps the root element's extra namespace declarations and ignorable
						// attribute, excluding the listed name, so ToString can write them back.
						this.rootAttributes = Util.GetRootExtraNamespacesAndIgnorable(reader.XmlReader, new string[] { jv.vtr(32593) });
					}
					if (reader.XmlReader.LocalName == jv.vtr(124482) && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.IsStartElement())
					{
						// Scans until the container's end element, or stops at once when the
						// container element is empty and has no children.
						while (true)
						{
							if (reader.XmlReader.LocalName == jv.vtr(75690) && reader.XmlReader.NamespaceURI == Util.S && reader.XmlReader.IsStartElement())
							{
								SheetInfo sheetEntry = new SheetInfo(reader);
								sheetEntries.Add(sheetEntry);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124482) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124507) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124503) && reader.XmlReader.NamespaceURI == Util.S)
							{
								// The cache's relationship ID attribute is looked up in
								// customRelationships. An unknown ID or a missing cache part adds
								// nothing, and a missing relationships part passes null to
								// PivotCache.
								string relationshipId = reader.XmlReader.GetAttribute(jv.vtr(31210), jv.vtr(24139));
								RelationshipItem relationship = this.customRelationships.Items[relationshipId];
								if (relationship != null)
								{
									string pivotCachePartName = Util.ResolvePartPath(this.mainDocumentFolderName, relationship.Target);
									string pivotCacheRelationshipsPartName = Util.GetRelationshipFilePath(pivotCachePartName);
									byte[] relationshipsBuffer = this.inputFileTable[pivotCacheRelationshipsPartName];
									byte[] pivotCacheBuffer = this.inputFileTable[pivotCachePartName];
									Relationship pivotCacheRelationships = null;
									if (relationshipsBuffer != null)
									{
										pivotCacheRelationships = new Relationship(relationshipsBuffer);
									}
									if (pivotCacheBuffer != null)
									{
										PivotCache pivotCache = new PivotCache(pivotCacheBuffer, pivotCacheRelationships, pivotCachePartName);
										this.pivotCaches.Add(pivotCache);
									}
								}
							}
							if (reader.XmlReader.LocalName == jv.vtr(124507) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124460) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124474) && reader.XmlReader.NamespaceURI == Util.S)
							{
								WorkbookView view = new WorkbookView(reader);
								this.views.Add(view);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124460) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(87761) && reader.XmlReader.NamespaceURI == Util.S)
					{
						// Single elements such as calculation, workbook and protection properties
						// replace the defaults from the field initializers; when an element
						// repeats, only the last one is kept.
						this.calculationProperties = new CalculationProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124469) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.workbookProperties = new WorkbookProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124418) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.workbookProtection = new WorkbookProtection(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(72298) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.webPublishingProperties = new WebPublishingProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(89508) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.smartTagProperties = new SmartTagProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124439) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(9850) && reader.XmlReader.NamespaceURI == Util.S)
							{
								SmartTagType smartTagType = new SmartTagType(reader);
								this.smartTagTypes.Add(smartTagType);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124439) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(81651) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.fileVersion = new FileVersion(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(73783) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.fileRecoveryProperties = new FileRecoveryProperties(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(74088) && reader.XmlReader.NamespaceURI == Util.S)
					{
						this.fileSharing = new FileSharing(reader);
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124897) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(76322) && reader.XmlReader.NamespaceURI == Util.S)
							{
								CustomWorkbookView customWorkbookView = new CustomWorkbookView(reader);
								this.customWorkbookViews.Add(customWorkbookView);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124897) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124917) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(74481) && reader.XmlReader.NamespaceURI == Util.S)
							{
								DefinedName definedName = new DefinedName(reader);
								this.definedNames.Add(definedName);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124917) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124864) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(72373) && reader.XmlReader.NamespaceURI == Util.S)
							{
								WebPublishingObject webPublishingObject = new WebPublishingObject(reader);
								this.webPublishingObjects.Add(webPublishingObject);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124864) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124886) && reader.XmlReader.NamespaceURI == Util.S)
					{
						while (true)
						{
							if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124839) && reader.XmlReader.NamespaceURI == Util.S)
							{
								FunctionGroup functionGroup = new FunctionGroup();
								// Function groups keep only their name attribute.
								functionGroup.Name = reader.XmlReader.GetAttribute(jv.vtr(28655));
								this.functionGroups.Add(functionGroup);
							}
							if (reader.XmlReader.LocalName == jv.vtr(124886) && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}
							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(84042) && reader.XmlReader.NamespaceURI == Util.S)
					{
						// ReadOuterXml captures the element with its children as text. The
						// extension list keeps only the last one, while alternate content and the
						// custom element below append each occurrence.
						this.extensionListXml = reader.XmlReader.ReadOuterXml();
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(31256) && reader.XmlReader.NamespaceURI == jv.vtr(32661))
					{
						this.alternateContentXml += reader.XmlReader.ReadOuterXml();
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == jv.vtr(124849) && reader.XmlReader.NamespaceURI == jv.vtr(124813))
					{
						this.customElementXml += reader.XmlReader.ReadOuterXml();
					}
				}
			}
			// Each entry's relationship type decides the sheet class; an entry whose ID is unknown
			// or whose type matches none of the three is dropped. Name, ID and visibility come
			// from the workbook entry, while content and relationships come from the sheet's own
			// part.
			foreach (SheetInfo sheetEntry in sheetEntries)
			{
				RelationshipItem relationship = this.customRelationships.Items[sheetEntry.RelationshipID];
				if (relationship != null)
				{
					string sheetPartName = Util.ResolvePartPath(this.mainDocumentFolderName, relationship.Target);
					byte[] sheetBuffer = this.inputFileTable[sheetPartName];
					if (relationship.Type == jv.vtr(124749))
					{
						string relationshipsPartName = Util.GetRelationshipFilePath(sheetPartName);
						byte[] relationshipsBuffer = this.inputFileTable[relationshipsPartName];
						Relationship sheetRelationships = null;
						if (relationshipsBuffer != null)
						{
							sheetRelationships = new Relationship(relationshipsBuffer);
						}
						Worksheet worksheet = new Worksheet(sheetBuffer, sheetRelationships)
						{
							Name = sheetEntry.Name,
							ID = sheetEntry.ID,
							VisibilityState = sheetEntry.VisibilityState
						};
						this.sheets.Add(worksheet);
					}
					else
					{
						if (relationship.Type == jv.vtr(124703))
						{
							string relationshipsPartName = Util.GetRelationshipFilePath(sheetPartName);
							byte[] relationshipsBuffer = this.inputFileTable[relationshipsPartName];
							Relationship sheetRelationships = null;
							if (relationshipsBuffer != null)
							{
								sheetRelationships = new Relationship(relationshipsBuffer);
							}
							ChartSheet chartSheet = new ChartSheet(sheetBuffer, sheetRelationships)
							{
								Name = sheetEntry.Name,
								ID = sheetEntry.ID,
								VisibilityState = sheetEntry.VisibilityState
							};
							this.sheets.Add(chartSheet);
						}
						else
						{
							if (relationship.Type == jv.vtr(124072))
							{
								string relationshipsPartName = Util.GetRelationshipFilePath(sheetPartName);
								byte[] relationshipsBuffer = this.inputFileTable[relationshipsPartName];
								Relationship sheetRelationships = null;
								if (relationshipsBuffer != null)
								{
									sheetRelationships = new Relationship(relationshipsBuffer);
								}
								DialogSheet dialogSheet = new DialogSheet(sheetBuffer, sheetRelationships)
								{
									Name = sheetEntry.Name,
									ID = sheetEntry.ID,
									VisibilityState = sheetEntry.VisibilityState
								};
								this.sheets.Add(dialogSheet);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Creates a new Workbook and copies each model through its own Clone, and each sheet
		/// through CloneSheet. Strings and flags are copied by value, while custom XML part byte
		/// arrays and custom XML relationship items are shared by reference with this instance.
		/// </summary>
		public Workbook Clone()
		{
			Workbook workbook = new Workbook();
			if (this.contentTypeTable != null)
			{
				workbook.contentTypeTable = this.contentTypeTable.Clone();
			}
			if (this.documentRelationships != null)
			{
				workbook.documentRelationships = this.documentRelationships.Clone();
			}
			if (this.customRelationships != null)
			{
				workbook.customRelationships = this.customRelationships.Clone();
			}
			if (this.extendedProperties != null)
			{
				workbook.extendedProperties = this.extendedProperties.Clone();
			}
			if (this.coreProperties != null)
			{
				workbook.coreProperties = this.coreProperties.Clone();
			}
			if (this.theme != null)
			{
				workbook.theme = this.theme.Clone();
			}
			workbook.inputFileTable = this.inputFileTable.Clone();
			workbook.customFileTable = this.customFileTable.Clone();
			workbook.extraValue2 = this.extraValue2;
			workbook.mainDocumentFolderName = this.mainDocumentFolderName;
			workbook.isTemplate = this.isTemplate;
			workbook.isMacroEnabled = this.isMacroEnabled;
			workbook.useSharedStrings = this.useSharedStrings;
			workbook.optimizeSharedStrings = this.optimizeSharedStrings;
			workbook.rootAttributes = this.rootAttributes;
			// These models are cloned without null checks, so they must be non-null, as the field
			// initializers and ReadPackage keep them.
			workbook.styleSheet = this.styleSheet.Clone();
			workbook.sharedStringTable = this.sharedStringTable.Clone();
			workbook.calculationChain = this.calculationChain.Clone();
			foreach (Sheet sheet in this.sheets)
			{
				workbook.sheets.Add(sheet.CloneSheet());
			}
			foreach (WorkbookView workbookView in this.views)
			{
				workbook.views.Add(workbookView.Clone());
			}
			workbook.calculationProperties = this.calculationProperties.Clone();
			foreach (CustomWorkbookView customWorkbookView in this.customWorkbookViews)
			{
				workbook.customWorkbookViews.Add(customWorkbookView.Clone());
			}
			foreach (DefinedName definedName in this.definedNames)
			{
				workbook.definedNames.Add(definedName.Clone());
			}
			foreach (FunctionGroup functionGroup in this.functionGroups)
			{
				workbook.functionGroups.Add(functionGroup.Clone());
			}
			workbook.fileRecoveryProperties = this.fileRecoveryProperties.Clone();
			workbook.fileSharing = this.fileSharing.Clone();
			workbook.fileVersion = this.fileVersion.Clone();
			workbook.workbookProperties = this.workbookProperties.Clone();
			workbook.workbookProtection = this.workbookProtection.Clone();
			foreach (WebPublishingObject webPublishingObject in this.webPublishingObjects)
			{
				workbook.webPublishingObjects.Add(webPublishingObject.Clone());
			}
			workbook.webPublishingProperties = this.webPublishingProperties.Clone();
			workbook.smartTagProperties = this.smartTagProperties.Clone();
			foreach (SmartTagType smartTagType in this.smartTagTypes)
			{
				workbook.smartTagTypes.Add(smartTagType.Clone());
			}
			foreach (PivotCache pivotCache in this.pivotCaches)
			{
				workbook.pivotCaches.Add(pivotCache.Clone());
			}
			workbook.connections = this.connections.Clone();
			foreach (ExternalLinks.ExternalLink externalLink in this.externalLinks)
			{
				workbook.externalLinks.Add(externalLink.Clone());
			}
			foreach (QueryTable queryTable in this.queryTables)
			{
				workbook.queryTables.Add(queryTable.Clone());
			}
			if (this.mapInfo != null)
			{
				workbook.mapInfo = this.mapInfo.Clone();
			}
			if (this.revisionHeaderSet != null)
			{
				workbook.revisionHeaderSet = this.revisionHeaderSet.Clone();
			}
			workbook.userNames = this.userNames.Clone();
			workbook.extensionListXml = this.extensionListXml;
			workbook.alternateContentXml = this.alternateContentXml;
			workbook.customElementXml = this.customElementXml;
			foreach (KeyValuePair<string, byte[]> keyValuePair in this.customXmlParts)
			{
				workbook.customXmlParts[keyValuePair.Key] = keyValuePair.Value;
			}
			foreach (RelationshipItem item in this.customXmlRelationships)
			{
				workbook.customXmlRelationships.Add(item);
			}
			return workbook;
		}
		/// <summary>
		/// Builds the main part XML by string concatenation in a fixed element order. Property
		/// objects are emitted only when their type's IsEmpty rejects their serialized text, and
		/// lists are wrapped only when they have items. Each call adds one relationship per sheet
		/// to customRelationships; WritePackage resets that set and calls this once per save, so
		/// any other call adds further entries.
		/// </summary>
		public override string ToString()
		{
			string xml = jv.vtr(24629);
			// rootAttributes is spliced between two fixed pieces of the root element's opening
			// text.
			xml = xml + jv.vtr(124024) + this.rootAttributes + jv.vtr(32431);
			string fileVersionXml = this.fileVersion.ToString();
			if (!FileVersion.IsEmpty(fileVersionXml))
			{
				xml += fileVersionXml;
			}
			string fileSharingXml = this.fileSharing.ToString();
			if (!FileSharing.IsEmpty(fileSharingXml))
			{
				xml += fileSharingXml;
			}
			string workbookPropertiesXml = this.workbookProperties.ToString();
			if (!WorkbookProperties.IsEmpty(workbookPropertiesXml))
			{
				xml += workbookPropertiesXml;
			}
			string workbookProtectionXml = this.workbookProtection.ToString();
			if (!WorkbookProtection.IsEmpty(workbookProtectionXml))
			{
				xml += workbookProtectionXml;
			}
			// Alternate content and custom elements go right after workbook protection, as the raw
			// text captured on read.
			if (this.alternateContentXml != null && this.alternateContentXml.Length > 0)
			{
				xml += this.alternateContentXml;
			}
			if (this.customElementXml != null && this.customElementXml.Length > 0)
			{
				xml += this.customElementXml;
			}
			// Views are wrapped in their container only when there is at least one.
			if (this.views.Count > 0)
			{
				xml += jv.vtr(124357);
				for (int i = 0; i < this.views.Count; i++)
				{
					xml += this.views[i].ToString();
				}
				xml += jv.vtr(124369);
			}
			if (this.sheets != null)
			{
				int worksheetIndex = 1;
				int dialogSheetIndex = 1;
				int chartSheetIndex = 1;
				// Holds the names already used in this call. A duplicate gets the base name plus a
				// separator and a growing suffix, so three sheets named Data become Data, Data
				// plus separator plus 1, and Data plus separator plus 2. Only the written XML is
				// renamed; the Sheet objects keep their names.
				IDictionary<string, string> usedNames = new Dictionary<string, string>();
				xml += jv.vtr(124332);
				for (int i = 0; i < this.sheets.Count; i++)
				{
					// sheetId is the 1-based position among all sheets, while the part number
					// counts only sheets of the same kind.
					int sheetId = i + 1;
					string target = "";
					string relationshipType = "";
					if (this.sheets[i] is Worksheet)
					{
						target = jv.vtr(124347) + worksheetIndex++.ToString() + jv.vtr(59634);
						relationshipType = jv.vtr(124749);
					}
					else
					{
						if (this.sheets[i] is DialogSheet)
						{
							target = jv.vtr(124298) + dialogSheetIndex++.ToString() + jv.vtr(59634);
							relationshipType = jv.vtr(124072);
						}
						else
						{
							if (this.sheets[i] is ChartSheet)
							{
								target = jv.vtr(124319) + chartSheetIndex++.ToString() + jv.vtr(59634);
								relationshipType = jv.vtr(124703);
							}
						}
					}
					string sheetName = this.sheets[i].Name;
					// A sheet without a name gets a fixed prefix plus its sheetId, so sheetId 3
					// gives the prefix followed by 3.
					if (sheetName == null)
					{
						sheetName = jv.vtr(124269) + sheetId.ToString();
					}
					int suffix = 1;
					string baseName = sheetName;
					while (usedNames.ContainsKey(sheetName))
					{
						sheetName = baseName + jv.vtr(25591) + suffix++.ToString();
					}
					usedNames.Add(sheetName, sheetName);
					RelationshipItem relationship = new RelationshipItem(relationshipType, target);
					// Add returns the ID given to the new relationship, which becomes the sheet's
					// relationship ID attribute.
					string id = this.customRelationships.Items.Add(relationship);
					string attributes = "";
					// Sheet name and relationship ID are escaped before going into attribute
					// values.
					attributes = attributes + jv.vtr(82107) + Util.EncodeEscapeCharacters(sheetName) + jv.vtr(24950);
					attributes = attributes + jv.vtr(69239) + sheetId.ToString() + jv.vtr(24950);
					// VisibilityState None writes no state attribute.
					if (this.sheets[i].VisibilityState != SheetVisibilityType.None)
					{
						attributes = attributes + jv.vtr(77628) + SpreadsheetEnumUtil.ParseSheetVisibilityType(this.sheets[i].VisibilityState) + jv.vtr(24950);
					}
					attributes = attributes + jv.vtr(24432) + Util.EncodeEscapeCharacters(id) + jv.vtr(24950);
					xml = xml + jv.vtr(69196) + attributes + jv.vtr(24870);
				}
				xml += jv.vtr(124263);
			}
			if (this.functionGroups.Count > 0)
			{
				// The function group container carries the number of groups as an attribute.
				xml = xml + jv.vtr(124285) + this.functionGroups.Count.ToString() + jv.vtr(25688);
				for (int i = 0; i < this.functionGroups.Count; i++)
				{
					xml += this.functionGroups[i].ToString();
				}
				xml += jv.vtr(124241);
			}
			if (this.customRelationships != null)
			{
				// External references are listed by the IDs of the external link relationships
				// that WritePackage added before calling this; when there are none, the element is
				// omitted.
				List<string> externalReferenceIds = new List<string>();
				// Every external link relationship is listed here, in the order the links were added.
				foreach (RelationshipItem externalLinkRelationship in this.customRelationships.Items.GetAllByType(jv.vtr(125606)))
				{
					externalReferenceIds.Add(externalLinkRelationship.ID);
				}
				if (externalReferenceIds.Count > 0)
				{
					xml += jv.vtr(124199);
					for (int i = 0; i < externalReferenceIds.Count; i++)
					{
						xml = xml + jv.vtr(124170) + externalReferenceIds[i] + jv.vtr(26786);
					}
					xml += jv.vtr(124176);
				}
			}
			if (this.definedNames.Count > 0)
			{
				xml += jv.vtr(123642);
				for (int i = 0; i < this.definedNames.Count; i++)
				{
					xml += this.definedNames[i].ToString();
				}
				xml += jv.vtr(123595);
			}
			string calculationPropertiesXml = this.calculationProperties.ToString();
			if (!CalculationProperties.IsEmpty(calculationPropertiesXml))
			{
				xml += calculationPropertiesXml;
			}
			if (this.customWorkbookViews.Count > 0)
			{
				xml += jv.vtr(123611);
				for (int i = 0; i < this.customWorkbookViews.Count; i++)
				{
					xml += this.customWorkbookViews[i].ToString();
				}
				xml += jv.vtr(123565);
			}
			// Each cache entry pairs its cacheID with the relationship ID prefix plus hash code,
			// matching the ID WritePackage gave that cache's workbook relationship.
			if (this.pivotCaches.Count > 0)
			{
				xml += jv.vtr(123574);
				for (int i = 0; i < this.pivotCaches.Count; i++)
				{
					string relationshipId = jv.vtr(24891) + this.pivotCaches[i].GetHashCode().ToString();
					xml = xml + jv.vtr(123520) + this.pivotCaches[i].cacheID.ToString() + jv.vtr(123498) + relationshipId + jv.vtr(26786);
				}
				xml += jv.vtr(123489);
			}
			string smartTagPropertiesXml = this.smartTagProperties.ToString();
			if (!SmartTagProperties.IsEmpty(smartTagPropertiesXml))
			{
				xml += smartTagPropertiesXml;
			}
			if (this.smartTagTypes.Count > 0)
			{
				xml += jv.vtr(123506);
				for (int i = 0; i < this.smartTagTypes.Count; i++)
				{
					xml += this.smartTagTypes[i].ToString();
				}
				xml += jv.vtr(123458);
			}
			string webPublishingPropertiesXml = this.webPublishingProperties.ToString();
			if (!WebPublishingProperties.IsEmpty(webPublishingPropertiesXml))
			{
				xml += webPublishingPropertiesXml;
			}
			string fileRecoveryPropertiesXml = this.fileRecoveryProperties.ToString();
			if (!FileRecoveryProperties.IsEmpty(fileRecoveryPropertiesXml))
			{
				xml += fileRecoveryPropertiesXml;
			}
			if (this.webPublishingObjects.Count > 0)
			{
				// The web publishing object container also carries its item count as an attribute.
				xml = xml + jv.vtr(123473) + this.webPublishingObjects.Count.ToString() + jv.vtr(25688);
				for (int i = 0; i < this.webPublishingObjects.Count; i++)
				{
					xml += this.webPublishingObjects[i].ToString();
				}
				xml += jv.vtr(123454);
			}
			// The raw extension list is written last, just before the root element closes.
			if (this.extensionListXml != null && this.extensionListXml.Length > 0)
			{
				xml += this.extensionListXml;
			}
			xml += jv.vtr(123393);
			return xml;
		}
		/// <summary>
		/// Read from the main part's content type on open; together with IsMacroEnabled it selects
		/// the main content type on save.
		/// </summary>
		public bool IsTemplate
		{
			get
			{
				return this.isTemplate;
			}
			set
			{
				this.isTemplate = value;
			}
		}
		public bool IsMacroEnabled
		{
			get
			{
				return this.isMacroEnabled;
			}
			set
			{
				this.isMacroEnabled = value;
			}
		}
		/// <summary>
		/// Set on read when a shared strings part exists.
		/// </summary>
		public bool UseSharedStrings
		{
			get
			{
				return this.useSharedStrings;
			}
			set
			{
				this.useSharedStrings = value;
			}
		}
		/// <summary>
		/// Passed to the SharedStringTable created at the start of every save.
		/// </summary>
		public bool OptimizeSharedStrings
		{
			get
			{
				return this.optimizeSharedStrings;
			}
			set
			{
				this.optimizeSharedStrings = value;
			}
		}
		/// <summary>
		/// A non-null map makes the save write the map part and its workbook relationship.
		/// </summary>
		public MapInfo XmlMaps
		{
			get
			{
				return this.mapInfo;
			}
			set
			{
				this.mapInfo = value;
			}
		}
		/// <summary>
		/// A non-null value makes the save write the revision parts and the user names part.
		/// </summary>
		public RevisionHeaderSet RevisionHeaderSet
		{
			get
			{
				return this.revisionHeaderSet;
			}
			set
			{
				this.revisionHeaderSet = value;
			}
		}
		/// <summary>
		/// Live list of the users model; it is saved only when RevisionHeaderSet is not null.
		/// </summary>
		public IList<SharedUser> SharedUsers
		{
			get
			{
				return this.userNames.SharedUsers;
			}
		}
		public StyleSheet Styles
		{
			get
			{
				return this.styleSheet;
			}
		}
		/// <summary>
		/// Replaced by a new table at the start of every save, so a reference taken before saving
		/// no longer points at the workbook's table afterwards.
		/// </summary>
		public SharedStringTable SharedStrings
		{
			get
			{
				return this.sharedStringTable;
			}
		}
		/// <summary>
		/// Loaded from the calculation chain part when one exists, otherwise the empty default.
		/// </summary>
		public CalculationChain CalculationChains
		{
			get
			{
				return this.calculationChain;
			}
		}
		public IList<WorkbookView> Views
		{
			get
			{
				return this.views;
			}
		}
		/// <summary>
		/// Cleared and refilled from the worksheets' pivot tables at every save, so caches added
		/// here without a pivot table are dropped then.
		/// </summary>
		public IList<PivotCache> PivotCaches
		{
			get
			{
				return this.pivotCaches;
			}
		}
		/// <summary>
		/// List order sets the external link part numbers on save.
		/// </summary>
		public IList<ExternalLinks.ExternalLink> ExternalLinks
		{
			get
			{
				return this.externalLinks;
			}
		}
		/// <summary>
		/// Position plus one sets each query table's part number, which table relationships also
		/// use.
		/// </summary>
		public IList<QueryTable> QueryTables
		{
			get
			{
				return this.queryTables;
			}
		}
		/// <summary>
		/// Exposes the connections model's own list; the connections part is saved only when this
		/// list is not empty.
		/// </summary>
		public IList<Independentsoft.Office.Spreadsheet.Connections.Connection> Connections
		{
			get
			{
				return this.connections.connections;
			}
		}
		public IList<CustomWorkbookView> CustomWorkbookViews
		{
			get
			{
				return this.customWorkbookViews;
			}
		}
		public IList<DefinedName> DefinedNames
		{
			get
			{
				return this.definedNames;
			}
		}
		public IList<FunctionGroup> FunctionGroups
		{
			get
			{
				return this.functionGroups;
			}
		}
		public IList<WebPublishingObject> WebPublishingObjects
		{
			get
			{
				return this.webPublishingObjects;
			}
		}
		public IList<SmartTagType> SmartTagTypes
		{
			get
			{
				return this.smartTagTypes;
			}
		}
		/// <summary>
		/// Order sets each sheet's sheetId and, per kind, its part number on save.
		/// </summary>
		public IList<Sheet> Sheets
		{
			get
			{
				return this.sheets;
			}
		}
		/// <summary>
		/// The properties from here on read and write fields of the property objects parsed from
		/// the main part; ToString emits each object only when its serialized text is not empty.
		/// </summary>
		public bool AllowRefreshQuery
		{
			get
			{
				return this.workbookProperties.AllowRefreshQuery;
			}
			set
			{
				this.workbookProperties.AllowRefreshQuery = value;
			}
		}
		public bool AutoCompressPictures
		{
			get
			{
				return this.workbookProperties.AutoCompressPictures;
			}
			set
			{
				this.workbookProperties.AutoCompressPictures = value;
			}
		}
		public bool CreateBackupFile
		{
			get
			{
				return this.workbookProperties.CreateBackupFile;
			}
			set
			{
				this.workbookProperties.CreateBackupFile = value;
			}
		}
		public bool CheckCompatibilityOnSave
		{
			get
			{
				return this.workbookProperties.CheckCompatibilityOnSave;
			}
			set
			{
				this.workbookProperties.CheckCompatibilityOnSave = value;
			}
		}
		public string CodeName
		{
			get
			{
				return this.workbookProperties.CodeName;
			}
			set
			{
				this.workbookProperties.CodeName = value;
			}
		}
		public bool Date1904
		{
			get
			{
				return this.workbookProperties.Date1904;
			}
			set
			{
				this.workbookProperties.Date1904 = value;
			}
		}
		public int DefaultThemeVersion
		{
			get
			{
				return this.workbookProperties.DefaultThemeVersion;
			}
			set
			{
				this.workbookProperties.DefaultThemeVersion = value;
			}
		}
		public bool FilterPrivacy
		{
			get
			{
				return this.workbookProperties.FilterPrivacy;
			}
			set
			{
				this.workbookProperties.FilterPrivacy = value;
			}
		}
		public bool HidePivotFieldList
		{
			get
			{
				return this.workbookProperties.HidePivotFieldList;
			}
			set
			{
				this.workbookProperties.HidePivotFieldList = value;
			}
		}
		public bool PromptedSolutions
		{
			get
			{
				return this.workbookProperties.PromptedSolutions;
			}
			set
			{
				this.workbookProperties.PromptedSolutions = value;
			}
		}
		public bool PublishItems
		{
			get
			{
				return this.workbookProperties.PublishItems;
			}
			set
			{
				this.workbookProperties.PublishItems = value;
			}
		}
		public bool RefreshAllConnectionsOnOpen
		{
			get
			{
				return this.workbookProperties.RefreshAllConnectionsOnOpen;
			}
			set
			{
				this.workbookProperties.RefreshAllConnectionsOnOpen = value;
			}
		}
		public bool SaveExternalLinkValues
		{
			get
			{
				return this.workbookProperties.SaveExternalLinkValues;
			}
			set
			{
				this.workbookProperties.SaveExternalLinkValues = value;
			}
		}
		public bool ShowBorderUnselectedTables
		{
			get
			{
				return this.workbookProperties.ShowBorderUnselectedTables;
			}
			set
			{
				this.workbookProperties.ShowBorderUnselectedTables = value;
			}
		}
		public bool ShowInkAnnotations
		{
			get
			{
				return this.workbookProperties.ShowInkAnnotations;
			}
			set
			{
				this.workbookProperties.ShowInkAnnotations = value;
			}
		}
		public ObjectDisplayType ShowObjects
		{
			get
			{
				return this.workbookProperties.ShowObjects;
			}
			set
			{
				this.workbookProperties.ShowObjects = value;
			}
		}
		public bool ShowPivotChartFilter
		{
			get
			{
				return this.workbookProperties.ShowPivotChartFilter;
			}
			set
			{
				this.workbookProperties.ShowPivotChartFilter = value;
			}
		}
		public UpdateLinksType UpdateLinksType
		{
			get
			{
				return this.workbookProperties.UpdateLinksType;
			}
			set
			{
				this.workbookProperties.UpdateLinksType = value;
			}
		}
		/// <summary>
		/// Calculation settings live in calculationProperties, which ToString writes after the
		/// defined names.
		/// </summary>
		public bool CalculationCompleted
		{
			get
			{
				return this.calculationProperties.CalculationCompleted;
			}
			set
			{
				this.calculationProperties.CalculationCompleted = value;
			}
		}
		public int CalculationID
		{
			get
			{
				return this.calculationProperties.CalculationID;
			}
			set
			{
				this.calculationProperties.CalculationID = value;
			}
		}
		public CalculationMode CalculationMode
		{
			get
			{
				return this.calculationProperties.CalculationMode;
			}
			set
			{
				this.calculationProperties.CalculationMode = value;
			}
		}
		public bool CalculateOnSave
		{
			get
			{
				return this.calculationProperties.CalculateOnSave;
			}
			set
			{
				this.calculationProperties.CalculateOnSave = value;
			}
		}
		public bool ConcurrentCalculations
		{
			get
			{
				return this.calculationProperties.ConcurrentCalculations;
			}
			set
			{
				this.calculationProperties.ConcurrentCalculations = value;
			}
		}
		public int ConcurrentThreadManualCount
		{
			get
			{
				return this.calculationProperties.ConcurrentThreadManualCount;
			}
			set
			{
				this.calculationProperties.ConcurrentThreadManualCount = value;
			}
		}
		public bool ForceFullCalculation
		{
			get
			{
				return this.calculationProperties.ForceFullCalculation;
			}
			set
			{
				this.calculationProperties.ForceFullCalculation = value;
			}
		}
		public bool FullCalculationOnLoad
		{
			get
			{
				return this.calculationProperties.FullCalculationOnLoad;
			}
			set
			{
				this.calculationProperties.FullCalculationOnLoad = value;
			}
		}
		public bool FullPrecisionCalculation
		{
			get
			{
				return this.calculationProperties.FullPrecisionCalculation;
			}
			set
			{
				this.calculationProperties.FullPrecisionCalculation = value;
			}
		}
		public bool CalculationIteration
		{
			get
			{
				return this.calculationProperties.CalculationIteration;
			}
			set
			{
				this.calculationProperties.CalculationIteration = value;
			}
		}
		public int IterationCount
		{
			get
			{
				return this.calculationProperties.IterationCount;
			}
			set
			{
				this.calculationProperties.IterationCount = value;
			}
		}
		public double IterativeCalculationDelta
		{
			get
			{
				return this.calculationProperties.IterativeCalculationDelta;
			}
			set
			{
				this.calculationProperties.IterativeCalculationDelta = value;
			}
		}
		public ReferenceMode ReferenceMode
		{
			get
			{
				return this.calculationProperties.ReferenceMode;
			}
			set
			{
				this.calculationProperties.ReferenceMode = value;
			}
		}
		/// <summary>
		/// Recovery settings are kept in fileRecoveryProperties, written near the end of the root
		/// element.
		/// </summary>
		public bool AutoRecovery
		{
			get
			{
				return this.fileRecoveryProperties.AutoRecovery;
			}
			set
			{
				this.fileRecoveryProperties.AutoRecovery = value;
			}
		}
		public bool CrashSave
		{
			get
			{
				return this.fileRecoveryProperties.CrashSave;
			}
			set
			{
				this.fileRecoveryProperties.CrashSave = value;
			}
		}
		public bool DataExtractLoad
		{
			get
			{
				return this.fileRecoveryProperties.DataExtractLoad;
			}
			set
			{
				this.fileRecoveryProperties.DataExtractLoad = value;
			}
		}
		public bool RepairLoad
		{
			get
			{
				return this.fileRecoveryProperties.RepairLoad;
			}
			set
			{
				this.fileRecoveryProperties.RepairLoad = value;
			}
		}
		/// <summary>
		/// File sharing settings, written right after the file version.
		/// </summary>
		public bool ReadOnlyRecommended
		{
			get
			{
				return this.fileSharing.ReadOnlyRecommended;
			}
			set
			{
				this.fileSharing.ReadOnlyRecommended = value;
			}
		}
		public string Password
		{
			get
			{
				return this.fileSharing.Password;
			}
			set
			{
				this.fileSharing.Password = value;
			}
		}
		public string Username
		{
			get
			{
				return this.fileSharing.Username;
			}
			set
			{
				this.fileSharing.Username = value;
			}
		}
		/// <summary>
		/// File version fields, written first inside the root element when not empty.
		/// </summary>
		public string FileVersionApplicationName
		{
			get
			{
				return this.fileVersion.ApplicationName;
			}
			set
			{
				this.fileVersion.ApplicationName = value;
			}
		}
		public string FileVersionCodeName
		{
			get
			{
				return this.fileVersion.CodeName;
			}
			set
			{
				this.fileVersion.CodeName = value;
			}
		}
		public string LastEditedVersion
		{
			get
			{
				return this.fileVersion.LastEditedVersion;
			}
			set
			{
				this.fileVersion.LastEditedVersion = value;
			}
		}
		public string LowestEditedVersion
		{
			get
			{
				return this.fileVersion.LowestEditedVersion;
			}
			set
			{
				this.fileVersion.LowestEditedVersion = value;
			}
		}
		public string BuildVersion
		{
			get
			{
				return this.fileVersion.BuildVersion;
			}
			set
			{
				this.fileVersion.BuildVersion = value;
			}
		}
		/// <summary>
		/// Protection flags and passwords are kept in workbookProtection, written after workbook
		/// properties.
		/// </summary>
		public bool LockRevisions
		{
			get
			{
				return this.workbookProtection.LockRevisions;
			}
			set
			{
				this.workbookProtection.LockRevisions = value;
			}
		}
		public bool LockStructure
		{
			get
			{
				return this.workbookProtection.LockStructure;
			}
			set
			{
				this.workbookProtection.LockStructure = value;
			}
		}
		public bool LockWindows
		{
			get
			{
				return this.workbookProtection.LockWindows;
			}
			set
			{
				this.workbookProtection.LockWindows = value;
			}
		}
		public string RevisionsPassword
		{
			get
			{
				return this.workbookProtection.RevisionsPassword;
			}
			set
			{
				this.workbookProtection.RevisionsPassword = value;
			}
		}
		public string WorkbookPassword
		{
			get
			{
				return this.workbookProtection.Password;
			}
			set
			{
				this.workbookProtection.Password = value;
			}
		}
		/// <summary>
		/// Web publishing settings, written after the smart tag types.
		/// </summary>
		public bool AllowPng
		{
			get
			{
				return this.webPublishingProperties.AllowPng;
			}
			set
			{
				this.webPublishingProperties.AllowPng = value;
			}
		}
		public int CodePage
		{
			get
			{
				return this.webPublishingProperties.CodePage;
			}
			set
			{
				this.webPublishingProperties.CodePage = value;
			}
		}
		public bool UseCss
		{
			get
			{
				return this.webPublishingProperties.UseCss;
			}
			set
			{
				this.webPublishingProperties.UseCss = value;
			}
		}
		public int Dpi
		{
			get
			{
				return this.webPublishingProperties.Dpi;
			}
			set
			{
				this.webPublishingProperties.Dpi = value;
			}
		}
		public bool EnableLongFileNames
		{
			get
			{
				return this.webPublishingProperties.EnableLongFileNames;
			}
			set
			{
				this.webPublishingProperties.EnableLongFileNames = value;
			}
		}
		public ScreenSize ScreenSize
		{
			get
			{
				return this.webPublishingProperties.ScreenSize;
			}
			set
			{
				this.webPublishingProperties.ScreenSize = value;
			}
		}
		public bool Thicket
		{
			get
			{
				return this.webPublishingProperties.Thicket;
			}
			set
			{
				this.webPublishingProperties.Thicket = value;
			}
		}
		public bool Vml
		{
			get
			{
				return this.webPublishingProperties.Vml;
			}
			set
			{
				this.webPublishingProperties.Vml = value;
			}
		}
		/// <summary>
		/// Smart tag settings, written after the pivot cache list.
		/// </summary>
		public bool EmbedSmartTags
		{
			get
			{
				return this.smartTagProperties.EmbedSmartTags;
			}
			set
			{
				this.smartTagProperties.EmbedSmartTags = value;
			}
		}
		public SmartTagDisplayType SmartTagDisplayType
		{
			get
			{
				return this.smartTagProperties.SmartTagDisplayType;
			}
			set
			{
				this.smartTagProperties.SmartTagDisplayType = value;
			}
		}
		/// <summary>
		/// Finds text in the cells, formulas, comments, shapes, headers and footers that the options' scope names.
		/// </summary>
		public IList<FindResult> Find(string text, FindOptions options)
		{
			return FindReplaceEngine.Find(this, text, options);
		}
		/// <summary>
		/// Replaces each match of oldText with newText and returns the number of replacements.
		/// </summary>
		public int Replace(string oldText, string newText, FindOptions options)
		{
			return FindReplaceEngine.Replace(this, new string[] { oldText }, new string[] { newText }, options);
		}
		/// <summary>
		/// Reads the whole legacy file into memory and lets XlsReader fill this workbook; unlike
		/// Open, it takes no lock and sets no shared scope.
		/// </summary>
		public void LoadFromXls(string file)
		{
			this.ImportXls(File.ReadAllBytes(file));
		}
		/// <summary>
		/// The stream is read to its end before import.
		/// </summary>
		public void LoadFromXls(Stream stream)
		{
			this.ImportXls(Workbook.ReadStreamToEnd(stream));
		}
		private void ImportXls(byte[] data)
		{
			XlsReader importer = new XlsReader(data, this);
			importer.Read();
		}
		/// <summary>
		/// A MemoryStream is returned through ToArray, which copies its whole contents regardless
		/// of the current position. Any other stream is read in chunks of at most 81920 bytes until
		/// Read returns 0; a 200,000-byte stream read in full chunks takes 81920, 81920 and 36160
		/// bytes, then 0.
		/// </summary>
		private static byte[] ReadStreamToEnd(Stream stream)
		{
			MemoryStream memoryStream = stream as MemoryStream;
			if (memoryStream != null)
			{
				return memoryStream.ToArray();
			}
			MemoryStream outputStream = new MemoryStream();
			try
			{
				byte[] buffer = new byte[81920];
				int count;
				while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
				{
					outputStream.Write(buffer, 0, count);
				}
				return outputStream.ToArray();
			}
			finally
			{
				if (outputStream != null)
				{
					((IDisposable)outputStream).Dispose();
				}
			}
		}
	}
}
