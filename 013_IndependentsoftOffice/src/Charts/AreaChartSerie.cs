/*
 * Holds one series of an area chart. The internal constructor fills its fields from the children
 * of a ser element read off a shared XmlNodeParser, Clone copies it with nested parts cloned, and
 * ToString writes it back as a c:ser element. AreaChart builds one instance for each ser child it
 * reads, and calls Clone and ToString on each one when it clones or writes itself. Index and order
 * use -1 for unset, other single parts use null, and the shape properties object is created up
 * front instead of being left null.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class AreaChartSerie
    {
        /// <summary>
        /// The value -1 means unset, and ToString then leaves out the idx or order element.
        /// </summary>
        private int index = -1;
        private int order = -1;

        private CategoryAxis categoryAxis;
        private IList<DataPoint> dataPoints = new List<DataPoint>();
        private DataLabels dataLabels;
        /// <summary>
        /// The first errBars element parsed is stored here, and any later one goes into
        /// secondErrorBars.
        /// </summary>
        private ErrorBars firstErrorBars;
        private ErrorBars secondErrorBars;
        private PictureOptions pictureOptions;
        /// <summary>
        /// Created at construction so Clone and ToString can use it without a null check. A parsed
        /// spPr replaces it, and the public property has no setter.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();
        private SeriesText serieText;
        private Values values;

        public AreaChartSerie()
        {
        }

        /// <summary>
        /// Expects the parser on a ser element. It leaves the parser on the closing ser tag, or on
        /// the ser element itself when that element is empty.
        /// </summary>
        internal AreaChartSerie(XmlNodeParser node)
        {
            ParseChildNodes(node);
        }

        private void ParseChildNodes(XmlNodeParser node)
        {
            string uri = Namespace.CHART;
            string localName = "ser";

            // Reads node by node until the closing ser tag in the chart namespace. Only
            // chart-namespace start elements with the names below are acted on, and other nodes
            // are passed over.
            while (!(node.Reader.NamespaceURI == uri && node.Reader.LocalName == localName && node.Reader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (node.Reader.IsStartElement() && node.Reader.NamespaceURI == uri)
                {
                    if (node.Reader.LocalName == "cat")
                    {
                        categoryAxis = new CategoryAxis(node);
                    }
                    else if (node.Reader.LocalName == "dLbls")
                    {
                        dataLabels = new DataLabels(node);
                    }
                    else if (node.Reader.LocalName == "dPt")
                    {
                        DataPoint dataPoint = new DataPoint(node);
                        dataPoints.Add(dataPoint);
                    }
                    else if (node.Reader.LocalName == "errBars")
                    {
                        // At most two error bar sets are kept. With three errBars children, the
                        // third overwrites the second, so the result holds the first and the last.
                        if (firstErrorBars == null)
                        {
                            firstErrorBars = new ErrorBars(node);
                        }
                        else
                        {
                            secondErrorBars = new ErrorBars(node);
                        }
                    }
                    else if (node.Reader.LocalName == "idx")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // A repeated idx overwrites the earlier value. int.Parse throws on a
                            // value that is not an integer, and order is handled the same way.
                            index = int.Parse(val);
                        }
                    }
                    else if (node.Reader.LocalName == "order")
                    {
                        string val = node.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            order = int.Parse(val);
                        }
                    }
                    else if (node.Reader.LocalName == "pictureOptions")
                    {
                        pictureOptions = new PictureOptions(node);
                    }
                    else if (node.Reader.LocalName == "spPr")
                    {
                        // A later spPr replaces the object made at construction, together with
                        // anything set on it before.
                        chartShapeProperties = new ChartShapeProperties(node);
                    }
                    else if (node.Reader.LocalName == "trendline")
                    {
                        Trendline trendline = new Trendline(node);
                        trendlines.Add(trendline);
                    }
                    else if (node.Reader.LocalName == "tx")
                    {
                        serieText = new SeriesText(node);
                    }
                    else if (node.Reader.LocalName == "val")
                    {
                        values = new Values(node);
                    }
                }

                // A self-closing ser never produces an end tag, so without this check the loop
                // would run past the series.
                if (node.Reader.LocalName == localName && node.Reader.NamespaceURI == uri && node.Reader.IsEmptyElement)
                {
                    break;
                }

                node.Reader.Read();
            }
        }

        /// <summary>
        /// Nested parts are cloned only when present. The data point and trendline lists get a
        /// clone of every item, so edits to the copy's lists or items leave this series unchanged.
        /// </summary>
        public AreaChartSerie Clone()
        {
            AreaChartSerie areaChartSerie = new AreaChartSerie();

            if (this.categoryAxis != null)
            {
                areaChartSerie.categoryAxis = this.categoryAxis.Clone();
            }

            if (this.dataLabels != null)
            {
                areaChartSerie.dataLabels = this.dataLabels.Clone();
            }

            foreach (DataPoint dataPoint in this.dataPoints)
            {
                areaChartSerie.dataPoints.Add(dataPoint.Clone());
            }

            if (this.firstErrorBars != null)
            {
                areaChartSerie.firstErrorBars = this.firstErrorBars.Clone();
            }

            if (this.secondErrorBars != null)
            {
                areaChartSerie.secondErrorBars = this.secondErrorBars.Clone();
            }

            areaChartSerie.index = this.index;
            areaChartSerie.order = this.order;

            if (this.pictureOptions != null)
            {
                areaChartSerie.pictureOptions = this.pictureOptions.Clone();
            }

            // Cloned without a null check because the field is set at construction and every
            // assignment gives it a new object.
            areaChartSerie.chartShapeProperties = this.chartShapeProperties.Clone();

            foreach (Trendline trendline in this.trendlines)
            {
                areaChartSerie.trendlines.Add(trendline.Clone());
            }

            if (this.serieText != null)
            {
                areaChartSerie.serieText = this.serieText.Clone();
            }

            if (this.values != null)
            {
                areaChartSerie.values = this.values.Clone();
            }

            return areaChartSerie;
        }

        public override string ToString()
        {
            // Output order is fixed: idx, order, tx, spPr, pictureOptions, the data points, dLbls,
            // the trendlines, both error bar sets, cat, then val. For example, index 0 and order 0
            // with nothing else set, and the shape properties judged empty, give <c:ser><c:idx
            // val="0"/><c:order val="0"/></c:ser>.
            string xml = "<c:ser>";

            if (index > -1)
            {
                xml = xml + "<c:idx val=\"" + index.ToString() + "\"/>";
            }

            if (order > -1)
            {
                xml = xml + "<c:order val=\"" + order.ToString() + "\"/>";
            }

            if (serieText != null)
            {
                xml += serieText.ToString();
            }

            // The shape properties are rendered first and left out only when
            // ChartShapeProperties.IsEmpty judges the rendered text empty, so the decision rests
            // on the XML text and not on the object itself.
            string chartShapePropertiesXml = chartShapeProperties.ToString();

            if (ChartShapeProperties.IsEmpty(chartShapePropertiesXml) == false)
            {
                xml += chartShapePropertiesXml;
            }

            if (pictureOptions != null)
            {
                xml += pictureOptions.ToString();
            }

            // Data points are written in list order, followed by the single dLbls element that
            // applies to the series.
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

            // Both sets are written when present, first then second, which keeps the order in
            // which they were parsed.
            if (firstErrorBars != null)
            {
                xml += firstErrorBars.ToString();
            }

            if (secondErrorBars != null)
            {
                xml += secondErrorBars.ToString();
            }

            // The category and value references come last, after all the formatting parts.
            if (categoryAxis != null)
            {
                xml += categoryAxis.ToString();
            }

            if (values != null)
            {
                xml += values.ToString();
            }

            xml += "</c:ser>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the category axis.
        /// </summary>
        public CategoryAxis CategoryAxis
        {
            get { return categoryAxis; }
            set { categoryAxis = value; }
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
        /// Gets the list of Data points.
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            // This property has no setter. Callers edit the list in place, and Clone and ToString
            // read it directly.
            get { return dataPoints; }
        }

        /// <summary>
        /// Gets or sets the errorBars.
        /// </summary>
        public ErrorBars FirstErrorBars
        {
            get { return firstErrorBars; }
            set { firstErrorBars = value; }
        }

        /// <summary>
        /// Gets or sets the second errorBars.
        /// </summary>
        public ErrorBars SecondErrorBars
        {
            get { return secondErrorBars; }
            set { secondErrorBars = value; }
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the order.
        /// </summary>
        /// <value>The order.</value>
        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        /// <summary>
        /// Gets or sets the picture options.
        /// </summary>
        public PictureOptions PictureOptions
        {
            get { return pictureOptions; }
            set { pictureOptions = value; }
        }

        /// <summary>
        /// Gets chart shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            // There is no setter, so changes go through the returned object, which stays the one
            // held by this series.
            get { return chartShapeProperties; }
        }

        /// <summary>
        /// Gets the list of Trendlines.
        /// </summary>
        public IList<Trendline> Trendlines
        {
            // Trendlines are written in list order, and Clone copies every one of them.
            get { return trendlines; }
        }

        /// <summary>
        /// Gets or sets the serie text.
        /// </summary>
        public SeriesText SeriesText
        {
            get { return serieText; }
            set { serieText = value; }
        }

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        public Values Values
        {
            get { return values; }
            set { values = value; }
        }
    }
}
