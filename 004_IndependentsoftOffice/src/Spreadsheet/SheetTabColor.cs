/*
 * Models three worksheet display elements: the sheet tab colour, a sheet view, and the pane inside
 * a view. All three follow the same shape: an internal constructor reads attributes from the
 * element under an XmlReader and advances to that element's end, Clone copies the state, and
 * ToString emits XML. Unset numbers are kept as negative sentinels and unset enums as None, and
 * ToString writes only values past those sentinels, so defaults go out as absent attributes.
 * SheetView is the composite: while parsing it builds a SheetViewPane for a pane child and
 * Selection objects for up to four selection children, then writes the pane before the selections.
 * Its optional display switches are nullable, so "absent" and "false" stay distinct.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// The tab colour can carry several parts at once (auto, indexed, rgb, theme, tint). Every part
	/// that is set is written, and none of them overrides another.
	/// </summary>
	public class SheetTabColor
	{
        private bool auto;
        private string color;
        /// <summary>
        /// -1 marks indexed and theme as unset. ToString writes them only when above -1, so 0 is a
        /// real value.
        /// </summary>
        private int indexedColor = -1;
        private int theme = -1;
        /// <summary>
        /// -2 marks tint as unset; any tint at or below -2 is left out on output.
        /// </summary>
        private double tint = -2;

		public SheetTabColor()
        {

        }

        /// <summary>
        /// Stores the text as given. It is passed through Util.ArgbColor only when ToString runs.
        /// </summary>
        public SheetTabColor(string color)
        {
            this.color = color;
        }

        internal SheetTabColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "tabColor";

            // Attributes are collected before the loop moves the reader off this element.
            string autoAttribute = reader.XmlReader.GetAttribute("auto");
            string indexedAttribute = reader.XmlReader.GetAttribute("indexed");
            string rgbAttribute = reader.XmlReader.GetAttribute("rgb");
            string themeAttribute = reader.XmlReader.GetAttribute("theme");
            string tintAttribute = reader.XmlReader.GetAttribute("tint");

            if (autoAttribute != null && autoAttribute.Length > 0)
            {
                auto = SpreadsheetEnumUtil.ParseBoolean(autoAttribute);
            }

            if (indexedAttribute != null && indexedAttribute.Length > 0)
            {
                // int.Parse throws on non-numeric text, so a malformed indexed or theme value
                // stops parsing of the element with an exception.
                indexedColor = int.Parse(indexedAttribute);
            }

            if (rgbAttribute != null && rgbAttribute.Length > 0)
            {
                color = rgbAttribute;
            }

            if (themeAttribute != null && themeAttribute.Length > 0)
            {
                theme = int.Parse(themeAttribute);
            }

            if (tintAttribute != null && tintAttribute.Length > 0)
            {
                // The invariant culture makes "0.5" parse the same under any thread culture. The
                // same culture is used when tint is written back.
                tint = double.Parse(tintAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Stops on the tabColor end tag in the namespace Util.S, or at once when the start tag
            // is empty, and leaves the reader on that node.
            while (true)
            {
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SheetTabColor Clone()
        {
            // Every field is a value or an immutable string, so the copy shares nothing mutable
            // with the original.
            SheetTabColor copy = new SheetTabColor();
            copy.auto = auto;
            copy.indexedColor = indexedColor;
            copy.color = color;
            copy.theme = theme;
            copy.tint = tint;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // Example: with Theme = 1 and Tint = 0.4 and everything else default, the output is
            // <tabColor theme="1" tint="0.4"/>.
            if (auto)
            {
                attributes += " auto=\"1\"";
            }

            if (indexedColor > -1)
            {
                attributes += " indexed=\"" + indexedColor.ToString() + "\"";
            }

            // rgb is written through Util.ArgbColor, while Parse stores the attribute text
            // unchanged.
            if (color != null)
            {
                attributes += " rgb=\"" + Util.ArgbColor(color) + "\"";
            }

            if (theme > -1)
            {
                attributes += " theme=\"" + theme.ToString() + "\"";
            }

            if (tint > -2)
            {
                // Written with the invariant culture, so 0.4 becomes "0.4" whatever the current
                // culture is.
                attributes += " tint=\"" + tint.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            return "<tabColor" + attributes + "/>";
        }

        public bool Auto { get => auto; set => auto = value; }
        public int IndexedColor { get => indexedColor; set => indexedColor = value; }
        public string Color { get => color; set => color = value; }
        public int Theme { get => theme; set => theme = value; }
        public double Tint { get => tint; set => tint = value; }
    }

    /// <summary>
    /// One view of a worksheet window: display switches, zoom levels, the view type, an optional
    /// pane, and up to four cell selections.
    /// </summary>
    public class SheetView
    {
        /// <summary>
        /// Four fixed slots, filled in document order during Parse. A fifth selection element has
        /// no slot and is not kept.
        /// </summary>
        private Selection selection1;
        private Selection selection2;
        private Selection selection3;
        private Selection selection4;
        private SheetViewPane pane;
        /// <summary>
        /// -1 means "not set" for colorID, index and the zoom scales. ToString writes each of them
        /// only when above -1.
        /// </summary>
        private int colorID = -1;
        /// <summary>
        /// Nullable switches separate an absent attribute from an explicit value. Null is omitted
        /// on output and read back as true by the properties; an explicit true or false is always
        /// written.
        /// </summary>
        private bool? defaultGridColor = null;
        /// <summary>
        /// rightToLeft, showFormulas, isWorksheetTabSelected and isLocked are plain bools written
        /// only when true, so false cannot be told apart from absent.
        /// </summary>
        private bool rightToLeft;
        private bool showFormulas = false;
        private bool? showGridLines = null;
        private bool? showOutlineSymbols = null;
        private bool? showHeaders = null;
        private bool? showRuler = null;
        private bool? showWhiteSpace = null;
        private bool? showZeroValues = null;
        private bool isWorksheetTabSelected;
        /// <summary>
        /// Kept as the raw topLeftCell attribute text; it is not checked as a cell reference.
        /// </summary>
        private string topLeftVisibleCellLocation;
        private SheetViewType type = SheetViewType.None;
        private bool isLocked;
        private int index = -1;
        private int zoomScale = -1;
        private int zoomScaleNormalView = -1;
        private int zoomScalePageLayoutView = -1;
        /// <summary>
        /// Holds the zoomScaleSheetLayoutView attribute, despite the field's name.
        /// </summary>
        private int zoomScalePageBreakPreview = -1;

        public SheetView()
        {
        }

        internal SheetView(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "sheetView";

            // Several attributes map to differently named fields: showRowColHeaders to
            // showHeaders, showZeros to showZeroValues, tabSelected to isWorksheetTabSelected,
            // windowProtection to isLocked, workbookViewId to index, and view to type.
            string colorIDAttribute = reader.XmlReader.GetAttribute("colorId");
            string defaultGridColorAttribute = reader.XmlReader.GetAttribute("defaultGridColor");
            string rightToLeftAttribute = reader.XmlReader.GetAttribute("rightToLeft");
            string showFormulasAttribute = reader.XmlReader.GetAttribute("showFormulas");
            string showGridLinesAttribute = reader.XmlReader.GetAttribute("showGridLines");
            string showOutlineSymbolsAttribute = reader.XmlReader.GetAttribute("showOutlineSymbols");
            string showRowColHeadersAttribute = reader.XmlReader.GetAttribute("showRowColHeaders");
            string showRulerAttribute = reader.XmlReader.GetAttribute("showRuler");
            string showWhiteSpaceAttribute = reader.XmlReader.GetAttribute("showWhiteSpace");
            string showZerosAttribute = reader.XmlReader.GetAttribute("showZeros");
            string tabSelectedAttribute = reader.XmlReader.GetAttribute("tabSelected");
            string topLeftCellAttribute = reader.XmlReader.GetAttribute("topLeftCell");
            string viewAttribute = reader.XmlReader.GetAttribute("view");
            string windowProtectionAttribute = reader.XmlReader.GetAttribute("windowProtection");
            string workbookViewIdAttribute = reader.XmlReader.GetAttribute("workbookViewId");
            string zoomScaleAttribute = reader.XmlReader.GetAttribute("zoomScale");
            string zoomScaleNormalAttribute = reader.XmlReader.GetAttribute("zoomScaleNormal");
            string zoomScalePageLayoutViewAttribute = reader.XmlReader.GetAttribute("zoomScalePageLayoutView");
            string zoomScaleSheetLayoutViewAttribute = reader.XmlReader.GetAttribute("zoomScaleSheetLayoutView");

            if (colorIDAttribute != null && colorIDAttribute.Length > 0)
            {
                colorID = int.Parse(colorIDAttribute);
            }

            if (defaultGridColorAttribute != null && defaultGridColorAttribute.Length > 0)
            {
                // Assigning the parsed bool makes the nullable non-null. A parsed defaultGridColor
                // is therefore written back even when it equals the property default of true.
                defaultGridColor = SpreadsheetEnumUtil.ParseBoolean(defaultGridColorAttribute);
            }

            if (rightToLeftAttribute != null && rightToLeftAttribute.Length > 0)
            {
                rightToLeft = SpreadsheetEnumUtil.ParseBoolean(rightToLeftAttribute);
            }

            if (showFormulasAttribute != null && showFormulasAttribute.Length > 0)
            {
                showFormulas = SpreadsheetEnumUtil.ParseBoolean(showFormulasAttribute);
            }

            if (showGridLinesAttribute != null && showGridLinesAttribute.Length > 0)
            {
                showGridLines = SpreadsheetEnumUtil.ParseBoolean(showGridLinesAttribute);
            }

            if (showOutlineSymbolsAttribute != null && showOutlineSymbolsAttribute.Length > 0)
            {
                showOutlineSymbols = SpreadsheetEnumUtil.ParseBoolean(showOutlineSymbolsAttribute);
            }

            if (showRowColHeadersAttribute != null && showRowColHeadersAttribute.Length > 0)
            {
                showHeaders = SpreadsheetEnumUtil.ParseBoolean(showRowColHeadersAttribute);
            }

            if (showRulerAttribute != null && showRulerAttribute.Length > 0)
            {
                showRuler = SpreadsheetEnumUtil.ParseBoolean(showRulerAttribute);
            }

            if (showWhiteSpaceAttribute != null && showWhiteSpaceAttribute.Length > 0)
            {
                showWhiteSpace = SpreadsheetEnumUtil.ParseBoolean(showWhiteSpaceAttribute);
            }

            if (showZerosAttribute != null && showZerosAttribute.Length > 0)
            {
                showZeroValues = SpreadsheetEnumUtil.ParseBoolean(showZerosAttribute);
            }

            if (tabSelectedAttribute != null && tabSelectedAttribute.Length > 0)
            {
                isWorksheetTabSelected = SpreadsheetEnumUtil.ParseBoolean(tabSelectedAttribute);
            }

            if (topLeftCellAttribute != null && topLeftCellAttribute.Length > 0)
            {
                topLeftVisibleCellLocation = topLeftCellAttribute;
            }

            if (viewAttribute != null && viewAttribute.Length > 0)
            {
                // SpreadsheetEnumUtil.ParseWorksheetViewType maps the text to the enum; ToString
                // uses its overload that takes the enum for the reverse direction.
                type = SpreadsheetEnumUtil.ParseWorksheetViewType(viewAttribute);
            }

            if (windowProtectionAttribute != null && windowProtectionAttribute.Length > 0)
            {
                isLocked = SpreadsheetEnumUtil.ParseBoolean(windowProtectionAttribute);
            }

            if (workbookViewIdAttribute != null && workbookViewIdAttribute.Length > 0)
            {
                index = int.Parse(workbookViewIdAttribute);
            }

            if (zoomScaleAttribute != null && zoomScaleAttribute.Length > 0)
            {
                zoomScale = int.Parse(zoomScaleAttribute);
            }

            if (zoomScaleNormalAttribute != null && zoomScaleNormalAttribute.Length > 0)
            {
                zoomScaleNormalView = int.Parse(zoomScaleNormalAttribute);
            }

            if (zoomScalePageLayoutViewAttribute != null && zoomScalePageLayoutViewAttribute.Length > 0)
            {
                zoomScalePageLayoutView = int.Parse(zoomScalePageLayoutViewAttribute);
            }

            if (zoomScaleSheetLayoutViewAttribute != null && zoomScaleSheetLayoutViewAttribute.Length > 0)
            {
                zoomScalePageBreakPreview = int.Parse(zoomScaleSheetLayoutViewAttribute);
            }

            // One pass over the element's subtree. Selection and pane start tags are handed to
            // Selection or SheetViewPane, which read from the same reader. The end test then runs
            // on whatever node the reader is on before it advances.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "selection" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Each selection fills the first free slot. Once all four slots are taken,
                    // later selection elements fall through and the loop reads past them.
                    if (selection1 == null)
                    {
                        selection1 = new Selection(reader);
                    }
                    else if (selection2 == null)
                    {
                        selection2 = new Selection(reader);
                    }
                    else if (selection3 == null)
                    {
                        selection3 = new Selection(reader);
                    }
                    else if (selection4 == null)
                    {
                        selection4 = new Selection(reader);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pane" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // A second pane element replaces the first one.
                    pane = new SheetViewPane(reader);
                }

                // For an empty <sheetView/>, the first pass already stops here, because
                // IsEmptyElement is true on the start tag.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: the selections and the pane are copied through their own Clone, while value
        /// fields and strings are assigned directly.
        /// </summary>
        public SheetView Clone()
        {
            SheetView copy = new SheetView();

            if (selection1 != null)
            {
                copy.selection1 = selection1.Clone();
            }

            if (selection2 != null)
            {
                copy.selection2 = selection2.Clone();
            }

            if (selection3 != null)
            {
                copy.selection3 = selection3.Clone();
            }

            if (selection4 != null)
            {
                copy.selection4 = selection4.Clone();
            }

            if (pane != null)
            {
                copy.pane = pane.Clone();
            }

            copy.colorID = colorID;
            copy.defaultGridColor = defaultGridColor;
            copy.rightToLeft = rightToLeft;
            copy.showFormulas = showFormulas;
            copy.showGridLines = showGridLines;
            copy.showOutlineSymbols = showOutlineSymbols;
            copy.showHeaders = showHeaders;
            copy.showRuler = showRuler;
            copy.showWhiteSpace = showWhiteSpace;
            copy.showZeroValues = showZeroValues;
            copy.isWorksheetTabSelected = isWorksheetTabSelected;
            copy.topLeftVisibleCellLocation = topLeftVisibleCellLocation;
            copy.type = type;
            copy.isLocked = isLocked;
            copy.index = index;
            copy.zoomScale = zoomScale;
            copy.zoomScaleNormalView = zoomScaleNormalView;
            copy.zoomScalePageLayoutView = zoomScalePageLayoutView;
            copy.zoomScalePageBreakPreview = zoomScalePageBreakPreview;

            return copy;
        }

        public override string ToString()
        {
            // Example: a new SheetView with nothing set gives <sheetView
            // workbookViewId="0"></sheetView>. The element always gets a separate end tag, even
            // with no children.
            string attributes = "";

            if (colorID > -1)
            {
                attributes += " colorId=\"" + colorID.ToString() + "\"";
            }

            if (defaultGridColor != null)
            {
                // A nullable switch is written as "1" or "0" only when it has a value; the other
                // show switches below follow the same pattern.
                attributes += " defaultGridColor=\"" + (defaultGridColor == true ? "1" : "0") + "\"";
            }

            if (rightToLeft)
            {
                attributes += " rightToLeft=\"1\"";
            }

            if (showFormulas)
            {
                attributes += " showFormulas=\"1\"";
            }

            if (showGridLines != null)
            {
                attributes += " showGridLines=\"" + (showGridLines == true ? "1" : "0") + "\"";
            }

            if (showOutlineSymbols != null)
            {
                attributes += " showOutlineSymbols=\"" + (showOutlineSymbols == true ? "1" : "0") + "\"";
            }

            if (showHeaders != null)
            {
                attributes += " showRowColHeaders=\"" + (showHeaders == true ? "1" : "0") + "\"";
            }

            if (showRuler != null)
            {
                attributes += " showRuler=\"" + (showRuler == true ? "1" : "0") + "\"";
            }

            if (showWhiteSpace != null)
            {
                attributes += " showWhiteSpace=\"" + (showWhiteSpace == true ? "1" : "0") + "\"";
            }

            if (showZeroValues != null)
            {
                attributes += " showZeros=\"" + (showZeroValues == true ? "1" : "0") + "\"";
            }

            if (isWorksheetTabSelected)
            {
                attributes += " tabSelected=\"1\"";
            }

            if (topLeftVisibleCellLocation != null)
            {
                attributes += " topLeftCell=\"" + Util.EncodeEscapeCharacters(topLeftVisibleCellLocation) + "\"";
            }

            if (type != SheetViewType.None)
            {
                // Converts the enum back to its attribute text; None never reaches this call.
                attributes += " view=\"" + SpreadsheetEnumUtil.ParseWorksheetViewType(type) + "\"";
            }

            if (isLocked)
            {
                attributes += " windowProtection=\"1\"";
            }

            // workbookViewId is always written, falling back to 0 while index is still at its -1
            // sentinel.
            attributes += " workbookViewId=\"" + (index > -1 ? index : 0).ToString() + "\"";

            if (zoomScale > -1)
            {
                attributes += " zoomScale=\"" + zoomScale.ToString() + "\"";
            }

            if (zoomScaleNormalView > -1)
            {
                attributes += " zoomScaleNormal=\"" + zoomScaleNormalView.ToString() + "\"";
            }

            if (zoomScalePageLayoutView > -1)
            {
                attributes += " zoomScalePageLayoutView=\"" + zoomScalePageLayoutView.ToString() + "\"";
            }

            if (zoomScalePageBreakPreview > -1)
            {
                attributes += " zoomScaleSheetLayoutView=\"" + zoomScalePageBreakPreview.ToString() + "\"";
            }

            // Children go out in a fixed order, the pane first and then Selection1 to Selection4,
            // whatever order they had when parsed.
            string result = "<sheetView" + attributes + ">";

            if (pane != null)
            {
                result += pane.ToString();
            }

            if (selection1 != null)
            {
                result += selection1.ToString();
            }

            if (selection2 != null)
            {
                result += selection2.ToString();
            }

            if (selection3 != null)
            {
                result += selection3.ToString();
            }

            if (selection4 != null)
            {
                result += selection4.ToString();
            }

            result += "</sheetView>";

            return result;
        }

        public SheetViewPane Pane { get => pane; set => pane = value; }
        public Selection Selection1 { get => selection1; set => selection1 = value; }
        public Selection Selection2 { get => selection2; set => selection2 = value; }
        public Selection Selection3 { get => selection3; set => selection3 = value; }
        public Selection Selection4 { get => selection4; set => selection4 = value; }
        public int ColorID { get => colorID; set => colorID = value; }
        /// <summary>
        /// Null reads as true. Any value that is set, including true, makes the attribute appear on
        /// output.
        /// </summary>
        public bool DefaultGridColor { get => defaultGridColor == null ? true : (bool)defaultGridColor; set => defaultGridColor = value; }
        public bool RightToLeft { get => rightToLeft; set => rightToLeft = value; }
        public bool ShowFormulas { get => showFormulas; set => showFormulas = value; }
        public bool ShowGridLines { get => showGridLines == null ? true : (bool)showGridLines; set => showGridLines = value; }
        public bool ShowOutlineSymbols { get => showOutlineSymbols == null ? true : (bool)showOutlineSymbols; set => showOutlineSymbols = value; }
        public bool ShowHeaders { get => showHeaders == null ? true : (bool)showHeaders; set => showHeaders = value; }
        public bool ShowRuler { get => showRuler == null ? true : (bool)showRuler; set => showRuler = value; }
        public bool ShowWhiteSpace { get => showWhiteSpace == null ? true : (bool)showWhiteSpace; set => showWhiteSpace = value; }
        public bool ShowZeroValues { get => showZeroValues == null ? true : (bool)showZeroValues; set => showZeroValues = value; }
        public bool IsWorksheetTabSelected { get => isWorksheetTabSelected; set => isWorksheetTabSelected = value; }
        public bool IsLocked { get => isLocked; set => isLocked = value; }
        public int Index { get => index; set => index = value; }
        public int ZoomScale { get => zoomScale; set => zoomScale = value; }
        public int ZoomScaleNormalView { get => zoomScaleNormalView; set => zoomScaleNormalView = value; }
        public int ZoomScalePageLayoutView { get => zoomScalePageLayoutView; set => zoomScalePageLayoutView = value; }
        public int ZoomScalePageBreakPreview { get => zoomScalePageBreakPreview; set => zoomScalePageBreakPreview = value; }
        /// <summary>
        /// Leaving this at SheetViewType.None drops the view attribute from output.
        /// </summary>
        public SheetViewType ViewType { get => type; set => type = value; }
    }

    /// <summary>
    /// Split positions, top-left cell, active pane and pane state for the pane element of a sheet
    /// view.
    /// </summary>
    public class SheetViewPane
    {
        private PaneType activePane = PaneType.None;
        private PaneState state = PaneState.None;
        private string topLeftVisibleCellLocation;
        /// <summary>
        /// -1 marks a split position as unset. ToString writes any value above -1, so a split of 0
        /// is written as xSplit="0".
        /// </summary>
        private double horizontalSplitPosition = -1;
        private double verticalSplitPosition = -1;

        public SheetViewPane()
        {
        }

        internal SheetViewPane(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "pane";

            // Stored without an empty check, so topLeftCell="" is kept as "" and written back. The
            // other attributes here ignore empty text instead.
            topLeftVisibleCellLocation = reader.XmlReader.GetAttribute("topLeftCell");
            string activePaneAttribute = reader.XmlReader.GetAttribute("activePane");
            string stateAttribute = reader.XmlReader.GetAttribute("state");
            string xSplitAttribute = reader.XmlReader.GetAttribute("xSplit");
            string ySplitAttribute = reader.XmlReader.GetAttribute("ySplit");

            if (activePaneAttribute != null && activePaneAttribute.Length > 0)
            {
                // SpreadsheetEnumUtil converts the text to PaneType; ToString uses the overload
                // that takes the enum to turn it back into text.
                activePane = SpreadsheetEnumUtil.ParsePaneType(activePaneAttribute);
            }

            if (stateAttribute != null && stateAttribute.Length > 0)
            {
                state = SpreadsheetEnumUtil.ParsePaneState(stateAttribute);
            }

            if (xSplitAttribute != null && xSplitAttribute.Length > 0)
            {
                // xSplit feeds the horizontal field and ySplit the vertical one. Both are parsed
                // with the invariant culture, so a dot is always the decimal separator.
                horizontalSplitPosition = double.Parse(xSplitAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (ySplitAttribute != null && ySplitAttribute.Length > 0)
            {
                verticalSplitPosition = double.Parse(ySplitAttribute, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Reads forward to the pane end tag, or stops at once on an empty <pane/>. The loop in
            // SheetView.Parse continues from the node left here.
            while (true)
            {
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SheetViewPane Clone()
        {
            SheetViewPane copy = new SheetViewPane();
            copy.activePane = activePane;
            copy.state = state;
            copy.topLeftVisibleCellLocation = topLeftVisibleCellLocation;
            copy.horizontalSplitPosition = horizontalSplitPosition;
            copy.verticalSplitPosition = verticalSplitPosition;

            return copy;
        }

        public override string ToString()
        {
            // Output order is xSplit, ySplit, topLeftCell, activePane, state. For example,
            // HorizontalSplitPosition = 2 and VerticalSplitPosition = 3 give <pane xSplit="2"
            // ySplit="3"/>.
            string attributes = "";

            if (horizontalSplitPosition > -1)
            {
                attributes += " xSplit=\"" + horizontalSplitPosition.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (verticalSplitPosition > -1)
            {
                attributes += " ySplit=\"" + verticalSplitPosition.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (topLeftVisibleCellLocation != null)
            {
                attributes += " topLeftCell=\"" + Util.EncodeEscapeCharacters(topLeftVisibleCellLocation) + "\"";
            }

            // None means unset and is omitted, and the same holds for state below.
            if (activePane != PaneType.None)
            {
                attributes += " activePane=\"" + SpreadsheetEnumUtil.ParsePaneType(activePane) + "\"";
            }

            if (state != PaneState.None)
            {
                attributes += " state=\"" + SpreadsheetEnumUtil.ParsePaneState(state) + "\"";
            }

            return "<pane" + attributes + "/>";
        }

        public PaneType ActivePane { get => activePane; set => activePane = value; }
        public PaneState State { get => state; set => state = value; }
        public string TopLeftVisibleCellLocation { get => topLeftVisibleCellLocation; set => topLeftVisibleCellLocation = value; }
        /// <summary>
        /// There is no range check; setting -1 or lower removes the attribute from output.
        /// </summary>
        public double HorizontalSplitPosition { get => horizontalSplitPosition; set => horizontalSplitPosition = value; }
        public double VerticalSplitPosition { get => verticalSplitPosition; set => verticalSplitPosition = value; }
    }
}
