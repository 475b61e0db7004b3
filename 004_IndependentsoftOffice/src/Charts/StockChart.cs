/*
 * Models a stock chart's plot settings (c:stockChart): line series, optional data labels, drop
 * lines, high-low lines and up-down bars, two axis IDs and an extension list. Parse collects
 * series in document order and puts the first two usable axId values into the two axis slots.
 * Clone deep-copies everything, and ToString writes the series first, then the optional elements,
 * the axis IDs and extLst. As a Chart subclass it also hands out its copy through CloneChart.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class StockChart : Chart
    {
        /// <summary>
        /// -1 marks an empty slot. Parse fills the first slot before the second, and ToString
        /// writes an axId only for a slot that is not -1.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;
        private DataLabels dataLabels;
        private DropLines dropLines;
        private HiLowLines hiLowLines;

        /// <summary>
        /// Series keep the order in which they were read or added, and ToString writes them in that
        /// order. The Series property returns this same list with no setter, so callers add and
        /// remove series on it directly.
        /// </summary>
        private IList<LineChartSerie> series = new List<LineChartSerie>();
        private UpDownBars upDownBars;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public StockChart()
        {
        }

        internal StockChart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loops until the c:stockChart end element, or ends at once when the reader starts on an
        /// empty &lt;c:stockChart/&gt;. Each matched child is a start element in the chart
        /// namespace. Every c:ser adds one LineChartSerie, while any other child replaces an
        /// earlier instance of itself.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "stockChart";

            while (true)
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Slot choice, traced: axId values 10, 20, 30 give first 10 and second 20,
                        // and 30 is dropped because both slots are full. Since -1 is the empty
                        // marker, a parsed val of -1 leaves its slot open, so -1 followed by 7
                        // puts 7 in the first slot.
                        if (this.firstAxisID == -1)
                        {
                            this.firstAxisID = Int64.Parse(val);
                        }
                        else if (this.secondAxisID == -1)
                        {
                            this.secondAxisID = Int64.Parse(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "dropLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.dropLines = new DropLines(reader);
                }
                else if (reader.XmlReader.LocalName == "hiLowLines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.hiLowLines = new HiLowLines(reader);
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    LineChartSerie lineChartSerie = new LineChartSerie(reader);
                    series.Add(lineChartSerie);
                }
                else if (reader.XmlReader.LocalName == "upDownBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.upDownBars = new UpDownBars(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each series is cloned into the new list in the same order. Optional children are cloned
        /// only when present, and the axis IDs are copied as values.
        /// </summary>
        public StockChart Clone()
        {
            StockChart stockChart = new StockChart();

            stockChart.firstAxisID = this.firstAxisID;
            stockChart.secondAxisID = this.secondAxisID;

            if (this.dataLabels != null)
            {
                stockChart.dataLabels = this.dataLabels.Clone();
            }

            if (this.dropLines != null)
            {
                stockChart.dropLines = this.dropLines.Clone();
            }

            if (this.hiLowLines != null)
            {
                stockChart.hiLowLines = this.hiLowLines.Clone();
            }

            foreach (LineChartSerie serie in series)
            {
                stockChart.series.Add(serie.Clone());
            }

            if (this.upDownBars != null)
            {
                stockChart.upDownBars = this.upDownBars.Clone();
            }

            if (this.extensionList != null)
            {
                stockChart.extensionList = this.extensionList.Clone();
            }

            return stockChart;
        }

        /// <summary>
        /// Lets code holding a Chart base reference get this type's deep copy.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

        /// <summary>
        /// Output order is all series, dLbls, dropLines, hiLowLines, upDownBars, then the two axId
        /// elements and extLst. With no series and only the first axis ID 1 set, the result is
        /// &lt;c:stockChart&gt;&lt;c:axId val="1" /&gt;&lt;/c:stockChart&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:stockChart>";

            for (int i = 0; i < series.Count; i++)
            {
                xml += series[i].ToString();
            }

            if (this.dataLabels != null)
            {
                xml += this.dataLabels.ToString();
            }

            if (this.dropLines != null)
            {
                xml += this.dropLines.ToString();
            }

            if (this.hiLowLines != null)
            {
                xml += this.hiLowLines.ToString();
            }

            if (this.upDownBars != null)
            {
                xml += this.upDownBars.ToString();
            }

            if (this.firstAxisID != -1)
            {
                xml += "<c:axId val=\"" + this.firstAxisID.ToString() + "\" />";
            }

            // Written only when set, so a chart with one axis ID emits a single axId.
            if (this.secondAxisID != -1)
            {
                xml += "<c:axId val=\"" + this.secondAxisID.ToString() + "\" />";
            }

            if (this.extensionList != null)
            {
                xml += this.extensionList.ToXml("c:extLst");
            }

            xml += "</c:stockChart>";

            return xml;
        }

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { this.extensionList = value; }
        }

        public long FirstAxisID
        {
            get { return this.firstAxisID; }
            set { this.firstAxisID = value; }
        }

        /// <summary>
        /// Holds the second axId that was read, and -1 leaves it out of the output.
        /// </summary>
        public long SecondAxisID
        {
            get { return this.secondAxisID; }
            set { this.secondAxisID = value; }
        }

        public DataLabels DataLabels
        {
            get { return this.dataLabels; }
            set { this.dataLabels = value; }
        }

        public DropLines DropLines
        {
            get { return this.dropLines; }
            set { this.dropLines = value; }
        }

        public HiLowLines HiLowLines
        {
            get { return this.hiLowLines; }
            set { this.hiLowLines = value; }
        }

        public IList<LineChartSerie> Series
        {
            get { return series; }
        }

        public UpDownBars UpDownBars
        {
            get { return this.upDownBars; }
            set { this.upDownBars = value; }
        }
    }
}
