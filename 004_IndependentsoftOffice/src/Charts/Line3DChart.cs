/*
 * Models a 3-D line chart group: its series, grouping, optional data labels and drop lines, gap
 * depth, color-variation flag, up to three axis IDs and an extension list. The internal
 * constructor moves the reader through the group's children, stores scalar values from val
 * attributes, and hands nested elements to their own reader-based constructors. Clone produces a
 * deep copy, and CloneChart exposes that copy through the Chart base type. ToString writes the
 * group back with its children in a fixed order and omits values still at their unset markers.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Line3DChart : Chart
	{
        /// <summary>
        /// -1 marks an empty axis slot, both while parsing and when ToString decides whether to
        /// write an axId.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        private long thirdAxisID = -1;      
        /// <summary>
        /// Null until parsed or assigned; while it is null, no dLbls element is written.
        /// </summary>
        private DataLabels dataLabels = null;
        private DropLines dropLines = null;
        /// <summary>
        /// -1 means unset, and ToString writes gapDepth only for values of 0 or more.
        /// </summary>
        private int gapDepth = -1;
        /// <summary>
        /// None means no grouping value; ToString still writes a grouping element in that case, but
        /// without a val attribute.
        /// </summary>
        private Grouping grouping = Grouping.None;
        private IList<LineChartSerie> series = new List<LineChartSerie>();
        /// <summary>
        /// Null keeps "never set" distinct from false, so ToString can omit the element.
        /// </summary>
        private bool? varyColors;   
        private ExtensionList extensionList;

        public Line3DChart()
        {

        }

        /// <summary>
        /// Expects the reader on the line3DChart start tag, and leaves it on the matching end tag,
        /// or on the same tag if that tag is self-closing.
        /// </summary>
        internal Line3DChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "line3DChart";

            // Each pass handles the current node, then either stops at the group's end tag or
            // reads one node further; children are accepted in any order.
            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string axisID = reader.XmlReader.GetAttribute("val");

                        if (axisID != null && axisID.Length > 0)
                        {
                            // axId elements fill the slots in order: for axId values 10, 20 and 30
                            // the three fields become 10, 20 and 30, and a fourth axId is skipped
                            // because every slot is taken.
                            if (firstAxisID == -1)
                            {
                                // long.Parse throws on non-numeric or out-of-range text, which
                                // ends the parse with an exception.
                                firstAxisID = long.Parse(axisID);
                            }
                            else if (secondAxisID == -1)
                            {
                                secondAxisID = long.Parse(axisID);
                            }
                            else if (thirdAxisID == -1)
                            {
                                thirdAxisID = long.Parse(axisID);
                            }
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        dataLabels = new DataLabels(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "dropLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        dropLines = new DropLines(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "gapDepth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string intValue = reader.XmlReader.GetAttribute("val");

                        if (intValue != null && intValue.Length > 0)
                        {
                            // int.Parse behaves the same way: malformed or overflowing gapDepth
                            // text throws.
                            gapDepth = int.Parse(intValue);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "grouping" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string groupingString = reader.XmlReader.GetAttribute("val");

                        if (groupingString != null && groupingString.Length > 0)
                        {
                            grouping = ChartsEnumUtil.ParseGrouping(groupingString);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // LineChartSerie reads up to the series end tag, and series keep their
                        // document order.
                        LineChartSerie serie = new LineChartSerie(reader);
                        series.Add(serie);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string varyColorsString = reader.XmlReader.GetAttribute("val");
                                                        
                        // A varyColors element with a missing or empty val is taken as true.
                        if (varyColorsString != null && varyColorsString.Length > 0)
                        {
                            varyColors = ChartsEnumUtil.ParseBoolean(varyColorsString);
                        }
                        else
                        {
                            varyColors = true;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        extensionList = new ExtensionList(reader);
                    }
                }

                // The empty-element check ends the loop at once for a self-closing line3DChart,
                // which has no end tag to wait for.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies scalars and nullable flags by value and clones each nested object, including
        /// every series, so the copy can be changed without touching the source.
        /// </summary>
        public Line3DChart Clone()
        {
            var line3DChart = new Line3DChart();

            line3DChart.firstAxisID = firstAxisID;
            line3DChart.secondAxisID = secondAxisID;
            line3DChart.thirdAxisID = thirdAxisID;

            if (dataLabels != null)
            {
                 line3DChart.dataLabels = dataLabels.Clone();
            }

            if (dropLines != null)
            {
                 line3DChart.dropLines = dropLines.Clone();
            }

            line3DChart.gapDepth = gapDepth;
            line3DChart.grouping = grouping;

            foreach (LineChartSerie serie in series)
            {
                 line3DChart.series.Add(serie.Clone());
            }
                          
            line3DChart.varyColors = varyColors;

            if (extensionList != null)
            {
                 line3DChart.extensionList = extensionList.Clone();
            }

            return line3DChart;
        }

        /// <summary>
        /// Lets code that holds only a Chart reference copy this group; the result is the same deep
        /// copy that Clone returns.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<c:line3DChart>";

            // Example: Grouping.None writes <c:grouping />, and any other value writes the text
            // that ChartsEnumUtil gives for it.
            if (grouping != Grouping.None)
            {
                xml += "<c:grouping val=\"" + ChartsEnumUtil.ParseGrouping(grouping) + "\" />";
            }
            else
            {
                xml += "<c:grouping />";
            }

            if (varyColors != null)
            {
                xml += varyColors == true ? "<c:varyColors val=\"1\" />" : "<c:varyColors val=\"0\" />";
            }

            // The output order is grouping, varyColors, series, dLbls, dropLines, gapDepth, the
            // axis IDs, then extLst, whatever order the input had.
            for (int i = 0; i < series.Count; i++)
            {
                xml += series[i].ToString();
            }

            if (dataLabels != null)
            {
                xml += dataLabels.ToString();
            }

            if (dropLines != null)
            {
                xml += dropLines.ToString();
            }

            if (gapDepth > -1)
            {
                xml += "<c:gapDepth val=\"" + gapDepth.ToString() + "\" />";
            }

            // Each axis slot is written only when it is not -1, so an empty slot drops out while
            // the other slots are still written.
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
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:line3DChart>";

            return xml;
        }

        #region Properties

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

        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        public DropLines DropLines
        {
            get { return dropLines; }
            set { dropLines = value; }
        }

        /// <summary>
        /// Values below 0 are not written.
        /// </summary>
        public int GapDepth
        {
            get { return gapDepth; }
            set { gapDepth = value; }
        }

        public Grouping Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        /// <summary>
        /// Live list with no setter, so it is never null; edits to it show up in ToString and
        /// Clone.
        /// </summary>
        public IList<LineChartSerie> Series
        {
            get { return series; }
        }

        /// <summary>
        /// Reads false both when unset and when explicitly false; any assignment makes ToString
        /// write varyColors.
        /// </summary>
        public bool VaryColors
        {
            get
            {
                return (varyColors == null) ? false : (bool)varyColors;
            }
            set
            {
                varyColors = value;
            }
        }

        #endregion Properties
    }
}
