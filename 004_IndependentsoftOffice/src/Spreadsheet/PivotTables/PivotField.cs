/*
 * Holds one pivot field as mutable state: it reads the field from XML, makes deep copies and
 * writes it back as XML text. The internal constructor takes an InternalXmlReader that is
 * positioned on a pivotField start element. It copies that element's attributes into fields, then
 * walks the child elements to fill the items list, the autoSortScope area and the raw extLst
 * markup. Clone builds an independent copy, and ToString serializes the same fields in a fixed
 * attribute order. Sentinel values mark settings that are left out of the output: -1 for numbers,
 * null for strings and the three nullable flags, None for the enums.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents a field of a pivot table, with its items, sorting, subtotal and layout settings.
    /// </summary>
    public class PivotField
    {
        /// <summary>
        /// Null means no name attribute is written; a non-null value is escaped with
        /// Util.EncodeEscapeCharacters on output.
        /// </summary>
        private string name;
        /// <summary>
        /// Created with the object and never replaced. The Items property hands out this same list,
        /// so anything a caller adds to it shows up in ToString and Clone.
        /// </summary>
        private IList<PivotFieldItem> items = new List<PivotFieldItem>();
        private bool expandItems;
        private bool autoShow;
        private bool averageSubtotal;
        /// <summary>
        /// None is the "not set" state: ToString writes an axis attribute only for other values.
        /// </summary>
        private PivotTableAxis axis = PivotTableAxis.None;
        /// <summary>
        /// Nullable so that "absent" can be told apart from an explicit 0 or 1. The Compact getter
        /// reports true while this is null, and ToString writes compact only once it holds a value.
        /// </summary>
        private bool? compact = null;
        private bool countASubtotal;
        private bool countSubtotal;
        private bool isDataField;
        private bool dataSourceSort;
        private bool defaultAttributeDrillState;
        /// <summary>
        /// Starts true, and ToString writes defaultSubtotal only when it is false. An untouched
        /// object therefore emits nothing for this setting.
        /// </summary>
        private bool showDefaultSubtotal = true;
        private bool dragOff;
        private bool dragToColumn;
        private bool dragToData;
        private bool dragToPage;
        private bool dragToRow;
        private bool hiddenLevel;
        private bool hideNewItems;
        private bool inclusiveManualFilter;
        private bool insertBlankRow;
        private bool insertItemPageBreak;
        /// <summary>
        /// -1 means unset. ToString writes itemPageCount only for values above -1, so 0 and up are
        /// written.
        /// </summary>
        private int itemPageCount = -1;
        private bool maxSubtotal;
        private bool measureFilter;
        private bool minSubtotal;
        private bool multipleItemSelectionAllowed;
        /// <summary>
        /// Holds the value of the nonAutoSortDefault attribute exactly as read, and true writes
        /// nonAutoSortDefault="1" back out.
        /// </summary>
        private bool autoSort;
        /// <summary>
        /// -1 means unset. Any value of 0 or more, including 0 itself, is written as numFmtId.
        /// </summary>
        private int numberFormatID = -1;
        /// <summary>
        /// Nullable for the same reason as compact: the OutlineItems getter reports true while this
        /// is null.
        /// </summary>
        private bool? outlineItems = null;
        private bool productSubtotal;
        /// <summary>
        /// -1 means unset. Values above -1 are written as the rankBy attribute.
        /// </summary>
        private int autoShowRankBy = -1;
        private bool isServerBasedPageField;
        /// <summary>
        /// Left false by the public constructor but set to true by the reader constructor before
        /// parsing. ToString always writes showAll as either 1 or 0.
        /// </summary>
        private bool showAllItems;
        private bool showDropDowns;
        private bool showPropertyAsCaption;
        private bool showPropertyInCell;
        private bool showPropertyToolTip;
        /// <summary>
        /// None means no sortType attribute is written.
        /// </summary>
        private FieldSortType autoSortType = FieldSortType.None;
        private bool standardDeviationPopulationSubtotal;
        private bool standardDeviationSubtotal;
        private string customSubtotalCaption;
        /// <summary>
        /// Null means subtotalTop is absent. The SubtotalsAtTop getter reports true in that case.
        /// </summary>
        private bool? subtotalsAtTop;
        private bool sumSubtotal;
        private bool topAutoShow;
        private string uniqueProperty;
        private bool variancePopulationSubtotal;
        private bool varianceSubtotal;
        /// <summary>
        /// The complete outer XML of an extLst child as read, appended back verbatim by ToString.
        /// </summary>
        private string extensionList;
        /// <summary>
        /// Null means no autoSortScope element. Parse keeps the last pivotArea found inside
        /// autoSortScope.
        /// </summary>
        private PivotArea autoSortScope;

        /// <summary>
        /// Initializes a new instance of the PivotField class.
        /// </summary>
        public PivotField()
        {
        }

        /// <summary>
        /// Expects the reader on a pivotField start element. Parsing ends with the reader on the
        /// matching end tag, or still on the element itself if it is self-closing.
        /// </summary>
        internal PivotField(InternalXmlReader reader)
        {
            // Set before Parse so that a missing showAll attribute leaves the field true, while an
            // explicit showAll="0" still overrides it. Moving this after Parse would overwrite the
            // parsed value.
            showAllItems = true;
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used only by the end-of-element test at the bottom of the outer loop.
            string nodeName = "pivotField";

            // String attributes are copied as they are. XmlReader.GetAttribute returns null for an
            // absent attribute, and null later means "omit on output".
            name = reader.XmlReader.GetAttribute("name");
            customSubtotalCaption = reader.XmlReader.GetAttribute("subtotalCaption");
            uniqueProperty = reader.XmlReader.GetAttribute("uniqueMemberProperty");

            // These locals have the same names as the fields, so the assignments below must use
            // "this." to reach the fields. Every attribute is read here, before the reader moves,
            // because GetAttribute only sees the attributes of the current element.
            string expandItems = reader.XmlReader.GetAttribute("allDrilled");
            string autoShow = reader.XmlReader.GetAttribute("autoShow");
            string averageSubtotal = reader.XmlReader.GetAttribute("avgSubtotal");
            string axis = reader.XmlReader.GetAttribute("axis");
            string compact = reader.XmlReader.GetAttribute("compact");
            string countASubtotal = reader.XmlReader.GetAttribute("countASubtotal");
            string countSubtotal = reader.XmlReader.GetAttribute("countSubtotal");
            string isDataField = reader.XmlReader.GetAttribute("dataField");
            string dataSourceSort = reader.XmlReader.GetAttribute("dataSourceSort");
            string defaultAttributeDrillState = reader.XmlReader.GetAttribute("defaultAttributeDrillState");
            string showDefaultSubtotal = reader.XmlReader.GetAttribute("defaultSubtotal");
            string dragOff = reader.XmlReader.GetAttribute("dragOff");
            string dragToColumn = reader.XmlReader.GetAttribute("dragToCol");
            string dragToData = reader.XmlReader.GetAttribute("dragToData");
            string dragToPage = reader.XmlReader.GetAttribute("dragToPage");
            string dragToRow = reader.XmlReader.GetAttribute("dragToRow");
            string hiddenLevel = reader.XmlReader.GetAttribute("hiddenLevel");
            string hideNewItems = reader.XmlReader.GetAttribute("hideNewItems");
            string inclusiveManualFilter = reader.XmlReader.GetAttribute("includeNewItemsInFilter");
            string insertBlankRow = reader.XmlReader.GetAttribute("insertBlankRow");
            string insertItemPageBreak = reader.XmlReader.GetAttribute("insertPageBreak");
            string itemPageCount = reader.XmlReader.GetAttribute("itemPageCount");
            string maxSubtotal = reader.XmlReader.GetAttribute("maxSubtotal");
            string measureFilter = reader.XmlReader.GetAttribute("measureFilter");
            string minSubtotal = reader.XmlReader.GetAttribute("minSubtotal");
            string multipleItemSelectionAllowed = reader.XmlReader.GetAttribute("multipleItemSelectionAllowed");
            string autoSort = reader.XmlReader.GetAttribute("nonAutoSortDefault");
            string numberFormatID = reader.XmlReader.GetAttribute("numFmtId");
            string outlineItems = reader.XmlReader.GetAttribute("outline");
            string productSubtotal = reader.XmlReader.GetAttribute("productSubtotal");
            string autoShowRankBy = reader.XmlReader.GetAttribute("rankBy");
            string isServerBasedPageField = reader.XmlReader.GetAttribute("serverField");
            string showAllItems = reader.XmlReader.GetAttribute("showAll");
            string showDropDowns = reader.XmlReader.GetAttribute("showDropDowns");
            string showPropertyAsCaption = reader.XmlReader.GetAttribute("showPropAsCaption");
            string showPropertyInCell = reader.XmlReader.GetAttribute("showPropCell");
            string showPropertyToolTip = reader.XmlReader.GetAttribute("showPropTip");
            string autoSortType = reader.XmlReader.GetAttribute("sortType");
            string standardDeviationPopulationSubtotal = reader.XmlReader.GetAttribute("stdDevPSubtotal");
            string standardDeviationSubtotal = reader.XmlReader.GetAttribute("stdDevSubtotal");
            string subtotalsAtTop = reader.XmlReader.GetAttribute("subtotalTop");
            string sumSubtotal = reader.XmlReader.GetAttribute("sumSubtotal");
            string topAutoShow = reader.XmlReader.GetAttribute("topAutoShow");
            string variancePopulationSubtotal = reader.XmlReader.GetAttribute("varPSubtotal");
            string varianceSubtotal = reader.XmlReader.GetAttribute("varSubtotal");

            // Each check below follows the same pattern: a missing or empty attribute leaves the
            // field at its default. For example, allDrilled="" keeps expandItems false.
            if (expandItems != null && expandItems.Length > 0)
            {
                this.expandItems = SpreadsheetEnumUtil.ParseBoolean(expandItems);
            }

            if (autoShow != null && autoShow.Length > 0)
            {
                this.autoShow = SpreadsheetEnumUtil.ParseBoolean(autoShow);
            }

            if (averageSubtotal != null && averageSubtotal.Length > 0)
            {
                this.averageSubtotal = SpreadsheetEnumUtil.ParseBoolean(averageSubtotal);
            }

            // The text value is turned into the PivotTableAxis enum; a missing axis stays None and
            // is not written back.
            if (axis != null && axis.Length > 0)
            {
                this.axis = SpreadsheetEnumUtil.ParsePivotTableAxis(axis);
            }

            // Storing the parsed bool into the nullable field makes it non-null. An explicit
            // compact="1" is therefore written back even though the getter would report true
            // anyway.
            if (compact != null && compact.Length > 0)
            {
                this.compact = SpreadsheetEnumUtil.ParseBoolean(compact);
            }

            if (countASubtotal != null && countASubtotal.Length > 0)
            {
                this.countASubtotal = SpreadsheetEnumUtil.ParseBoolean(countASubtotal);
            }

            if (countSubtotal != null && countSubtotal.Length > 0)
            {
                this.countSubtotal = SpreadsheetEnumUtil.ParseBoolean(countSubtotal);
            }

            if (isDataField != null && isDataField.Length > 0)
            {
                this.isDataField = SpreadsheetEnumUtil.ParseBoolean(isDataField);
            }

            if (dataSourceSort != null && dataSourceSort.Length > 0)
            {
                this.dataSourceSort = SpreadsheetEnumUtil.ParseBoolean(dataSourceSort);
            }

            if (defaultAttributeDrillState != null && defaultAttributeDrillState.Length > 0)
            {
                this.defaultAttributeDrillState = SpreadsheetEnumUtil.ParseBoolean(defaultAttributeDrillState);
            }

            // Only an explicit attribute can switch this off, because the field starts out true.
            if (showDefaultSubtotal != null && showDefaultSubtotal.Length > 0)
            {
                this.showDefaultSubtotal = SpreadsheetEnumUtil.ParseBoolean(showDefaultSubtotal);
            }

            if (dragOff != null && dragOff.Length > 0)
            {
                this.dragOff = SpreadsheetEnumUtil.ParseBoolean(dragOff);
            }

            if (dragToColumn != null && dragToColumn.Length > 0)
            {
                this.dragToColumn = SpreadsheetEnumUtil.ParseBoolean(dragToColumn);
            }

            if (dragToData != null && dragToData.Length > 0)
            {
                this.dragToData = SpreadsheetEnumUtil.ParseBoolean(dragToData);
            }

            if (dragToPage != null && dragToPage.Length > 0)
            {
                this.dragToPage = SpreadsheetEnumUtil.ParseBoolean(dragToPage);
            }

            if (dragToRow != null && dragToRow.Length > 0)
            {
                this.dragToRow = SpreadsheetEnumUtil.ParseBoolean(dragToRow);
            }

            if (hiddenLevel != null && hiddenLevel.Length > 0)
            {
                this.hiddenLevel = SpreadsheetEnumUtil.ParseBoolean(hiddenLevel);
            }

            if (hideNewItems != null && hideNewItems.Length > 0)
            {
                this.hideNewItems = SpreadsheetEnumUtil.ParseBoolean(hideNewItems);
            }

            if (inclusiveManualFilter != null && inclusiveManualFilter.Length > 0)
            {
                this.inclusiveManualFilter = SpreadsheetEnumUtil.ParseBoolean(inclusiveManualFilter);
            }

            if (insertBlankRow != null && insertBlankRow.Length > 0)
            {
                this.insertBlankRow = SpreadsheetEnumUtil.ParseBoolean(insertBlankRow);
            }

            if (insertItemPageBreak != null && insertItemPageBreak.Length > 0)
            {
                this.insertItemPageBreak = SpreadsheetEnumUtil.ParseBoolean(insertItemPageBreak);
            }

            // int.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside Int32. For example, itemPageCount="10" stores 10, which ToString
            // writes back.
            if (itemPageCount != null && itemPageCount.Length > 0)
            {
                this.itemPageCount = int.Parse(itemPageCount);
            }

            if (maxSubtotal != null && maxSubtotal.Length > 0)
            {
                this.maxSubtotal = SpreadsheetEnumUtil.ParseBoolean(maxSubtotal);
            }

            if (measureFilter != null && measureFilter.Length > 0)
            {
                this.measureFilter = SpreadsheetEnumUtil.ParseBoolean(measureFilter);
            }

            if (minSubtotal != null && minSubtotal.Length > 0)
            {
                this.minSubtotal = SpreadsheetEnumUtil.ParseBoolean(minSubtotal);
            }

            if (multipleItemSelectionAllowed != null && multipleItemSelectionAllowed.Length > 0)
            {
                this.multipleItemSelectionAllowed = SpreadsheetEnumUtil.ParseBoolean(multipleItemSelectionAllowed);
            }

            // Maps nonAutoSortDefault into the field named autoSort without inverting the value.
            if (autoSort != null && autoSort.Length > 0)
            {
                this.autoSort = SpreadsheetEnumUtil.ParseBoolean(autoSort);
            }

            if (numberFormatID != null && numberFormatID.Length > 0)
            {
                // Same parsing rules as itemPageCount. For example, numFmtId="0" stores 0, which
                // is above the -1 sentinel and so is written back.
                this.numberFormatID = Int32.Parse(numberFormatID);
            }

            if (outlineItems != null && outlineItems.Length > 0)
            {
                this.outlineItems = SpreadsheetEnumUtil.ParseBoolean(outlineItems);
            }

            if (productSubtotal != null && productSubtotal.Length > 0)
            {
                this.productSubtotal = SpreadsheetEnumUtil.ParseBoolean(productSubtotal);
            }

            // rankBy is parsed the same way and replaces the -1 sentinel.
            if (autoShowRankBy != null && autoShowRankBy.Length > 0)
            {
                this.autoShowRankBy = int.Parse(autoShowRankBy);
            }

            if (isServerBasedPageField != null && isServerBasedPageField.Length > 0)
            {
                this.isServerBasedPageField = SpreadsheetEnumUtil.ParseBoolean(isServerBasedPageField);
            }

            // Overrides the true preset from the constructor only when the attribute is present
            // and non-empty.
            if (showAllItems != null && showAllItems.Length > 0)
            {
                this.showAllItems = SpreadsheetEnumUtil.ParseBoolean(showAllItems);
            }

            if (showDropDowns != null && showDropDowns.Length > 0)
            {
                this.showDropDowns = SpreadsheetEnumUtil.ParseBoolean(showDropDowns);
            }

            if (showPropertyAsCaption != null && showPropertyAsCaption.Length > 0)
            {
                this.showPropertyAsCaption = SpreadsheetEnumUtil.ParseBoolean(showPropertyAsCaption);
            }

            if (showPropertyInCell != null && showPropertyInCell.Length > 0)
            {
                this.showPropertyInCell = SpreadsheetEnumUtil.ParseBoolean(showPropertyInCell);
            }

            if (showPropertyToolTip != null && showPropertyToolTip.Length > 0)
            {
                this.showPropertyToolTip = SpreadsheetEnumUtil.ParseBoolean(showPropertyToolTip);
            }

            // sortType text becomes a FieldSortType; a missing attribute leaves None.
            if (autoSortType != null && autoSortType.Length > 0)
            {
                this.autoSortType = SpreadsheetEnumUtil.ParseFieldSortType(autoSortType);
            }

            if (standardDeviationPopulationSubtotal != null && standardDeviationPopulationSubtotal.Length > 0)
            {
                this.standardDeviationPopulationSubtotal = SpreadsheetEnumUtil.ParseBoolean(standardDeviationPopulationSubtotal);
            }

            if (standardDeviationSubtotal != null && standardDeviationSubtotal.Length > 0)
            {
                this.standardDeviationSubtotal = SpreadsheetEnumUtil.ParseBoolean(standardDeviationSubtotal);
            }

            // Like compact and outline, a parsed value makes the nullable field non-null so it is
            // written back.
            if (subtotalsAtTop != null && subtotalsAtTop.Length > 0)
            {
                this.subtotalsAtTop = SpreadsheetEnumUtil.ParseBoolean(subtotalsAtTop);
            }

            if (sumSubtotal != null && sumSubtotal.Length > 0)
            {
                this.sumSubtotal = SpreadsheetEnumUtil.ParseBoolean(sumSubtotal);
            }

            if (topAutoShow != null && topAutoShow.Length > 0)
            {
                this.topAutoShow = SpreadsheetEnumUtil.ParseBoolean(topAutoShow);
            }

            if (variancePopulationSubtotal != null && variancePopulationSubtotal.Length > 0)
            {
                this.variancePopulationSubtotal = SpreadsheetEnumUtil.ParseBoolean(variancePopulationSubtotal);
            }

            if (varianceSubtotal != null && varianceSubtotal.Length > 0)
            {
                this.varianceSubtotal = SpreadsheetEnumUtil.ParseBoolean(varianceSubtotal);
            }

            // Starts on the pivotField start element itself. Each pass tests the current node for
            // a known child, then tests for the end of pivotField, then advances one node.
            while (true)
            {
                // Child elements are matched by local name together with a NamespaceURI equal to
                // Util.S.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "items" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Scans the nodes inside items until its end is reached.
                    while (true)
                    {
                        // Each item start element becomes a PivotFieldItem built from the same
                        // reader, and items are added in document order.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "item" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            PivotFieldItem item = new PivotFieldItem(reader);
                            items.Add(item);
                        }

                        // Stops on </items>, or on a self-closing <items/>, which has no end tag.
                        // After the break, the outer end test does not match because the name is
                        // items, so the outer Read moves past it.
                        if (reader.XmlReader.LocalName == "items" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        // Advances past nodes that are neither an item start nor the items end,
                        // such as whitespace.
                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "autoSortScope" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Scans the nodes inside autoSortScope in the same way as the items loop.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pivotArea" && reader.XmlReader.NamespaceURI == Util.S)
                        {
                            // If several pivotArea elements appear, each replaces the last one, so
                            // only the final one is kept.
                            autoSortScope = new PivotArea(reader);
                        }

                        // Stops on </autoSortScope> or on a self-closing autoSortScope element.
                        if (reader.XmlReader.LocalName == "autoSortScope" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // ReadOuterXml returns the whole element's markup and leaves the reader on the
                    // node after it.
                    extensionList = reader.XmlReader.ReadOuterXml();
                    // Skips the Read at the bottom of the loop. Without this, the node right after
                    // extLst would be stepped over; if that node were the closing pivotField tag,
                    // the loop would run past the field's end.
                    continue;
                }

                // Matches the closing pivotField tag, or a self-closing pivotField. In the
                // self-closing case this fires on the first pass and no children are read.
                if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Moves to the next node. Unknown children are passed over node by node.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds the copy through the public constructor and then overwrites its fields. Copying
        /// showAllItems explicitly matters because the public constructor leaves it false.
        /// </summary>
        public PivotField Clone()
        {
            PivotField copy = new PivotField();
            copy.expandItems = this.expandItems;
            copy.autoShow = this.autoShow;
            copy.averageSubtotal = this.averageSubtotal;
            copy.axis = this.axis;
            // Copying the nullable fields keeps their null state, so a setting absent here stays
            // absent in the copy's XML.
            copy.compact = this.compact;
            copy.countASubtotal = this.countASubtotal;
            copy.countSubtotal = this.countSubtotal;
            copy.isDataField = this.isDataField;
            copy.dataSourceSort = this.dataSourceSort;
            copy.defaultAttributeDrillState = this.defaultAttributeDrillState;
            copy.showDefaultSubtotal = this.showDefaultSubtotal;
            copy.dragOff = this.dragOff;
            copy.dragToColumn = this.dragToColumn;
            copy.dragToData = this.dragToData;
            copy.dragToPage = this.dragToPage;
            copy.dragToRow = this.dragToRow;
            copy.hiddenLevel = this.hiddenLevel;
            copy.hideNewItems = this.hideNewItems;
            copy.inclusiveManualFilter = this.inclusiveManualFilter;
            copy.insertBlankRow = this.insertBlankRow;
            copy.insertItemPageBreak = this.insertItemPageBreak;
            copy.itemPageCount = this.itemPageCount;
            copy.maxSubtotal = this.maxSubtotal;
            copy.measureFilter = this.measureFilter;
            copy.minSubtotal = this.minSubtotal;
            copy.multipleItemSelectionAllowed = this.multipleItemSelectionAllowed;
            copy.name = this.name;
            copy.autoSort = this.autoSort;
            copy.numberFormatID = this.numberFormatID;
            copy.outlineItems = this.outlineItems;
            copy.productSubtotal = this.productSubtotal;
            copy.autoShowRankBy = this.autoShowRankBy;
            copy.isServerBasedPageField = this.isServerBasedPageField;
            copy.showAllItems = this.showAllItems;
            copy.showDropDowns = this.showDropDowns;
            copy.showPropertyAsCaption = this.showPropertyAsCaption;
            copy.showPropertyInCell = this.showPropertyInCell;
            copy.showPropertyToolTip = this.showPropertyToolTip;
            copy.autoSortType = this.autoSortType;
            copy.standardDeviationPopulationSubtotal = this.standardDeviationPopulationSubtotal;
            copy.standardDeviationSubtotal = this.standardDeviationSubtotal;
            copy.customSubtotalCaption = this.customSubtotalCaption;
            copy.subtotalsAtTop = this.subtotalsAtTop;
            copy.sumSubtotal = this.sumSubtotal;
            copy.topAutoShow = this.topAutoShow;
            copy.uniqueProperty = this.uniqueProperty;
            copy.variancePopulationSubtotal = this.variancePopulationSubtotal;
            copy.varianceSubtotal = this.varianceSubtotal;
            // Strings are immutable, so sharing the same name, caption and extension text between
            // copies is harmless.
            copy.extensionList = this.extensionList;

            // Each item is cloned into the copy's own list, so later edits to either object's
            // items do not affect the other.
            foreach (PivotFieldItem item in items)
            {
                copy.items.Add(item.Clone());
            }

            // Cloned only when present; otherwise the copy keeps its null default.
            if (this.autoSortScope != null)
            {
                copy.autoSortScope = this.autoSortScope.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the pivotField element as one string. Attributes collect in xml, each with a
        /// leading space. For example, an object made with the public constructor and left
        /// untouched produces &lt;pivotField showAll="0"&gt;&lt;/pivotField&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (name != null)
            {
                // Names can contain characters such as quotes or ampersands, so they are escaped
                // before being placed inside the attribute.
                xml += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (axis != PivotTableAxis.None)
            {
                // The overload that takes a PivotTableAxis is used here to produce the attribute
                // text.
                xml += " axis=\"" + SpreadsheetEnumUtil.ParsePivotTableAxis(axis) + "\"";
            }

            // Plain boolean flags like this one are written only when true, always as "1"; false
            // is expressed by leaving the attribute out.
            if (isDataField)
            {
                xml += " dataField=\"1\"";
            }

            if (customSubtotalCaption != null)
            {
                // Escaped for the same reason as name.
                xml += " subtotalCaption=\"" + Util.EncodeEscapeCharacters(customSubtotalCaption) + "\"";
            }

            if (showDropDowns)
            {
                xml += " showDropDowns=\"1\"";
            }

            if (hiddenLevel)
            {
                xml += " hiddenLevel=\"1\"";
            }

            if (uniqueProperty != null)
            {
                // Escaped for the same reason as name.
                xml += " uniqueMemberProperty=\"" + Util.EncodeEscapeCharacters(uniqueProperty) + "\"";
            }

            if (compact != null)
            {
                // Nullable flags are written whenever they hold a value, as "1" or "0".
                xml += " compact=\"" + (compact.Value == true ? "1" : "0") + "\"";
            }

            if (expandItems)
            {
                xml += " allDrilled=\"1\"";
            }

            // Any value of 0 or more is written, so 0 is kept; the -1 sentinel and other negatives
            // are skipped.
            if (numberFormatID > -1)
            {
                xml += " numFmtId=\"" + numberFormatID.ToString() + "\"";
            }

            if (outlineItems != null)
            {
                xml += " outline=\"" + (outlineItems.Value == true ? "1" : "0") + "\"";
            }

            if (subtotalsAtTop != null)
            {
                xml += " subtotalTop=\"" + (subtotalsAtTop.Value == true ? "1" : "0") + "\"";
            }

            if (dragToRow)
            {
                xml += " dragToRow=\"1\"";
            }

            if (dragToColumn)
            {
                xml += " dragToCol=\"1\"";
            }

            if (multipleItemSelectionAllowed)
            {
                xml += " multipleItemSelectionAllowed=\"1\"";
            }

            if (dragToPage)
            {
                xml += " dragToPage=\"1\"";
            }

            if (dragToData)
            {
                xml += " dragToData=\"1\"";
            }

            if (dragOff)
            {
                xml += " dragOff=\"1\"";
            }

            // Unlike the other flags, showAll is written in both states. This is why the untouched
            // public-constructor object emits showAll="0".
            if (showAllItems)
            {
                xml += " showAll=\"1\"";
            }
            else
            {
                xml += " showAll=\"0\"";
            }

            if (insertBlankRow)
            {
                xml += " insertBlankRow=\"1\"";
            }

            if (isServerBasedPageField)
            {
                xml += " serverField=\"1\"";
            }

            if (insertItemPageBreak)
            {
                xml += " insertPageBreak=\"1\"";
            }

            if (autoShow)
            {
                xml += " autoShow=\"1\"";
            }

            if (topAutoShow)
            {
                xml += " topAutoShow=\"1\"";
            }

            if (hideNewItems)
            {
                xml += " hideNewItems=\"1\"";
            }

            if (measureFilter)
            {
                xml += " measureFilter=\"1\"";
            }

            if (inclusiveManualFilter)
            {
                xml += " includeNewItemsInFilter=\"1\"";
            }

            // Written only above the -1 sentinel; 0 is written as itemPageCount="0".
            if (itemPageCount > -1)
            {
                xml += " itemPageCount=\"" + itemPageCount.ToString() + "\"";
            }

            if (autoSortType != FieldSortType.None)
            {
                // The FieldSortType overload gives the text form; None is never written.
                xml += " sortType=\"" + SpreadsheetEnumUtil.ParseFieldSortType(autoSortType) + "\"";
            }

            if (dataSourceSort)
            {
                xml += " dataSourceSort=\"1\"";
            }

            if (autoSort)
            {
                // The autoSort field is emitted under the nonAutoSortDefault name it was read
                // from.
                xml += " nonAutoSortDefault=\"1\"";
            }

            if (autoShowRankBy > -1)
            {
                // Written only above the -1 sentinel, mirroring itemPageCount.
                xml += " rankBy=\"" + autoShowRankBy.ToString() + "\"";
            }

            // The reverse of the plain flags: only the non-default value false is written, as "0".
            if (showDefaultSubtotal == false)
            {
                xml += " defaultSubtotal=\"0\"";
            }

            if (sumSubtotal)
            {
                xml += " sumSubtotal=\"1\"";
            }

            if (countASubtotal)
            {
                xml += " countASubtotal=\"1\"";
            }

            if (averageSubtotal)
            {
                xml += " avgSubtotal=\"1\"";
            }

            if (maxSubtotal)
            {
                xml += " maxSubtotal=\"1\"";
            }

            if (minSubtotal)
            {
                xml += " minSubtotal=\"1\"";
            }

            if (productSubtotal)
            {
                xml += " productSubtotal=\"1\"";
            }

            if (countSubtotal)
            {
                xml += " countSubtotal=\"1\"";
            }

            if (standardDeviationSubtotal)
            {
                xml += " stdDevSubtotal=\"1\"";
            }

            if (standardDeviationPopulationSubtotal)
            {
                xml += " stdDevPSubtotal=\"1\"";
            }

            if (varianceSubtotal)
            {
                xml += " varSubtotal=\"1\"";
            }

            if (variancePopulationSubtotal)
            {
                xml += " varPSubtotal=\"1\"";
            }

            if (showPropertyInCell)
            {
                xml += " showPropCell=\"1\"";
            }

            if (showPropertyToolTip)
            {
                xml += " showPropTip=\"1\"";
            }

            if (showPropertyAsCaption)
            {
                xml += " showPropAsCaption=\"1\"";
            }

            if (defaultAttributeDrillState)
            {
                xml += " defaultAttributeDrillState=\"1\"";
            }

            // The element always gets an explicit end tag, even when it has no children.
            string value = "<pivotField" + xml + ">";

            if (items.Count > 0)
            {
                // count is taken from the list length at this moment. For example, three items
                // give <items count="3">. An empty list leaves out the items element entirely.
                value += "<items count=\"" + items.Count.ToString() + "\">";

                for (int i = 0; i < items.Count; i++)
                {
                    // Items are written in list order, each by its own ToString.
                    value += items[i].ToString();
                }

                value += "</items>";
            }

            // The area's own markup is wrapped in an autoSortScope element, which mirrors what
            // Parse reads.
            if (autoSortScope != null)
            {
                value += "<autoSortScope>";
                value += autoSortScope.ToString();
                value += "</autoSortScope>";
            }

            // Written verbatim after items and autoSortScope, so the element's child order is
            // items, autoSortScope, extLst.
            if (extensionList != null && extensionList.Length > 0)
            {
                value += extensionList;
            }

            value += "</pivotField>";

            return value;
        }

        /// <summary>
        /// Gets a value for items.
        /// </summary>
        public IList<PivotFieldItem> Items
        {
            // Returns the live list rather than a copy. There is no setter, but callers can add,
            // remove or reorder items, and ToString recomputes count from it.
            get { return items; }
        }

        /// <summary>
        /// Gets or sets a value for autoSortScope.
        /// </summary>
        public PivotArea AutoSortScope
        {
            // Setting null removes the autoSortScope element from the output.
            get { return autoSortScope; }
            set { autoSortScope = value; }
        }

        /// <summary>
        /// Gets or sets value for expandItems.
        /// </summary>
        public bool ExpandItems
        {
            // Backed by the allDrilled attribute.
            get { return expandItems; }
            set { expandItems = value; }
        }

        /// <summary>
        /// Gets or sets a value for autoShow.
        /// </summary>
        public bool AutoShow
        {
            get { return autoShow; }
            set { autoShow = value; }
        }

        /// <summary>
        /// Gets or sets a value for averageSubtotal.
        /// </summary>
        public bool AverageSubtotal
        {
            get { return averageSubtotal; }
            set { averageSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for axis.
        /// </summary>
        public PivotTableAxis Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        /// <summary>
        /// Gets or sets a value for compact.
        /// </summary>
        public bool Compact
        {
            // Reports true while no value has been read or set, even though ToString writes
            // nothing in that state. Any assignment pins the value, so setting true afterwards
            // writes compact="1".
            get { return compact.GetValueOrDefault(true); }
            set { compact = value; }
        }

        /// <summary>
        /// Gets or sets a value for countASubtotal.
        /// </summary>
        public bool CountASubtotal
        {
            get { return countASubtotal; }
            set { countASubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for countSubtotal.
        /// </summary>
        public bool CountSubtotal
        {
            get { return countSubtotal; }
            set { countSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for isDataField.
        /// </summary>
        public bool IsDataField
        {
            get { return isDataField; }
            set { isDataField = value; }
        }

        /// <summary>
        /// Gets or sets a value for dataSourceSort.
        /// </summary>
        public bool DataSourceSort
        {
            get { return dataSourceSort; }
            set { dataSourceSort = value; }
        }

        /// <summary>
        /// Gets or sets a value for defaultAttributeDrillState.
        /// </summary>
        public bool DefaultAttributeDrillState
        {
            // Written as defaultAttributeDrillState="1" only when true.
            get { return defaultAttributeDrillState; }
            set { defaultAttributeDrillState = value; }
        }

        /// <summary>
        /// Gets or sets a value for showDefaultSubtotal.
        /// </summary>
        public bool ShowDefaultSubtotal
        {
            // Setting false makes ToString emit defaultSubtotal="0"; true leaves the attribute
            // out.
            get { return showDefaultSubtotal; }
            set { showDefaultSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for dragOff.
        /// </summary>
        public bool DragOff
        {
            get { return dragOff; }
            set { dragOff = value; }
        }

        /// <summary>
        /// Gets or sets a value for dragToColumn.
        /// </summary>
        public bool DragToColumn
        {
            // Backed by the dragToCol attribute.
            get { return dragToColumn; }
            set { dragToColumn = value; }
        }

        /// <summary>
        /// Gets or sets a value for dragToData.
        /// </summary>
        public bool DragToData
        {
            get { return dragToData; }
            set { dragToData = value; }
        }

        /// <summary>
        /// Gets or sets a value for dragToPage.
        /// </summary>
        public bool DragToPage
        {
            get { return dragToPage; }
            set { dragToPage = value; }
        }

        /// <summary>
        /// Gets or sets a value for dragToRow.
        /// </summary>
        public bool DragToRow
        {
            get { return dragToRow; }
            set { dragToRow = value; }
        }

        /// <summary>
        /// Gets or sets a value for hiddenLevel.
        /// </summary>
        public bool HiddenLevel
        {
            get { return hiddenLevel; }
            set { hiddenLevel = value; }
        }

        /// <summary>
        /// Gets or sets a value for hideNewItems.
        /// </summary>
        public bool HideNewItems
        {
            get { return hideNewItems; }
            set { hideNewItems = value; }
        }

        /// <summary>
        /// Gets or sets a value for inclusiveManualFilter.
        /// </summary>
        public bool InclusiveManualFilter
        {
            // Backed by the includeNewItemsInFilter attribute.
            get { return inclusiveManualFilter; }
            set { inclusiveManualFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value for insertBlankRow.
        /// </summary>
        public bool InsertBlankRow
        {
            get { return insertBlankRow; }
            set { insertBlankRow = value; }
        }

        /// <summary>
        /// Gets or sets a value for insertItemPageBreak.
        /// </summary>
        public bool InsertItemPageBreak
        {
            // Backed by the insertPageBreak attribute.
            get { return insertItemPageBreak; }
            set { insertItemPageBreak = value; }
        }

        /// <summary>
        /// Gets or sets a value for itemPageCount.
        /// </summary>
        public int ItemPageCount
        {
            // -1 means unset; any negative value set here is also left out of the output.
            get { return itemPageCount; }
            set { itemPageCount = value; }
        }

        /// <summary>
        /// Gets or sets a value for maxSubtotal.
        /// </summary>
        public bool MaxSubtotal
        {
            get { return maxSubtotal; }
            set { maxSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for measureFilter.
        /// </summary>
        public bool MeasureFilter
        {
            get { return measureFilter; }
            set { measureFilter = value; }
        }

        /// <summary>
        /// Gets or sets a value for minSubtotal.
        /// </summary>
        public bool MinSubtotal
        {
            get { return minSubtotal; }
            set { minSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for multipleItemSelectionAllowed.
        /// </summary>
        public bool MultipleItemSelectionAllowed
        {
            get { return multipleItemSelectionAllowed; }
            set { multipleItemSelectionAllowed = value; }
        }

        /// <summary>
        /// Gets or sets a value for name.
        /// </summary>
        public string Name
        {
            // Null leaves out the name attribute; other values are escaped on output.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets a value for autoSort.
        /// </summary>
        public bool AutoSort
        {
            // Backed by the nonAutoSortDefault attribute, read and written without inversion.
            get { return autoSort; }
            set { autoSort = value; }
        }

        /// <summary>
        /// Gets or sets a value for numberFormatID.
        /// </summary>
        public int NumberFormatID
        {
            // -1 means unset; 0 and higher are written as numFmtId.
            get { return numberFormatID; }
            set { numberFormatID = value; }
        }

        /// <summary>
        /// Gets or sets a value for outlineItems.
        /// </summary>
        public bool OutlineItems
        {
            // Reports true while no outline value has been read or set; assigning either value
            // makes ToString write it.
            get { return outlineItems.GetValueOrDefault(true); }
            set { outlineItems = value; }
        }

        /// <summary>
        /// Gets or sets a value for productSubtotal.
        /// </summary>
        public bool ProductSubtotal
        {
            get { return productSubtotal; }
            set { productSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for autoShowRankBy.
        /// </summary>
        public int AutoShowRankBy
        {
            // Backed by rankBy; -1 or any negative value omits it.
            get { return autoShowRankBy; }
            set { autoShowRankBy = value; }
        }

        /// <summary>
        /// Gets or sets a value for isServerBasedPageField.
        /// </summary>
        public bool IsServerBasedPageField
        {
            // Backed by the serverField attribute.
            get { return isServerBasedPageField; }
            set { isServerBasedPageField = value; }
        }

        /// <summary>
        /// Gets or sets a value for showAllItems.
        /// </summary>
        public bool ShowAllItems
        {
            // Always written by ToString. Objects from the public constructor start false, while
            // parsed ones start true.
            get { return showAllItems; }
            set { showAllItems = value; }
        }

        /// <summary>
        /// Gets or sets a value for showDropDowns.
        /// </summary>
        public bool ShowDropDowns
        {
            get { return showDropDowns; }
            set { showDropDowns = value; }
        }

        /// <summary>
        /// Gets or sets a value for showPropertyAsCaption.
        /// </summary>
        public bool ShowPropertyAsCaption
        {
            get { return showPropertyAsCaption; }
            set { showPropertyAsCaption = value; }
        }

        /// <summary>
        /// Gets or sets a value for showPropertyInCell.
        /// </summary>
        public bool ShowPropertyInCell
        {
            get { return showPropertyInCell; }
            set { showPropertyInCell = value; }
        }

        /// <summary>
        /// Gets or sets a value for showPropertyToolTip.
        /// </summary>
        public bool ShowPropertyToolTip
        {
            get { return showPropertyToolTip; }
            set { showPropertyToolTip = value; }
        }

        /// <summary>
        /// Gets or sets a value for autoSortType.
        /// </summary>
        public FieldSortType AutoSortType
        {
            // None omits the sortType attribute.
            get { return autoSortType; }
            set { autoSortType = value; }
        }

        /// <summary>
        /// Gets or sets a value for standardDeviationPopulationSubtotal.
        /// </summary>
        public bool StandardDeviationPopulationSubtotal
        {
            // Backed by the stdDevPSubtotal attribute.
            get { return standardDeviationPopulationSubtotal; }
            set { standardDeviationPopulationSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for standardDeviationSubtotal.
        /// </summary>
        public bool StandardDeviationSubtotal
        {
            // Backed by the stdDevSubtotal attribute.
            get { return standardDeviationSubtotal; }
            set { standardDeviationSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for customSubtotalCaption.
        /// </summary>
        public string CustomSubtotalCaption
        {
            // Null omits subtotalCaption; other values are escaped on output.
            get { return customSubtotalCaption; }
            set { customSubtotalCaption = value; }
        }

        /// <summary>
        /// Gets or sets a value for subtotalsAtTop.
        /// </summary>
        public bool SubtotalsAtTop
        {
            // Reports true while no subtotalTop value has been read or set; assigning either value
            // makes ToString write it.
            get { return subtotalsAtTop.GetValueOrDefault(true); }
            set { subtotalsAtTop = value; }
        }

        /// <summary>
        /// Gets or sets a value for sumSubtotal.
        /// </summary>
        public bool SumSubtotal
        {
            get { return sumSubtotal; }
            set { sumSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for topAutoShow.
        /// </summary>
        public bool TopAutoShow
        {
            get { return topAutoShow; }
            set { topAutoShow = value; }
        }

        /// <summary>
        /// Gets or sets a value for uniqueProperty.
        /// </summary>
        public string UniqueProperty
        {
            // Backed by uniqueMemberProperty; null omits it, and other values are escaped on
            // output.
            get { return uniqueProperty; }
            set { uniqueProperty = value; }
        }

        /// <summary>
        /// Gets or sets a value for variancePopulationSubtotal.
        /// </summary>
        public bool VariancePopulationSubtotal
        {
            // Backed by the varPSubtotal attribute.
            get { return variancePopulationSubtotal; }
            set { variancePopulationSubtotal = value; }
        }

        /// <summary>
        /// Gets or sets a value for varianceSubtotal.
        /// </summary>
        public bool VarianceSubtotal
        {
            // Backed by the varSubtotal attribute, which is written last among the subtotal flags.
            get { return varianceSubtotal; }
            set { varianceSubtotal = value; }
        }
    }
}
