/*
 * Holds one custom view of a worksheet and converts it to and from the SpreadsheetML
 * customSheetView element. Parse reads the attributes while the reader is on the element, then
 * walks its children. It hands pane, selection, margins, print options, page setup, header/footer
 * and autoFilter to their own reader constructors, and collects brk entries from rowBreaks and
 * colBreaks into two lists. ToString writes the same data back, emitting attributes only when they
 * differ from their defaults and children in the schema's sequence. Clone deep-copies the nested
 * objects and both break lists so the copy can be edited alone.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public class CustomSheetView
    {
        /// <summary>
        /// -1 means unset; colorId is written only for values above -1.
        /// </summary>
        private int colorID = -1;
        private bool filter;
        private bool filterUnique;
        private bool fitToPage;
        private string guid;
        private bool hasHiddenColumns;
        private bool hasHiddenRows;
        private bool showOutlineSymbols;
        private bool hasPrintArea;
        private int printScale = -1;
        private bool showAutoFilter;
        private bool showFormulas;
        /// <summary>
        /// Defaults to true. It is written only as showGridLines="0" when turned off, and a parsed
        /// showGridLines="1" leaves it true.
        /// </summary>
        private bool showGridLines = true;
        private bool showPageBreaks;
        /// <summary>
        /// Filled from the showRowCol attribute and written back as showRowCol="1" only when true.
        /// </summary>
        private bool showHeaders;
        /// <summary>
        /// Nullable so an absent showRuler attribute can be told apart from an explicit one. Null
        /// writes nothing, while true or false writes "1" or "0"; the ShowRuler getter reports null
        /// as true.
        /// </summary>
        private bool? showRuler;
        private SheetVisibilityType visibilityState = SheetVisibilityType.None;
        /// <summary>
        /// Stored as given and passed through Util.EncodeEscapeCharacters only when written; Parse
        /// keeps even an empty value.
        /// </summary>
        private string topLeftCell;        
        /// <summary>
        /// None means no view attribute is written.
        /// </summary>
        private SheetViewType viewType = SheetViewType.None;
        /// <summary>
        /// Follows the same pattern as showGridLines: it defaults to true and is written only as
        /// zeroValues="0".
        /// </summary>
        private bool showZeroValues = true;

        private AutoFilter autoFilter;
        /// <summary>
        /// Holds the brk entries of colBreaks, while horizontalPageBreaks below holds those of
        /// rowBreaks. Both lists start empty and have no setter, and Parse appends to them rather
        /// than replacing them.
        /// </summary>
        private IList<Break> verticalPageBreaks = new List<Break>();
        private HeaderFooterSettings headerFooterSettings = new HeaderFooterSettings();
        private PageMargins pageMargins;
        /// <summary>
        /// Like headerFooterSettings, it is created here, replaced only by Parse with a
        /// reader-built object, and has no setter. Clone and ToString therefore use it without a
        /// null check.
        /// </summary>
        private PageSetupSettings pageSetupSettings = new PageSetupSettings();
        private SheetViewPane viewPane;
        private PrintOptions printOptions;
        private IList<Break> horizontalPageBreaks = new List<Break>();
        private Selection selection;

        public CustomSheetView()
        {
        }

        /// <summary>
        /// Expects the reader on the customSheetView start element. It returns with the reader on
        /// the end tag, or on the element itself when it is empty.
        /// </summary>
        internal CustomSheetView(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string end = "customSheetView";

            //http://msdn.microsoft.com/en-us/library/documentformat.openxml.spreadsheet.customsheetview.aspx
            string colorIdValue = reader.XmlReader.GetAttribute("colorId");
            // Every attribute is read before the loop, since the first Read leaves the element
            // that carries them.
            string filterValue = reader.XmlReader.GetAttribute("filter");
            string filterUniqueValue = reader.XmlReader.GetAttribute("filterUnique");
            string fitToPageValue = reader.XmlReader.GetAttribute("fitToPage");
            string guidValue = reader.XmlReader.GetAttribute("guid");
            string hiddenColumnsValue = reader.XmlReader.GetAttribute("hiddenColumns");
            string hiddenRowsValue = reader.XmlReader.GetAttribute("hiddenRows");
            string outlineSymbolsValue = reader.XmlReader.GetAttribute("outlineSymbols");
            string printAreaValue = reader.XmlReader.GetAttribute("printArea");
            string scaleValue = reader.XmlReader.GetAttribute("scale");
            string showAutoFilterValue = reader.XmlReader.GetAttribute("showAutoFilter");
            string showFormulasValue = reader.XmlReader.GetAttribute("showFormulas");
            string showGridLinesValue = reader.XmlReader.GetAttribute("showGridLines");
            string showPageBreaksValue = reader.XmlReader.GetAttribute("showPageBreaks");
            string showRowColValue = reader.XmlReader.GetAttribute("showRowCol");
            string showRulerValue = reader.XmlReader.GetAttribute("showRuler");
            string stateValue = reader.XmlReader.GetAttribute("state");
            string topLeftCellValue = reader.XmlReader.GetAttribute("topLeftCell");
            string viewValue = reader.XmlReader.GetAttribute("view");
            string zeroValuesValue = reader.XmlReader.GetAttribute("zeroValues");

            // A missing or empty attribute leaves the field's initializer value. A non-numeric
            // colorId or scale makes int.Parse throw.
            if (colorIdValue != null && colorIdValue.Length > 0)
            {
                colorID = int.Parse(colorIdValue);
            }

            if (filterValue != null && filterValue.Length > 0)
            {
                filter = SpreadsheetEnumUtil.ParseBoolean(filterValue);
            }

            if (filterUniqueValue != null && filterUniqueValue.Length > 0)
            {
                filterUnique = SpreadsheetEnumUtil.ParseBoolean(filterUniqueValue);
            }

            if (fitToPageValue != null && fitToPageValue.Length > 0)
            {
                fitToPage = SpreadsheetEnumUtil.ParseBoolean(fitToPageValue);
            }

            // guid and topLeftCell are kept even when empty, while every other attribute is
            // skipped when empty.
            if (guidValue != null)
            {
                guid = guidValue;
            }

            if (hiddenColumnsValue != null && hiddenColumnsValue.Length > 0)
            {
                hasHiddenColumns = SpreadsheetEnumUtil.ParseBoolean(hiddenColumnsValue);
            }

            if (hiddenRowsValue != null && hiddenRowsValue.Length > 0)
            {
                hasHiddenRows = SpreadsheetEnumUtil.ParseBoolean(hiddenRowsValue);
            }

            if (outlineSymbolsValue != null && outlineSymbolsValue.Length > 0)
            {
                showOutlineSymbols = SpreadsheetEnumUtil.ParseBoolean(outlineSymbolsValue);
            }

            if (printAreaValue != null && printAreaValue.Length > 0)
            {
                hasPrintArea = SpreadsheetEnumUtil.ParseBoolean(printAreaValue);
            }

            if (scaleValue != null && scaleValue.Length > 0)
            {
                printScale = int.Parse(scaleValue);
            }

            if (showAutoFilterValue != null && showAutoFilterValue.Length > 0)
            {
                showAutoFilter = SpreadsheetEnumUtil.ParseBoolean(showAutoFilterValue);
            }

            if (showFormulasValue != null && showFormulasValue.Length > 0)
            {
                showFormulas = SpreadsheetEnumUtil.ParseBoolean(showFormulasValue);
            }

            if (showGridLinesValue != null && showGridLinesValue.Length > 0)
            {
                showGridLines = SpreadsheetEnumUtil.ParseBoolean(showGridLinesValue);
            }

            if (showPageBreaksValue != null && showPageBreaksValue.Length > 0)
            {
                showPageBreaks = SpreadsheetEnumUtil.ParseBoolean(showPageBreaksValue);
            }

            if (showRowColValue != null && showRowColValue.Length > 0)
            {
                showHeaders = SpreadsheetEnumUtil.ParseBoolean(showRowColValue);
            }

            // Only a present attribute turns showRuler from null into a definite value.
            // showRuler="0" becomes false and is written back as "0".
            if (showRulerValue != null && showRulerValue.Length > 0)
            {
                showRuler = SpreadsheetEnumUtil.ParseBoolean(showRulerValue);
            }

            if (stateValue != null && stateValue.Length > 0)
            {
                visibilityState = SpreadsheetEnumUtil.ParseSheetVisibilityType(stateValue);
            }

            if (topLeftCellValue != null)
            {
                topLeftCell = topLeftCellValue;
            }

            if (viewValue != null && viewValue.Length > 0)
            {
                viewType = SpreadsheetEnumUtil.ParseWorksheetViewType(viewValue);
            }

            if (zeroValuesValue != null && zeroValuesValue.Length > 0)
            {
                showZeroValues = SpreadsheetEnumUtil.ParseBoolean(zeroValuesValue);
            }

            // The outer loop matches the current node against the known children, then tests for
            // the end of customSheetView, then advances one node. A self-closing customSheetView
            // stops on the first pass. Single children such as pane or selection replace earlier
            // ones of the same name, and unknown children are skipped node by node.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoFilter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    autoFilter = new AutoFilter(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "colBreaks" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // The inner loop stays inside colBreaks and adds a Break for each brk start
                    // element. It ends at the colBreaks end tag, or at once if colBreaks is empty.
                    // The outer loop then finds that colBreaks is not its end name and reads past
                    // it.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            Break item = new Break(reader);
                            // Entries are appended, so a second colBreaks element adds to the list
                            // instead of replacing it.
                            verticalPageBreaks.Add(item);
                        }

                        if (reader.XmlReader.LocalName == "colBreaks" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerFooter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    headerFooterSettings = new HeaderFooterSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageMargins" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    pageMargins = new PageMargins(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetup" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    pageSetupSettings = new PageSetupSettings(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    viewPane = new SheetViewPane(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "printOptions" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    printOptions = new PrintOptions(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rowBreaks" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Uses the same walk as colBreaks to fill horizontalPageBreaks from rowBreaks.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "brk" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            Break item = new Break(reader);
                            horizontalPageBreaks.Add(item);
                        }

                        if (reader.XmlReader.LocalName == "rowBreaks" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "selection" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    selection = new Selection(reader);
                }

                // Both the local name and the namespace must match, so a customSheetView from
                // another namespace does not end the loop.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Starts from a fresh view with empty lists and new settings objects. It then clones each
        /// non-null child and each Break into it and copies the plain fields. Null children stay
        /// null in the copy, and editing the copy's lists or nested objects leaves this view
        /// unchanged.
        /// </summary>
        public CustomSheetView Clone()
        {
            CustomSheetView copy = new CustomSheetView();

            if (this.autoFilter != null)
            {
                copy.autoFilter = this.autoFilter.Clone();
            }

            // The copy's list is filled item by item, so the two views never share a list or a
            // Break.
            foreach (Break item in verticalPageBreaks)
            {
                copy.verticalPageBreaks.Add(item.Clone());
            }

            copy.headerFooterSettings = this.headerFooterSettings.Clone();

            if (this.pageMargins != null)
            {
                copy.pageMargins = this.pageMargins.Clone();
            }

            copy.pageSetupSettings = this.pageSetupSettings.Clone();

            if (this.viewPane != null)
            {
                copy.viewPane = this.viewPane.Clone();
            }

            if (this.printOptions != null)
            {
                copy.printOptions = this.printOptions.Clone();
            }

            foreach (Break item in horizontalPageBreaks)
            {
                copy.horizontalPageBreaks.Add(item.Clone());
            }

            if (this.selection != null)
            {
                copy.selection = this.selection.Clone();
            }

            copy.colorID = this.colorID;
            copy.filter = this.filter;
            copy.filterUnique = this.filterUnique;
            copy.fitToPage = this.fitToPage;
            copy.guid = this.guid;
            copy.hasHiddenColumns = this.hasHiddenColumns;
            copy.hasHiddenRows = this.hasHiddenRows;
            copy.showOutlineSymbols = this.showOutlineSymbols;
            copy.hasPrintArea = this.hasPrintArea;
            copy.printScale = this.printScale;
            copy.showAutoFilter = this.showAutoFilter;
            copy.showFormulas = this.showFormulas;
            copy.showGridLines = this.showGridLines;
            copy.showPageBreaks = this.showPageBreaks;
            copy.showHeaders = this.showHeaders;
            // Copying the nullable field, not the ShowRuler property, keeps an unset ruler unset
            // in the copy.
            copy.showRuler = this.showRuler;
            copy.visibilityState = this.visibilityState;
            copy.topLeftCell = this.topLeftCell;
            copy.viewType = this.viewType;
            copy.showZeroValues = this.showZeroValues;

            return copy;
        }

        /// <summary>
        /// Attributes come out in a fixed order, and each is added only when its field differs from
        /// its default value.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (colorID > -1)
                text += " colorId=\"" + colorID.ToString() + "\"";

            if (filter)
                text += " filter=\"1\"";

            if (filterUnique)
                text += " filterUnique=\"1\"";

            if (fitToPage)
                text += " fitToPage=\"1\"";

            if (guid != null)
                text += " guid=\"" + Util.EncodeEscapeCharacters(guid) + "\"";

            if (hasHiddenColumns)
                text += " hiddenColumns=\"1\"";

            if (hasHiddenRows)
                text += " hiddenRows=\"1\"";

            if (showOutlineSymbols)
                text += " outlineSymbols=\"1\"";

            if (hasPrintArea)
                text += " printArea=\"1\"";

            if (printScale > -1)
                text += " scale=\"" + printScale.ToString() + "\"";

            if (showAutoFilter)
                text += " showAutoFilter=\"1\"";

            if (showFormulas)
                text += " showFormulas=\"1\"";

            if (!showGridLines)
                text += " showGridLines=\"0\"";

            if (showPageBreaks)
                text += " showPageBreaks=\"1\"";

            if (showHeaders)
                text += " showRowCol=\"1\"";

            // A view whose ruler flag was never set writes nothing here. One set through ShowRuler
            // always writes "1" or "0", even when the value set is true.
            if (showRuler != null)
                text += " showRuler=\"" + (((bool)showRuler) ? "1" : "0") + "\"";

            if (visibilityState != SheetVisibilityType.None)
                text += " state=\"" + SpreadsheetEnumUtil.ParseSheetVisibilityType(visibilityState) + "\"";

            if (topLeftCell != null)
                text += " topLeftCell=\"" + Util.EncodeEscapeCharacters(topLeftCell) + "\"";

            if (viewType != SheetViewType.None)
                text += " view=\"" + SpreadsheetEnumUtil.ParseWorksheetViewType(viewType) + "\"";

            if (!showZeroValues)
                text += " zeroValues=\"0\"";

            // Children follow in the order pane, selection, rowBreaks, colBreaks, pageMargins,
            // printOptions, pageSetup, headerFooter, autoFilter, which matches the SpreadsheetML
            // schema's sequence for customSheetView. The element always has an end tag, even with
            // no children.
            string xml = "<customSheetView" + text + ">";

            if (viewPane != null)
            {
                xml += viewPane.ToString();
            }

            if (selection != null)
            {
                xml += selection.ToString();
            }

            // Break lists are written only when they are non-empty. count is the total number of
            // breaks, and manualBreakCount is the number whose IsManual is true. With three breaks
            // of which two are manual, the tag is <rowBreaks count="3" manualBreakCount="2">.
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

                xml += "<rowBreaks count=\"" + horizontalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + count.ToString() + "\">";

                for (int i = 0; i < horizontalPageBreaks.Count; i++)
                {
                    xml += horizontalPageBreaks[i].ToString();
                }

                xml += "</rowBreaks>";
            }

            // Works the same as rowBreaks, writing the vertical breaks under colBreaks.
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

                xml += "<colBreaks count=\"" + verticalPageBreaks.Count.ToString() + "\" manualBreakCount=\"" + count.ToString() + "\">";

                for (int i = 0; i < verticalPageBreaks.Count; i++)
                {
                    xml += verticalPageBreaks[i].ToString();
                }

                xml += "</colBreaks>";
            }

            if (pageMargins != null)
            {
                xml += pageMargins.ToString();
            }

            if (printOptions != null)
            {
                xml += printOptions.ToString();
            }

            // The page setup text is included only when PageSetupSettings.IsEmpty returns false
            // for it; the header/footer text below follows the same rule.
            string pageSetupSettingsText = this.pageSetupSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.PageSetupSettings.IsEmpty(pageSetupSettingsText))
            {
                xml += pageSetupSettingsText;
            }

            string headerfooterText = this.headerFooterSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.HeaderFooterSettings.IsEmpty(headerfooterText))
            {
                xml += headerfooterText;
            }            
            
            // autoFilter is written last of the children, after headerFooter.
            if (autoFilter != null)
            {
                xml += autoFilter.ToString();
            }

            xml += "</customSheetView>";

            return xml;
        }

        public AutoFilter AutoFilter
        {
            get { return autoFilter; }
            set { autoFilter = value; }
        }

        /// <summary>
        /// No setter: break lists change by adding to or removing from the returned list, and
        /// ToString recounts count and manualBreakCount on every call.
        /// </summary>
        public IList<Break> VerticalPageBreaks
        {
            get { return verticalPageBreaks; }
        }

        /// <summary>
        /// Read-only, like PageSetupSettings below, so callers edit the returned object in place.
        /// </summary>
        public HeaderFooterSettings HeaderFooterSettings
        {
            get { return headerFooterSettings; }            
        }

        public PageMargins PageMargins
        {
            get { return pageMargins; }
            set { pageMargins = value; }
        }

        public PageSetupSettings PageSetupSettings
        {
            get { return pageSetupSettings; }            
        }

        public SheetViewPane ViewPane
        {
            get { return viewPane; }
            set { viewPane = value; }
        }

        public PrintOptions PrintOptions
        {
            get { return printOptions; }
            set { printOptions = value; }
        }

        public IList<Break> HorizontalPageBreaks
        {
            get { return horizontalPageBreaks; }
        }

        public Selection Selection
        {
            get { return selection; }
            set { selection = value; }
        }

        /// <summary>
        /// Setting -1 removes colorId from the output.
        /// </summary>
        public int ColorID
        {
            get { return colorID; }
            set { colorID = value; }
        }

        public bool Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public bool FilterUnique
        {
            get { return filterUnique; }
            set { filterUnique = value; }
        }

        public bool FitToPage
        {
            get { return fitToPage; }
            set { fitToPage = value; }
        }

        public string Guid
        {
            get { return guid; }
            set { guid = value; }
        }

        public bool HasHiddenColumns
        {
            get { return hasHiddenColumns; }
            set { hasHiddenColumns = value; }
        }

        public bool HasHiddenRows
        {
            get { return hasHiddenRows; }
            set { hasHiddenRows = value; }
        }

        public bool ShowOutlineSymbols
        {
            get { return showOutlineSymbols; }
            set { showOutlineSymbols = value; }
        }

        public bool HasPrintArea
        {
            get { return hasPrintArea; }
            set { hasPrintArea = value; }
        }

        /// <summary>
        /// Setting -1 removes scale from the output.
        /// </summary>
        public int PrintScale
        {
            get { return printScale; }
            set { printScale = value; }
        }

        public bool ShowAutoFilter
        {
            get { return showAutoFilter; }
            set { showAutoFilter = value; }
        }

        public bool ShowFormulas
        {
            get { return showFormulas; }
            set { showFormulas = value; }
        }

        /// <summary>
        /// Setting true removes showGridLines from the output, and false writes showGridLines="0".
        /// </summary>
        public bool ShowGridLines
        {
            get { return showGridLines; }
            set { showGridLines = value; }
        }

        public bool ShowPageBreaks
        {
            get { return showPageBreaks; }
            set { showPageBreaks = value; }
        }

        /// <summary>
        /// Maps to the showRowCol attribute, which is written only when this is true.
        /// </summary>
        public bool ShowHeaders
        {
            get { return showHeaders; }
            set { showHeaders = value; }
        }

        /// <summary>
        /// Reports true while showRuler is null. Assigning any value, even true, makes ToString
        /// write the attribute.
        /// </summary>
        public bool ShowRuler
        {
            get { return showRuler == null ? true : (bool)showRuler; }
            set { showRuler = value; }
        }

        public SheetVisibilityType VisibilityState
        {
            get { return visibilityState; }
            set { visibilityState = value; }
        }

        public string TopLeftCell
        {
            get { return topLeftCell; }
            set { topLeftCell = value; }
        }

        /// <summary>
        /// Setting None removes the view attribute from the output.
        /// </summary>
        public SheetViewType ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }

        /// <summary>
        /// Setting true removes zeroValues from the output, and false writes zeroValues="0".
        /// </summary>
        public bool ShowZeroValues
        {
            get { return showZeroValues; }
            set { showZeroValues = value; }
        }
    }
}
