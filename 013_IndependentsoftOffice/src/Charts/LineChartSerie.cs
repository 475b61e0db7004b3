/*
 * Holds one line-chart series and moves it between XML and objects. The internal constructor fills
 * the fields by reading child elements from an XmlNamespaceReader until the closing c:ser.
 * ToString writes the fields back out as a c:ser fragment in a fixed element order. Clone builds
 * an independent copy by cloning every child object that is set. The two lists and the shape
 * properties have no setters, so callers change them in place through the getters.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class LineChartSerie
    {
        private CategoryAxis catAx = null;
        private DataLabels dLbls = null;
        private IList<DataPoint> dPts = new List<DataPoint>();
        private ErrorBars errorBars = null;
        /// <summary>
        /// -1 means no index was read or set; ToString then leaves out c:idx.
        /// </summary>
        private int idx = -1;
        private Marker marker = null;
        /// <summary>
        /// Uses the same -1 convention as idx: any negative value leaves c:order out of the output.
        /// </summary>
        private int order = -1;
        /// <summary>
        /// Stays false unless a c:smooth val attribute is parsed or the property is set; it is
        /// written out either way.
        /// </summary>
        private bool smooth = false;
        /// <summary>
        /// Never null: it starts as an empty instance, Parse only replaces it with a parsed one,
        /// and there is no setter, so Clone and ToString use it without a null check.
        /// </summary>
        private ChartShapeProperties spPr = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();
        private SeriesText tx = null;
        private Values val = null;

        public LineChartSerie()
        {
        }

        /// <summary>
        /// The reader should be on the c:ser start element or inside it; Parse reads forward and
        /// stops on the closing c:ser.
        /// </summary>
        internal LineChartSerie(XmlNamespaceReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass checks the current node against the known child names in the chart namespace,
        /// hands matching elements to their type's reader constructor, and appends repeated dPt and
        /// trendline elements to their lists in document order.
        /// </summary>
        private void Parse(XmlNamespaceReader reader)
        {
            while (!(reader.LocalName == "ser" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (reader.LocalName == "catAx" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    catAx = new CategoryAxis(reader);
                }
                else if (reader.LocalName == "dLbls" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    dLbls = new DataLabels(reader);
                }
                else if (reader.LocalName == "dPt" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    DataPoint dPt = new DataPoint(reader);
                    dPts.Add(dPt);
                }
                else if (reader.LocalName == "errBars" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    errorBars = new ErrorBars(reader);
                }
                else if (reader.LocalName == "idx" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    // An element with a missing or empty val attribute leaves idx at -1; a value
                    // that is not an integer makes int.Parse throw.
                    string indexValue = reader.GetAttribute("val");

                    if (indexValue != null && indexValue.Length > 0)
                    {
                        idx = int.Parse(indexValue);
                    }
                }
                else if (reader.LocalName == "marker" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    marker = new Marker(reader);
                }
                else if (reader.LocalName == "order" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    // Same rule as idx: order stays -1 unless a non-empty val is present.
                    string indexValue = reader.GetAttribute("val");

                    if (indexValue != null && indexValue.Length > 0)
                    {
                        order = int.Parse(indexValue);
                    }
                }
                else if (reader.LocalName == "smooth" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    string smoothValue = reader.GetAttribute("val");

                    if (smoothValue != null && smoothValue.Length > 0)
                    {
                        smooth = Parser.ParseBool(smoothValue);
                    }
                }
                else if (reader.LocalName == "spPr" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    spPr = new ChartShapeProperties(reader);
                }
                else if (reader.LocalName == "trendline" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    Trendline trendline = new Trendline(reader);
                    trendlines.Add(trendline);
                }
                else if (reader.LocalName == "tx" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    tx = new SeriesText(reader);
                }
                else if (reader.LocalName == "val" && reader.NamespaceURI == OpenXmlNamespaces.Chart && reader.IsStartElement())
                {
                    val = new Values(reader);
                }

                // An empty <c:ser/> has no separate end element, so the IsEmptyElement test is
                // needed; without it the loop would read past the series into the following XML.
                if ((reader.LocalName == "ser" && reader.NamespaceURI == OpenXmlNamespaces.Chart) && ((reader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.IsEmptyElement)))
                {
                    break;
                }

                // The loop never reads past the closing c:ser, so the caller's reader is left on
                // that end element.
                reader.Read();
            }
        }

        /// <summary>
        /// Child objects are cloned rather than shared, so editing the copy's labels, points or
        /// trendlines does not change this series.
        /// </summary>
        public LineChartSerie Clone()
        {
            LineChartSerie copy = new LineChartSerie();

            if (catAx != null)
            {
                copy.catAx = catAx.Clone();
            }

            if (dLbls != null)
            {
                copy.dLbls = dLbls.Clone();
            }

            foreach (DataPoint dataPoint in dPts)
            {
                copy.dPts.Add(dataPoint.Clone());
            }

            if (errorBars != null)
            {
                copy.errorBars = errorBars.Clone();
            }

            copy.idx = idx;

            if (marker != null)
            {
                copy.marker = marker.Clone();
            }

            copy.order = order;
            copy.smooth = smooth;
            copy.spPr = spPr.Clone();

            foreach (Trendline trendline in trendlines)
            {
                copy.trendlines.Add(trendline.Clone());
            }

            if (tx != null)
            {
                copy.tx = tx.Clone();
            }

            if (val != null)
            {
                copy.val = val.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Elements are always emitted in this order, whatever order they appeared in when parsed.
        /// </summary>
        public override string ToString()
        {
            string value = "<c:ser>";

            // For example, idx 2 and order 0 give <c:ser><c:idx val="2"/><c:order val="0"/>, while
            // the default -1 writes neither element.
            if (idx > -1)
            {
                value += "<c:idx val=\"" + idx.ToString() + "\"/>";
            }

            if (order > -1)
            {
                value += "<c:order val=\"" + order.ToString() + "\"/>";
            }

            if (tx != null)
            {
                value += tx.ToString();
            }

            // Shape properties are written only when ChartShapeProperties.IsNullOrEmpty rejects
            // the serialized string, so a default instance adds nothing.
            string spPrValue = spPr.ToString();

            if (!ChartShapeProperties.IsNullOrEmpty(spPrValue))
            {
                value += spPrValue;
            }

            if (marker != null)
            {
                value += marker.ToString();
            }

            for (int i = 0; i < dPts.Count; i++)
            {
                value += dPts[i].ToString();
            }

            if (dLbls != null)
            {
                value += dLbls.ToString();
            }

            for (int i = 0; i < trendlines.Count; i++)
            {
                value += trendlines[i].ToString();
            }

            if (errorBars != null)
            {
                value += errorBars.ToString();
            }

            if (catAx != null)
            {
                value += catAx.ToString();
            }

            if (val != null)
            {
                value += val.ToString();
            }

            // c:smooth is always written, as val="1" or val="0", even when smoothing was never
            // set.
            if (smooth)
            {
                value += "<c:smooth val=\"1\"/>";
            }
            else
            {
                value += "<c:smooth val=\"0\"/>";
            }

            value += "</c:ser>";

            return value;
        }

        public CategoryAxis CategoryAxis
        {
            get { return catAx; }
            set { catAx = value; }
        }

        public DataLabels DataLabels
        {
            get { return dLbls; }
            set { dLbls = value; }
        }

        /// <summary>
        /// There is no setter; add, remove or reorder points through the returned list, which
        /// ToString writes out in list order.
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            get { return dPts; }
        }

        public ErrorBars ErrorBars
        {
            get { return errorBars; }
            set { errorBars = value; }
        }

        public int Index
        {
            get { return idx; }
            set { idx = value; }
        }

        public Marker Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }
        
        public bool Smoothing
        {
            get { return smooth; }
            set { smooth = value; }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return spPr; }
        }

        public IList<Trendline> Trendlines
        {
            get { return trendlines; }
        }

        public SeriesText SeriesText
        {
            get { return tx; }
            set { tx = value; }
        }

        public Values Values
        {
            get { return val; }
            set { val = value; }
        }

    }
}
