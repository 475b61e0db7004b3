using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Holds the workbookPr attributes. Flags default to false, except showBorderUnselectedTables,
	/// showInkAnnotations and saveExternalLinkValues, which default to true. Theme version defaults
	/// to -1 and the enum to None, and those defaults are exactly the values ToString leaves out.
	/// </summary>
	public class WorkbookProperties
	{
		private bool allowRefreshQuery = false;
		private bool autoCompressPictures = false;
		private bool createBackupFile = false;
		private bool checkCompatibilityOnSave = false;
		private string codeName = null;
		private bool date1904 = false;
		/// <summary>
		/// -1 means the attribute was absent. ToString writes defaultThemeVersion only when the
		/// value is above -1, so 0 is still written while -1 drops the attribute.
		/// </summary>
		private int defaultThemeVersion = -1;
		private bool filterPrivacy = false;
		private bool hidePivotFieldList = false;
		private bool promptedSolutions = false;
		private bool publishItems = false;
		private bool refreshAllConnectionsOnOpen = false;
		private bool saveExternalLinkValues = true;
		private bool showBorderUnselectedTables = true;
		private bool showInkAnnotations = true;
		private bool showObjects = false;
		private bool showPivotChartFilter = false;
		private UpdateLinksType updateLinksType = UpdateLinksType.None;

		public WorkbookProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the workbookPr start element. Parse reads that
		/// element's attributes and then advances to the element's end.
		/// </summary>
		internal WorkbookProperties(OpenReader openReader)
		{
			Parse(openReader);
		}

		private void Parse(OpenReader openReader)
		{
			string allowRefreshQueryText = openReader.XmlReader.GetAttribute("allowRefreshQuery");
			string autoCompressPicturesText = openReader.XmlReader.GetAttribute("autoCompressPictures");
			string backupFileText = openReader.XmlReader.GetAttribute("backupFile");
			string checkCompatibilityText = openReader.XmlReader.GetAttribute("checkCompatibility");
			string codeNameText = openReader.XmlReader.GetAttribute("codeName");
			string date1904Text = openReader.XmlReader.GetAttribute("date1904");
			string defaultThemeVersionText = openReader.XmlReader.GetAttribute("defaultThemeVersion");
			string filterPrivacyText = openReader.XmlReader.GetAttribute("filterPrivacy");
			string hidePivotFieldListText = openReader.XmlReader.GetAttribute("hidePivotFieldList");
			string promptedSolutionsText = openReader.XmlReader.GetAttribute("promptedSolutions");
			string publishItemsText = openReader.XmlReader.GetAttribute("publishItems");
			string refreshAllConnectionsText = openReader.XmlReader.GetAttribute("refreshAllConnections");
			string saveExternalLinkValuesText = openReader.XmlReader.GetAttribute("saveExternalLinkValues");
			string showBorderUnselectedTablesText = openReader.XmlReader.GetAttribute("showBorderUnselectedTables");
			string showInkAnnotationsText = openReader.XmlReader.GetAttribute("showInkAnnotations");
			string showObjectsText = openReader.XmlReader.GetAttribute("showObjects");
			string showPivotChartFilterText = openReader.XmlReader.GetAttribute("showPivotChartFilter");
			string updateLinksText = openReader.XmlReader.GetAttribute("updateLinks");

			// An empty attribute value is treated like a missing one, and the field keeps its
			// default. Every flag below follows the same rule.
			if (allowRefreshQueryText != null && allowRefreshQueryText.Length > 0)
			{
				this.allowRefreshQuery = StringMethods.StringToBoolOpenXml(allowRefreshQueryText);
			}

			if (autoCompressPicturesText != null && autoCompressPicturesText.Length > 0)
			{
				this.autoCompressPictures = StringMethods.StringToBoolOpenXml(autoCompressPicturesText);
			}

			if (backupFileText != null && backupFileText.Length > 0)
			{
				this.createBackupFile = StringMethods.StringToBoolOpenXml(backupFileText);
			}

			if (checkCompatibilityText != null && checkCompatibilityText.Length > 0)
			{
				this.checkCompatibilityOnSave = StringMethods.StringToBoolOpenXml(checkCompatibilityText);
			}

			// Unlike the flags, an empty codeName is kept as the empty string rather than null, so
			// ToString writes it back as codeName="".
			if (codeNameText != null)
			{
				this.codeName = codeNameText;
			}

			if (date1904Text != null && date1904Text.Length > 0)
			{
				this.date1904 = StringMethods.StringToBoolOpenXml(date1904Text);
			}

			if (defaultThemeVersionText != null && defaultThemeVersionText.Length > 0)
			{
				// int.Parse with the invariant culture throws FormatException on non-numeric text
				// and OverflowException on values beyond Int32, so a malformed attribute aborts
				// the parse instead of falling back to -1.
				this.defaultThemeVersion = int.Parse(defaultThemeVersionText, CultureInfo.InvariantCulture);
			}

			if (filterPrivacyText != null && filterPrivacyText.Length > 0)
			{
				this.filterPrivacy = StringMethods.StringToBoolOpenXml(filterPrivacyText);
			}

			if (hidePivotFieldListText != null && hidePivotFieldListText.Length > 0)
			{
				this.hidePivotFieldList = StringMethods.StringToBoolOpenXml(hidePivotFieldListText);
			}

			if (promptedSolutionsText != null && promptedSolutionsText.Length > 0)
			{
				this.promptedSolutions = StringMethods.StringToBoolOpenXml(promptedSolutionsText);
			}

			if (publishItemsText != null && publishItemsText.Length > 0)
			{
				this.publishItems = StringMethods.StringToBoolOpenXml(publishItemsText);
			}

			if (refreshAllConnectionsText != null && refreshAllConnectionsText.Length > 0)
			{
				this.refreshAllConnectionsOnOpen = StringMethods.StringToBoolOpenXml(refreshAllConnectionsText);
			}

			if (saveExternalLinkValuesText != null && saveExternalLinkValuesText.Length > 0)
			{
				this.saveExternalLinkValues = StringMethods.StringToBoolOpenXml(saveExternalLinkValuesText);
			}

			if (showBorderUnselectedTablesText != null && showBorderUnselectedTablesText.Length > 0)
			{
				this.showBorderUnselectedTables = StringMethods.StringToBoolOpenXml(showBorderUnselectedTablesText);
			}

			if (showInkAnnotationsText != null && showInkAnnotationsText.Length > 0)
			{
				this.showInkAnnotations = StringMethods.StringToBoolOpenXml(showInkAnnotationsText);
			}

			if (showObjectsText != null && showObjectsText.Length > 0)
			{
				this.showObjects = StringMethods.StringToBoolOpenXml(showObjectsText);
			}

			if (showPivotChartFilterText != null && showPivotChartFilterText.Length > 0)
			{
				this.showPivotChartFilter = StringMethods.StringToBoolOpenXml(showPivotChartFilterText);
			}

			if (updateLinksText != null && updateLinksText.Length > 0)
			{
				// Only non-empty text reaches the enum mapping. A missing attribute leaves None,
				// which ToString in turn omits.
				this.updateLinksType = EnumMethods.GetUpdateLinks(updateLinksText);
			}

			// This loop stops on the closing workbookPr tag, or immediately when the element is
			// self-closing, so the reader ends inside this element and the caller can continue
			// from there. Every GetAttribute call above has to stay ahead of it.
			while (!(openReader.XmlReader.LocalName == "workbookPr" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.NodeType == XmlNodeType.EndElement) && !(openReader.XmlReader.LocalName == "workbookPr" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.IsEmptyElement))
			{
				openReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// This is a field-by-field copy. The only reference field is a string, which is immutable,
		/// so changing the copy never affects the original.
		/// </summary>
		public WorkbookProperties Clone()
		{
			WorkbookProperties workbookProperties = new WorkbookProperties();
			workbookProperties.allowRefreshQuery = allowRefreshQuery;
			workbookProperties.autoCompressPictures = autoCompressPictures;
			workbookProperties.createBackupFile = createBackupFile;
			workbookProperties.checkCompatibilityOnSave = checkCompatibilityOnSave;
			workbookProperties.codeName = codeName;
			workbookProperties.date1904 = date1904;
			workbookProperties.defaultThemeVersion = defaultThemeVersion;
			workbookProperties.filterPrivacy = filterPrivacy;
			workbookProperties.hidePivotFieldList = hidePivotFieldList;
			workbookProperties.promptedSolutions = promptedSolutions;
			workbookProperties.publishItems = publishItems;
			workbookProperties.refreshAllConnectionsOnOpen = refreshAllConnectionsOnOpen;
			workbookProperties.saveExternalLinkValues = saveExternalLinkValues;
			workbookProperties.showBorderUnselectedTables = showBorderUnselectedTables;
			workbookProperties.showInkAnnotations = showInkAnnotations;
			workbookProperties.showObjects = showObjects;
			workbookProperties.showPivotChartFilter = showPivotChartFilter;
			workbookProperties.updateLinksType = updateLinksType;
			return workbookProperties;
		}

		/// <summary>
		/// Each flag is written only when it differs from its default, with the value "1" or "0". A
		/// flag equal to its default is omitted on output, matching an absent attribute. The result
		/// is always a self-closing element.
		/// </summary>
		public override string ToString()
		{
			string attributedString = "";

			if (date1904)
			{
				attributedString += " date1904=\"1\"";
			}

			if (showObjects)
			{
				attributedString += " showObjects=\"1\"";
			}

			if (!showBorderUnselectedTables)
			{
				attributedString += " showBorderUnselectedTables=\"0\"";
			}

			if (filterPrivacy)
			{
				attributedString += " filterPrivacy=\"1\"";
			}

			if (promptedSolutions)
			{
				attributedString += " promptedSolutions=\"1\"";
			}

			if (!showInkAnnotations)
			{
				attributedString += " showInkAnnotations=\"0\"";
			}

			if (createBackupFile)
			{
				attributedString += " backupFile=\"1\"";
			}

			if (!saveExternalLinkValues)
			{
				attributedString += " saveExternalLinkValues=\"0\"";
			}

			// None suppresses the updateLinks attribute, so a value read as absent stays absent on
			// save.
			if (updateLinksType != UpdateLinksType.None)
			{
				attributedString += " updateLinks=\"" + EnumMethods.GetUpdateLinksString(updateLinksType) + "\"";
			}

			// Null means absent. Any other string, including an empty one, is written after XML
			// attribute escaping, so quotes and ampersands in the name cannot break the element.
			if (codeName != null)
			{
				attributedString += " codeName=\"" + StringMethods.EscapeXmlAttribute(codeName) + "\"";
			}

			if (hidePivotFieldList)
			{
				attributedString += " hidePivotFieldList=\"1\"";
			}

			if (showPivotChartFilter)
			{
				attributedString += " showPivotChartFilter=\"1\"";
			}

			if (allowRefreshQuery)
			{
				attributedString += " allowRefreshQuery=\"1\"";
			}

			if (publishItems)
			{
				attributedString += " publishItems=\"1\"";
			}

			if (checkCompatibilityOnSave)
			{
				attributedString += " checkCompatibility=\"1\"";
			}

			if (autoCompressPictures)
			{
				attributedString += " autoCompressPictures=\"1\"";
			}

			if (refreshAllConnectionsOnOpen)
			{
				attributedString += " refreshAllConnections=\"1\"";
			}

			// This test uses the -1 "absent" sentinel, so 0 is written and any value of -1 or
			// lower is dropped.
			if (defaultThemeVersion > -1)
			{
				attributedString += " defaultThemeVersion=\"" + defaultThemeVersion + "\"";
			}

			return "<workbookPr" + attributedString + " />";
		}

		/// <summary>
		/// This matches the local name only. The namespace check happens in Parse's skip loop.
		/// </summary>
		internal static bool CanParse(string tagName)
		{
			if (tagName == "workbookPr")
			{
				return true;
			}

			return false;
		}

		//CT_WorkbookPr

		/// <summary>
		/// Gets or sets a bool value indicating that the connection information saved in an external data reference can be refreshed on load.
		/// </summary>
		public bool AllowRefreshQuery
		{
			get
			{
				return allowRefreshQuery;
			}
			set
			{
				allowRefreshQuery = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that picture pasted or imported into a workbook.
		/// </summary>
		public bool AutoCompressPictures
		{
			get
			{
				return autoCompressPictures;
			}
			set
			{
				autoCompressPictures = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that application-level option to always make a backup copy of the file when saving changes and then deleting the previously saved file..
		/// </summary>
		public bool CreateBackupFile
		{
			get
			{
				return createBackupFile;
			}
			set
			{
				createBackupFile = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that check compatibility with previous versions when the file is saved.
		/// </summary>
		public bool CheckCompatibilityOnSave
		{
			get
			{
				return checkCompatibilityOnSave;
			}
			set
			{
				checkCompatibilityOnSave = value;
			}
		}

		/// <summary>
		/// Gets or sets the workbook's code name.
		/// </summary>
		public string CodeName
		{
			get
			{
				return codeName;
			}
			set
			{
				codeName = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that dates in a 1900 or a 1904 date system.
		/// </summary>
		public bool Date1904
		{
			get
			{
				return date1904;
			}
			set
			{
				date1904 = value;
			}
		}

		/// <summary>
		/// Gets or sets the default theme version of the file.
		/// </summary>
		public int DefaultThemeVersion
		{
			get
			{
				return defaultThemeVersion;
			}
			set
			{
				defaultThemeVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that file should be opened in a mode where personally identifiable information is removed.
		/// </summary>
		public bool FilterPrivacy
		{
			get
			{
				return filterPrivacy;
			}
			set
			{
				filterPrivacy = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that PivotTable use List view for the PivotTable Field List for a previous version of this PivotTable.
		/// </summary>
		public bool HidePivotFieldList
		{
			get
			{
				return hidePivotFieldList;
			}
			set
			{
				hidePivotFieldList = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that prompt when this file is loaded.
		/// </summary>
		public bool PromptedSolutions
		{
			get
			{
				return promptedSolutions;
			}
			set
			{
				promptedSolutions = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that isPublished.
		/// </summary>
		public bool PublishItems
		{
			get
			{
				return publishItems;
			}
			set
			{
				publishItems = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that all ODBC/OLE DB connections in this file can be refreshed when this file is opened.
		/// </summary>
		public bool RefreshAllConnectionsOnOpen
		{
			get
			{
				return refreshAllConnectionsOnOpen;
			}
			set
			{
				refreshAllConnectionsOnOpen = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that saved external linked values are saved in the file.
		/// </summary>
		public bool SaveExternalLinkValues
		{
			get
			{
				return saveExternalLinkValues;
			}
			set
			{
				saveExternalLinkValues = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that display border when user selects the area inside a table.
		/// </summary>
		public bool ShowBorderUnselectedTables
		{
			get
			{
				return showBorderUnselectedTables;
			}
			set
			{
				showBorderUnselectedTables = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that Workbook should show ink annotations.
		/// </summary>
		public bool ShowInkAnnotations
		{
			get
			{
				return showInkAnnotations;
			}
			set
			{
				showInkAnnotations = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that embedded objects (including charts, images, OLEObjects, etc.) are visible when the file is loaded.
		/// </summary>
		public bool ShowObjects
		{
			get
			{
				return showObjects;
			}
			set
			{
				showObjects = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that the user interface shows PivotTable and PivotChart filter buttons and filter data.
		/// </summary>
		public bool ShowPivotChartFilter
		{
			get
			{
				return showPivotChartFilter;
			}
			set
			{
				showPivotChartFilter = value;
			}
		}

		/// <summary>
		/// Gets or sets an UpdateLinks enum value indicating whether the application shall prompt user to update links in this file.
		/// </summary>
		public UpdateLinksType UpdateLinksType
		{
			get
			{
				return updateLinksType;
			}
			set
			{
				updateLinksType = value;
			}
		}
	}

	/// <summary>
	/// Holds the workbookProtection attributes. A null password means the attribute is absent.
	/// </summary>
	public class WorkbookProtection
	{
		private bool lockRevisions = false;
		private bool lockStructure = false;
		private bool lockWindows = false;
		private string revisionsPassword = null;
		private string workbookPassword = null;

		public WorkbookProtection()
		{
		}

		/// <summary>
		/// The reader must be positioned on the workbookProtection start element.
		/// </summary>
		internal WorkbookProtection(OpenReader openReader)
		{
			Parse(openReader);
		}

		/// <summary>
		/// The attribute read for LockRevisions is "lockRevision", the same name ToString writes
		/// back, so a value survives a load and save.
		/// </summary>
		private void Parse(OpenReader openReader)
		{
			string lockRevisionsText = openReader.XmlReader.GetAttribute("lockRevision");
			string lockStructureText = openReader.XmlReader.GetAttribute("lockStructure");
			string lockWindowsText = openReader.XmlReader.GetAttribute("lockWindows");
			string revisionsPasswordText = openReader.XmlReader.GetAttribute("revisionsPassword");
			string workbookPasswordText = openReader.XmlReader.GetAttribute("workbookPassword");

			if (lockRevisionsText != null && lockRevisionsText.Length > 0)
			{
				this.lockRevisions = StringMethods.StringToBoolOpenXml(lockRevisionsText);
			}

			if (lockStructureText != null && lockStructureText.Length > 0)
			{
				this.lockStructure = StringMethods.StringToBoolOpenXml(lockStructureText);
			}

			if (lockWindowsText != null && lockWindowsText.Length > 0)
			{
				this.lockWindows = StringMethods.StringToBoolOpenXml(lockWindowsText);
			}

			// Password attributes are stored and written back exactly as the file's text. No
			// hashing or checking happens in this class. An empty value is kept as the empty
			// string rather than null.
			if (revisionsPasswordText != null)
			{
				this.revisionsPassword = revisionsPasswordText;
			}

			if (workbookPasswordText != null)
			{
				this.workbookPassword = workbookPasswordText;
			}

			// This loop stops on the closing workbookProtection tag, or immediately on a
			// self-closing one. Every attribute must be read before it runs, since Read moves the
			// reader off the start tag.
			while (!(openReader.XmlReader.LocalName == "workbookProtection" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.NodeType == XmlNodeType.EndElement) && !(openReader.XmlReader.LocalName == "workbookProtection" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.IsEmptyElement))
			{
				openReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Both password fields are strings, so this shallow copy fully separates the clone from
		/// the original.
		/// </summary>
		public WorkbookProtection Clone()
		{
			WorkbookProtection workbookProtection = new WorkbookProtection();
			workbookProtection.lockRevisions = lockRevisions;
			workbookProtection.lockStructure = lockStructure;
			workbookProtection.lockWindows = lockWindows;
			workbookProtection.revisionsPassword = revisionsPassword;
			workbookProtection.workbookPassword = workbookPassword;
			return workbookProtection;
		}

		/// <summary>
		/// Flags are written only when true. Password attributes are written whenever they are not
		/// null. An instance with nothing set produces a bare &lt;workbookProtection /&gt;.
		/// </summary>
		public override string ToString()
		{
			string attributedString = "";

			if (lockRevisions)
			{
				attributedString += " lockRevision=\"1\"";
			}

			if (lockStructure)
			{
				attributedString += " lockStructure=\"1\"";
			}

			if (lockWindows)
			{
				attributedString += " lockWindows=\"1\"";
			}

			// Null means no password attribute. Any other string is escaped and written as given,
			// so the caller supplies the text in whatever form the file format expects.
			if (revisionsPassword != null)
			{
				attributedString += " revisionsPassword=\"" + StringMethods.EscapeXmlAttribute(revisionsPassword) + "\"";
			}

			if (workbookPassword != null)
			{
				attributedString += " workbookPassword=\"" + StringMethods.EscapeXmlAttribute(workbookPassword) + "\"";
			}

			return "<workbookProtection" + attributedString + " />";
		}

		internal static bool CanParse(string tagName)
		{
			if (tagName == "workbookProtection")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets a bool value indicating that anyone opening the workbook will be prompted to keep the workbook as "read-only".
		/// </summary>
		public bool LockRevisions
		{
			get
			{
				return lockRevisions;
			}
			set
			{
				lockRevisions = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that the user shall not be allowed users to add, delete, or move sheets.
		/// </summary>
		public bool LockStructure
		{
			get
			{
				return lockStructure;
			}
			set
			{
				lockStructure = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that the windows shall not be allowed to move or resize.
		/// </summary>
		public bool LockWindows
		{
			get
			{
				return lockWindows;
			}
			set
			{
				lockWindows = value;
			}
		}

		/// <summary>
		/// Gets or sets the revision tracking password.
		/// </summary>
		public string RevisionsPassword
		{
			get
			{
				return revisionsPassword;
			}
			set
			{
				revisionsPassword = value;
			}
		}

		/// <summary>
		/// Gets or sets the workbook password.
		/// </summary>
		public string Password
		{
			get
			{
				return workbookPassword;
			}
			set
			{
				workbookPassword = value;
			}
		}
	}

	/// <summary>
	/// Holds one workbookView element. Each field keeps a sentinel (-1, int.MinValue or None) until
	/// it is read or set, and ToString writes only the fields that differ from their sentinel.
	/// </summary>
	public class WorkbookView
	{
		/// <summary>
		/// For every int field in this class, -1 means "absent". ToString omits the attribute only
		/// for -1 and lower; 0 is a valid index or size and is written, for example activeTab="0".
		/// </summary>
		private int activeSheetIndex = -1;
		private bool autoFilterDateGrouping = false;
		private int firstSheet = -1;
		private bool minimized = false;
		private bool showHorizontalScroll = true;
		private bool showSheetTabs = true;
		private bool showVerticalScroll = true;
		private int sheetTabRatio = -1;
		private SheetVisibilityType visibilityState = SheetVisibilityType.None;
		private int windowHeight = -1;
		private int windowWidth = -1;
		/// <summary>
		/// int.MinValue marks "not set" here instead of -1, because a window position can lawfully
		/// be negative, for example on a monitor left of or above the primary one. ToString writes
		/// the coordinate for any value above int.MinValue, so -1 and 0 are both written.
		/// </summary>
		private int upperLeftCornerX = int.MinValue;
		private int upperLeftCornerY = int.MinValue;

		public WorkbookView()
		{
		}

		/// <summary>
		/// The reader must be positioned on the workbookView start element. Parse leaves the reader
		/// on this element's end tag, or on the start tag itself when it is self-closing.
		/// </summary>
		internal WorkbookView(OpenReader openReader)
		{
			Parse(openReader);
		}

		private void Parse(OpenReader openReader)
		{
			string activeSheetIndexText = openReader.XmlReader.GetAttribute("activeTab");
			string autoFilterDateGroupingText = openReader.XmlReader.GetAttribute("autoFilterDateGrouping");
			string firstSheetText = openReader.XmlReader.GetAttribute("firstSheet");
			string minimizedText = openReader.XmlReader.GetAttribute("minimized");
			string showHorizontalScrollText = openReader.XmlReader.GetAttribute("showHorizontalScroll");
			string showSheetTabsText = openReader.XmlReader.GetAttribute("showSheetTabs");
			string showVerticalScrollText = openReader.XmlReader.GetAttribute("showVerticalScroll");
			string sheetTabRatioText = openReader.XmlReader.GetAttribute("tabRatio");
			string visibilityStateText = openReader.XmlReader.GetAttribute("visibility");
			string windowHeightText = openReader.XmlReader.GetAttribute("windowHeight");
			string windowWidthText = openReader.XmlReader.GetAttribute("windowWidth");
			string upperLeftCornerXText = openReader.XmlReader.GetAttribute("xWindow");
			string upperLeftCornerYText = openReader.XmlReader.GetAttribute("yWindow");

			if (activeSheetIndexText != null && activeSheetIndexText.Length > 0)
			{
				// A non-numeric or out-of-range value throws here. An empty attribute is skipped
				// by the length check and keeps the -1 default.
				this.activeSheetIndex = int.Parse(activeSheetIndexText, CultureInfo.InvariantCulture);
			}

			if (autoFilterDateGroupingText != null && autoFilterDateGroupingText.Length > 0)
			{
				this.autoFilterDateGrouping = StringMethods.StringToBoolOpenXml(autoFilterDateGroupingText);
			}

			if (firstSheetText != null && firstSheetText.Length > 0)
			{
				this.firstSheet = int.Parse(firstSheetText, CultureInfo.InvariantCulture);
			}

			if (minimizedText != null && minimizedText.Length > 0)
			{
				this.minimized = StringMethods.StringToBoolOpenXml(minimizedText);
			}

			if (showHorizontalScrollText != null && showHorizontalScrollText.Length > 0)
			{
				this.showHorizontalScroll = StringMethods.StringToBoolOpenXml(showHorizontalScrollText);
			}

			if (showSheetTabsText != null && showSheetTabsText.Length > 0)
			{
				this.showSheetTabs = StringMethods.StringToBoolOpenXml(showSheetTabsText);
			}

			if (showVerticalScrollText != null && showVerticalScrollText.Length > 0)
			{
				this.showVerticalScroll = StringMethods.StringToBoolOpenXml(showVerticalScrollText);
			}

			if (sheetTabRatioText != null && sheetTabRatioText.Length > 0)
			{
				this.sheetTabRatio = int.Parse(sheetTabRatioText, CultureInfo.InvariantCulture);
			}

			if (visibilityStateText != null && visibilityStateText.Length > 0)
			{
				// An empty value is skipped and keeps None. Any other text is mapped by
				// EnumMethods, which decides how unknown values are handled.
				this.visibilityState = EnumMethods.GetSheetVisibility(visibilityStateText);
			}

			if (windowHeightText != null && windowHeightText.Length > 0)
			{
				this.windowHeight = int.Parse(windowHeightText, CultureInfo.InvariantCulture);
			}

			if (windowWidthText != null && windowWidthText.Length > 0)
			{
				this.windowWidth = int.Parse(windowWidthText, CultureInfo.InvariantCulture);
			}

			if (upperLeftCornerXText != null && upperLeftCornerXText.Length > 0)
			{
				this.upperLeftCornerX = int.Parse(upperLeftCornerXText, CultureInfo.InvariantCulture);
			}

			if (upperLeftCornerYText != null && upperLeftCornerYText.Length > 0)
			{
				this.upperLeftCornerY = int.Parse(upperLeftCornerYText, CultureInfo.InvariantCulture);
			}

			// The loop leaves the reader on this element's own end tag, or on the start tag itself
			// when it is self-closing, so the caller's next Read moves past the whole element.
			// Nested children are skipped unread. All attributes must be taken before this loop,
			// because once Read moves the reader off the start tag, GetAttribute no longer sees
			// them.
			while (!(openReader.XmlReader.LocalName == "workbookView" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.NodeType == XmlNodeType.EndElement) && !(openReader.XmlReader.LocalName == "workbookView" && openReader.XmlReader.NamespaceURI == OpenNamespaces.SpreadsheetMain && openReader.XmlReader.IsEmptyElement))
			{
				openReader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Every field is a value type, so this copy is fully independent of the original.
		/// </summary>
		public WorkbookView Clone()
		{
			WorkbookView workbookView = new WorkbookView();
			workbookView.activeSheetIndex = activeSheetIndex;
			workbookView.autoFilterDateGrouping = autoFilterDateGrouping;
			workbookView.firstSheet = firstSheet;
			workbookView.minimized = minimized;
			workbookView.showHorizontalScroll = showHorizontalScroll;
			workbookView.showSheetTabs = showSheetTabs;
			workbookView.showVerticalScroll = showVerticalScroll;
			workbookView.sheetTabRatio = sheetTabRatio;
			workbookView.visibilityState = visibilityState;
			workbookView.windowHeight = windowHeight;
			workbookView.windowWidth = windowWidth;
			workbookView.upperLeftCornerX = upperLeftCornerX;
			workbookView.upperLeftCornerY = upperLeftCornerY;
			return workbookView;
		}

		public override string ToString()
		{
			string attributedString = "";

			// None is the "unset" value here and suppresses the visibility attribute. Any other
			// value is turned into its string form by EnumMethods.
			if (visibilityState != SheetVisibilityType.None)
			{
				attributedString += " visibility=\"" + EnumMethods.GetSheetVisibilityString(visibilityState) + "\"";
			}

			if (minimized)
			{
				attributedString += " minimized=\"1\"";
			}

			if (!showHorizontalScroll)
			{
				attributedString += " showHorizontalScroll=\"0\"";
			}

			if (!showVerticalScroll)
			{
				attributedString += " showVerticalScroll=\"0\"";
			}

			if (!showSheetTabs)
			{
				attributedString += " showSheetTabs=\"0\"";
			}

			// Only the int.MinValue sentinel is suppressed. A real position such as -1200 is still
			// written as xWindow="-1200".
			if (upperLeftCornerX > int.MinValue)
			{
				attributedString += " xWindow=\"" + upperLeftCornerX + "\"";
			}

			if (upperLeftCornerY > int.MinValue)
			{
				attributedString += " yWindow=\"" + upperLeftCornerY + "\"";
			}

			// Width, height, tab ratio, first sheet and active tab share the -1 sentinel. 0 is
			// written, for example firstSheet="0".
			if (windowWidth > -1)
			{
				attributedString += " windowWidth=\"" + windowWidth + "\"";
			}

			if (windowHeight > -1)
			{
				attributedString += " windowHeight=\"" + windowHeight + "\"";
			}

			if (sheetTabRatio > -1)
			{
				attributedString += " tabRatio=\"" + sheetTabRatio + "\"";
			}

			if (firstSheet > -1)
			{
				attributedString += " firstSheet=\"" + firstSheet + "\"";
			}

			if (activeSheetIndex > -1)
			{
				attributedString += " activeTab=\"" + activeSheetIndex + "\"";
			}

			if (autoFilterDateGrouping)
			{
				attributedString += " autoFilterDateGrouping=\"1\"";
			}

			// Attributes are written in a fixed order. XML does not depend on attribute order, but
			// keeping the order stable keeps the output the same from one save to the next.
			return "<workbookView" + attributedString + " />";
		}

		//CT_BookView

		/// <summary>
		/// Gets or sets the index to the active sheet in this book view.
		/// </summary>
		public int ActiveSheetIndex
		{
			get
			{
				return activeSheetIndex;
			}
			set
			{
				activeSheetIndex = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that the group dates in auto filter drop down list when possible instead of showing individual dates.
		/// </summary>
		public bool AutoFilterDateGrouping
		{
			get
			{
				return autoFilterDateGrouping;
			}
			set
			{
				autoFilterDateGrouping = value;
			}
		}

		/// <summary>
		/// Gets or sets the index of the first sheet in this book view.
		/// </summary>
		public int FirstSheet
		{
			get
			{
				return firstSheet;
			}
			set
			{
				firstSheet = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that window is minimized.
		/// </summary>
		public bool Minimized
		{
			get
			{
				return minimized;
			}
			set
			{
				minimized = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that horizontal scroll bar displayed.
		/// </summary>
		public bool ShowHorizontalScroll
		{
			get
			{
				return showHorizontalScroll;
			}
			set
			{
				showHorizontalScroll = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that sheet tab bar shall be displayed.
		/// </summary>
		public bool ShowSheetTabs
		{
			get
			{
				return showSheetTabs;
			}
			set
			{
				showSheetTabs = value;
			}
		}

		/// <summary>
		/// Gets or sets a bool value indicating that vertical scroll bar shall be displayed.
		/// </summary>
		public bool ShowVerticalScroll
		{
			get
			{
				return showVerticalScroll;
			}
			set
			{
				showVerticalScroll = value;
			}
		}

		/// <summary>
		/// Gets or sets the ratio between the workbook tabs bar and the horizontal scroll bar.
		/// </summary>
		public int SheetTabRatio
		{
			get
			{
				return sheetTabRatio;
			}
			set
			{
				sheetTabRatio = value;
			}
		}

		/// <summary>
		/// Gets or sets an enum value indicating  the sheet visibility state.
		/// </summary>
		public SheetVisibilityType VisibilityState
		{
			get
			{
				return visibilityState;
			}
			set
			{
				visibilityState = value;
			}
		}

		/// <summary>
		/// Gets or sets the window height.
		/// </summary>
		public int WindowHeight
		{
			get
			{
				return windowHeight;
			}
			set
			{
				windowHeight = value;
			}
		}

		/// <summary>
		/// Gets or sets The width of window(in twips).
		/// </summary>
		public int WindowWidth
		{
			get
			{
				return windowWidth;
			}
			set
			{
				windowWidth = value;
			}
		}

		/// <summary>
		/// Gets or sets distance to import workbook left edge of this browser window if this attribute is omitted the x-position will have to be calculated by the application using its default.
		/// </summary>
		public int UpperLeftCornerX
		{
			get
			{
				return upperLeftCornerX;
			}
			set
			{
				upperLeftCornerX = value;
			}
		}

		/// <summary>
		/// Gets or sets distance to import workbook upper edge of this browser window if this attribute is omitted the y-position will have to be calculated by the application using its default.
		/// </summary>
		public int UpperLeftCornerY
		{
			get
			{
				return upperLeftCornerY;
			}
			set
			{
				upperLeftCornerY = value;
			}
		}
	}


}
