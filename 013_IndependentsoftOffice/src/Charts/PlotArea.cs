/*
 * Holds a chart's plot area: the chart groups, axes, optional data table, optional layout and
 * shape properties that sit inside a c:plotArea element. The internal constructor fills these by
 * walking the XML reader until the closing plotArea tag, handing each recognised child element to
 * the matching type's reader constructor. ToString writes them back as c:plotArea markup in a
 * fixed order that does not depend on the order they were read in. Clone builds an independent
 * copy by cloning every child object. The Charts and Axes lists are exposed directly, so callers
 * add or remove items on them in place.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class PlotArea
    {
        /// <summary>
        /// Stays null unless a dTable element is read or the setter is used; ToString and Clone
        /// skip it while null.
        /// </summary>
        private DataTable dataTable;
        private Layout layout;

        /// <summary>
        /// Chart groups in the order their elements were met; a plot area with both a barChart and
        /// a lineChart holds two entries here.
        /// </summary>
        private IList<Chart> charts = new List<Chart>();
        /// <summary>
        /// Category, date, series and value axes share this one list, kept in document order
        /// regardless of axis kind.
        /// </summary>
        private IList<IAxis> axes = new List<IAxis>();

        /// <summary>
        /// Never null: it starts as an empty instance, a parsed spPr replaces it, and there is no
        /// setter, which is why Clone and ToString use it without a null check.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();

        public PlotArea()
        {
        }

        /// <summary>
        /// Parsing starts from wherever the reader currently stands and runs until the plotArea end
        /// tag, or an empty plotArea element, is the current node.
        /// </summary>
        internal PlotArea(XmlReader reader)
        {
            ParsePropertiesFromXML(reader);
        }

        /// <summary>
        /// Every recognised child is matched on both local name and the chart namespace, so an
        /// element with the same name in another namespace falls through and is skipped.
        /// </summary>
        private void ParsePropertiesFromXML(XmlReader reader)
        {
            // Each pass checks the current node against the known child names, then checks for the
            // end of plotArea, then reads one more node; anything unrecognised is simply read
            // past.
            while (true)
            {
                // Only start elements match, so the closing tags of children are not mistaken for
                // new children.
                if (reader.Reader.LocalName == "area3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    Area3DChart area3DChart = new Area3DChart(reader);
                    charts.Add(area3DChart);
                }
                else if (reader.Reader.LocalName == "areaChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    AreaChart areaChart = new AreaChart(reader);
                    charts.Add(areaChart);
                }
                else if (reader.Reader.LocalName == "bar3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    Bar3DChart bar3DChart = new Bar3DChart(reader);
                    charts.Add(bar3DChart);
                }
                else if (reader.Reader.LocalName == "barChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    BarChart barChart = new BarChart(reader);
                    charts.Add(barChart);
                }
                else if (reader.Reader.LocalName == "bubbleChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    BubbleChart bubbleChart = new BubbleChart(reader);
                    charts.Add(bubbleChart);
                }
                else if (reader.Reader.LocalName == "doughnutChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    DoughnutChart doughnutChart = new DoughnutChart(reader);
                    charts.Add(doughnutChart);
                }
                else if (reader.Reader.LocalName == "line3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    Line3DChart line3DChart = new Line3DChart(reader);
                    charts.Add(line3DChart);
                }
                else if (reader.Reader.LocalName == "lineChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    LineChart lineChart = new LineChart(reader);
                    charts.Add(lineChart);
                }
                else if (reader.Reader.LocalName == "ofPieChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    OfPieChart ofPieChart = new OfPieChart(reader);
                    charts.Add(ofPieChart);
                }
                else if (reader.Reader.LocalName == "pie3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    Pie3DChart pie3DChart = new Pie3DChart(reader);
                    charts.Add(pie3DChart);
                }
                else if (reader.Reader.LocalName == "pieChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    PieChart pieChart = new PieChart(reader);
                    charts.Add(pieChart);
                }
                else if (reader.Reader.LocalName == "radarChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    RadarChart radarChart = new RadarChart(reader);
                    charts.Add(radarChart);
                }
                else if (reader.Reader.LocalName == "scatterChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    ScatterChart scatterChart = new ScatterChart(reader);
                    charts.Add(scatterChart);
                }
                else if (reader.Reader.LocalName == "stockChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    StockChart stockChart = new StockChart(reader);
                    charts.Add(stockChart);
                }
                else if (reader.Reader.LocalName == "surface3DChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    Surface3DChart surface3DChart = new Surface3DChart(reader);
                    charts.Add(surface3DChart);
                }
                else if (reader.Reader.LocalName == "surfaceChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    SurfaceChart surfaceChart = new SurfaceChart(reader);
                    charts.Add(surfaceChart);
                }
                else if (reader.Reader.LocalName == "catAx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    ChartCategoryAxis chartCategoryAxis = new ChartCategoryAxis(reader);
                    axes.Add(chartCategoryAxis);
                }
                else if (reader.Reader.LocalName == "dateAx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    DateAxis dateAxis = new DateAxis(reader);
                    axes.Add(dateAxis);
                }
                else if (reader.Reader.LocalName == "dTable" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    // A second dTable element replaces the first rather than adding to it; the
                    // same holds for layout and spPr below.
                    dataTable = new DataTable(reader);
                }
                else if (reader.Reader.LocalName == "layout" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    layout = new Layout(reader);
                }
                else if (reader.Reader.LocalName == "serAx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    SeriesAxis serieAxis = new SeriesAxis(reader);
                    axes.Add(serieAxis);
                }
                else if (reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    chartShapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.Reader.LocalName == "valAx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.Reader.IsStartElement())
                {
                    ValueAxis valueAxis = new ValueAxis(reader);
                    axes.Add(valueAxis);
                }

                // An empty plotArea element has no end tag, so IsEmptyElement is what stops the
                // loop in that case; without it the reader would run on into the following
                // elements.
                if (reader.Reader.LocalName == "plotArea" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass; the branches above do not skip siblings themselves.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Children are copied with their own Clone methods, so the copy and the original share no
        /// chart, axis, table, layout or shape object. Order of charts and axes is kept.
        /// </summary>
        public PlotArea Clone()
        {
            PlotArea copy = new PlotArea();

            foreach (Chart item in charts)
            {
                copy.charts.Add(item.Clone());
            }

            foreach (IAxis item in axes)
            {
                copy.axes.Add(item.Clone());
            }

            if (dataTable != null)
            {
                copy.dataTable = dataTable.Clone();
            }

            if (layout != null)
            {
                copy.layout = layout.Clone();
            }

            // Unconditional because this field can never be null.
            copy.chartShapeProperties = chartShapeProperties.Clone();

            return copy;
        }

        /// <summary>
        /// Builds the element by string concatenation in the order layout, chart groups, axes, data
        /// table, shape properties. With nothing set the result is just an opening and a closing
        /// c:plotArea tag.
        /// </summary>
        public override string ToString()
        {
            string str = "<c:plotArea>";

            if (layout != null)
            {
                str = str + layout.ToString();
            }

            // Charts are written before any axis, so even if the source XML interleaved them,
            // output places all chart groups first.
            for (int i = 0; i < charts.Count; i++)
            {
                str = str + charts[i].ToString();
            }

            for (int i = 0; i < axes.Count; i++)
            {
                str = str + axes[i].ToString();
            }

            if (dataTable != null)
            {
                str = str + dataTable.ToString();
            }

            // The shape properties are rendered first and then tested, so an instance with nothing
            // set leaves no spPr element in the output.
            string tempString = chartShapeProperties.ToString();
            if (!ChartShapeProperties.IsEmpty(tempString))
            {
                str = str + tempString;
            }

            str = str + "</c:plotArea>";

            return str;
        }

        /// <summary>
        /// Returns the live list with no setter; adding to it changes what ToString and Clone see.
        /// </summary>
        public IList<Chart> Charts
        {
            get
            {
                return charts;
            }
        }

        /// <summary>
        /// Also the live list; axis kinds are not separated, so callers that need one kind must
        /// check each item's type.
        /// </summary>
        public IList<IAxis> Axes
        {
            get
            {
                return axes;
            }
        }

        public DataTable DataTable
        {
            get
            {
                return dataTable;
            }

            set
            {
                dataTable = value;
            }
        }

        public Layout Layout
        {
            get
            {
                return layout;
            }

            set
            {
                layout = value;
            }
        }

        /// <summary>
        /// Read-only; callers change the existing instance's contents rather than swapping it.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                return chartShapeProperties;
            }
        }
    }
}
