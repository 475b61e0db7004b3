/*
 * Reads a chart plot area from DrawingML chart XML, holds it as an editable object model,
 * deep-copies it and writes it back out as a c:plotArea string. Parse walks the shared reader node
 * by node and turns each recognized child into its typed object. Chart groups go into one list and
 * axes into another, while the data table, layout, shape properties and extension list go into
 * single fields. Clone and ToString then walk those same fields. ToString emits children in a
 * fixed order (layout, charts, axes, data table, shape properties, extension list), whatever order
 * they were read in.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class PlotArea
    {
        /// <summary>
        /// Null until a dTable element is parsed or the property is set; ToString and Clone skip it
        /// while null.
        /// </summary>
        private DataTable dataTable;
        private Layout layout;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
		/// <summary>
		/// Chart groups in document order, of any Chart subclass. Only Parse fills it, or callers
		/// through the Charts property, which returns this same list.
		/// </summary>
		private IList<Chart> charts = new List<Chart>();
		/// <summary>
		/// Axes of all four parsed kinds share one list, kept in reading order; ToString writes
		/// them in that order after every chart group.
		/// </summary>
		private IList<IAxis> axes = new List<IAxis>();
		/// <summary>
		/// Starts as an empty object rather than null, so Clone and ToString can call it without a
		/// check; ToString drops its output when ChartShapeProperties.IsEmpty reports it empty.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        
        /// <summary>
        /// Creates an empty plot area; ToString on it yields just the opening and closing
        /// c:plotArea tags.
        /// </summary>
        public PlotArea()
        {
        }

        /// <summary>
        /// Expects the reader on the c:plotArea start tag. Parse leaves it on the matching end tag,
        /// or on the start tag itself when the element is self-closing, so the caller advances past
        /// it.
        /// </summary>
        internal PlotArea(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
            // Name of this element's own closing tag, which ends the loop below.
            string localName = "plotArea";

            // Each pass tests the current node against the known child names in the chart
            // namespace and hands the shared reader to the matching child's constructor. It then
            // checks for this element's end before advancing one node. Nodes that match nothing,
            // including unknown children and their contents, are simply stepped over.
            while (true)
            {
                // Every chart-group branch creates the matching Chart subclass and appends it, so
                // several groups of the same or different kinds are all kept.
                if (reader.XmlReader.LocalName == "area3DChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Area3DChart item = new Area3DChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "areaChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    AreaChart item = new AreaChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "bar3DChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Bar3DChart item = new Bar3DChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "barChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    BarChart item = new BarChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "bubbleChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    BubbleChart item = new BubbleChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "doughnutChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    DoughnutChart item = new DoughnutChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "line3DChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Line3DChart item = new Line3DChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "lineChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    LineChart item = new LineChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "ofPieChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    OfPieChart item = new OfPieChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "pie3DChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Pie3DChart item = new Pie3DChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "pieChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    PieChart item = new PieChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "radarChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    RadarChart item = new RadarChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "scatterChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    ScatterChart item = new ScatterChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "stockChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    StockChart item = new StockChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "surface3DChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    Surface3DChart item = new Surface3DChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "surfaceChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    SurfaceChart item = new SurfaceChart(reader);
                    charts.Add(item);
                }
                else if (reader.XmlReader.LocalName == "catAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    ChartCategoryAxis item = new ChartCategoryAxis(reader);
                    axes.Add(item);
                }
                else if (reader.XmlReader.LocalName == "dateAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    DateAxis item = new DateAxis(reader);
                    axes.Add(item);
                }
                else if (reader.XmlReader.LocalName == "dTable" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A second dTable replaces the first; only one data table is kept, and the
                    // same holds for layout, spPr and extLst below.
                    dataTable = new DataTable(reader);
                }
                else if (reader.XmlReader.LocalName == "layout" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    layout = new Layout(reader);
                }
                else if (reader.XmlReader.LocalName == "serAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    SeriesAxis item = new SeriesAxis(reader);
                    axes.Add(item);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Replaces the empty default created with the field.
                    shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "valAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    ValueAxis item = new ValueAxis(reader);
                    axes.Add(item);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Checked after dispatch, so a self-closing c:plotArea ends the loop on its start
                // tag and an open one ends on its end tag, with the reader left on that node. The
                // namespace test keeps a same-named element from another namespace from ending the
                // loop.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances exactly one node, so children that matched no branch are walked through
                // node by node rather than skipped as a subtree.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each chart, axis and child object gets its own Clone call rather than being shared by
        /// reference, so adding to or replacing items in the copy's lists leaves this instance
        /// unchanged.
        /// </summary>
        public PlotArea Clone()
        {
            PlotArea copy = new PlotArea();

			foreach(Chart chart in this.charts)
			{
				// CloneChart is the polymorphic copy hook on Chart, so each group is copied as its
				// own subclass without a type switch here.
				copy.charts.Add(chart.CloneChart());
			}

			foreach(IAxis axis in this.axes)
			{
				copy.axes.Add(axis.Clone());
			}

			if(dataTable != null)
			{
				copy.dataTable = this.dataTable.Clone();
			}

			if(layout != null)
			{
				copy.layout = this.layout.Clone();
			}

			// shapeProperties is never null: it starts as an empty object and Parse only replaces
			// it with another, so no check is needed.
			copy.shapeProperties = this.shapeProperties.Clone();

            if (extensionList != null)
            {
                copy.extensionList = this.extensionList.Clone();
            }

            return copy;
        }
        
        /// <summary>
        /// Builds the XML by string concatenation in a fixed element order. Null children and empty
        /// shape properties are left out, so a new PlotArea yields
        /// "&lt;c:plotArea&gt;&lt;/c:plotArea&gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:plotArea>";

            if (layout != null)
            {
                xml += layout.ToString();
            }

			for(int i = 0; i < charts.Count; i++)
			{
				xml += charts[i].ToString();
			}

			for(int i = 0; i < axes.Count; i++)
			{
				xml += axes[i].ToString();
			}

			if(dataTable != null)
			{
				xml += dataTable.ToString();
			}

			// Rendered first and then tested, so an untouched default shape-properties object adds
			// nothing to the output.
			string chartShapeProperties = shapeProperties.ToString();

			if(!ChartShapeProperties.IsEmpty(chartShapeProperties))
			{
				xml += chartShapeProperties;
			}

			if (extensionList != null)
			{
				// The extension list is given its element name here, unlike the other children,
				// whose ToString supplies its own tag.
				xml += extensionList.ToXml("c:extLst");
			}

			xml += "</c:plotArea>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the extension list within the parent element. Extension lists are covered on data model section.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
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

        /// <summary>
        /// Returns the live list, not a copy; adding or removing items here changes what ToString
        /// and Clone produce.
        /// </summary>
        public IList<Chart> Charts
		{
			get
			{
				return charts;
			}
		}

		/// <summary>
		/// Same live-list behavior as Charts; any IAxis added here is written through its own
		/// ToString.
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
		/// Read-only: callers edit the existing object in place, and that object is the one
		/// ToString and Clone use.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}
	}
}
