using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents a pivot field in a PivotTable view.
    /// </summary>
    public class PivotField
    {
        private bool expandItems;
        private bool autoShow;
        private bool averageSubtotal;
        private PivotTableAxis axis = PivotTableAxis.None;
        private bool compact;
        private bool countASubtotal;
        private bool countSubtotal;
        private bool isDataField;
        private bool dataSourceSort;
        private bool defaultAttributeDrillState;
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
        private int itemPageCount = -1;
        private bool maxSubtotal;
        private bool measureFilter;
        private bool minSubtotal;
        private bool multipleItemSelectionAllowed;
        private string name;
        private bool autoSort;
        private int numberFormatID = -1;
        private bool outlineItems;
        private bool productSubtotal;
        private int autoShowRankBy = -1;
        private bool serverBasedPageField;
        private bool showAllItems;
        private bool showDropDowns;
        private bool showPropertyAsCaption;
        private bool showPropertyInCell;
        private bool showPropertyToolTip;
        private FieldSortType autoSortType = FieldSortType.None;
        private bool serversStandardDeviationPopulationSubtotal;
        private bool serversStandardDeviationSubtotal;
        private string customSubtotalCaption;
        private bool subtotalsAtTop;
        private bool sumSubtotal;
        private bool topAutoShow;
        private string uniqueProperty;
        private bool variancePopulationSubtotal;
        private bool varianceSubtotal;
        private IList<PivotFieldItem> items = new List<PivotFieldItem>();
        private PivotArea autoSortScope = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="PivotField" /> class.
        /// </summary>
        public PivotField()
        {
        }

        internal PivotField(ReadHelper helper)
        {
            Parse(helper);
        }

        private void Parse(ReadHelper helper)
        {
            // All attributes are read first, while the reader is still on the pivotField start
            // tag. The child loop below moves the reader, so the attributes could not be read
            // after it.
            string expandItems_string = helper.reader.GetAttribute("expandItem");
            string autoShow_string = helper.reader.GetAttribute("autoShow");
            string averageSubtotal_string = helper.reader.GetAttribute("avgSubtotal");
            string axis_string = helper.reader.GetAttribute("axis");
            string compact_string = helper.reader.GetAttribute("compact");
            string countASubtotal_string = helper.reader.GetAttribute("countASubtotal");
            string countSubtotal_string = helper.reader.GetAttribute("countSubtotal");
            string isDataField_string = helper.reader.GetAttribute("dataField");
            string dataSourceSort_string = helper.reader.GetAttribute("dataSourceSort");
            string defaultAttributeDrillState_string = helper.reader.GetAttribute("defaultAttributeDrillState");
            string showDefaultSubtotal_string = helper.reader.GetAttribute("defaultSubtotal");
            string dragOff_string = helper.reader.GetAttribute("dragOff");
            string dragToColumn_string = helper.reader.GetAttribute("dragToColumn");
            string dragToData_string = helper.reader.GetAttribute("dragToData");
            string dragToPage_string = helper.reader.GetAttribute("dragToPage");
            string dragToRow_string = helper.reader.GetAttribute("dragToRow");
            string hiddenLevel_string = helper.reader.GetAttribute("hiddenLevel");
            string hideNewItems_string = helper.reader.GetAttribute("hideNewItems");
            string inclusiveManualFilter_string = helper.reader.GetAttribute("inclusiveManualFilter");
            string insertBlankRow_string = helper.reader.GetAttribute("insertBlankRow");
            string insertItemPageBreak_string = helper.reader.GetAttribute("insertPageBreak");
            string itemPageCount_string = helper.reader.GetAttribute("pageItems");
            string maxSubtotal_string = helper.reader.GetAttribute("maxSubtotal");
            string measureFilter_string = helper.reader.GetAttribute("measureFilter");
            string minSubtotal_string = helper.reader.GetAttribute("minSubtotal");
            string multipleItemSelectionAllowed_string = helper.reader.GetAttribute("multipleItemSelectionAllowed");
            string name_string = helper.reader.GetAttribute("name");
            string autoSort_string = helper.reader.GetAttribute("autoSort");
            string numberFormatID_string = helper.reader.GetAttribute("numFmtId");
            string outlineItems_string = helper.reader.GetAttribute("outline");
            string productSubtotal_string = helper.reader.GetAttribute("productSubtotal");
            string autoShowRankBy_string = helper.reader.GetAttribute("autoShowRankBy");
            string serverBasedPageField_string = helper.reader.GetAttribute("serverField");
            string showAllItems_string = helper.reader.GetAttribute("showAll");
            string showDropDowns_string = helper.reader.GetAttribute("showDropDowns");
            string showPropertyAsCaption_string = helper.reader.GetAttribute("showPropAsCaption");
            string showPropertyInCell_string = helper.reader.GetAttribute("showPropCell");
            string showPropertyToolTip_string = helper.reader.GetAttribute("showPropTip");
            string autoSortType_string = helper.reader.GetAttribute("defaultSort");
            string serversStandardDeviationPopulationSubtotal_string = helper.reader.GetAttribute("serversStandardDeviationPopulationSubtotal");
            string serversStandardDeviationSubtotal_string = helper.reader.GetAttribute("serversStandardDeviationSubtotal");
            string customSubtotalCaption_string = helper.reader.GetAttribute("subtotalCaption");
            string subtotalsAtTop_string = helper.reader.GetAttribute("subtotalTop");
            string sumSubtotal_string = helper.reader.GetAttribute("sumSubtotal");
            string topAutoShow_string = helper.reader.GetAttribute("topAutoShow");
            string uniqueProperty_string = helper.reader.GetAttribute("uniqueMemberProperty");
            string variancePopulationSubtotal_string = helper.reader.GetAttribute("variancePopulationSubtotal");
            string varianceSubtotal_string = helper.reader.GetAttribute("varianceSubtotal");

            // compact, outline, subtotalTop and showAll default to true in the file format, so a
            // missing or empty attribute leaves them true.
            compact = true;
            outlineItems = true;
            subtotalsAtTop = true;
            showAllItems = true;

            // Elsewhere in Parse, a missing or empty attribute leaves the field at its declared
            // default, for example false, -1, None, or true for showDefaultSubtotal.
            if (expandItems_string != null && expandItems_string.Length > 0)
            {
                expandItems = Enums.ParseBoolean(expandItems_string);
            }

            if (autoShow_string != null && autoShow_string.Length > 0)
            {
                autoShow = Enums.ParseBoolean(autoShow_string);
            }

            if (averageSubtotal_string != null && averageSubtotal_string.Length > 0)
            {
                averageSubtotal = Enums.ParseBoolean(averageSubtotal_string);
            }

            if (axis_string != null && axis_string.Length > 0)
            {
                axis = Enums.ParsePivotTableAxis(axis_string);
            }

            if (compact_string != null && compact_string.Length > 0)
            {
                compact = Enums.ParseBoolean(compact_string);
            }

            if (countASubtotal_string != null && countASubtotal_string.Length > 0)
            {
                countASubtotal = Enums.ParseBoolean(countASubtotal_string);
            }

            if (countSubtotal_string != null && countSubtotal_string.Length > 0)
            {
                countSubtotal = Enums.ParseBoolean(countSubtotal_string);
            }

            if (isDataField_string != null && isDataField_string.Length > 0)
            {
                isDataField = Enums.ParseBoolean(isDataField_string);
            }

            if (dataSourceSort_string != null && dataSourceSort_string.Length > 0)
            {
                dataSourceSort = Enums.ParseBoolean(dataSourceSort_string);
            }

            if (defaultAttributeDrillState_string != null && defaultAttributeDrillState_string.Length > 0)
            {
                defaultAttributeDrillState = Enums.ParseBoolean(defaultAttributeDrillState_string);
            }

            // defaultSubtotal starts as true and becomes false only when the attribute parses to
            // false. ToString writes it only in that false case, so it round-trips.
            if (showDefaultSubtotal_string != null && showDefaultSubtotal_string.Length > 0)
            {
                showDefaultSubtotal = Enums.ParseBoolean(showDefaultSubtotal_string);
            }

            if (dragOff_string != null && dragOff_string.Length > 0)
            {
                dragOff = Enums.ParseBoolean(dragOff_string);
            }

            if (dragToColumn_string != null && dragToColumn_string.Length > 0)
            {
                dragToColumn = Enums.ParseBoolean(dragToColumn_string);
            }

            if (dragToData_string != null && dragToData_string.Length > 0)
            {
                dragToData = Enums.ParseBoolean(dragToData_string);
            }

            if (dragToPage_string != null && dragToPage_string.Length > 0)
            {
                dragToPage = Enums.ParseBoolean(dragToPage_string);
            }

            if (dragToRow_string != null && dragToRow_string.Length > 0)
            {
                dragToRow = Enums.ParseBoolean(dragToRow_string);
            }

            if (hiddenLevel_string != null && hiddenLevel_string.Length > 0)
            {
                hiddenLevel = Enums.ParseBoolean(hiddenLevel_string);
            }

            if (hideNewItems_string != null && hideNewItems_string.Length > 0)
            {
                hideNewItems = Enums.ParseBoolean(hideNewItems_string);
            }

            if (inclusiveManualFilter_string != null && inclusiveManualFilter_string.Length > 0)
            {
                inclusiveManualFilter = Enums.ParseBoolean(inclusiveManualFilter_string);
            }

            if (insertBlankRow_string != null && insertBlankRow_string.Length > 0)
            {
                insertBlankRow = Enums.ParseBoolean(insertBlankRow_string);
            }

            if (insertItemPageBreak_string != null && insertItemPageBreak_string.Length > 0)
            {
                insertItemPageBreak = Enums.ParseBoolean(insertItemPageBreak_string);
            }

            // int.Parse uses the current culture and throws on text that is not a number or that
            // overflows int. A bad pageItems value therefore aborts the whole field read.
            if (itemPageCount_string != null && itemPageCount_string.Length > 0)
            {
                // Any value read here, including a negative one, is stored as is. ToString writes
                // pageItems only when the value is greater than -1, so a negative value is dropped
                // on output.
                itemPageCount = int.Parse(itemPageCount_string);
            }

            if (maxSubtotal_string != null && maxSubtotal_string.Length > 0)
            {
                maxSubtotal = Enums.ParseBoolean(maxSubtotal_string);
            }

            if (measureFilter_string != null && measureFilter_string.Length > 0)
            {
                measureFilter = Enums.ParseBoolean(measureFilter_string);
            }

            if (minSubtotal_string != null && minSubtotal_string.Length > 0)
            {
                minSubtotal = Enums.ParseBoolean(minSubtotal_string);
            }

            if (multipleItemSelectionAllowed_string != null && multipleItemSelectionAllowed_string.Length > 0)
            {
                multipleItemSelectionAllowed = Enums.ParseBoolean(multipleItemSelectionAllowed_string);
            }

            // The name is assigned directly. A missing attribute gives null and an empty attribute
            // gives an empty string. ToString writes an empty string back as name="" but omits a
            // null name.
            name = name_string;

            if (autoSort_string != null && autoSort_string.Length > 0)
            {
                autoSort = Enums.ParseBoolean(autoSort_string);
            }

            if (numberFormatID_string != null && numberFormatID_string.Length > 0)
            {
                // -1 means no number format. Any value of 0 or more is written back as numFmtId.
                numberFormatID = int.Parse(numberFormatID_string);
            }

            if (outlineItems_string != null && outlineItems_string.Length > 0)
            {
                outlineItems = Enums.ParseBoolean(outlineItems_string);
            }

            if (productSubtotal_string != null && productSubtotal_string.Length > 0)
            {
                productSubtotal = Enums.ParseBoolean(productSubtotal_string);
            }

            if (autoShowRankBy_string != null && autoShowRankBy_string.Length > 0)
            {
                // -1 means unset. Only values greater than -1 are written back as autoShowRankBy.
                autoShowRankBy = int.Parse(autoShowRankBy_string);
            }

            if (serverBasedPageField_string != null && serverBasedPageField_string.Length > 0)
            {
                serverBasedPageField = Enums.ParseBoolean(serverBasedPageField_string);
            }

            if (showAllItems_string != null && showAllItems_string.Length > 0)
            {
                showAllItems = Enums.ParseBoolean(showAllItems_string);
            }

            if (showDropDowns_string != null && showDropDowns_string.Length > 0)
            {
                showDropDowns = Enums.ParseBoolean(showDropDowns_string);
            }

            if (showPropertyAsCaption_string != null && showPropertyAsCaption_string.Length > 0)
            {
                showPropertyAsCaption = Enums.ParseBoolean(showPropertyAsCaption_string);
            }

            if (showPropertyInCell_string != null && showPropertyInCell_string.Length > 0)
            {
                showPropertyInCell = Enums.ParseBoolean(showPropertyInCell_string);
            }

            if (showPropertyToolTip_string != null && showPropertyToolTip_string.Length > 0)
            {
                showPropertyToolTip = Enums.ParseBoolean(showPropertyToolTip_string);
            }

            if (autoSortType_string != null && autoSortType_string.Length > 0)
            {
                autoSortType = Enums.ParseFieldSortType(autoSortType_string);
            }

            if (serversStandardDeviationPopulationSubtotal_string != null && serversStandardDeviationPopulationSubtotal_string.Length > 0)
            {
                serversStandardDeviationPopulationSubtotal = Enums.ParseBoolean(serversStandardDeviationPopulationSubtotal_string);
            }

            if (serversStandardDeviationSubtotal_string != null && serversStandardDeviationSubtotal_string.Length > 0)
            {
                serversStandardDeviationSubtotal = Enums.ParseBoolean(serversStandardDeviationSubtotal_string);
            }

            // Assigned directly, as with name. A null caption omits subtotalCaption from the
            // output, and an empty caption is written as an empty attribute.
            customSubtotalCaption = customSubtotalCaption_string;

            if (subtotalsAtTop_string != null && subtotalsAtTop_string.Length > 0)
            {
                subtotalsAtTop = Enums.ParseBoolean(subtotalsAtTop_string);
            }

            if (sumSubtotal_string != null && sumSubtotal_string.Length > 0)
            {
                sumSubtotal = Enums.ParseBoolean(sumSubtotal_string);
            }

            if (topAutoShow_string != null && topAutoShow_string.Length > 0)
            {
                topAutoShow = Enums.ParseBoolean(topAutoShow_string);
            }

            // Assigned directly. A null value omits uniqueMemberProperty from the output.
            uniqueProperty = uniqueProperty_string;

            if (variancePopulationSubtotal_string != null && variancePopulationSubtotal_string.Length > 0)
            {
                variancePopulationSubtotal = Enums.ParseBoolean(variancePopulationSubtotal_string);
            }

            if (varianceSubtotal_string != null && varianceSubtotal_string.Length > 0)
            {
                varianceSubtotal = Enums.ParseBoolean(varianceSubtotal_string);
            }

            // Walks the children of pivotField until its end tag, or stops at once if pivotField
            // was an empty element. Children other than items and autoSortScope are stepped over
            // by the Read at the bottom and are not kept.
            while (true)
            {
                if (helper.reader.IsStartElement() && helper.reader.LocalName == "items" && helper.reader.NamespaceURI == Util.MainNamespace)
                {
                    // Reads through the items element. The list is appended to, not replaced,
                    // which is only correct because Parse runs once, from the constructor, on a
                    // fresh empty list.
                    while (true)
                    {
                        if (helper.reader.IsStartElement())
                        {
                            if (helper.reader.LocalName == "item" && helper.reader.NamespaceURI == Util.MainNamespace)
                            {
                                // The PivotFieldItem constructor reads its own element. Items are
                                // kept in document order, and ToString writes them back in that
                                // same order.
                                PivotFieldItem item = new PivotFieldItem(helper);
                                items.Add(item);
                            }
                        }
                        // An empty items element breaks here on the first pass, so no item is read
                        // and the list stays empty.
                        if (helper.reader.LocalName == "items" && helper.reader.NamespaceURI == Util.MainNamespace)
                        {
                            if (helper.reader.NodeType == XmlNodeType.EndElement || helper.reader.IsEmptyElement)
                            {
                                break;
                            }
                        }
                        helper.reader.Read();
                    }
                }
                if (helper.reader.IsStartElement())
                {
                    if (helper.reader.LocalName == "autoSortScope" && helper.reader.NamespaceURI == Util.MainNamespace)
                    {
                        // If autoSortScope holds more than one pivotArea, each one overwrites the
                        // last, so only the final pivotArea is kept.
                        while (true)
                        {
                            if (helper.reader.IsStartElement())
                            {
                                if (helper.reader.LocalName == "pivotArea" && helper.reader.NamespaceURI == Util.MainNamespace)
                                {
                                    autoSortScope = new PivotArea(helper);
                                }
                            }
                            // An empty autoSortScope element ends the loop at once and leaves
                            // autoSortScope null. ToString then writes no autoSortScope element at
                            // all.
                            if (helper.reader.LocalName == "autoSortScope" && helper.reader.NamespaceURI == Util.MainNamespace)
                            {
                                if (helper.reader.NodeType == XmlNodeType.EndElement || helper.reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }
                            helper.reader.Read();
                        }
                    }
                }
                // This is the only way out of the outer loop, so the reader must start on the
                // pivotField start tag. Malformed input that never closes pivotField would run on
                // until the reader throws or reaches end of input.
                if (helper.reader.LocalName == "pivotField" && helper.reader.NamespaceURI == Util.MainNamespace && (helper.reader.NodeType == XmlNodeType.EndElement || helper.reader.IsEmptyElement == true))
                {
                    break;
                }
                helper.reader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy. Each item and the autoSortScope area are cloned, so later edits to
        /// the copy's lists or areas do not reach this instance. Strings are immutable, so sharing
        /// them is harmless.
        /// </summary>
        public PivotField Clone()
        {
            PivotField value = new PivotField();
            value.expandItems = expandItems;
            value.autoShow = autoShow;
            value.averageSubtotal = averageSubtotal;
            value.axis = axis;
            value.compact = compact;
            value.countASubtotal = countASubtotal;
            value.countSubtotal = countSubtotal;
            value.isDataField = isDataField;
            value.dataSourceSort = dataSourceSort;
            value.defaultAttributeDrillState = defaultAttributeDrillState;
            value.showDefaultSubtotal = showDefaultSubtotal;
            value.dragOff = dragOff;
            value.dragToColumn = dragToColumn;
            value.dragToData = dragToData;
            value.dragToPage = dragToPage;
            value.dragToRow = dragToRow;
            value.hiddenLevel = hiddenLevel;
            value.hideNewItems = hideNewItems;
            value.inclusiveManualFilter = inclusiveManualFilter;
            value.insertBlankRow = insertBlankRow;
            value.insertItemPageBreak = insertItemPageBreak;
            value.itemPageCount = itemPageCount;
            value.maxSubtotal = maxSubtotal;
            value.measureFilter = measureFilter;
            value.minSubtotal = minSubtotal;
            value.multipleItemSelectionAllowed = multipleItemSelectionAllowed;
            value.name = name;
            value.autoSort = autoSort;
            value.numberFormatID = numberFormatID;
            value.outlineItems = outlineItems;
            value.productSubtotal = productSubtotal;
            value.autoShowRankBy = autoShowRankBy;
            value.serverBasedPageField = serverBasedPageField;
            value.showAllItems = showAllItems;
            value.showDropDowns = showDropDowns;
            value.showPropertyAsCaption = showPropertyAsCaption;
            value.showPropertyInCell = showPropertyInCell;
            value.showPropertyToolTip = showPropertyToolTip;
            value.autoSortType = autoSortType;
            value.serversStandardDeviationPopulationSubtotal = serversStandardDeviationPopulationSubtotal;
            value.serversStandardDeviationSubtotal = serversStandardDeviationSubtotal;
            value.customSubtotalCaption = customSubtotalCaption;
            value.subtotalsAtTop = subtotalsAtTop;
            value.sumSubtotal = sumSubtotal;
            value.topAutoShow = topAutoShow;
            value.uniqueProperty = uniqueProperty;
            value.variancePopulationSubtotal = variancePopulationSubtotal;
            value.varianceSubtotal = varianceSubtotal;

            // A new list is filled rather than the reference copied. Adding an item to one field
            // therefore never shows up in the other.
            foreach (PivotFieldItem item in items)
            {
                value.items.Add(item.Clone());
            }

            // A null autoSortScope stays null in the copy. The copy's field already defaults to
            // null from the constructor.
            if (autoSortScope != null)
            {
                value.autoSortScope = autoSortScope.Clone();
            }

            return value;
        }

        /// <summary>
        /// Serializes the field as a pivotField element. Attributes come out in a fixed order and
        /// children in the order items, then autoSortScope. The element is always written with an
        /// explicit end tag, even when it has no children.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // String values go through Util.EncodeToXml before being placed inside double quotes.
            // Building attributes from raw strings here could break the quoting if a value held a
            // quote character.
            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeToXml(name) + "\"";
            }

            // None is the unset value and produces no axis attribute. Every other value is written
            // through Enums.ToString.
            if (axis != PivotTableAxis.None)
            {
                attributes += " axis=\"" + Enums.ToString(axis) + "\"";
            }

            if (isDataField)
            {
                attributes += " dataField=\"1\"";
            }

            if (customSubtotalCaption != null)
            {
                attributes += " subtotalCaption=\"" + Util.EncodeToXml(customSubtotalCaption) + "\"";
            }

            if (showDropDowns)
            {
                attributes += " showDropDowns=\"1\"";
            }

            if (hiddenLevel)
            {
                attributes += " hiddenLevel=\"1\"";
            }

            if (uniqueProperty != null)
            {
                attributes += " uniqueMemberProperty=\"" + Util.EncodeToXml(uniqueProperty) + "\"";
            }

            // compact, outline, subtotalTop and showAll are always written, as either 0 or 1. A
            // field read from XML that lacked these attributes still gets them on output, set to
            // 1, because Parse treats a missing attribute as true.
            if (compact)
            {
                attributes += " compact=\"1\"";
            }
            else
            {
                attributes += " compact=\"0\"";
            }

            // Most boolean attributes are written only when true, so false and absent look the
            // same on output. The exceptions are the four always-written attributes and
            // defaultSubtotal, which is written only when false.
            if (expandItems)
            {
                attributes += " expandItem=\"1\"";
            }

            // Uses -1 as the unset value. For example, numberFormatID 0 writes numFmtId="0", while
            // -1 writes nothing.
            if (numberFormatID > -1)
            {
                attributes += " numFmtId=\"" + numberFormatID.ToString() + "\"";
            }

            if (outlineItems)
            {
                attributes += " outline=\"1\"";
            }
            else
            {
                attributes += " outline=\"0\"";
            }

            if (subtotalsAtTop)
            {
                attributes += " subtotalTop=\"1\"";
            }
            else
            {
                attributes += " subtotalTop=\"0\"";
            }

            if (dragToRow)
            {
                attributes += " dragToRow=\"1\"";
            }

            if (dragToColumn)
            {
                attributes += " dragToColumn=\"1\"";
            }

            if (multipleItemSelectionAllowed)
            {
                attributes += " multipleItemSelectionAllowed=\"1\"";
            }

            if (dragToPage)
            {
                attributes += " dragToPage=\"1\"";
            }

            if (dragToData)
            {
                attributes += " dragToData=\"1\"";
            }

            if (dragOff)
            {
                attributes += " dragOff=\"1\"";
            }

            if (showAllItems)
            {
                attributes += " showAll=\"1\"";
            }
            else
            {
                attributes += " showAll=\"0\"";
            }

            if (insertBlankRow)
            {
                attributes += " insertBlankRow=\"1\"";
            }

            if (serverBasedPageField)
            {
                attributes += " serverField=\"1\"";
            }

            if (insertItemPageBreak)
            {
                attributes += " insertPageBreak=\"1\"";
            }

            if (autoShow)
            {
                attributes += " autoShow=\"1\"";
            }

            if (topAutoShow)
            {
                attributes += " topAutoShow=\"1\"";
            }

            if (hideNewItems)
            {
                attributes += " hideNewItems=\"1\"";
            }

            if (measureFilter)
            {
                attributes += " measureFilter=\"1\"";
            }

            if (inclusiveManualFilter)
            {
                attributes += " inclusiveManualFilter=\"1\"";
            }

            // For example, itemPageCount 5 writes pageItems="5". Both -1 and any other negative
            // value write nothing.
            if (itemPageCount > -1)
            {
                attributes += " pageItems=\"" + itemPageCount.ToString() + "\"";
            }

            // None is the unset value and produces no defaultSort attribute.
            if (autoSortType != FieldSortType.None)
            {
                attributes += " defaultSort=\"" + Enums.ToString(autoSortType) + "\"";
            }

            if (dataSourceSort)
            {
                attributes += " dataSourceSort=\"1\"";
            }

            if (autoSort)
            {
                attributes += " autoSort=\"1\"";
            }

            // For example, autoShowRankBy 0 writes autoShowRankBy="0", because 0 is a valid index
            // here. -1 writes nothing.
            if (autoShowRankBy > -1)
            {
                attributes += " autoShowRankBy=\"" + autoShowRankBy.ToString() + "\"";
            }

            // Written only when false, which matches the default of true that Parse assumes when
            // the attribute is absent.
            if (showDefaultSubtotal == false)
            {
                attributes += " defaultSubtotal=\"0\"";
            }

            if (sumSubtotal)
            {
                attributes += " sumSubtotal=\"1\"";
            }

            if (countASubtotal)
            {
                attributes += " countASubtotal=\"1\"";
            }

            if (averageSubtotal)
            {
                attributes += " avgSubtotal=\"1\"";
            }

            if (maxSubtotal)
            {
                attributes += " maxSubtotal=\"1\"";
            }

            if (minSubtotal)
            {
                attributes += " minSubtotal=\"1\"";
            }

            if (productSubtotal)
            {
                attributes += " productSubtotal=\"1\"";
            }

            if (countSubtotal)
            {
                attributes += " countSubtotal=\"1\"";
            }

            // StandardDeviationSubtotal and StandardDeviationPopulationSubtotal store into these
            // servers-prefixed fields. They are written under the servers-prefixed attribute names
            // that Parse reads.
            if (serversStandardDeviationSubtotal)
            {
                attributes += " serversStandardDeviationSubtotal=\"1\"";
            }

            if (serversStandardDeviationPopulationSubtotal)
            {
                attributes += " serversStandardDeviationPopulationSubtotal=\"1\"";
            }

            if (varianceSubtotal)
            {
                attributes += " varianceSubtotal=\"1\"";
            }

            if (variancePopulationSubtotal)
            {
                attributes += " variancePopulationSubtotal=\"1\"";
            }

            if (showPropertyInCell)
            {
                attributes += " showPropCell=\"1\"";
            }

            if (showPropertyToolTip)
            {
                attributes += " showPropTip=\"1\"";
            }

            if (showPropertyAsCaption)
            {
                attributes += " showPropAsCaption=\"1\"";
            }

            if (defaultAttributeDrillState)
            {
                attributes += " defaultAttributeDrillState=\"1\"";
            }

            string items_string = "";

            // An empty list writes no items element at all. The count attribute is taken from the
            // list size at the moment of writing, so it always matches the number of item elements
            // that follow.
            if (items.Count > 0)
            {
                items_string = "<items count=\"" + items.Count + "\">";

                for (int i = 0; i < items.Count; i++)
                {
                    items_string += items[i].ToString();
                }

                items_string += "</items>";
            }

            string autoSortScope_string = "";

            // The scope is wrapped in an autoSortScope element. PivotArea.ToString supplies the
            // inner pivotArea markup that Parse expects to find inside it.
            if (autoSortScope != null)
            {
                autoSortScope_string = "<autoSortScope>";
                autoSortScope_string += autoSortScope.ToString();
                autoSortScope_string += "</autoSortScope>";
            }

            return "<pivotField" + attributes + ">" + items_string + autoSortScope_string + "</pivotField>";
        }

        /// <summary>
        /// Gets the item list
        /// </summary>
        public IList<PivotFieldItem> Items
        {
            // Returns the live list, not a copy. Adding, removing or reordering items through it
            // changes what ToString writes and what Clone copies.
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Gets or sets a summary of automatic sorting on the field.
        /// </summary>
        public PivotArea AutoSortScope
        {
            get
            {
                return autoSortScope;
            }
            // Setting null removes autoSortScope from the output. The assigned instance is stored
            // as is, not cloned, so later changes to it are visible here.
            set
            {
                autoSortScope = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to expand the list item.
        /// </summary>
        public bool ExpandItems
        {
            get
            {
                return expandItems;
            }
            set
            {
                expandItems = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating to show all items in the list.
        /// </summary>
        public bool AutoShow
        {
            get
            {
                return autoShow;
            }
            set
            {
                autoShow = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for averaging.
        /// </summary>
        public bool AverageSubtotal
        {
            get
            {
                return averageSubtotal;
            }
            set
            {
                averageSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets the axis on which to display the field.
        /// </summary>
        public PivotTableAxis Axis
        {
            get
            {
                return axis;
            }
            set
            {
                axis = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use indentation.
        /// </summary>
        public bool Compact
        {
            get
            {
                return compact;
            }
            set
            {
                compact = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for counting values.
        /// </summary>
        public bool CountASubtotal
        {
            get
            {
                return countASubtotal;
            }
            set
            {
                countASubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for the number of values.
        /// </summary>
        public bool CountSubtotal
        {
            get
            {
                return countSubtotal;
            }
            set
            {
                countSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this field is a data field.
        /// </summary>
        public bool IsDataField
        {
            get
            {
                return isDataField;
            }
            set
            {
                isDataField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default sort order from the data source.
        /// </summary>
        public bool DataSourceSort
        {
            get
            {
                return dataSourceSort;
            }
            set
            {
                dataSourceSort = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default drill condition.
        /// </summary>
        public bool DefaultAttributeDrillState
        {
            get
            {
                return defaultAttributeDrillState;
            }
            set
            {
                defaultAttributeDrillState = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display the default subtotal.
        /// </summary>
        public bool ShowDefaultSubtotal
        {
            get
            {
                return showDefaultSubtotal;
            }
            // Defaults to true. Only the false value is serialized, as defaultSubtotal="0".
            set
            {
                showDefaultSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to disable dragging for this field.
        /// </summary>
        public bool DragOff
        {
            get
            {
                return dragOff;
            }
            set
            {
                dragOff = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dragging of this field to is visible column area.
        /// </summary>
        public bool DragToColumn
        {
            get
            {
                return dragToColumn;
            }
            set
            {
                dragToColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dragging of this field to is visible data area.
        /// </summary>
        public bool DragToData
        {
            get
            {
                return dragToData;
            }
            set
            {
                dragToData = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dragging of this field to is visible page area.
        /// </summary>
        public bool DragToPage
        {
            get
            {
                return dragToPage;
            }
            set
            {
                dragToPage = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether dragging of this field to is visible row area.
        /// </summary>
        public bool DragToRow
        {
            get
            {
                return dragToRow;
            }
            set
            {
                dragToRow = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this field is at a hidden level in the OLAP hierarchy
        /// </summary>
        public bool HiddenLevel
        {
            get
            {
                return hiddenLevel;
            }
            set
            {
                hiddenLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to hide new items in the PivotField.
        /// </summary>
        public bool HideNewItems
        {
            get
            {
                return hideNewItems;
            }
            set
            {
                hideNewItems = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to filter with strict or inclusive selection.
        /// </summary>
        public bool InclusiveManualFilter
        {
            get
            {
                return inclusiveManualFilter;
            }
            set
            {
                inclusiveManualFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to insert a blank row after each item in this field
        /// </summary>
        public bool InsertBlankRow
        {
            get
            {
                return insertBlankRow;
            }
            set
            {
                insertBlankRow = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to insert a page break after each item in this field.
        /// </summary>
        public bool InsertItemPageBreak
        {
            get
            {
                return insertItemPageBreak;
            }
            set
            {
                insertItemPageBreak = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of page field items to display per page for this field.
        /// </summary>
        public int ItemPageCount
        {
            get
            {
                return itemPageCount;
            }
            // No range check. Values below 0 are accepted but are not serialized, so -1 is the
            // only value meant to mean unset.
            set
            {
                itemPageCount = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for a maximum.
        /// </summary>
        public bool MaxSubtotal
        {
            get
            {
                return maxSubtotal;
            }
            set
            {
                maxSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display a measure filter for this field.
        /// </summary>
        public bool MeasureFilter
        {
            get
            {
                return measureFilter;
            }
            set
            {
                measureFilter = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for a minimum.
        /// </summary>
        public bool MinSubtotal
        {
            get
            {
                return minSubtotal;
            }
            set
            {
                minSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PivotField supports multiple manual filter selections.
        /// </summary>
        public bool MultipleItemSelectionAllowed
        {
            get
            {
                return multipleItemSelectionAllowed;
            }
            set
            {
                multipleItemSelectionAllowed = value;
            }
        }

        /// <summary>
        /// Gets or sets the Pivot field name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            // Null omits the name attribute, while an empty string is still written, as name="".
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Pivot table view is sorted automatically.
        /// </summary>
        public bool AutoSort
        {
            get
            {
                return autoSort;
            }
            set
            {
                autoSort = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating number format associated with this PivotField
        /// </summary>
        public int NumberFormatID
        {
            get
            {
                return numberFormatID;
            }
            // No range check. Any negative value is treated as unset on output.
            set
            {
                numberFormatID = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to hide detail rows for the field items.
        /// </summary>
        public bool OutlineItems
        {
            get
            {
                return outlineItems;
            }
            set
            {
                outlineItems = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for multiple value multiplication.
        /// </summary>
        public bool ProductSubtotal
        {
            get
            {
                return productSubtotal;
            }
            set
            {
                productSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating to Auto show top or bottom count of values stored in MDX field on a data cube with the specified rank.
        /// </summary>
        public int AutoShowRankBy
        {
            get
            {
                return autoShowRankBy;
            }
            // No range check. Negative values are omitted from the output.
            set
            {
                autoShowRankBy = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the client displays this field in the PivotTable view as a multi - select list filter.
        /// </summary>
        public bool IsServerBasedPageField
        {
            get
            {
                return serverBasedPageField;
            }
            set
            {
                serverBasedPageField = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show all items in the field instead of just the items that have values.
        /// </summary>
        public bool ShowAllItems
        {
            get
            {
                return showAllItems;
            }
            set
            {
                showAllItems = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display drop-down buttons in this PivotField
        /// </summary>
        public bool ShowDropDowns
        {
            get
            {
                return showDropDowns;
            }
            set
            {
                showDropDowns = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating wether to show the property in a caption instead of a row label.
        /// </summary>
        public bool ShowPropertyAsCaption
        {
            get
            {
                return showPropertyAsCaption;
            }
            set
            {
                showPropertyAsCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the property in a cell after the item.
        /// </summary>
        public bool ShowPropertyInCell
        {
            get
            {
                return showPropertyInCell;
            }
            set
            {
                showPropertyInCell = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the property as a tooltip instead of an additional item.
        /// </summary>
        public bool ShowPropertyToolTip
        {
            get
            {
                return showPropertyToolTip;
            }
            set
            {
                showPropertyToolTip = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether and how to sort this PivotField
        /// </summary>
        public FieldSortType AutoSortType
        {
            get
            {
                return autoSortType;
            }
            set
            {
                autoSortType = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for population standard deviation.
        /// </summary>
        public bool StandardDeviationPopulationSubtotal
        {
            get
            {
                return serversStandardDeviationPopulationSubtotal;
            }
            // Backed by the serversStandardDeviationPopulationSubtotal field, which is read from
            // and written to the serversStandardDeviationPopulationSubtotal attribute.
            set
            {
                serversStandardDeviationPopulationSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for the sample standard deviation.
        /// </summary>
        public bool StandardDeviationSubtotal
        {
            get
            {
                return serversStandardDeviationSubtotal;
            }
            // Backed by the serversStandardDeviationSubtotal field, which is read from and written
            // to the serversStandardDeviationSubtotal attribute.
            set
            {
                serversStandardDeviationSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets the custom caption of the subtotals.
        /// </summary>
        public string CustomSubtotalCaption
        {
            get
            {
                return customSubtotalCaption;
            }
            set
            {
                customSubtotalCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display subtotals at the top of the group.
        /// </summary>
        public bool SubtotalsAtTop
        {
            get
            {
                return subtotalsAtTop;
            }
            set
            {
                subtotalsAtTop = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for a summation.
        /// </summary>
        public bool SumSubtotal
        {
            get
            {
                return sumSubtotal;
            }
            set
            {
                sumSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default Auto show behavior.
        /// </summary>
        public bool TopAutoShow
        {
            get
            {
                return topAutoShow;
            }
            set
            {
                topAutoShow = value;
            }
        }

        /// <summary>
        /// Gets or sets the unique property for this PivotField.
        /// </summary>
        public string UniqueProperty
        {
            get
            {
                return uniqueProperty;
            }
            set
            {
                uniqueProperty = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for population variance.
        /// </summary>
        public bool VariancePopulationSubtotal
        {
            get
            {
                return variancePopulationSubtotal;
            }
            set
            {
                variancePopulationSubtotal = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use the default subtotal for a sample variance.
        /// </summary>
        public bool VarianceSubtotal
        {
            get
            {
                return varianceSubtotal;
            }
            set
            {
                varianceSubtotal = value;
            }
        }
    }
}
