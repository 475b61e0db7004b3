/*
 * Reads, copies and writes one chart series element (c:ser) in the chart namespace, with its
 * labels, data points, error bars, trendlines, text, categories and values. The internal
 * constructor passes a shared InternalXmlReader to Parse. Parse walks nodes until the matching end
 * of ser and gives the same reader to each child type's constructor, so each child parses its own
 * subtree. Clone builds an independent copy by cloning every child object. ToString emits the
 * series markup with the c prefix in a fixed child order and leaves out unset parts.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class AreaChartSerie
    {
        private CategoryAxis categoryAxis;
        private DataLabels dataLabels;
        private ErrorBars firstErrorBars;
        private ErrorBars secondErrorBars;
        private PictureOptions pictureOptions;
        private SeriesText seriesText;
        private Values values;
        private ExtensionList extensionList;

        /// <summary>
        /// Parse appends one entry per dPt element, in document order. DataPoints exposes this live
        /// list without a setter, so callers change its contents rather than replace it.
        /// </summary>
        private IList<DataPoint> dataPoints = new List<DataPoint>();
        /// <summary>
        /// -1 marks idx and order as unset. ToString writes either one only when it is above -1, so
        /// 0 is written as val="0" and any negative value is dropped.
        /// </summary>
        private int index = -1;
        private int order = -1;
        /// <summary>
        /// Starts as an empty object and is only ever replaced by a parsed one. The
        /// ChartShapeProperties property has no setter, so Clone and ToString use it without a null
        /// check.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();

        public AreaChartSerie()
        {
            
        }

        /// <summary>
        /// Expects the reader to be positioned on the opening ser element, because parsing starts
        /// from that node.
        /// </summary>
        internal AreaChartSerie(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop ends only on the ser end tag in the chart namespace, or on ser itself when
            // it is an empty element. For example, <c:ser/> stops on the first pass with every
            // field at its default.
            string endElementName = "ser";

            while (true)
            {
                // Each recognised start element passes the shared reader to a child constructor,
                // and the loop resumes from wherever that constructor leaves the reader. Elements
                // with other names are stepped over by the Read at the bottom of the loop.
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
                    // The first errBars fills firstErrorBars and any later one goes to
                    // secondErrorBars, so a third errBars element replaces the second.
                    if (firstErrorBars == null)
                    {
                        firstErrorBars = new ErrorBars(reader);
                    }
                    else
                    {
                        secondErrorBars = new ErrorBars(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string indexStringValue = reader.XmlReader.GetAttribute("val");

                    // A missing or empty val leaves index at -1. Any other text goes to int.Parse,
                    // which throws FormatException for non-numeric text and OverflowException
                    // outside the Int32 range.
                    if (indexStringValue != null && indexStringValue.Length > 0)
                    {
                        index = int.Parse(indexStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string orderStringValue = reader.XmlReader.GetAttribute("val");

                    if (orderStringValue != null && orderStringValue.Length > 0)
                    {
                        order = int.Parse(orderStringValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    pictureOptions = new PictureOptions(reader);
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

                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // This is checked after the child dispatch, so an empty <c:ser/> is caught before
                // the Read below moves past it.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy: every non-null child and every list entry is cloned, so editing the
        /// copy leaves this series untouched. Index and order are copied as plain values.
        /// </summary>
        public AreaChartSerie Clone()
        {
            AreaChartSerie clone = new AreaChartSerie();

            if (categoryAxis != null)
            {
                clone.categoryAxis = categoryAxis.Clone();
            }

            if (dataLabels != null)
            {
                clone.dataLabels = dataLabels.Clone();
            }

            foreach (DataPoint d in dataPoints)
            {
                clone.dataPoints.Add(d.Clone());
            }

            if (firstErrorBars != null)
            {
                clone.firstErrorBars = firstErrorBars.Clone();
            }

            if (secondErrorBars != null)
            {
                clone.secondErrorBars = secondErrorBars.Clone();
            }

            clone.index = index;
            clone.order = order;

            if (pictureOptions != null)
            {
                clone.pictureOptions = pictureOptions.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();

            foreach (Trendline d in trendlines)
            {
                clone.trendlines.Add(d.Clone());
            }

            if (seriesText != null)
            {
                clone.seriesText = seriesText.Clone();
            }

            if (values != null)
            {
                clone.values = values.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Children are written in a fixed order (idx, order, tx, spPr, pictureOptions, dPt, dLbls,
        /// trendline, errBars, cat, val, extLst), whatever order Parse met them in. A
        /// read-and-write round trip can therefore reorder the markup.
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

            string shapeXml = shapeProperties.ToString();

            // Shape properties are written only when IsEmpty reports the generated markup as
            // non-empty, so the default empty object adds nothing.
            if (!ChartShapeProperties.IsEmpty(shapeXml))
            {
                xml += shapeXml;
            }

            if (pictureOptions != null)
            {
                xml += pictureOptions.ToString();
            }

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

            if (firstErrorBars != null)
            {
                xml += firstErrorBars.ToString();
            }
            
            if (secondErrorBars != null)
            {
                xml += secondErrorBars.ToString();
            }

            if (categoryAxis != null)
            {
                xml += categoryAxis.ToString();
            }

            if (values != null)
            {
                xml += values.ToString();
            }

            if (extensionList != null)
            {
                // The extension list receives the element name c:extLst to write itself under,
                // matching the c prefix used for the rest of this element.
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:ser>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public CategoryAxis CategoryAxis
        {
            get { return categoryAxis; }
            set { categoryAxis = value; }
        }

        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }

        /// <summary>
        /// Returns the live list, so callers can add, remove or reorder points but cannot swap in
        /// another list.
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            get { return dataPoints; }
        }

        public ErrorBars FirstErrorBars
        {
            get { return firstErrorBars; }
            set { firstErrorBars = value; }
        }

        public ErrorBars SecondErrorBars
        {
            get { return secondErrorBars; }
            set { secondErrorBars = value; }
        }

        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public PictureOptions PictureOptions
        {
            get { return pictureOptions; }
            set { pictureOptions = value; }
        }

        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }

        /// <summary>
        /// Same as DataPoints: the live trendline list, filled by Parse in document order and
        /// written in list order by ToString.
        /// </summary>
        public IList<Trendline> Trendlines
        {
            get { return trendlines; }
        }

        public SeriesText SeriesText
        {
            get { return seriesText; }
            set { seriesText = value; }
        }

        public Values Values
        {
            get { return values; }
            set { values = value; }
        }
    }
}
