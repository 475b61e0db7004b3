/*
 * Models a 2D pie chart: a list of pie series, optional shared data labels, a vary-colors flag and
 * the angle of the first slice. The internal constructor reads these from the pieChart element and
 * hands ser and dLbls children to PieChartSerie and DataLabels on the same reader. Clone copies
 * each part. ToString writes a c:pieChart fragment in a fixed order: varyColors, the series, the
 * labels and then firstSliceAng.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents pie chart.
    /// </summary>
    public class PieChart : Chart
    {
        private DataLabels dataLabels;
        /// <summary>
        /// -1 marks the angle as unset. ToString writes it only for values from 0 to 360 inclusive,
        /// so 90 is written while -1 or 400 are dropped. The setter itself accepts any int.
        /// </summary>
        private int firstSliceAngle = -1;
        /// <summary>
        /// Kept in document order and returned as the same list by Series, so callers edit it in
        /// place.
        /// </summary>
        private IList<PieChartSerie> series = new List<PieChartSerie>();
        private bool varyColors;

        /// <summary>
        /// Creates a new PieChart instance.
        /// </summary>
        public PieChart()
        {
        }

        internal PieChart(Xml.Parser parser)
        {
            Parse(parser);
        }

        private void Parse(Xml.Parser parser)
        {
            while (true)
            {
                // PieChartSerie consumes the ser element from the shared reader, and scanning
                // resumes at the node it leaves. Repeated ser elements are appended in order.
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
                    // A later dLbls replaces an earlier one.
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
                else if (parser.Reader.LocalName == "firstSliceAng" && parser.Reader.NamespaceURI == Namespace.Chart)
                {
                    if (parser.Reader.IsStartElement())
                    {
                        string firstSliceAngValue = parser.Reader.GetAttribute("val");

                        if (firstSliceAngValue != null && firstSliceAngValue.Length > 0)
                        {
                            // int.Parse uses the current culture, and a non-integer val such as
                            // "12.5" throws FormatException.
                            firstSliceAngle = int.Parse(firstSliceAngValue);
                        }
                    }
                }

                // Stops on the pieChart closing tag, or on an empty <c:pieChart/>, and leaves the
                // reader there for the caller.
                if (parser.Reader.LocalName == "pieChart" && parser.Reader.NamespaceURI == Namespace.Chart && (parser.Reader.NodeType == XmlNodeType.EndElement || parser.Reader.IsEmptyElement))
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
        public PieChart Clone()
        {
            PieChart chart = new PieChart();

            if (dataLabels != null)
            {
                chart.dataLabels = dataLabels.Clone();
            }

            // The angle is copied as-is, including the -1 unset marker, so the copy serializes the
            // same way.
            chart.firstSliceAngle = firstSliceAngle;

            foreach (PieChartSerie serie in series)
            {
                chart.series.Add(serie.Clone());
            }

            chart.varyColors = varyColors;

            return chart;
        }

        /// <summary>
        /// Lets code holding a base Chart obtain a copy without knowing it is a pie chart.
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
            string retVal = "<c:pieChart>";

            // varyColors is always emitted, as 1 or 0, even when it was never parsed.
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

            // The range test -1 < angle < 361 admits 0 through 360. For example, 0 gives
            // <c:firstSliceAng val="0"/>, while 361 is skipped.
            if (firstSliceAngle > -1 && firstSliceAngle < 361)
            {
                retVal += "<c:firstSliceAng val=\"" + firstSliceAngle.ToString() + "\"/>";
            }

            retVal += "</c:pieChart>";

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
        /// Gets or sets the angle of first pie slice.
        /// </summary>
        public int FirstSliceAngle
        {
            get
            {
                return firstSliceAngle;
            }
            set
            {
                firstSliceAngle = value;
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
