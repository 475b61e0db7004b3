/*
 * Holds an area chart plot definition and moves it between chart XML and objects. The internal
 * constructor reads the areaChart element's children off a shared XmlNodeParser, and nested parts
 * such as data labels, drop lines and each series are built by their own constructors from that
 * same parser. ToString writes the state back as c:-prefixed XML text. Unset numbers are kept as
 * -1 and an unset grouping as Grouping.None, and both are left out of the output. Clone copies the
 * value fields and calls Clone on every nested part, so a copy can be edited apart from its
 * source.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class AreaChart : Chart
    {
        /// <summary>
        /// Axis identifiers come from the first two axId children. A value of -1 means unset and
        /// keeps that axId element out of the ToString output.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;

        private DataLabels dataLabels;
        private DropLines dropLines;
        /// <summary>
        /// The value -1 means unset, so no gapDepth element is written.
        /// </summary>
        private int gapDepth = -1;
        /// <summary>
        /// Grouping.None keeps the grouping element out of the output.
        /// </summary>
        private Grouping grouping = Charts.Grouping.None;
        /// <summary>
        /// Series are kept in the order they were parsed or added, and ToString writes them in that
        /// order.
        /// </summary>
        private IList<AreaChartSerie> series = new List<AreaChartSerie>();
        /// <summary>
        /// This value is always written on output, as val 1 or 0, even when it was never set or
        /// parsed.
        /// </summary>
        private bool varyColors;

        public AreaChart()
        {
        }

        /// <summary>
        /// The parser must sit on the areaChart element. Parsing leaves it on the closing areaChart
        /// tag, or on the element itself when that element is empty.
        /// </summary>
        internal AreaChart(XmlNodeParser node)
        {
            ParseChildNodes(node);
        }

        private void ParseChildNodes(XmlNodeParser node)
        {
            string uri = Namespace.CHART;
            string localName = "areaChart";

            // Reads node by node until the closing areaChart tag in the chart namespace. Start
            // elements with other names or namespaces are passed over one node at a time.
            while (!(node.Reader.NamespaceURI == uri && node.Reader.LocalName == localName && node.Reader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (node.Reader.IsStartElement() && node.Reader.NamespaceURI == uri)
                {
                    if (node.Reader.LocalName == "axId")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // Only the first two non-empty axId values are kept, and a third or
                            // later one is ignored. int.Parse throws on a non-integer such as
                            // 12.5, and on values outside the int range even though the fields are
                            // long.
                            if (firstAxisID == -1)
                            {
                                firstAxisID = int.Parse(val);
                            }
                            else if (secondAxisID == -1)
                            {
                                secondAxisID = int.Parse(val);
                            }
                        }
                    }
                    else if (node.Reader.LocalName == "dLbls")
                    {
                        // A later dLbls element replaces an earlier one, and the same goes for
                        // dropLines, gapDepth, grouping and varyColors.
                        dataLabels = new DataLabels(node);
                    }
                    else if (node.Reader.LocalName == "dropLines")
                    {
                        dropLines = new DropLines(node);
                    }
                    else if (node.Reader.LocalName == "gapDepth")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            gapDepth = int.Parse(val);
                        }
                    }
                    else if (node.Reader.LocalName == "grouping")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            grouping = Enums.ParseGrouping(val);
                        }
                    }
                    else if (node.Reader.LocalName == "ser")
                    {
                        // Each ser element adds one series, so series with the same index are both
                        // kept.
                        AreaChartSerie areaChartSerie = new AreaChartSerie(node);
                        series.Add(areaChartSerie);
                    }
                    else if (node.Reader.LocalName == "varyColors")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            varyColors = Enums.ParseBoolean(val);
                        }
                    }
                }

                // A self-closing areaChart has no end tag, so the loop condition would never
                // become true. This check stops the loop on the empty element instead.
                if (node.Reader.LocalName == localName && node.Reader.NamespaceURI == uri && node.Reader.IsEmptyElement)
                {
                    break;
                }

                node.Reader.Read();
            }
        }

        /// <summary>
        /// Absent nested parts stay null in the copy. The series list gets a clone of every series,
        /// so changing the copy's series leaves this chart's series unchanged.
        /// </summary>
        public AreaChart Clone()
        {
            AreaChart areaChart = new AreaChart();
            areaChart.firstAxisID = this.firstAxisID;
            areaChart.secondAxisID = this.secondAxisID;

            if (this.dataLabels != null)
            {
                areaChart.dataLabels = this.dataLabels.Clone();
            }

            if (this.dropLines != null)
            {
                areaChart.dropLines = this.dropLines.Clone();
            }

            areaChart.gapDepth = this.gapDepth;
            areaChart.grouping = this.grouping;

            foreach (AreaChartSerie serie in this.series)
            {
                areaChart.series.Add(serie.Clone());
            }

            areaChart.varyColors = this.varyColors;

            return areaChart;
        }

        /// <summary>
        /// Lets code that knows only the base Chart type get a typed copy through this class's
        /// Clone.
        /// </summary>
        internal override Chart GetChartClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Children are written in a fixed order no matter how they were parsed: grouping,
            // varyColors, series, dLbls, dropLines, gapDepth, then the axis IDs. For example,
            // gapDepth 150 and firstAxisID 7 with nothing else set give <c:areaChart><c:varyColors
            // val="0"/><c:gapDepth val="150"/><c:axId val="7"/></c:areaChart>.
            string xml = "<c:areaChart>";

            if (grouping != Charts.Grouping.None)
            {
                xml += "<c:grouping val=\"" + Enums.ToString(this.grouping) + "\"/>";
            }
            
            if (varyColors)
            {
                xml += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                xml += "<c:varyColors val=\"0\"/>";
            }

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

            if (this.gapDepth > -1)
            {
                xml = xml + "<c:gapDepth val=\"" + this.gapDepth.ToString() + "\"/>";
            }

            // Each axis ID is written only when it is zero or more, so setting the property back
            // to -1 removes it from the output.
            if (this.firstAxisID > -1)
            {
                xml = xml + "<c:axId val=\"" + this.firstAxisID.ToString() + "\"/>";
            }

            if (this.secondAxisID > -1)
            {
                xml = xml + "<c:axId val=\"" + this.secondAxisID.ToString() + "\"/>";
            }

            xml += "</c:areaChart>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the first axis identifier.
        /// </summary>
        public long FirstAxisID
        {
            get { return firstAxisID; }
            set { firstAxisID = value; }
        }

        /// <summary>
        /// Gets or sets the second axis identifier.
        /// </summary>
        public long SecondAxisID
        {
            get { return secondAxisID; }
            set { secondAxisID = value; }
        }

        /// <summary>
        /// Gets or sets the data labels.
        /// </summary>
        /// <value>The data labels.</value>
        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        /// <summary>
        /// Gets or sets the drop lines.
        /// </summary>
        /// <value>
        /// The drop lines.
        /// </value>
        public DropLines DropLines
        {
            get { return this.dropLines; }
            set { this.dropLines = value; }
        }

        /// <summary>
        /// Gets or sets the gap depth.
        /// </summary>
        public int GapDepth
        {
            get { return gapDepth; }
            set { this.gapDepth = value; }
        }

        /// <summary>
        /// Gets or sets the grouping.
        /// </summary>
        public Grouping Grouping
        {
            get { return grouping; }
            set { this.grouping = value; }
        }

        /// <summary>
        /// Gets the list of Area chart series.
        /// </summary>
        public IList<AreaChartSerie> Series
        {
            // This property has no setter. Callers add or remove series by changing this list,
            // which Clone and ToString read directly.
            get { return this.series; }
        }

        /// <summary>
        /// Gets or sets vary colors.
        /// </summary>
        public bool VaryColors
        {
            get { return this.varyColors; }
            set { varyColors = value; }
        }
    }
}
