/*
 * Models one series of a radar chart: its index and order, name text, shape properties, marker,
 * per-point entries, data labels, cat and val data, and extensions. Parse reads each from the
 * c:ser element, Clone copies them and ToString writes them back in a fixed order. RadarChart
 * creates one of these for every ser child it meets and writes them in its own list order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class RadarChartSerie
    {
        /// <summary>
        /// Parsed from the series' cat child; a separate object from the axis objects in
        /// PlotArea.Axes.
        /// </summary>
        private CategoryAxis categoryAxis;
		private DataLabels dataLabels;
		/// <summary>
		/// Each dPt element appends one entry, kept in document order.
		/// </summary>
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		/// <summary>
		/// -1 means unset, for both index and order; ToString writes each only when it is zero or
		/// greater.
		/// </summary>
		private int index = -1;
		private Marker marker;
		private int order = -1;
		/// <summary>
		/// Never null: starts empty and Parse only replaces it; ToString leaves it out while empty.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private SeriesText seriesText;
		private Values values;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        
        public RadarChartSerie()
        {
        }

        internal RadarChartSerie(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on this series' c:ser start tag and stops on its end tag, or on the
		/// start tag if it is self-closing, so RadarChart.Parse reads on from there.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
            string localName = "ser";

            while (true)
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
                    DataPoint item = new DataPoint(reader);
                    dataPoints.Add(item);
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        // int.Parse throws FormatException on a non-numeric val, so malformed
                        // input ends the whole parse with an exception; the same holds for order
                        // below.
                        index = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    marker = new Marker(reader);
                }
                else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        order = int.Parse(value);
                    }
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new ChartShapeProperties(reader);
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
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Index and order are copied as numbers; every other child gets its own Clone call, and
        /// the data points are cloned one by one in order.
        /// </summary>
        public RadarChartSerie Clone()
        {
            RadarChartSerie copy = new RadarChartSerie();

			if(categoryAxis != null)
			{
				copy.categoryAxis = this.categoryAxis.Clone();
			}

			if(dataLabels != null)
			{
				copy.dataLabels = this.dataLabels.Clone();
			}

			foreach(DataPoint point in this.dataPoints)
			{
				copy.dataPoints.Add(point.Clone());
			}

			copy.index = this.index;

			if(marker != null)
			{
				copy.marker = this.marker.Clone();
			}

			copy.order = this.order;
			copy.shapeProperties = this.shapeProperties.Clone();

			if(seriesText != null)
			{
				copy.seriesText = this.seriesText.Clone();
			}

			if(values != null)
			{
				copy.values = this.values.Clone();
			}

            if (extensionList != null)
            {
                copy.extensionList = this.extensionList.Clone();
            }

            return copy;
        }
        
        /// <summary>
        /// Writes children in the order idx, order, tx, spPr, marker, dPt, dLbls, cat, val, extLst,
        /// whatever order they were read in. For example, a series with index 0, order 0 and
        /// nothing else gives "&lt;c:ser&gt;&lt;c:idx val="0" /&gt;&lt;c:order val="0"
        /// /&gt;&lt;/c:ser&gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:ser>";

			// The test is > -1 so that 0 is written; only the -1 default, or any negative value
			// set through Index, is left out.
			if(index > -1)
			{
				xml += "<c:idx val=\"" + index.ToString() + "\" />";
			}

			if(order > -1)
			{
				xml += "<c:order val=\"" + order.ToString() + "\" />";
			}

			if(seriesText != null)
			{
				xml += seriesText.ToString();
			}

			// Rendered before the test, so the default empty shape properties add nothing.
			string chartShapeProperties = shapeProperties.ToString();

			if(!ChartShapeProperties.IsEmpty(chartShapeProperties))
			{
				xml += chartShapeProperties;
			}

			if(marker != null)
			{
				xml += marker.ToString();
			}

			for(int i = 0; i < dataPoints.Count; i++)
			{
				xml += dataPoints[i].ToString();
			}

			if(dataLabels != null)
			{
				xml += dataLabels.ToString();
			}

			if(categoryAxis != null)
			{
				xml += categoryAxis.ToString();
			}

			if(values != null)
			{
				xml += values.ToString();
			}

			if (extensionList != null)
			{
				xml += extensionList.ToXml("c:extLst");
			}

			xml += "</c:ser>";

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
        /// Gets or sets categoryAxis.
        /// </summary>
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

        /// <summary>
        /// Gets or sets dataLabels.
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
        /// Gets data points.
        /// </summary>
		public IList<DataPoint> DataPoints
		{
			// Live list; points added here are cloned and written by this series.
			get
			{
				return dataPoints;
			}
		}

        /// <summary>
        /// Gets or sets index.
        /// </summary>
		public int Index
		{
			// Any negative value suppresses idx in ToString, just as a negative Order suppresses
			// the order element.
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

        /// <summary>
        /// Gets or sets marker.
        /// </summary>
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

        /// <summary>
        /// Gets or sets order.
        /// </summary>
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
        /// Gets shape properties.
        /// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			// No setter; edit the returned object in place, since it is the one ToString and Clone
			// use.
			get
			{
				return shapeProperties;
			}
		}

        /// <summary>
        /// Gets or sets seriesText.
        /// </summary>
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

        /// <summary>
        /// Gets or sets values sequence.
        /// </summary>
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
