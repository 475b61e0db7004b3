/*
 * Holds the plot-level settings of a scatter chart and converts them between an XmlReader and an
 * XML string. The internal constructor passes a positioned reader to Parse, which fills the fields
 * from child elements. ToString writes those fields back in a fixed element order, and Clone
 * builds a copy whose series and data labels are produced by their own Clone methods. Both axis
 * ids use -1 to mean unset, a rule that Parse, ToString and the axis properties all depend on.
 */
using System;
using System.IO.Packaging;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

namespace Independentsoft.Office.Charts
{
    public class ScatterChart : Chart
    {
        ScatterStyle scatterStyle;
        IList<ScatterChartSerie> series;
        DataLabels dataLabels;
        bool varyColors;
        /// <summary>
        /// Start at -1 so Parse can tell which slot is still empty and ToString can leave unset ids
        /// out.
        /// </summary>
        long axId1;
        long axId2;

        public ScatterChart()
        {
            axId1 = -1;
            axId2 = -1;
            // None stands for no scatterStyle element; ToString writes the element only for other
            // values.
            scatterStyle = ScatterStyle.None;
            series = new List<ScatterChartSerie>();
        }

        internal ScatterChart(XmlReader reader) : this()
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Stops on the closing scatterChart tag, or on the opening tag itself when the element
            // is self-closing. Each pass handles at most one recognised element and then reads one
            // node further.
            while (!(reader.LocalName == "scatterChart" && reader.NamespaceURI == Namespace.Chart && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.LocalName == "axId" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The first non-empty axId fills axId1 and the second fills axId2; any
                        // further ones are ignored. For example, axId values 500 and then 501 give
                        // axId1 = 500 and axId2 = 501.
                        if (axId1 == -1)
                        {
                            // Int64.Parse uses the current culture and throws on text that is not
                            // an integer or is outside the Int64 range.
                            axId1 = Int64.Parse(val);
                        }
                        else if (axId2 == -1)
                        {
                            axId2 = Int64.Parse(val);
                        }
                    }
                }
                else if (reader.LocalName == "dLbls" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    // If more than one dLbls element appears, the last one read replaces the
                    // earlier ones.
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.LocalName == "scatterStyle" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        scatterStyle = StringHelper.GetScatterStyle(val);
                    }
                }
                else if (reader.LocalName == "ser" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    ScatterChartSerie scatterChartSerie = new ScatterChartSerie(reader);
                    // Series are appended in document order, and ToString writes them back in that
                    // same order.
                    series.Add(scatterChartSerie);
                }
                else if (reader.LocalName == "varyColors" && reader.NamespaceURI == Namespace.Chart && reader.IsStartElement())
                {
                    string val = reader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // When the element or its value is missing, varyColors keeps its default
                        // of false.
                        varyColors = Conversion.ToBoolean(val);
                    }
                }

                reader.Read();
            }
        }

        public ScatterChart Clone()
        {
            ScatterChart chart = new ScatterChart();
            chart.axId1 = this.axId1;
            chart.axId2 = this.axId2;

            if (this.dataLabels != null)
            {
                chart.dataLabels = dataLabels.Clone();
            }
            chart.scatterStyle = this.scatterStyle;

            foreach (ScatterChartSerie serie in this.series)
            {
                chart.series.Add(serie.Clone());
            }

            chart.varyColors = this.varyColors;

            return chart;
        }

        /// <summary>
        /// Lets code that holds only a Chart reference make a copy; it returns the typed Clone.
        /// </summary>
        internal override Chart Clone2()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Elements are appended in this order: scatterStyle, varyColors, each series, dLbls,
            // then the two axId elements.
            string str = "<c:scatterChart>";

            if (scatterStyle != ScatterStyle.None)
            {
                str += "<c:scatterStyle val=\"" + StringHelper.GetString(scatterStyle) + "\"/>";
            }

            // varyColors is always written, as 1 or 0, even when it was absent from the parsed
            // input.
            if (varyColors)
            {
                str += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                str += "<c:varyColors val=\"0\"/>";
            }

            for (int i = 0; i < series.Count; i++)
            {
                str += series[i].ToString();
            }

            if (dataLabels != null)
            {
                str += dataLabels.ToString();
            }

            // Only ids of zero or more are written. A negative value set through FirstAxisID, such
            // as -5, produces no axId element.
            if (axId1 > -1)
            {
                str += "<c:axId val=\"" + axId1 + "\"/>";
            }

            if (axId2 > -1)
            {
                str += "<c:axId val=\"" + axId2 + "\"/>";
            }

            str += "</c:scatterChart>";
            return str;
        }

        /// <summary>
        /// No check is made on the value; assigning -1 marks the id as unset again, so it is
        /// omitted from output.
        /// </summary>
        public long FirstAxisID
        {
            get
            {
                return axId1;
            }
            set
            {
                axId1 = value;
            }
        }

        public long SecondAxisID
        {
            get
            {
                return axId2;
            }
            set
            {
                axId2 = value;
            }
        }

        public DataLabels DataLabels
        {
            get
            {
                return dataLabels;
            }
            set
            {
                this.dataLabels = value;
            }
        }

        public ScatterStyle Style
        {
            get
            {
                return scatterStyle;
            }
            set
            {
                this.scatterStyle = value;
            }
        }

        /// <summary>
        /// Has no setter. Callers add or remove series through the returned list, which is the same
        /// list that Clone and ToString read.
        /// </summary>
        public IList<ScatterChartSerie> Series
        {
            get
            {
                return series;
            }
        }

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
