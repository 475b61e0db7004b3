using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
	/// Defines a view of the workbook.
	/// </summary>
    public class CustomWorkbookView
    {
        /// <summary>
        /// -1 marks the sheet id as unset; ToString writes activeSheetId only when the value is 0
        /// or more, so a parsed or assigned -1 drops the attribute.
        /// </summary>
        private int activeSheetID = -1;
        private bool autoUpdate;
        private bool changesSavedWin;
        private string guid;
        private bool includeHiddenRowAndColumns = true;
        private bool includePrintSettings = true;
        private bool maximized;
        /// <summary>
        /// -1 means no merge interval, and ToString only writes mergeInterval when the value is 0
        /// or more.
        /// </summary>
        private int mergeInterval = -1;
        private bool minimized;
        private string name;
        private bool onlySync;
        private bool personalView;
        private Comments.CommentDisplayType commentDisplayType = Comments.CommentDisplayType.None;
        private bool? showFormulaBar;
        /// <summary>
        /// Null means the attribute was absent, so nothing is written back; the
        /// ShowHorizontalScroll getter still reports true in that case. An explicit false is
        /// written as "0".
        /// </summary>
        private bool? showHorizontalScroll;
        private ObjectDisplayType objectDisplayType = ObjectDisplayType.None;
        private bool? showSheetTabs;
        private bool showStatusBar = true;
        private bool? showVerticalScroll;
        /// <summary>
        /// Like the window sizes below, -1 means unset, and only values of 0 or more are written
        /// back.
        /// </summary>
        private int sheetTabRatio = -1;
        private int windowHeight = -1;
        private int windowWidth = -1;
        /// <summary>
        /// int.MinValue means unset, because window coordinates may be negative and -1 can't serve
        /// as the marker. An explicit int.MinValue is therefore never written.
        /// </summary>
        private int topLeftCornerX = int.MinValue;
        private int topLeftCornerY = int.MinValue;

        /// <summary>
        /// Initializes a new instance of the CustomWorkbookView class.
        /// </summary>
        public CustomWorkbookView()
        {

        }

        /// <summary>
        /// Expects the reader to sit on the customWorkbookView start element, since the attributes
        /// are read before any Read call. Parsing leaves it on the end tag, or on the element
        /// itself when it is empty.
        /// </summary>
        internal CustomWorkbookView(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Absent or empty attributes keep the field defaults. The name attribute is the only
        /// exception: an empty name is kept as an empty string, so it is written back as name="".
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string elementName = "customWorkbookView";

            string activeSheetIDValue = reader.XmlReader.GetAttribute("activeSheetId");
            string autoUpdateValue = reader.XmlReader.GetAttribute("autoUpdate");
            string changesSavedWinValue = reader.XmlReader.GetAttribute("changesSavedWin");
            string guidValue = reader.XmlReader.GetAttribute("guid");
            string includeHiddenRowAndColumnsValue = reader.XmlReader.GetAttribute("includeHiddenRowCol");
            string includePrintSettingsValue = reader.XmlReader.GetAttribute("includePrintSettings");
            string maximizedValue = reader.XmlReader.GetAttribute("maximized");
            string mergeIntervalValue = reader.XmlReader.GetAttribute("mergeInterval");
            string minimizedValue = reader.XmlReader.GetAttribute("minimized");
            string nameValue = reader.XmlReader.GetAttribute("name");
            string onlySyncValue = reader.XmlReader.GetAttribute("onlySync");
            string personalViewValue = reader.XmlReader.GetAttribute("personalView");
            string commentDisplayTypeValue = reader.XmlReader.GetAttribute("showComments");
            string showFormulaBarValue = reader.XmlReader.GetAttribute("showFormulaBar");
            string showHorizontalScrollValue = reader.XmlReader.GetAttribute("showHorizontalScroll");
            string objectDisplayTypeValue = reader.XmlReader.GetAttribute("showObjects");
            string showSheetTabsValue = reader.XmlReader.GetAttribute("showSheetTabs");
            string showStatusBarValue = reader.XmlReader.GetAttribute("showStatusbar");
            string showVerticalScrollValue = reader.XmlReader.GetAttribute("showVerticalScroll");
            string sheetTabRatioValue = reader.XmlReader.GetAttribute("tabRatio");
            string windowHeightValue = reader.XmlReader.GetAttribute("windowHeight");
            string windowWidthValue = reader.XmlReader.GetAttribute("windowWidth");
            string topLeftCornerXValue = reader.XmlReader.GetAttribute("xWindow");
            string topLeftCornerYValue = reader.XmlReader.GetAttribute("yWindow");

            if (activeSheetIDValue != null && activeSheetIDValue.Length > 0)
            {
                // int.Parse throws on non-numeric text or an out-of-range value; no error is
                // caught here, so a malformed attribute stops the whole load.
                activeSheetID = int.Parse(activeSheetIDValue);
            }

            if (autoUpdateValue != null && autoUpdateValue.Length > 0)
            {
                autoUpdate = SpreadsheetEnumUtil.ParseBoolean(autoUpdateValue);
            }

            if (changesSavedWinValue != null && changesSavedWinValue.Length > 0)
            {
                changesSavedWin = SpreadsheetEnumUtil.ParseBoolean(changesSavedWinValue);
            }

            if (guidValue != null && guidValue.Length > 0)
            {
                guid = guidValue;
            }

            if (includeHiddenRowAndColumnsValue != null && includeHiddenRowAndColumnsValue.Length > 0)
            {
                includeHiddenRowAndColumns = SpreadsheetEnumUtil.ParseBoolean(includeHiddenRowAndColumnsValue);
            }

            if (includePrintSettingsValue != null && includePrintSettingsValue.Length > 0)
            {
                includePrintSettings = SpreadsheetEnumUtil.ParseBoolean(includePrintSettingsValue);
            }

            if (maximizedValue != null && maximizedValue.Length > 0)
            {
                maximized = SpreadsheetEnumUtil.ParseBoolean(maximizedValue);
            }

            if (mergeIntervalValue != null && mergeIntervalValue.Length > 0)
            {
                mergeInterval = int.Parse(mergeIntervalValue);
            }

            if (minimizedValue != null && minimizedValue.Length > 0)
            {
                minimized = SpreadsheetEnumUtil.ParseBoolean(minimizedValue);
            }

            if (nameValue != null)
            {
                name = nameValue;
            }

            if (onlySyncValue != null && onlySyncValue.Length > 0)
            {
                onlySync = SpreadsheetEnumUtil.ParseBoolean(onlySyncValue);
            }

            if (personalViewValue != null && personalViewValue.Length > 0)
            {
                personalView = SpreadsheetEnumUtil.ParseBoolean(personalViewValue);
            }

            if (commentDisplayTypeValue != null && commentDisplayTypeValue.Length > 0)
            {
                commentDisplayType = SpreadsheetEnumUtil.ParseCommentDisplayType(commentDisplayTypeValue);
            }

            if (showFormulaBarValue != null && showFormulaBarValue.Length > 0)
            {
                showFormulaBar = SpreadsheetEnumUtil.ParseBoolean(showFormulaBarValue);
            }

            if (showHorizontalScrollValue != null && showHorizontalScrollValue.Length > 0)
            {
                showHorizontalScroll = SpreadsheetEnumUtil.ParseBoolean(showHorizontalScrollValue);
            }

            if (objectDisplayTypeValue != null && objectDisplayTypeValue.Length > 0)
            {
                objectDisplayType = SpreadsheetEnumUtil.ParseObjectDisplayType(objectDisplayTypeValue);
            }

            if (showSheetTabsValue != null && showSheetTabsValue.Length > 0)
            {
                showSheetTabs = SpreadsheetEnumUtil.ParseBoolean(showSheetTabsValue);
            }

            if (showStatusBarValue != null && showStatusBarValue.Length > 0)
            {
                showStatusBar = SpreadsheetEnumUtil.ParseBoolean(showStatusBarValue);
            }

            if (showVerticalScrollValue != null && showVerticalScrollValue.Length > 0)
            {
                showVerticalScroll = SpreadsheetEnumUtil.ParseBoolean(showVerticalScrollValue);
            }

            if (sheetTabRatioValue != null && sheetTabRatioValue.Length > 0)
            {
                sheetTabRatio = int.Parse(sheetTabRatioValue);
            }

            if (windowHeightValue != null && windowHeightValue.Length > 0)
            {
                windowHeight = int.Parse(windowHeightValue);
            }

            if (windowWidthValue != null && windowWidthValue.Length > 0)
            {
                windowWidth = int.Parse(windowWidthValue);
            }

            if (topLeftCornerXValue != null && topLeftCornerXValue.Length > 0)
            {
                topLeftCornerX = int.Parse(topLeftCornerXValue);
            }

            if (topLeftCornerYValue != null && topLeftCornerYValue.Length > 0)
            {
                topLeftCornerY = int.Parse(topLeftCornerYValue);
            }

            // This loop skips any child content until the view's own end tag, or the empty element
            // itself, so the caller resumes right after this element.
            while (true)
            {
                // IsEmptyElement covers <customWorkbookView .../>; without it the loop would read
                // past the element, because no EndElement node follows.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a deep copy of this instance.
        /// </summary>
        public CustomWorkbookView Clone()
        {
            // Every field is a value type or a string, so a member-wise copy gives a fully
            // independent instance.
            return new CustomWorkbookView { activeSheetID = this.activeSheetID, autoUpdate = this.autoUpdate, changesSavedWin = this.changesSavedWin, guid = this.guid, includeHiddenRowAndColumns = this.includeHiddenRowAndColumns, includePrintSettings = this.includePrintSettings, maximized = this.maximized, mergeInterval = this.mergeInterval, minimized = this.minimized, name = this.name, onlySync = this.onlySync, personalView = this.personalView, commentDisplayType = this.commentDisplayType, showFormulaBar = this.showFormulaBar, showHorizontalScroll = this.showHorizontalScroll, objectDisplayType = this.objectDisplayType, showSheetTabs = this.showSheetTabs, showStatusBar = this.showStatusBar, showVerticalScroll = this.showVerticalScroll, sheetTabRatio = this.sheetTabRatio, windowHeight = this.windowHeight, windowWidth = this.windowWidth, topLeftCornerX = this.topLeftCornerX, topLeftCornerY = this.topLeftCornerY };
        }


        /// <summary>
        /// Builds the element as a self-closing tag. Plain bool flags are written only when they
        /// differ from their default, so a default value is emitted as no attribute.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (activeSheetID > -1)
            {
                attributes = attributes + " activeSheetId=\"" + activeSheetID.ToString() + "\"";
            }

            if (autoUpdate)
            {
                attributes = attributes + " autoUpdate=\"1\"";
            }

            if (changesSavedWin)
            {
                attributes = attributes + " changesSavedWin=\"1\"";
            }

            if (guid != null)
            {
                // The guid and name text is escaped because it is placed inside a double-quoted
                // attribute.
                attributes = attributes + " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\"";
            }

            if (!includeHiddenRowAndColumns)
            {
                attributes = attributes + " includeHiddenRowCol=\"0\"";
            }

            if (!includePrintSettings)
            {
                attributes = attributes + " includePrintSettings=\"0\"";
            }

            if (maximized)
            {
                attributes = attributes + " maximized=\"1\"";
            }

            if (mergeInterval > -1)
            {
                attributes = attributes + " mergeInterval=\"" + mergeInterval.ToString() + "\"";
            }

            if (minimized)
            {
                attributes = attributes + " minimized=\"1\"";
            }

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (onlySync)
            {
                attributes = attributes + " onlySync=\"1\"";
            }

            if (personalView)
            {
                attributes = attributes + " personalView=\"1\"";
            }

            // The None value of each enum is the unset marker, and it is never written.
            if (commentDisplayType != Comments.CommentDisplayType.None)
            {
                attributes = attributes + " showComments=\"" + SpreadsheetEnumUtil.ParseCommentDisplayType(commentDisplayType) + "\"";
            }

            if (showFormulaBar.HasValue)
            {
                attributes = attributes + " showFormulaBar=\"" + ((showFormulaBar.Value == true) ? "1" : "0") + "\"";
            }

            if (showHorizontalScroll.HasValue)
            {
                attributes = attributes + " showHorizontalScroll=\"" + ((showHorizontalScroll.Value == true) ? "1" : "0") + "\"";
            }

            if (objectDisplayType != ObjectDisplayType.None)
            {
                attributes = attributes + " showObjects=\"" + SpreadsheetEnumUtil.ParseObjectDisplayType(objectDisplayType) + "\"";
            }

            if (showSheetTabs.HasValue)
            {
                attributes = attributes + " showSheetTabs=\"" + ((showSheetTabs.Value == true) ? "1" : "0") + "\"";
            }

            if (!showStatusBar)
            {
                attributes = attributes + " showStatusbar=\"0\"";
            }

            if (showVerticalScroll.HasValue)
            {
                attributes = attributes + " showVerticalScroll=\"" + ((showVerticalScroll.Value == true) ? "1" : "0") + "\"";
            }

            if (sheetTabRatio > -1)
            {
                attributes = attributes + " tabRatio=\"" + sheetTabRatio.ToString() + "\"";
            }

            if (windowHeight > -1)
            {
                attributes = attributes + " windowHeight=\"" + windowHeight.ToString() + "\"";
            }

            if (windowWidth > -1)
            {
                attributes = attributes + " windowWidth=\"" + windowWidth.ToString() + "\"";
            }

            if (topLeftCornerX > int.MinValue)
            {
                attributes = attributes + " xWindow=\"" + topLeftCornerX.ToString() + "\"";
            }

            if (topLeftCornerY > int.MinValue)
            {
                attributes = attributes + " yWindow=\"" + topLeftCornerY.ToString() + "\"";
            }
            return "<customWorkbookView" + attributes + "/>";
        }





        /// <summary>
        /// Gets or sets the sheetId value for the currently active sheet within this custom view.
        /// </summary>
        public int ActiveSheetID
        {
            get
            {
                return activeSheetID;
            }
            set
            {
                activeSheetID = value;
            }
        }

        /// <summary>
        /// Gets or sets if the last known window settings should be maintained and restored when the custom view is loaded.
        /// </summary>
        public bool AutoUpdate
        {
            get { return autoUpdate; }
            set { autoUpdate = value; }
        }

        /// <summary>
        /// Gets or sets if the last known window settings should be restored when the workbook file is loaded.
        /// </summary>
        public bool ChangesSavedWin
        {
            get { return changesSavedWin; }
            set { changesSavedWin = value; }
        }

        /// <summary>
        /// Gets or sets the Globally Unique Identifier (GUID) for this custom view.
        /// </summary>
        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        /// <summary>
        /// Gets or sets whether to include hidden rows and columns in the printout.
        /// </summary>
        public bool IncludeHiddenRowAndColumns
        {
            get { return includeHiddenRowAndColumns; }
            set { includeHiddenRowAndColumns = value; }
        }

        /// <summary>
        /// Gets or sets whether print settings should be automatically updated for the custom view.
        /// </summary>
        public bool IncludePrintSettings
        {
            get { return includePrintSettings; }
            set { includePrintSettings = value; }
        }

        /// <summary>
        /// Gets or sets whether the custom view should be maximized when loaded.
        /// </summary>
        public bool Maximized
        {
            get { return maximized; }
            set { maximized = value; }
        }

        /// <summary>
        /// Gets or sets the window size to use when calculating merging localized formatting on pivot tables.
        /// If no interval is set then the updating of formatting applied on a pivot table will be inefficient.
        /// </summary>
        public int MergeInterval
        {
            get { return mergeInterval; }
            set { mergeInterval = value; }
        }

        /// <summary>
        /// Gets or sets whether the custom view is minimized when loaded.
        /// </summary>
        public bool Minimized
        {
            get { return minimized; }
            set { minimized = value; }
        }

        /// <summary>
        /// Gets or sets the name of the custom view.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets whether the worksheets contained within the custom view should be synchronized
        /// with regards to viewable cell ranges.
        /// </summary>
        public bool OnlySync
        {
            get { return onlySync; }
            set { onlySync = value; }
        }

        /// <summary>
        /// Gets or sets whether this is a personal view for the creating user or a shared view.
        /// </summary>
        public bool PersonalView
        {
            get { return personalView; }
            set { personalView = value; }
        }

        /// <summary>
        /// Gets or sets whether comments are displayed within the custom spreadsheet view.
        /// </summary>
        public Comments.CommentDisplayType CommentDisplayType
        {
            get
            {
                return commentDisplayType;
            }
            set
            {
                commentDisplayType = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the formula bar should be displayed within the custom spreadsheet applications view.
        /// </summary>
        public bool ShowFormulaBar
        {
            get
            {
                if (showFormulaBar.HasValue)
                {
                    return (bool)showFormulaBar;
                }

                return true;
            }
            set
            {
                showFormulaBar = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the horizontal scrollbar should be shown.
        /// </summary>
        public bool ShowHorizontalScroll
        {
            // Returns true when the attribute was never read or set. Setting the property always
            // pins an explicit value that is then written back.
            get
            {
                if (showHorizontalScroll.HasValue)
                {
                    return (bool)showHorizontalScroll;
                }

                return true;
            }
            set
            {
                showHorizontalScroll = value;
            }
        }

        /// <summary>
        /// Gets or sets whether embedded objects are displayed within the custom spreadsheet applications view.
        /// </summary>
        public ObjectDisplayType ObjectDisplayType
        {
            get
            {
                return objectDisplayType;
            }
            set
            {
                objectDisplayType = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the sheet tabs should be shown.
        /// </summary>
        public bool ShowSheetTabs
        {
            get
            {
                if (showSheetTabs.HasValue)
                {
                    return (bool)showSheetTabs;
                }

                return true;
            }
            set
            {
                showSheetTabs = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the status bar should be displayed.
        /// </summary>
        public bool ShowStatusBar
        {
            get
            {
                return showStatusBar;
            }
            set
            {
                showStatusBar = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the vertical scrollbar should be shown.
        /// </summary>
        public bool ShowVerticalScroll
        {
            get
            {
                if (showVerticalScroll.HasValue)
                {
                    return (bool)showVerticalScroll;
                }

                return true;
            }
            set
            {
                showVerticalScroll = value;
            }
        }

        /// <summary>
        /// Gets or sets the relative adjustment within the custom spreadsheet applications view for the space
        /// used to display the sheet tabs.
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
        /// Gets or sets the height of the window for the custom spreadsheet applications view.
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
        /// Gets or sets the width of the window for the custom spreadsheet applications view.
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
        /// Gets or sets the x coordinate for the top left corner of the document window.
        /// </summary>
        public int TopLeftCornerX
        {
            get
            {
                return topLeftCornerX;
            }
            set
            {
                topLeftCornerX = value;
            }
        }

        /// <summary>
        /// Gets or sets the y coordinate for the top left corner of the document window.
        /// </summary>
        public int TopLeftCornerY
        {
            get
            {
                return topLeftCornerY;
            }
            set
            {
                topLeftCornerY = value;
            }
        }
    }
}
