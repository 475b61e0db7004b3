/*
 * Holds one filter column: its column id, button visibility and one or more kinds of filter
 * criteria. Parse reads the column attributes, then walks child nodes until the filterColumn end
 * tag. It builds color, dynamic, icon and top-N filters inline from their attributes, and hands
 * customFilters and filters elements to their own reader-based constructors. ToString writes the
 * set children in a fixed order inside explicit filterColumn tags, and Clone copies each child
 * through its own Clone. Unset values (-1, false, null) are left off the output.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class FilterColumn
    {
        /// <summary>
        /// -1 marks no column id; ToString writes colId only for 0 or more.
        /// </summary>
        private int columnID = -1;
        private bool hideButton = false;
        /// <summary>
        /// Null when absent, so ShowButton can default to true while ToString still leaves the
        /// attribute out.
        /// </summary>
        private bool? showButton;
        /// <summary>
        /// Each child is null until its element is read or the property is set; a repeated child
        /// element replaces the earlier one.
        /// </summary>
        private ColorFilter colorFilter;
        private CustomFilters customFilters;
        private DynamicFilter dynamicFilter;
        private FilterCriteria filterCriteria;
        private IconFilter iconFilter;
        private Top top;

        public FilterColumn()
        {

        }

        internal FilterColumn(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "filterColumn";

            string columnIDString = reader.XmlReader.GetAttribute("colId");
            string hiddenButtonString = reader.XmlReader.GetAttribute("hiddenButton");
            string showButtonString = reader.XmlReader.GetAttribute("showButton");

            // int.Parse throws FormatException on non-numeric text such as "A".
            if (columnIDString != null && columnIDString.Length > 0)
            {
                columnID = int.Parse(columnIDString);
            }

            if (hiddenButtonString != null && hiddenButtonString.Length > 0)
            {
                hideButton = SpreadsheetEnumUtil.ParseBoolean(hiddenButtonString);
            }

            if (showButtonString != null && showButtonString.Length > 0)
            {
                showButton = SpreadsheetEnumUtil.ParseBoolean(showButtonString);
            }

            // Each pass checks the current node for a known child start tag, then checks for this
            // element's end, then advances one node. A self-closing filterColumn matches the end
            // test on the first pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "colorFilter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Read directly from attributes; cellColor and dxfId are applied only when
                    // non-empty, so missing ones keep ColorFilter's defaults.
                    string cellColorString = reader.XmlReader.GetAttribute("cellColor");
                    string dxfIDString = reader.XmlReader.GetAttribute("dxfId");

                    colorFilter = new ColorFilter();

                    if (cellColorString != null && cellColorString.Length > 0)
                    {
                        colorFilter.CellColor = SpreadsheetEnumUtil.ParseBoolean(cellColorString);
                    }

                    if (dxfIDString != null && dxfIDString.Length > 0)
                    {
                        colorFilter.FormatID = int.Parse(dxfIDString);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customFilters" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // Unlike the attribute-only children, these two are parsed by constructors
                    // that take the reader, and those constructors decide where the reader is
                    // left.
                    customFilters = new CustomFilters(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dynamicFilter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string typeString = reader.XmlReader.GetAttribute("type");
                    string valString = reader.XmlReader.GetAttribute("val");
                    string maxValString = reader.XmlReader.GetAttribute("maxVal");

                    dynamicFilter = new DynamicFilter();

                    if (typeString != null && typeString.Length > 0)
                    {
                        dynamicFilter.Type = SpreadsheetEnumUtil.ParseDynamicFilterType(typeString);
                    }

                    if (valString != null && valString.Length > 0)
                    {
                        // Numbers use the invariant culture, so "0.5" parses as one half whatever
                        // the current culture is.
                        dynamicFilter.Value = double.Parse(valString, CultureInfo.InvariantCulture);
                    }

                    if (maxValString != null && maxValString.Length > 0)
                    {
                        dynamicFilter.MaxValue = double.Parse(maxValString, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "filters" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    filterCriteria = new FilterCriteria(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "iconFilter" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string iconSetString = reader.XmlReader.GetAttribute("iconSet");
                    string iconIDString = reader.XmlReader.GetAttribute("iconId");

                    iconFilter = new IconFilter();

                    if (iconSetString != null && iconSetString.Length > 0)
                    {
                        iconFilter.IconSetType = SpreadsheetEnumUtil.ParseIconSetType(iconSetString);
                    }

                    if (iconIDString != null && iconIDString.Length > 0)
                    {
                        iconFilter.IconID = int.Parse(iconIDString);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "top10" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // The top10 element fills the Top field; filterVal, val, percent and top are
                    // each applied only when non-empty.
                    string filterValString = reader.XmlReader.GetAttribute("filterVal");
                    string valString = reader.XmlReader.GetAttribute("val");
                    string percentString = reader.XmlReader.GetAttribute("percent");
                    string topString = reader.XmlReader.GetAttribute("top");

                    top = new Top();

                    if (filterValString != null && filterValString.Length > 0)
                    {
                        top.FilterValue = double.Parse(filterValString, CultureInfo.InvariantCulture);
                    }

                    if (valString != null && valString.Length > 0)
                    {
                        top.Value = double.Parse(valString, CultureInfo.InvariantCulture);
                    }

                    if (percentString != null && percentString.Length > 0)
                    {
                        top.FilterByPercent = SpreadsheetEnumUtil.ParseBoolean(percentString);
                    }

                    if (topString != null && topString.Length > 0)
                    {
                        top.IsTopOrder = SpreadsheetEnumUtil.ParseBoolean(topString);
                    }
                }

                // Tested after every branch, including right after a nested constructor returns,
                // on whatever node the reader then sits.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each child present is cloned, so edits to the copy's filters don't reach this
        /// one.
        /// </summary>
        public FilterColumn Clone()
        {
            FilterColumn copy = new FilterColumn();

            copy.columnID = columnID;
            copy.hideButton = hideButton;
            copy.showButton = showButton;

            if (colorFilter != null)
            {
                copy.colorFilter = colorFilter.Clone();
            }

            if (customFilters != null)
            {
                copy.customFilters = customFilters.Clone();
            }

            if (dynamicFilter != null)
            {
                copy.dynamicFilter = dynamicFilter.Clone();
            }

            if (filterCriteria != null)
            {
                copy.filterCriteria = filterCriteria.Clone();
            }

            if (iconFilter != null)
            {
                copy.iconFilter = iconFilter.Clone();
            }

            if (top != null)
            {
                copy.top = top.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Always writes an open and a close tag. Example: column 2 with a top10 child gives
        /// &lt;filterColumn colId="2"&gt;, then the Top XML, then &lt;/filterColumn&gt;. hideButton
        /// is written only when true, showButton whenever set.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (columnID > -1)
            {
                attributes += " colId=\"" + columnID.ToString() + "\"";
            }

            if (hideButton == true)
            {
                attributes += " hiddenButton=\"1\"";
            }

            if (showButton != null)
            {
                attributes += " showButton=\"" + (showButton.Value ? "1" : "0") + "\"";
            }

            // Children go out in the order color, custom, dynamic, filters, icon, top, whatever
            // order they were read in, and every set child is written.
            string xml = "<filterColumn" + attributes + ">";

            if (colorFilter != null)
            {
                xml += colorFilter.ToString();
            }

            if (customFilters != null)
            {
                xml += customFilters.ToString();
            }

            if (dynamicFilter != null)
            {
                xml += dynamicFilter.ToString();
            }

            if (filterCriteria != null)
            {
                xml += filterCriteria.ToString();
            }

            if (iconFilter != null)
            {
                xml += iconFilter.ToString();
            }

            if (top != null)
            {
                xml += top.ToString();
            }

            xml += "</filterColumn>";
            return xml;
        }

        public int ColumnID
        {
            get
            {
                return columnID;
            }
            set
            {
                columnID = value;
            }
        }

        public bool HideButton
        {
            get
            {
                return hideButton;
            }
            set
            {
                hideButton = value;
            }
        }

        /// <summary>
        /// Unset reads as true; setting it, even to true, makes ToString write showButton.
        /// </summary>
        public bool ShowButton
        {
            get
            {
                return showButton == null ? true : showButton.Value;
            }
            set
            {
                showButton = value;
            }
        }

        public ColorFilter ColorFilter
        {
            get
            {
                return colorFilter;
            }
            set
            {
                colorFilter = value;
            }
        }

        public CustomFilters CustomFilters
        {
            get
            {
                return customFilters;
            }
            set
            {
                customFilters = value;
            }
        }

        public DynamicFilter DynamicFilter
        {
            get
            {
                return dynamicFilter;
            }
            set
            {
                dynamicFilter = value;
            }
        }

        public FilterCriteria FilterCriteria
        {
            get
            {
                return filterCriteria;
            }
            set
            {
                filterCriteria = value;
            }
        }

        public IconFilter IconFilter
        {
            get
            {
                return iconFilter;
            }
            set
            {
                iconFilter = value;
            }
        }

        public Top Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }
    }
}
