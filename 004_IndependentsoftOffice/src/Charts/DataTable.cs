/*
 * Models the data-table settings of a chart as a c:dTable element in the DrawingML chart
 * namespace. The internal constructor reads four border and key flags, shape and text properties
 * and an extension list from a shared InternalXmlReader. ToString writes them back in a fixed
 * order, and Clone copies the flags and clones the owned objects. The flags are nullable so that
 * only those read or set are written, while the public properties report unset as false.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class DataTable
    {
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// Each flag is null until its element is read or its property is set, and ToString writes
        /// only non-null flags.
        /// </summary>
        private bool? showHorizontalBorder;
        private bool? showLegendKeys;
        private bool? showOutlineBorder;
        private bool? showVerticalBorder;
        /// <summary>
        /// Both property objects start as default instances and have no setter, so they are never
        /// null and are used by Clone and ToString without a check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TextProperties textProperties = new TextProperties();

        public DataTable()
        {

        }

        /// <summary>
        /// Reads from the current node and leaves the reader on the dTable end tag, or on the
        /// dTable element itself when it is self-closing.
        /// </summary>
        internal DataTable(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "dTable";

            // Child elements are matched by local name and chart namespace in any order; a later
            // duplicate element overwrites the value set by an earlier one.
            while (true)
            {
                if (reader.XmlReader.LocalName == "showHorzBorder" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // An absent or empty val means true, so <c:showHorzBorder/> sets the flag; the
                    // other three flags follow the same rule.
                    if (val != null && val.Length > 0)
                    {
                        showHorizontalBorder = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showHorizontalBorder = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showKeys" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showLegendKeys = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showLegendKeys = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showOutline" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showOutlineBorder = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showOutlineBorder = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "showVertBorder" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showVerticalBorder = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        showVerticalBorder = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    // A parsed spPr or txPr replaces the default instance.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // The loop ends only at the dTable end tag in the chart namespace or at a
                // self-closing dTable. The nested property objects get the same reader, so
                // scanning continues from where they stop.
                if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == Namespace.DrawingMLChart) && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the flags by value and clones each owned object; a null extension list stays null
        /// in the copy.
        /// </summary>
        public DataTable Clone()
        {
            DataTable clone = new DataTable();
            clone.showHorizontalBorder = showHorizontalBorder;
            clone.showLegendKeys = showLegendKeys;
            clone.showOutlineBorder = showOutlineBorder;
            clone.showVerticalBorder = showVerticalBorder;
            clone.shapeProperties = shapeProperties.Clone();
            clone.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Writes the flags in the order horizontal, vertical, outline, keys, which differs from
        /// the order Parse checks them; only this method fixes the output order.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:dTable>";

            if (showHorizontalBorder != null)
            {
                // Example: after ShowHorizontalBorder = false the output holds <c:showHorzBorder
                // val="0" />, while a flag never read or set is omitted entirely.
                xml += (showHorizontalBorder.Value) ? "<c:showHorzBorder val=\"1\" />" : "<c:showHorzBorder val=\"0\" />";
            }

            if (showVerticalBorder != null)
            {
                xml += (showVerticalBorder.Value) ? "<c:showVertBorder val=\"1\" />" : "<c:showVertBorder val=\"0\" />";
            }

            if (showOutlineBorder != null)
            {
                xml += (showOutlineBorder.Value) ? "<c:showOutline val=\"1\" />" : "<c:showOutline val=\"0\" />";
            }

            if (showLegendKeys != null)
            {
                xml += (showLegendKeys.Value) ? "<c:showKeys val=\"1\" />" : "<c:showKeys val=\"0\" />";
            }

            string shapeProperties = this.shapeProperties.ToString();

            // Property markup is appended only when IsEmpty finds content, so untouched defaults
            // add nothing.
            if (!Charts.ChartShapeProperties.IsEmpty(shapeProperties))
            {
                xml += shapeProperties;
            }

            string textProperties = this.textProperties.ToString();

            if (!Charts.TextProperties.IsEmpty(textProperties))
            {
                xml += textProperties;
            }

            // The extension list is written last, only when present.
            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:dTable>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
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
        /// Unset reads as false, so the getter alone cannot tell whether the element will be
        /// written; any assignment makes it written.
        /// </summary>
        public bool ShowHorizontalBorder
        {
            get
            {
                if (showHorizontalBorder != null)
                {
                    return showHorizontalBorder.Value;
                }

                return false;
            }
            set
            {
                showHorizontalBorder = value;
            }
        }

        /// <summary>
        /// Backs the showKeys element.
        /// </summary>
        public bool ShowLegendKeys
        {
            get
            {
                if (showLegendKeys != null)
                {
                    return showLegendKeys.Value;
                }

                return false;
            }
            set
            {
                showLegendKeys = value;
            }
        }

        public bool ShowOutlineBorder
        {
            get
            {
                if (showOutlineBorder != null)
                {
                    return showOutlineBorder.Value;
                }

                return false;
            }
            set
            {
                showOutlineBorder = value;
            }
        }

        public bool ShowVerticalBorder
        {
            get
            {
                if (showVerticalBorder != null)
                {
                    return showVerticalBorder.Value;
                }

                return false;
            }
            set
            {
                showVerticalBorder = value;
            }
        }

        /// <summary>
        /// Live object with no setter; change it in place to affect ToString and Clone.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Same live-object rule as ChartShapeProperties; the instance is never null.
        /// </summary>
        public TextProperties TextProperties
        {
            get
            {
                return textProperties;
            }
        }
    }
}
