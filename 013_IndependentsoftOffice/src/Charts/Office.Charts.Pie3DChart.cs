/*
 * Models a 3D pie chart as a list of pie series, optional shared data labels and a vary-colors
 * flag. The internal constructor reads these from the pie3DChart element. It hands each ser and
 * dLbls child to PieChartSerie and DataLabels, which read from the same reader. Clone copies the
 * chart part by part. ToString writes a c:pie3DChart fragment with varyColors first, then the
 * series in list order, then the labels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents 3D pie chart.
    /// </summary>
    public class Pie3DChart : Chart
    {
        /// <summary>
        /// Null means there are no chart-level labels, and ToString then writes no dLbls element.
        /// </summary>
        private DataLabels dataLabels;
        /// <summary>
        /// Kept in document order. Series returns this same list, so callers add or remove series
        /// in place.
        /// </summary>
        private IList<PieChartSerie> series = new List<PieChartSerie>();
        private bool varyColors;

        /// <summary>
        /// Creates a new Pie3DChart instance.
        /// </summary>
        public Pie3DChart()
        {
        }

        internal Pie3DChart(Xml.Parser parser)
        {
            Parse(parser);
        }

        private void Parse(Xml.Parser parser)
        {
            while (true)
            {
                // PieChartSerie reads the ser element from the shared reader, and this loop
                // resumes wherever it leaves the reader. Repeated ser elements are appended in
                // order.
                if (parser.Reader.LocalName == "ser" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        PieChartSerie serie = new PieChartSerie(parser);
                        series.Add(serie);
                    }
                }
                else if (parser.Reader.LocalName == "dLbls" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    // If dLbls appears more than once, the last one parsed is the one kept.
                    if (parser.Reader.IsStartElement())
                    {
                        dataLabels = new DataLabels(parser);
                    }
                }
                else if (parser.Reader.LocalName == "varyColors" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string bitValue = parser.Reader.GetAttribute("val");

                        if (bitValue != null && bitValue.Length > 0)
                        {
                            varyColors = Util.ToBool(bitValue);
                        }
                    }
                }

                // Ends on the pie3DChart closing tag, or on an empty <c:pie3DChart/>, and leaves
                // the reader on it.
                if (parser.Reader.LocalName == "pie3DChart" && parser.Reader.NamespaceURI == Namespace.Chart && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
                {
                    break;
                }

                parser.Reader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of this object.
        /// </summary>
        /// <returns>A deep copy of this object.</returns>
        public Pie3DChart Clone()
        {
            Pie3DChart chart = new Pie3DChart();

            if (dataLabels != null)
            {
                chart.dataLabels = dataLabels.Clone();
            }

            // The copy gets its own list, filled with the result of each series' Clone, so adding
            // to or removing from one list does not change the other.
            foreach (PieChartSerie serie in series)
            {
                chart.series.Add(serie.Clone());
            }

            chart.varyColors = varyColors;

            return chart;
        }

        /// <summary>
        /// Lets code holding a base Chart get a copy without knowing the concrete class.
        /// </summary>
        internal override Chart InternalClone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets the string representation of this object.
        /// </summary>
        /// <returns>The string representation of this object.</returns>
        public override string ToString()
        {
            string retVal = "<c:pie3DChart>";

            // Unlike the optional children, varyColors is always written, as 1 or 0.
            if (varyColors)
            {
                retVal += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                retVal += "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                retVal += series[i].ToString();
            }

            if (dataLabels != null)
            {
                retVal += dataLabels.ToString();
            }

            retVal += "</c:pie3DChart>";

            return retVal;
        }

        /// <summary>
        /// Gets or sets the style for all data labels of the chart.
        /// </summary>
        public DataLabels DataLabels
        {
            get
            {
                return dataLabels;
            }
            set
            {
                dataLabels = value;
            }
        }

        /// <summary>
        /// Gets the chart's pie series.
        /// </summary>
        public IList<PieChartSerie> Series
        {
            get
            {
                return series;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates each pie series is distinct color.
        /// </summary>
        public bool VaryColors
        {
            get
            {
                return varyColors;
            }
            set
            {
                varyColors = value;
            }
        }
    }
}
