/*
 * Reads a c:bar3DChart element from chart XML into fields, writes it back as markup, and makes
 * deep copies. The internal constructor passes the shared reader to Parse. Parse walks the nodes
 * up to the closing bar3DChart tag. It fills scalar fields from val attributes and hands nested
 * series, data labels and extension lists to their own constructors. Each field starts at a
 * sentinel (-1, None or null) that means absent. ToString, Clone and the properties all keep this
 * convention, so an unset value is left out of the output rather than written as a default.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class Bar3DChart : Chart
    {
        private DataLabels dataLabels;
        /// <summary>
        /// Null means no varyColors element was read or set, and ToString then writes none. The
        /// public getter reports null as false.
        /// </summary>
        private bool? varyColors;
        private ExtensionList extensionList;
        /// <summary>
        /// Axis id slots that Parse fills in document order. The value -1 marks an empty slot, so
        /// ToString writes an axId only for a slot that is not -1. A parsed id of -1 leaves its
        /// slot open for the next id.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        private long thirdAxisID = -1;

        /// <summary>
        /// None and -1 in the fields below mean the value was not read or set. ToString tests for
        /// these sentinels before writing each element, except barDir, which is written even when
        /// None.
        /// </summary>
        private BarDirection direction = BarDirection.None;
        private int gapDepth = -1;
        private int gapWidth = -1;
        private BarGrouping grouping = BarGrouping.None;
        private IList<BarChartSerie> series = new List<BarChartSerie>();
        private ShapeType shapeType = ShapeType.None;

        public Bar3DChart()
        {

        }

        internal Bar3DChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the bar3DChart start element. Each pass matches the current node
        /// against the known child names in the chart namespace, then tests for the chart's end,
        /// then reads one node. A start element with any other name is passed over node by node. A
        /// val that is not a number makes int.Parse or Int64.Parse throw, and the exception leaves
        /// Parse.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "bar3DChart";

            while (true)
            {
                // Up to three axId values are kept, in the order they appear, and a fourth or
                // later id finds no empty slot and is dropped. An axId whose val is missing or
                // empty is skipped without using a slot.
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string xAxisIDStringValue = reader.XmlReader.GetAttribute("val");

                    if (xAxisIDStringValue != null && xAxisIDStringValue.Length > 0)
                    {
                        if (firstAxisID == -1)
                        {
                            // The id is parsed as a 64-bit long, matching the field, so ids
                            // above the 32-bit int range are kept.
                            firstAxisID = Int64.Parse(xAxisIDStringValue);
                        }
                        else if (secondAxisID == -1)
                        {
                            secondAxisID = Int64.Parse(xAxisIDStringValue);
                        }
                        else if (thirdAxisID == -1)
                        {
                            thirdAxisID = Int64.Parse(xAxisIDStringValue);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "barDir" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string directionStringValue = reader.XmlReader.GetAttribute("val");

                    if (directionStringValue != null && directionStringValue.Length > 0)
                    {
                        direction = ChartsEnumUtil.ParseBarDirection(directionStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "gapDepth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string gapDepthStringValue = reader.XmlReader.GetAttribute("val");

                    if (gapDepthStringValue != null && gapDepthStringValue.Length > 0)
                    {
                        gapDepth = int.Parse(gapDepthStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "gapWidth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string gapWidthStringValue = reader.XmlReader.GetAttribute("val");

                    if (gapWidthStringValue != null && gapWidthStringValue.Length > 0)
                    {
                        gapWidth = int.Parse(gapWidthStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "grouping" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string groupingStringValue = reader.XmlReader.GetAttribute("val");

                    if (groupingStringValue != null && groupingStringValue.Length > 0)
                    {
                        grouping = ChartsEnumUtil.ParseBarGrouping(groupingStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Every ser element adds one series, so the list keeps document order, and
                    // ToString writes the series back in that order.
                    BarChartSerie serie = new BarChartSerie(reader);
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string shapeStringValue = reader.XmlReader.GetAttribute("val");

                    if (shapeStringValue != null && shapeStringValue.Length > 0)
                    {
                        shapeType = ChartsEnumUtil.ParseShapeType(shapeStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string varyColorsStringValue = reader.XmlReader.GetAttribute("val");
                    // A varyColors element with a missing or empty val counts as true, so an empty
                    // <c:varyColors /> sets the flag. A chart with no such element leaves the
                    // field null.
                    varyColors = varyColorsStringValue != null && varyColorsStringValue.Length > 0 ? ChartsEnumUtil.ParseBoolean(varyColorsStringValue) : true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The loop stops on the closing bar3DChart tag. It also stops at once when the
                // chart element itself is empty, as in <c:bar3DChart />.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                // Reading only after the end test leaves the reader on the closing tag when Parse
                // returns.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value fields are copied directly. Data labels, every series and the extension list are
        /// copied through their own Clone, so adding to or removing from the copy's series list
        /// leaves this chart's list as it was.
        /// </summary>
        public Bar3DChart Clone()
        {
            Bar3DChart clone = new Bar3DChart();

            clone.firstAxisID = firstAxisID;
            clone.secondAxisID = secondAxisID;
            clone.thirdAxisID = thirdAxisID;

            clone.direction = direction;

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            clone.gapDepth = gapDepth;
            clone.gapWidth = gapWidth;
            clone.grouping = grouping;

            foreach (BarChartSerie serie in series)
            {
                clone.series.Add(serie.Clone());
            }

            clone.shapeType = shapeType;
            clone.varyColors = varyColors;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code that holds only a Chart get a copy of the concrete chart through the base
        /// type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the markup by appending children in a fixed order: barDir, grouping, varyColors,
        /// series, dLbls, gapWidth, gapDepth, shape, the axIds, then extLst. Moving an append
        /// changes the child order in the output. No xmlns declaration is written, so the c prefix
        /// must be bound by the markup this string is placed into.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:bar3DChart>";

            if (direction != BarDirection.None)
            {
                xml += "<c:barDir val=\"" + ChartsEnumUtil.ParseBarDirection(direction) + "\" />";
            }
            else
            {
                // With no direction set, an empty barDir element is still written, so every output
                // contains barDir.
                xml += "<c:barDir />";
            }

            if (grouping != BarGrouping.None)
            {
                xml += "<c:grouping val=\"" + ChartsEnumUtil.ParseBarGrouping(grouping) + "\" />";
            }

            // Only a varyColors value that was parsed or set is written, true as val 1 and false
            // as val 0.
            if (varyColors != null)
            {
                xml += (bool)varyColors ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
            }

            for (int i = 0; i < series.Count; i++)
            {
                xml += series[i].ToString();
            }

            if (dataLabels != null)
            {
                xml += dataLabels.ToString();
            }

            // Zero is written, while the -1 default or any other negative value is left out. For
            // example, gapWidth 150 gives <c:gapWidth val="150" />.
            if (gapWidth > -1)
            {
                xml += "<c:gapWidth val=\"" + gapWidth.ToString() + "\" />";
            }

            if (gapDepth > -1)
            {
                xml += "<c:gapDepth val=\"" + gapDepth.ToString() + "\" />";
            }

            if (shapeType != ShapeType.None)
            {
                xml += "<c:shape val=\"" + ChartsEnumUtil.ParseShapeType(shapeType) + "\" />";
            }

            // Each of the three axis slots is written only when it holds an id, so a chart parsed
            // with two axIds writes back exactly two.
            if (firstAxisID != -1)
            {
                xml += "<c:axId val=\"" + firstAxisID.ToString() + "\" />";
            }

            if (secondAxisID != -1)
            {
                xml += "<c:axId val=\"" + secondAxisID.ToString() + "\" />";
            }

            if (thirdAxisID != -1)
            {
                xml += "<c:axId val=\"" + thirdAxisID.ToString() + "\" />";
            }

            if (extensionList != null)
            {
                // The extension list is given the element name it writes itself under.
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:bar3DChart>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public long FirstAxisID
        {
            get { return firstAxisID; }
            set { firstAxisID = value; }
        }

        public long SecondAxisID
        {
            get { return secondAxisID; }
            set { secondAxisID = value; }
        }

        public long ThirdAxisID
        {
            get { return thirdAxisID; }
            set { thirdAxisID = value; }
        }

        public BarDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        public int GapDepth
        {
            get { return gapDepth; }
            set { gapDepth = value; }
        }

        public int GapWidth
        {
            get { return gapWidth; }
            set { gapWidth = value; }
        }

        public BarGrouping Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        /// <summary>
        /// There is no setter, so callers add or remove series through the returned list. This is
        /// the same list that ToString and Clone read.
        /// </summary>
        public IList<BarChartSerie> Series
        {
            get { return series; }
        }

        public ShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        public bool VaryColors
        {
            // Reports an absent value as false. Setting either true or false makes the field
            // non-null, and ToString then writes a varyColors element.
            get { if (varyColors == null) { return false; } return (bool)varyColors; }
            set { varyColors = value; }
        }
    }
}
