/*
 * Models a stock chart plot: its line series, optional data labels, drop lines, high-low lines and
 * up-down bars, and the IDs of two axes. The internal constructor parses these from chart XML,
 * collecting series in document order and filling the axis IDs in the order they appear. Clone
 * builds a deep copy, and Copy exposes it through the Chart base type. ToString writes the
 * children followed by the closing stock chart tag. The Series list is handed to callers by
 * reference, so changes made through it show up in later output.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Specifies stock chart.
    /// </summary>
    public class StockChart : Chart
    {
        /// <summary>
        /// -1 means unset for both IDs. ToString writes an axis ID element only for values above
        /// -1, and Parse uses -1 to decide which slot the next ID goes into.
        /// </summary>
        private long firstAxisID = -1;
        private long secondAxisID = -1;

        private DataLabels dataLabels;
        private DropLines dropLines;
        private HiLowLines hiLowLines;
        /// <summary>
        /// Never null; the getter hands out this same list, so callers add or remove series in
        /// place.
        /// </summary>
        private IList<LineChartSerie> series = new List<LineChartSerie>();
        private UpDownBars upDownBars;

        /// <summary>
        /// Creates new StockChart.
        /// </summary>
		public StockChart()
        {

        }

        internal StockChart(XmlPrefixReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlPrefixReader reader)
        {
            string endElement = ChartTag.StockChart;

            // Ends on the stock chart element in the chart namespace when it is self-closing or
            // its end tag. Child elements are matched in any order, and unmatched nodes are passed
            // over by the Read at the bottom.
            while (!(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.Chart && (reader.XmlReader.IsEmptyElement || (!reader.XmlReader.IsEmptyElement && reader.XmlReader.NodeType == XmlNodeType.EndElement))))
            {

                if (reader.XmlReader.LocalName == ChartTag.AxisID && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string axisID = reader.XmlReader.GetAttribute(AttributeTag.Value);

                        if (axisID != null && axisID.Length > 0)
                        {
                            // The first axis ID fills the first slot, the second fills the second,
                            // and any later ones are dropped: for IDs 10, 20, 30 in that order the
                            // fields end as 10 and 20. A parsed value of -1 leaves its slot
                            // looking unset, so the next ID lands there again.
                            if (firstAxisID == -1)
                            {
                                // long.Parse throws on non-numeric or out-of-range text, which
                                // ends the whole parse.
                                firstAxisID = long.Parse(axisID);
                            }
                            else if (secondAxisID == -1)
                            {
                                secondAxisID = long.Parse(axisID);
                            }
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.DataLabels && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        dataLabels = new DataLabels(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.DropLines && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        dropLines = new DropLines(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.HiLowLines && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        hiLowLines = new HiLowLines(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.Serie && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Each series element adds a new entry, so series keep their document
                        // order and repeated elements all survive. The single-valued children
                        // differ: a later element replaces an earlier one.
                        LineChartSerie serie = new LineChartSerie(reader);
                        series.Add(serie);
                    }
                }
                else if (reader.XmlReader.LocalName == ChartTag.UpDownBars && reader.XmlReader.NamespaceURI == Namespace.Chart)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        upDownBars = new UpDownBars(reader);
                    }
                }

                // Also steps past the node where a nested parser stopped; without it the loop
                // would test the same node again.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new stock chart by copying an existing one.
        /// </summary>
        /// <returns>Returns a copy of the current stock chart.</returns>
        public StockChart Clone()
        {
            // Child objects are cloned rather than shared, and those that are null stay null in
            // the copy.
            StockChart clone = new StockChart();

            clone.firstAxisID = firstAxisID;
            clone.secondAxisID = secondAxisID;

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            if (dropLines != null)
            {
                clone.dropLines = dropLines.Clone();
            }

            if (hiLowLines != null)
            {
                clone.hiLowLines = hiLowLines.Clone();
            }

            foreach (LineChartSerie serie in series)
            {
                clone.series.Add(serie.Clone());
            }

            if (upDownBars != null)
            {
                clone.upDownBars = upDownBars.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Lets code holding a Chart reference copy it without knowing the concrete type; the
        /// result is the same copy Clone makes.
        /// </summary>
        internal override Chart Copy()
        {
            return Clone();
        }


        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Writes series first, then data labels, drop lines, high-low lines, up-down bars and
            // the axis IDs, regardless of parse order. With IDs of 10 and 20 the tail is two axId
            // elements followed by the closing tag.
            string chartDocumentValue = "";

            for (int i = 0; i < series.Count; i++)
            {
                chartDocumentValue += series[i].ToString();
            }

            if (dataLabels != null)
            {
                chartDocumentValue += dataLabels.ToString();
            }

            if (dropLines != null)
            {
                chartDocumentValue += dropLines.ToString();
            }

            if (hiLowLines != null)
            {
                chartDocumentValue += hiLowLines.ToString();
            }

            if (upDownBars != null)
            {
                chartDocumentValue += upDownBars.ToString();
            }

            if (firstAxisID > -1)
            {
                chartDocumentValue += "<c:axId val='" + firstAxisID.ToString() + "'/>";
            }

            if (secondAxisID > -1)
            {
                chartDocumentValue += "<c:axId val='" + secondAxisID.ToString() + "'/>";
            }

            chartDocumentValue += "</c:stockChart>";

            return chartDocumentValue;
        }

        /// <summary>
        /// Gets or sets the first axis id.
        /// </summary>
        public long FirstAxisID
        {
            set
            {
                firstAxisID = value;
            }

            get
            {
                return firstAxisID;
            }
        }

        /// <summary>
        /// Gets or sets the second axis id.
        /// </summary>
        public long SecondAxisID
        {
            set
            {
                secondAxisID = value;
            }

            get
            {
                return secondAxisID;
            }
        }

        /// <summary>
        /// Gets or sets the data labels instance.
        /// </summary>
        public DataLabels DataLabels
        {
            set
            {
                dataLabels = value;
            }

            get
            {
                return dataLabels;
            }
        }

        /// <summary>
        /// Gets or sets the drop lines instance.
        /// </summary>
        public DropLines DropLines
        {
            set
            {
                dropLines = value;
            }

            get
            {
                return dropLines;
            }
        }


        /// <summary>
        /// Gets or sets the hi low lines instance.
        /// </summary>
        public HiLowLines HiLowLines
        {
            set
            {
                hiLowLines = value;
            }

            get
            {
                return hiLowLines;
            }
        }

        /// <summary>
        /// Gets the list of series.
        /// </summary>
        public IList<LineChartSerie> Series
        {
            // No setter: the list can be changed but not replaced.
            get
            {
                return series;
            }
        }


        /// <summary>
        /// Gets or sets the up down bars instance.
        /// </summary>
        public UpDownBars UpDownBars
        {
            set
            {
                upDownBars = value;
            }

            get
            {
                return upDownBars;
            }
        }
    }
}
