/*
 * Reads, copies and writes one line-chart series element. The internal constructor hands a shared
 * XML reader to Parse, which walks the series' children and builds a child object for each one it
 * knows; each child object works through its own subtree on that same reader. Clone makes a deep
 * copy by calling Clone on every child object and copying the scalar fields. ToString rebuilds the
 * element by joining the XML of each child that is present. Fields left at their defaults (-1,
 * null or empty lists) mark parts that were never read or set, and ToString leaves those parts
 * out.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class LineChartSerie
    {
        /// <summary>
        /// Data points are kept in the order they were read or added, and ToString writes them in
        /// that order. There is no setter, so callers edit this list in place.
        /// </summary>
        private IList<DataPoint> dataPoints = new List<DataPoint>();

        /// <summary>
        /// -1 means "not set". ToString writes an idx element only for values above -1, so 0 is
        /// written but -1 or any other negative value is dropped. The order field follows the same
        /// rule.
        /// </summary>
        private int index = -1;
        private int order = -1;
        /// <summary>
        /// Nullable so that an absent element differs from false. ToString writes smooth only when
        /// this field has a value.
        /// </summary>
        private bool? smoothing;

        private CategoryAxis categoryAxis;
        private DataLabels dataLabels;
        private ErrorBars errorBars;
        private Marker marker;
        /// <summary>
        /// Starts as an empty object and has no setter, so it is never null. Clone and ToString use
        /// it without a null check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();
        private SeriesText seriesText;
        private Values values;
        private ExtensionList extensionList;

        
        public LineChartSerie()
        {
        }

        /// <summary>
        /// Expects the reader to be on the series start element. Parse then reads on until the
        /// series end element.
        /// </summary>
        internal LineChartSerie(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "ser";

            // Each pass looks at the current node. A branch fires only on a start element in the
            // chart namespace, so closing tags and other nodes fall through to Read. Child
            // constructors take the same reader and move it through their own subtree before this
            // loop goes on.
            do
            {
                if (reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    categoryAxis = new CategoryAxis(reader);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    DataPoint dataPoint = new DataPoint(reader);
                    dataPoints.Add(dataPoint);
                }
                else if (reader.XmlReader.LocalName == "errBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    errorBars = new ErrorBars(reader);
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A missing or empty val leaves index at -1. A non-numeric val makes int.Parse
                    // throw, which stops the parse of the whole series.
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        index = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    marker = new Marker(reader);
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Same rule as idx: a missing or empty val leaves order at -1, and non-numeric
                    // text throws.
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        order = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "smooth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    // A smooth element without a usable val counts as true. Otherwise the text
                    // goes through ChartsEnumUtil.ParseBoolean. Either way smoothing becomes
                    // non-null, so ToString writes the element back.
                    smoothing = val != null && val.Length > 0 ? ChartsEnumUtil.ParseBoolean(val) : true;
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "trendline" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Trendline trendline = new Trendline(reader);
                    trendlines.Add(trendline);
                }
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    seriesText = new SeriesText(reader);
                }
                else if (reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    values = new Values(reader);
                }

                // This is a separate if, not part of the chain above. It is therefore checked on
                // the current node even after an earlier branch has run in the same pass.
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }


                // Stops on the series end tag, or at once on a self-closing series element, which
                // has no children and never produces an end tag. The reader is left on that node,
                // not past it.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        /// <summary>
        /// Deep copy: child objects and list entries are cloned, not shared, so edits to the copy
        /// leave the source untouched. Null children stay null in the copy.
        /// </summary>
        public LineChartSerie Clone()
        {
            LineChartSerie lineChartSerie = new LineChartSerie();

            if (categoryAxis != null)
            {
                lineChartSerie.categoryAxis = categoryAxis.Clone();
            }

            if (dataLabels != null)
            {
                lineChartSerie.dataLabels = dataLabels.Clone();
            }

            foreach (DataPoint dataPoint in dataPoints)
            {
                lineChartSerie.dataPoints.Add(dataPoint.Clone());
            }

            if (errorBars != null)
            {
                lineChartSerie.errorBars = errorBars.Clone();
            }

            lineChartSerie.index = index;

            if (marker != null)
            {
                lineChartSerie.marker = marker.Clone();
            }

            lineChartSerie.order = order;
            lineChartSerie.smoothing = smoothing;
            // No null check is needed because shapeProperties always holds an object.
            lineChartSerie.shapeProperties = shapeProperties.Clone();

            foreach (Trendline trendline in trendlines)
            {
                lineChartSerie.trendlines.Add(trendline.Clone());
            }

            if (seriesText != null)
            {
                lineChartSerie.seriesText = seriesText.Clone();
            }

            if (values != null)
            {
                lineChartSerie.values = values.Clone();
            }

            if (extensionList != null)
            {
                lineChartSerie.extensionList = extensionList.Clone();
            }

            return lineChartSerie;
        }

        /// <summary>
        /// Writes children in a fixed order, whatever order they were parsed or set in: idx, order,
        /// tx, spPr, marker, dPt, dLbls, trendline, errBars, cat, val, smooth, extLst. This order
        /// matches the sequence the chart schema expects for a line series, so keep it when adding
        /// elements. Example: with Index 0, Order 2 and Smoothing set to false, the output starts
        /// &lt;c:ser&gt;&lt;c:idx val="0" /&gt;&lt;c:order val="2" /&gt; and ends &lt;c:smooth
        /// val="0" /&gt;&lt;/c:ser&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:ser>";

            if (index > -1)
            {
                xml += "<c:idx val=\"" + index.ToString() + "\" />";
            }

            if (order > -1)
            {
                xml += "<c:order val=\"" + order.ToString() + "\" />";
            }

            if (seriesText != null)
            {
                xml += seriesText.ToString();
            }

            // The shape properties are turned into a string first and then tested with
            // ChartShapeProperties.IsEmpty. spPr is written only when IsEmpty does not report that
            // string as empty.
            string shapePropertiesXml = shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapePropertiesXml))
            {
                xml += shapePropertiesXml;
            }

            if (marker != null)
            {
                xml += marker.ToString();
            }

            // Data points and trendlines come out in list order, one element per entry. An empty
            // list writes nothing.
            for (int i = 0; i < dataPoints.Count; i++)
            {
                xml += dataPoints[i].ToString();
            }

            if (dataLabels != null)
            {
                xml += dataLabels.ToString();
            }

            for (int i = 0; i < trendlines.Count; i++)
            {
                xml += trendlines[i].ToString();
            }

            if (errorBars != null)
            {
                xml += errorBars.ToString();
            }

            if (categoryAxis != null)
            {
                xml += categoryAxis.ToString();
            }

            if (values != null)
            {
                xml += values.ToString();
            }
            
            if (smoothing != null)
            {
                xml += smoothing.Value ? "<c:smooth val=\"1\" />" : "<c:smooth val=\"0\" />";
            }
            
            if (extensionList != null)
            {
                // The c:extLst tag name is passed in by the caller rather than fixed inside
                // ExtensionList.
                xml += extensionList.ToXml("c:extLst");
            }
                
            xml += "</c:ser>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }

            set
            {
                extensionList = value;
            }
        }

        public CategoryAxis CategoryAxis
        {
            get
            {
                return categoryAxis;
            }
            set
            {
                categoryAxis = value;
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
                dataLabels = value;
            }
        }

        /// <summary>
        /// Returns the live list. Since there is no setter, change items with Add, Remove or Clear
        /// on this list.
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            get
            {
                return dataPoints;
            }
        }

        public ErrorBars ErrorBars
        {
            get
            {
                return errorBars;
            }
            set
            {
                errorBars = value;
            }
        }

        /// <summary>
        /// Values below 0 are kept here but are not written by ToString.
        /// </summary>
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        public Marker Marker
        {
            get
            {
                return marker;
            }
            set
            {
                marker = value;
            }
        }

        public int Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        /// <summary>
        /// The getter reads false both when smoothing is false and when it was never set. Any use
        /// of the setter, even with false, makes ToString write a smooth element.
        /// </summary>
        public bool Smoothing
        {
            get { return smoothing.GetValueOrDefault(); }
            set { smoothing = value; }
        }

        /// <summary>
        /// Returns the live shape-properties object, so changes made through it show up in ToString
        /// and Clone.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        /// <summary>
        /// Live trendline list with no setter. Entries are written in this list's order.
        /// </summary>
        public IList<Trendline> Trendlines
        {
            get
            {
                return trendlines;
            }
        }

        public SeriesText SeriesText
        {
            get
            {
                return seriesText;
            }
            set
            {
                seriesText = value;
            }
        }

        public Values Values
        {
            get
            {
                return values;
            }
            set
            {
                values = value;
            }
        }
    }
}
