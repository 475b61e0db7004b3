/*
 * Models a 2-D line chart group with its series and grouping, optional data labels, drop lines,
 * high-low lines and up-down bars, marker and smoothing flags, color variation, two axis IDs and
 * an extension list. The internal constructor steps the reader through the group's children, reads
 * scalar values from val attributes, and hands nested elements to their own reader-based
 * constructors. Clone returns a deep copy, which CloneChart exposes through the Chart base type.
 * ToString writes the group back in a fixed child order and skips values still unset.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class LineChart : Chart
	{
        /// <summary>
        /// -1 marks an empty axis slot; this class has two slots, unlike the three of the 3-D line
        /// chart.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        /// <summary>
        /// Nested parts stay null until parsed or assigned, and null ones are left out of both
        /// Clone and ToString.
        /// </summary>
        private DataLabels dataLabels = null;
        private DropLines dropLines = null;
        private Grouping grouping = Grouping.None;
        private HiLowLines hiLowLines = null;
        /// <summary>
        /// Nullable flags keep "never set" distinct from false: null writes no element, while false
        /// writes val="0".
        /// </summary>
        private bool? showMarker;
        private IList<LineChartSerie> series = new List<LineChartSerie>();
        private bool? smoothing;
        private UpDownBars upDownBars = null;
        private bool? varyColors; 
        private ExtensionList extensionList;
        public LineChart()
        {

        }

        /// <summary>
        /// Expects the reader on the lineChart start tag, and returns with it on the matching end
        /// tag, or on the same tag when that tag is self-closing.
        /// </summary>
        internal LineChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "lineChart";

            // Every pass inspects the current node and dispatches a known child whatever the
            // order, then either stops at the group's end tag or reads one node on.
            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    // Acting only on start tags keeps a child's end tag, met on a later pass, from
                    // being parsed again.
                    if (reader.XmlReader.IsStartElement())
                    {
                        string axisID = reader.XmlReader.GetAttribute("val");

                        if (axisID != null && axisID.Length > 0)
                        {
                            // The first axId fills firstAxisID and the second fills secondAxisID;
                            // with three axId elements such as 1, 2 and 3, the third is ignored.
                            if (firstAxisID == -1)
                            {
                                // long.Parse throws on text that is not an integer or does not fit
                                // a long, which aborts the parse.
                                firstAxisID = long.Parse(axisID);
                            }
                            else if (secondAxisID == -1)
                            {
                                secondAxisID = long.Parse(axisID);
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
                else if (reader.XmlReader.LocalName == "hiLowLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        hiLowLines = new HiLowLines(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The marker child sets showMarker, and a marker with a missing or empty
                        // val counts as true.
                        string showMarkerString = reader.XmlReader.GetAttribute("val");

                        if (showMarkerString != null && showMarkerString.Length > 0)
                        {                 
                            showMarker = ChartsEnumUtil.ParseBoolean(showMarkerString);
                        }
                        else
                        {
                            showMarker = true;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // LineChartSerie reads up to its own end tag, so each series is added once
                        // and in document order.
                        LineChartSerie serie = new LineChartSerie(reader);
                        series.Add(serie);
                    }
                }
                else if (reader.XmlReader.LocalName == "smooth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string smoothingString = reader.XmlReader.GetAttribute("val");
                                                    
                        // As with marker, a smooth element without a usable val is read as true.
                        if (smoothingString != null && smoothingString.Length > 0)
                        {
                            smoothing = ChartsEnumUtil.ParseBoolean(smoothingString);
                        }
                        else
                        {
                            smoothing = true;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "upDownBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        upDownBars = new UpDownBars(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string varyColorsString = reader.XmlReader.GetAttribute("val");

                        // varyColors likewise becomes true when the element is present without a
                        // val.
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

                // A self-closing lineChart ends the loop on its first pass, since no end tag will
                // follow.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the axis IDs, grouping and nullable flags by value, and clones each present
        /// nested object and every series, so edits to the copy do not reach the original.
        /// </summary>
        public LineChart Clone()
        {
            var lineChart = new LineChart();

            lineChart.firstAxisID = firstAxisID;
            lineChart.secondAxisID = secondAxisID;
                
            if (dataLabels != null)
            {
                lineChart.dataLabels = dataLabels.Clone();
            }

            if (dropLines != null)
            {
                lineChart.dropLines = dropLines.Clone();
            }

            lineChart.grouping = grouping;

            if (hiLowLines != null)
            {
                lineChart.hiLowLines = hiLowLines.Clone();
            }

            lineChart.showMarker = showMarker;

            foreach (LineChartSerie serie in series)
            {
                lineChart.series.Add(serie.Clone());
            }

            lineChart.smoothing = smoothing;

            if (upDownBars != null)
            {
                lineChart.upDownBars = upDownBars.Clone();
            }

            lineChart.varyColors = varyColors;

            if (extensionList != null)
            {
                lineChart.extensionList = extensionList.Clone();
            }

            return lineChart;
        }

        /// <summary>
        /// Gives code that holds a Chart reference the same deep copy that Clone returns.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<c:lineChart>";

            // Grouping is always written: None yields <c:grouping /> with no val, and other values
            // yield the text that ChartsEnumUtil gives for them.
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

            // The output order is fixed: grouping, varyColors, series, dLbls, dropLines,
            // hiLowLines, upDownBars, marker, smooth, the axis IDs, then extLst.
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

            if (hiLowLines != null)
            {
                xml += hiLowLines.ToString();
            }

            if (upDownBars != null)
            {
                xml += upDownBars.ToString();
            }

            // Example: after parsing <c:marker/>, showMarker is true, so this writes <c:marker
            // val="1" />.
            if (showMarker != null)
            {
                xml += showMarker == true ? "<c:marker val=\"1\" />" : "<c:marker val=\"0\" />";
            }

            if (smoothing != null)
            {
                xml += smoothing == true ? "<c:smooth val=\"1\" />" : "<c:smooth val=\"0\" />";
            }

            // Each axis ID is written only when it is not -1, so the second can appear even if the
            // first is unset.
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
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:lineChart>";

            return xml;
        }

        #region Properties

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Setting -1 clears the slot as far as output is concerned.
        /// </summary>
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

        public Grouping Grouping
        {
            get { return grouping; }
            set { grouping = value; }
        }

        public HiLowLines HiLowLines
        {
            get { return hiLowLines; }
            set { hiLowLines = value; }
        }

        /// <summary>
        /// Returns false when the flag is unset or false; assigning either value makes ToString
        /// write a marker element.
        /// </summary>
        public bool ShowMarker
        {
            get
            {
                return (showMarker == null) ? false : (bool)showMarker;
            }
            set
            {
                showMarker = value;
            }
        }

        /// <summary>
        /// Live list with no setter, so it is never null; additions appear in later ToString and
        /// Clone results.
        /// </summary>
        public IList<LineChartSerie> Series
        {
            get { return series; }
        }

        /// <summary>
        /// Works like ShowMarker: false when unset, and any assignment makes ToString write a
        /// smooth element.
        /// </summary>
        public bool Smoothing
        {
            get
            {
                return (smoothing == null) ? false : (bool)smoothing;
            }
            set
            {
                smoothing = value;
            }
        }

        public UpDownBars UpDownBars
        {
            get { return upDownBars; }
            set { upDownBars = value; }
        }

        /// <summary>
        /// False when unset; once assigned, ToString writes varyColors with 1 or 0.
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
