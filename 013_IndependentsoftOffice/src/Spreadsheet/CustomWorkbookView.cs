using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class CustomWorkbookView
	{
		/// <summary>
		/// Fields keep the values read from or set for one customWorkbookView element. Sentinel
		/// defaults (-1, Int32.MinValue, None, null) mark attributes that are absent and must not
		/// be written.
		/// </summary>
		private int activeSheetId = -1;
		private bool autoUpdate;
		private bool changesSavedWin;
		private Comments.CommentDisplayType commentDisplayType = Comments.CommentDisplayType.None;
		private string guid;
		private bool includeHiddenRowAndColumns = true;
		private bool includePrintSettings = true;
		private bool maximized;
		private int mergeInterval = -1;
		private bool minimized;
		private string name;
		private bool onlySync;
		private bool personalView;
		private bool showFormulaBar = true;
		private bool showHorizontalScroll = true;
		private ObjectDisplayType objectDisplayType = ObjectDisplayType.None;
		private bool showSheetTabs = true;
		private bool showStatusBar = true;
		private bool showVerticalScroll = true;
		/// <summary>
		/// -1 means "not set" for this and the other non-negative integers. ToString writes them
		/// only when they are greater than -1, so 0 is still emitted.
		/// </summary>
		private int sheetTabRatio = -1;
		private int windowHeight = -1;
		private int windowWidth = -1;
		/// <summary>
		/// Int32.MinValue means "not set", because a window corner may legitimately be negative.
		/// With -1 as the marker, a window at x = -1 could not be written back out.
		/// </summary>
		private int topLeftCornerX = Int32.MinValue;
		private int topLeftCornerY = Int32.MinValue;

		public CustomWorkbookView()
		{

		}

		/// <summary>
		/// Expects the reader to be positioned on a customWorkbookView start element. When Parse
		/// returns, the reader is left on that element's end, or on the element itself if it is
		/// empty.
		/// </summary>
		internal CustomWorkbookView(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			string localName = "customWorkbookView";
			string namespaceURI = Namespace.Main;

			string activeSheetIdAttribute = reader.GetAttribute("activeSheetId");
			string autoUpdateAttribute = reader.GetAttribute("autoUpdate");
			string changesSavedWinAttribute = reader.GetAttribute("changesSavedWin");
			string guidAttribute = reader.GetAttribute("guid");
			string includeHiddenRowColAttribute = reader.GetAttribute("includeHiddenRowCol");
			string includePrintSettingsAttribute = reader.GetAttribute("includePrintSettings");
			string maximizedAttribute = reader.GetAttribute("maximized");
			string mergeIntervalAttribute = reader.GetAttribute("mergeInterval");
			string minimizedAttribute = reader.GetAttribute("minimized");
			// This local shadows the name field, which is why the assignment below has to use
			// this.name.
			string name = reader.GetAttribute("name");
			string onlySyncAttribute = reader.GetAttribute("onlySync");
			string personalViewAttribute = reader.GetAttribute("personalView");
			string showFormulaBarAttribute = reader.GetAttribute("showFormulaBar");
			string showHorizontalScrollAttribute = reader.GetAttribute("showHorizontalScroll");
			string showObjectsAttribute = reader.GetAttribute("showObjects");
			string showSheetTabsAttribute = reader.GetAttribute("showSheetTabs");
			string showStatusBarAttribute = reader.GetAttribute("showStatusbar");
			string showVerticalScrollAttribute = reader.GetAttribute("showVerticalScroll");
			string showCommentsAttribute = reader.GetAttribute("showComments");
			string tabRatioAttribute = reader.GetAttribute("tabRatio");
			string windowHeightAttribute = reader.GetAttribute("windowHeight");
			string windowWidthAttribute = reader.GetAttribute("windowWidth");
			string xWindowAttribute = reader.GetAttribute("xWindow");
			string yWindowAttribute = reader.GetAttribute("yWindow");

			// Missing or empty attributes keep the sentinel default. int.Parse throws
			// FormatException or OverflowException on a non-numeric or out-of-range value, and
			// that aborts the whole parse.
			if (activeSheetIdAttribute != null && activeSheetIdAttribute.Length > 0)
			{
				activeSheetId = int.Parse(activeSheetIdAttribute);
			}

			if (autoUpdateAttribute != null && autoUpdateAttribute.Length > 0)
			{
				autoUpdate = Utility.ParseBoolean(autoUpdateAttribute);
			}

			if (changesSavedWinAttribute != null && changesSavedWinAttribute.Length > 0)
			{
				changesSavedWin = Utility.ParseBoolean(changesSavedWinAttribute);
			}

			if (guidAttribute != null && guidAttribute.Length > 0)
			{
				guid = guidAttribute;
			}

			if (includeHiddenRowColAttribute != null && includeHiddenRowColAttribute.Length > 0)
			{
				includeHiddenRowAndColumns = Utility.ParseBoolean(includeHiddenRowColAttribute);
			}

			if (includePrintSettingsAttribute != null && includePrintSettingsAttribute.Length > 0)
			{
				includePrintSettings = Utility.ParseBoolean(includePrintSettingsAttribute);
			}

			if (maximizedAttribute != null && maximizedAttribute.Length > 0)
			{
				maximized = Utility.ParseBoolean(maximizedAttribute);
			}

			if (mergeIntervalAttribute != null && mergeIntervalAttribute.Length > 0)
			{
				mergeInterval = int.Parse(mergeIntervalAttribute);
			}

			if (minimizedAttribute != null && minimizedAttribute.Length > 0)
			{
				minimized = Utility.ParseBoolean(minimizedAttribute);
			}

			// Unlike the other attributes, an empty name is kept as an empty string rather than
			// ignored. name="" therefore writes back out as name="".
			if (name != null)
			{
				this.name = name;
			}

			if (onlySyncAttribute != null && onlySyncAttribute.Length > 0)
			{
				onlySync = Utility.ParseBoolean(onlySyncAttribute);
			}

			if (personalViewAttribute != null && personalViewAttribute.Length > 0)
			{
				personalView = Utility.ParseBoolean(personalViewAttribute);
			}

			if (showFormulaBarAttribute != null && showFormulaBarAttribute.Length > 0)
			{
				showFormulaBar = Utility.ParseBoolean(showFormulaBarAttribute);
			}

			if (showHorizontalScrollAttribute != null && showHorizontalScrollAttribute.Length > 0)
			{
				showHorizontalScroll = Utility.ParseBoolean(showHorizontalScrollAttribute);
			}

			if (showObjectsAttribute != null && showObjectsAttribute.Length > 0)
			{
				objectDisplayType = Utility.ParseObjectDisplayType(showObjectsAttribute);
			}

			if (showSheetTabsAttribute != null && showSheetTabsAttribute.Length > 0)
			{
				showSheetTabs = Utility.ParseBoolean(showSheetTabsAttribute);
			}

			if (showStatusBarAttribute != null && showStatusBarAttribute.Length > 0)
			{
				showStatusBar = Utility.ParseBoolean(showStatusBarAttribute);
			}

			if (showVerticalScrollAttribute != null && showVerticalScrollAttribute.Length > 0)
			{
				showVerticalScroll = Utility.ParseBoolean(showVerticalScrollAttribute);
			}

			if (showCommentsAttribute != null && showCommentsAttribute.Length > 0)
			{
				commentDisplayType = Utility.ParseCommentDisplayType(showCommentsAttribute);
			}

			if (tabRatioAttribute != null && tabRatioAttribute.Length > 0)
			{
				sheetTabRatio = int.Parse(tabRatioAttribute);
			}

			if (windowHeightAttribute != null && windowHeightAttribute.Length > 0)
			{
				windowHeight = int.Parse(windowHeightAttribute);
			}

			if (windowWidthAttribute != null && windowWidthAttribute.Length > 0)
			{
				windowWidth = int.Parse(windowWidthAttribute);
			}

			if (xWindowAttribute != null && xWindowAttribute.Length > 0)
			{
				topLeftCornerX = int.Parse(xWindowAttribute);
			}

			if (yWindowAttribute != null && yWindowAttribute.Length > 0)
			{
				topLeftCornerY = int.Parse(yWindowAttribute);
			}

			// The reader starts on the opening tag and is advanced until it stands on the matching
			// end tag, or on the opening tag itself when the element is self-closing. A
			// self-closing element satisfies the second test at once, so no Read happens. Any
			// child elements are skipped without being parsed.
			while (!(reader.LocalName == localName && reader.NamespaceURI == namespaceURI && reader.NodeType == XmlNodeType.EndElement) &&
					!(reader.LocalName == localName && reader.NamespaceURI == namespaceURI && reader.IsEmptyElement))
			{
				reader.Read();
			}
		}

		/// <summary>
		/// Copies every field. All members are value types, enums or strings, so the copy shares no
		/// mutable state with the source.
		/// </summary>
		public CustomWorkbookView Clone()
		{
			CustomWorkbookView copy = new CustomWorkbookView();

			copy.activeSheetId = activeSheetId;
			copy.autoUpdate = autoUpdate;
			copy.changesSavedWin = changesSavedWin;
			copy.guid = guid;
			copy.includeHiddenRowAndColumns = includeHiddenRowAndColumns;
			copy.includePrintSettings = includePrintSettings;
			copy.maximized = maximized;
			copy.mergeInterval = mergeInterval;
			copy.minimized = minimized;
			copy.name = name;
			copy.onlySync = onlySync;
			copy.personalView = personalView;
			copy.commentDisplayType = commentDisplayType;
			copy.showFormulaBar = showFormulaBar;
			copy.showHorizontalScroll = showHorizontalScroll;
			copy.objectDisplayType = objectDisplayType;
			copy.showSheetTabs = showSheetTabs;
			copy.showStatusBar = showStatusBar;
			copy.showVerticalScroll = showVerticalScroll;
			copy.sheetTabRatio = sheetTabRatio;
			copy.windowHeight = windowHeight;
			copy.windowWidth = windowWidth;
			copy.topLeftCornerX = topLeftCornerX;
			copy.topLeftCornerY = topLeftCornerY;

			return copy;
		}

		/// <summary>
		/// Builds a self-closing element from set values only. Booleans appear only when they differ
		/// from their default, so a value equal to the default is written back by omission.
		/// </summary>
		public override string ToString()
		{
			string text = "";

			if (activeSheetId > -1)
			{
				text += " activeSheetId=\"" + activeSheetId.ToString() + "\"";
			}

			if (autoUpdate)
			{
				text += " autoUpdate=\"true\"";
			}

			if (changesSavedWin)
			{
				text += " changesSavedWin=\"true\"";
			}

			// Text values are XML-encoded so that quotes or ampersands cannot break the attribute.
			if (guid != null)
			{
				text += " guid=\"" + Utility.EncodeXml(guid) + "\"";
			}

			if (!includeHiddenRowAndColumns)
			{
				text += " includeHiddenRowCol=\"false\"";
			}

			if (!includePrintSettings)
			{
				text += " includePrintSettings=\"false\"";
			}

			if (maximized)
			{
				text += " maximized=\"true\"";
			}

			if (mergeInterval > -1)
			{
				text += " mergeInterval=\"" + mergeInterval.ToString() + "\"";
			}

			if (minimized)
			{
				text += " minimized=\"true\"";
			}

			if (name != null)
			{
				text += " name=\"" + Utility.EncodeXml(name) + "\"";
			}

			if (onlySync)
			{
				text += " onlySync=\"true\"";
			}

			if (personalView)
			{
				text += " personalView=\"true\"";
			}

			if (commentDisplayType != Comments.CommentDisplayType.None)
			{
				text += " showComments=\"" + Utility.ConvertToString(commentDisplayType) + "\"";
			}

			if (!showFormulaBar)
			{
				text += " showFormulaBar=\"false\"";
			}

			if (!showHorizontalScroll)
			{
				text += " showHorizontalScroll=\"false\"";
			}

			if (objectDisplayType != ObjectDisplayType.None)
			{
				text += " showObjects=\"" + Utility.ConvertToString(objectDisplayType) + "\"";
			}

			if (!showSheetTabs)
			{
				text += " showSheetTabs=\"false\"";
			}

			// The attribute is spelled "showStatusbar" with a lowercase b, matching the name Parse
			// reads.
			if (!showStatusBar)
			{
				text += " showStatusbar=\"false\"";
			}

			if (!showVerticalScroll)
			{
				text += " showVerticalScroll=\"false\"";
			}

			if (sheetTabRatio > -1)
			{
				text += " tabRatio=\"" + sheetTabRatio.ToString() + "\"";
			}

			if (windowHeight > -1)
			{
				text += " windowHeight=\"" + windowHeight.ToString() + "\"";
			}

			if (windowWidth > -1)
			{
				text += " windowWidth=\"" + windowWidth.ToString() + "\"";
			}

			// Any coordinate except the MinValue marker is written, including negatives. For
			// example, x = -8 becomes xWindow="-8".
			if (topLeftCornerX > Int32.MinValue)
			{
				text += " xWindow=\"" + topLeftCornerX.ToString() + "\"";
			}

			if (topLeftCornerY > Int32.MinValue)
			{
				text += " yWindow=\"" + topLeftCornerY.ToString() + "\"";
			}

			return "<customWorkbookView" + text + "/>";
		}

		/// <summary>
		/// Gets or sets the ID of the active sheet in this custom view
		/// </summary>
		public int ActiveSheetID
		{
			get { return activeSheetId; }
			set { activeSheetId = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether automatic workbook update should be performed
		/// </summary>
		public bool AutoUpdate
		{
			get { return autoUpdate; }
			set { autoUpdate = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether changed cells have been saved
		/// </summary>
		public bool ChangesSavedWin
		{
			get { return changesSavedWin; }
			set { changesSavedWin = value; }
		}

		/// <summary>
		/// Gets or sets a unique identifier used to store a reference to a custom view. 
		/// </summary>
		public string Guid
		{
			get { return guid; }
			set { guid = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether when a user hides rows or columns, the Excel client should actually hide those rows or columns.
		/// </summary>
		public bool IncludeHiddenRowAndColumns
		{
			get { return includeHiddenRowAndColumns; }
			set { includeHiddenRowAndColumns = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether to include the print settings for this workbook view when a user saves a change made in this view.
		/// </summary>
		public bool IncludePrintSettings
		{
			get { return includePrintSettings; }
			set { includePrintSettings = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the window is maximized
		/// </summary>
		public bool Maximized
		{
			get { return maximized; }
			set { maximized = value; }
		}

		/// <summary>
		/// Gets or sets the time in seconds between view merges
		/// </summary>
		public int MergeInterval
		{
			get { return mergeInterval; }
			set { mergeInterval = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the window is minimized
		/// </summary>
		public bool Minimized
		{
			get { return minimized; }
			set { minimized = value; }
		}

		/// <summary>
		/// Gets or sets the user name of the custom view
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this custom view only applies to versions of the Excel client which can be synchronized.
		/// </summary>
		public bool OnlySync
		{
			get { return onlySync; }
			set { onlySync = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this session's changes are saved to the workbook file
		/// </summary>
		public bool PersonalView
		{
			get { return personalView; }
			set { personalView = value; }
		}

		/// <summary>
		/// Gets or sets the comments display type
		/// </summary>
		public Comments.CommentDisplayType CommentDisplayType
		{
			get { return commentDisplayType; }
			set { commentDisplayType = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the formula bar should be displayed
		/// </summary>
		public bool ShowFormulaBar
		{
			get { return showFormulaBar; }
			set { showFormulaBar = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the horizontal scroll of the window should be displayed
		/// </summary>
		public bool ShowHorizontalScroll
		{
			get { return showHorizontalScroll; }
			set { showHorizontalScroll = value; }
		}

		/// <summary>
		/// Gets or sets the object display type
		/// </summary>
		public ObjectDisplayType ObjectDisplayType
		{
			get { return objectDisplayType; }
			set { objectDisplayType = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether sheet tabs should be displayed
		/// </summary>
		public bool ShowSheetTabs
		{
			get { return showSheetTabs; }
			set { showSheetTabs = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the status bar should be displayed
		/// </summary>
		public bool ShowStatusBar
		{
			get { return showStatusBar; }
			set { showStatusBar = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the vertical scroll of the window should be displayed
		/// </summary>
		public bool ShowVerticalScroll
		{
			get { return showVerticalScroll; }
			set { showVerticalScroll = value; }
		}

		/// <summary>
		/// Gets or sets the sheet tab ratio
		/// </summary>
		public int SheetTabRatio
		{
			get { return sheetTabRatio; }
			set { sheetTabRatio = value; }
		}

		/// <summary>
		/// Gets or sets the window height
		/// </summary>
		public int WindowHeight
		{
			get { return windowHeight; }
			set { windowHeight = value; }
		}

		/// <summary>
		/// Gets or sets the window width
		/// </summary>
		public int WindowWidth
		{
			get { return windowWidth; }
			set { windowWidth = value; }
		}

		/// <summary>
		/// Gets or sets the top left corner X of the window
		/// </summary>
		public int TopLeftCornerX
		{
			get { return topLeftCornerX; }
			set { topLeftCornerX = value; }
		}

		/// <summary>
		/// Gets or sets the top left corner Y of the window
		/// </summary>
		public int TopLeftCornerY
		{
			get { return topLeftCornerY; }
			set { topLeftCornerY = value; }
		}
	}
}
