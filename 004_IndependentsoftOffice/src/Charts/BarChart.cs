/*
 * Holds a 2-D c:barChart element: Parse fills the fields from chart XML, ToString writes them back
 * as markup, and Clone makes deep copies. Parse walks the reader from the barChart start tag to
 * its closing tag. It takes val attributes for scalar settings and hands nested series, data
 * labels, series lines and extension lists to their own constructors. Fields start at sentinels
 * that mean absent: -1, None, null, and int.MinValue for overlap. ToString omits each child whose
 * field still holds its sentinel, except barDir.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class BarChart : Chart
    {
        private DataLabels dataLabels;
        private SeriesLines seriesLines;
        /// <summary>
        /// Null means no varyColors element was read or set, and ToString then writes none. The
        /// public getter reports null as false.
        /// </summary>
        private bool? varyColors;
        private ExtensionList extensionList;
        /// <summary>
        /// Two axis id slots, where -1 marks an empty slot and keeps its axId out of ToString
        /// output.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;

        private BarDirection direction = BarDirection.None;
        /// <summary>
        /// The value -1 marks gapWidth as unset. ToString writes it only when it is zero or more.
        /// </summary>
        private int gapWidth = -1;
        private BarGrouping grouping = BarGrouping.None;
        /// <summary>
        /// int.MinValue marks overlap as unset, because ToString treats -1 and 0 as values to
        /// write. Overlap is written only when it lies between -100 and 100.
        /// </summary>
        private int overlap = int.MinValue;
        private IList<BarChartSerie> series = new List<BarChartSerie>();

        public BarChart()
        {

        }

        internal BarChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the barChart start element. Each pass matches the current node
        /// against the known children in the chart namespace, then tests for the end tag, then
        /// reads one node. A non-numeric gapWidth, overlap or axId val makes the Parse call throw
        /// out of this method.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "barChart";

            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string xAxisIDStringValue = reader.XmlReader.GetAttribute("val");

                    if (xAxisIDStringValue != null && xAxisIDStringValue.Length > 0)
                    {
                        // The first two c:axId values fill the slots in document order and any
                        // further ids are ignored. The ids are parsed as long to match the fields.
                        if (firstAxisID == -1)
                        {
                            firstAxisID = Int64.Parse(xAxisIDStringValue);
                        }
                        else if (secondAxisID == -1)
                        {
                            secondAxisID = Int64.Parse(xAxisIDStringValue);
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
                else if (reader.XmlReader.LocalName == "overlap" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string overlapStringValue = reader.XmlReader.GetAttribute("val");

                    if (overlapStringValue != null && overlapStringValue.Length > 0)
                    {
                        // Any integer is stored, even one outside -100..100. Such a value stays in
                        // the field and is carried over by Clone, but ToString does not write it.
                        overlap = int.Parse(overlapStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    BarChartSerie serie = new BarChartSerie(reader);
                    // Every ser element adds one series, so the list keeps document order, and
                    // ToString writes the series back in that order.
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "serLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    seriesLines = new SeriesLines(reader);
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string varyColorsStringValue = reader.XmlReader.GetAttribute("val");
                    // A varyColors element with a missing or empty val counts as true. A chart
                    // without the element leaves the field null.
                    varyColors = varyColorsStringValue != null && varyColorsStringValue.Length > 0 ? ChartsEnumUtil.ParseBoolean(varyColorsStringValue) : true;
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The loop stops on the closing barChart tag, or at once when the chart element
                // itself is empty, as in <c:barChart />.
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
        /// Value fields are copied directly. Data labels, each series, the series lines and the
        /// extension list go through their own Clone, so the copy's series list is separate from
        /// this chart's list.
        /// </summary>
        public BarChart Clone()
        {
            BarChart clone = new BarChart();

            clone.firstAxisID = firstAxisID;
            clone.secondAxisID = secondAxisID;

            clone.direction = direction;

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            clone.gapWidth = gapWidth;
            clone.grouping = grouping;
            clone.overlap = overlap;

            foreach (BarChartSerie serie in series)
            {
                clone.series.Add(serie.Clone());
            }

            if (seriesLines != null)
            {
                clone.seriesLines = seriesLines.Clone();
            }

            clone.varyColors = varyColors;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code holding only a Chart copy the concrete bar chart through the base type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        /// <summary>
        /// Appends children in a fixed order: barDir, grouping, varyColors, series, dLbls,
        /// gapWidth, overlap, serLines, the axIds, then extLst. Moving an append changes the child
        /// order in the output. No xmlns declaration is written, so the c prefix must be bound
        /// where the string is used.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:barChart>";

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

            // Zero is written, while the -1 default or any negative value is left out. For
            // example, gapWidth 150 gives <c:gapWidth val="150" />.
            if (gapWidth > -1)
            {
                xml += "<c:gapWidth val=\"" + gapWidth.ToString() + "\" />";
            }

            // Overlaps of -100 and 100 are written, while 101, -101 and the int.MinValue default
            // are not.
            if (overlap > -101 && overlap < 101)
            {
                xml += "<c:overlap val=\"" + overlap.ToString() + "\" />";
            }

            if (seriesLines != null)
            {
                xml += seriesLines.ToString();
            }

            // Each axis slot is written only when it holds an id, so a chart parsed with one axId
            // writes back exactly one.
            if (firstAxisID != -1)
            {
                xml += "<c:axId val=\"" + firstAxisID.ToString() + "\" />";
            }

            if (secondAxisID != -1)
            {
                xml += "<c:axId val=\"" + secondAxisID.ToString() + "\" />";
            }

            if (extensionList != null)
            {
                // The extension list is given the element name it writes itself under.
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:barChart>";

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
            get {return secondAxisID; }
            set { secondAxisID = value; }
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
        /// Returns int.MinValue when no overlap was read or set. A value set here outside -100..100
        /// is kept but not written by ToString.
        /// </summary>
        public int Overlap
        {
            get { return overlap; }
            set { overlap = value; }
        }

        /// <summary>
        /// There is no setter, so callers add or remove series through the returned list, the same
        /// one ToString and Clone read.
        /// </summary>
        public IList<BarChartSerie> Series
        {
            get { return series; }
        }

        public SeriesLines SeriesLines
        {
            get { return seriesLines; }
            set { seriesLines = value; }
        }

        public bool VaryColors
        {
            // Reports an absent value as false. Setting either true or false makes the field
            // non-null, so ToString then writes a varyColors element.
            get { if (varyColors == null) { return false; } return (bool)varyColors; }
            set { varyColors = value; }
        }
    }
}
