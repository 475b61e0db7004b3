/*
 * Reads one pie chart series (a ser element in the DrawingML chart namespace) from an XmlReader
 * into fields, deep-copies it, and writes it back as c:-prefixed XML text. The reading constructor
 * hands the reader to Parse, which walks nodes until the series closes and passes each known child
 * element to its own type's constructor. ToString writes children in a fixed order, whatever order
 * they were read in. It leaves out absent parts: null references, an index or order below zero,
 * and empty shape properties.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class PieChartSerie
	{
		private CategoryAxis categoryAxis;
		private DataLabels dataLabels;
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		private bool explosion;
		/// <summary>
		/// -1 means no idx was read or set, and ToString then writes no idx element. For example,
		/// Index = 0 writes &lt;c:idx val="0"/&gt;. The same rule holds for order below.
		/// </summary>
		private int index = -1;
		private int order = -1;
		/// <summary>
		/// Starts as an empty instance, so Clone and ToString can use it without a null check.
		/// Parse may replace it, but no setter can make it null.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private SeriesText seriesText;
		private Values values;

		public PieChartSerie()
		{
		}

		internal PieChartSerie(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			// The current node is tested before each Read, so the node a child constructor leaves
			// the reader on is also checked here. Elements with other names are passed over one
			// node at a time.
			while (true)
			{
				if (reader.LocalName == "cat" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					categoryAxis = new CategoryAxis(reader);
				}
				else if (reader.LocalName == "dLbls" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					dataLabels = new DataLabels(reader);
				}
				else if (reader.LocalName == "dPt" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					DataPoint item = new DataPoint(reader);
					dataPoints.Add(item);
				}
				else if (reader.LocalName == "explosion" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					string attribute = reader.GetAttribute("val");

					// A missing or empty val attribute leaves the field at its default: false for
					// explosion, -1 for idx and order.
					if (attribute != null && attribute.Length > 0)
					{
						explosion = Util.ParseBoolean(attribute);
					}
				}
				else if (reader.LocalName == "idx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					string attribute = reader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						// Int32.Parse throws on a non-numeric or out-of-range value, and that ends
						// the whole parse.
						index = Int32.Parse(attribute);
					}
				}
				else if (reader.LocalName == "order" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					string attribute = reader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						order = Int32.Parse(attribute);
					}
				}
				else if (reader.LocalName == "spPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.LocalName == "tx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					seriesText = new SeriesText(reader);
				}
				else if (reader.LocalName == "val" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					values = new Values(reader);
				}

				// The loop stops on the closing ser tag, or on a self-closing ser that has no
				// children.
				if (reader.LocalName == "ser" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

        /// <summary>
        /// Builds a deep copy. Each child object is cloned, and so is each data point, so editing
        /// the copy's list or children leaves this series unchanged.
        /// </summary>
        public PieChartSerie Clone()
        {
            PieChartSerie pieChartSerie = new PieChartSerie();

            if (categoryAxis != null)
            {
                pieChartSerie.categoryAxis= categoryAxis.Clone();
            }

            if (dataLabels != null)
            {
                pieChartSerie.dataLabels = dataLabels.Clone();
            }

            foreach (DataPoint dataPoint in dataPoints)
            {
                pieChartSerie.dataPoints.Add(dataPoint.Clone());
            }   

            pieChartSerie.explosion= explosion;
            pieChartSerie.index= index;
            pieChartSerie.order= order;
            pieChartSerie.chartShapeProperties = chartShapeProperties.Clone();

			if(seriesText != null)
            {
                pieChartSerie.seriesText= seriesText.Clone();
            }

            if (values != null)
            {
                pieChartSerie.values= values.Clone();
            }

            return pieChartSerie;
        }

        /// <summary>
        /// Elements are joined as strings in this fixed sequence: idx, order, tx, spPr, explosion,
        /// dPt, dLbls, cat, val. Changing the sequence changes the XML that is produced.
        /// </summary>
        public override string ToString()
        {
            var s = "<c:ser>";

			if (index > -1)
			{
				s = s + "<c:idx val=\"" + index.ToString() + "\"/>";
			}

			if (order > -1)
			{
				s = s + "<c:order val=\"" + order.ToString() + "\"/>";
			}

			if (seriesText != null)
			{
				s += seriesText.ToString();
			}

            // Shape properties with nothing set serialize to an empty result, which IsNullOrEmpty
            // detects, so no empty spPr element is written.
            string temp = chartShapeProperties.ToString();
            if(ChartShapeProperties.IsNullOrEmpty(temp) == false)
            {
                s += temp;
            }

            // Only the flag is kept, so a true value is written back as val="1" whatever the
            // number was on read.
            if (explosion)
			{
				s += "<c:explosion val=\"1\"/>";
			}

            // Data points are written in list order, each point writing its own dPt element.
            for (int i = 0; i < dataPoints.Count; i++)
            {
                s += dataPoints[i].ToString();
            }

			if (dataLabels != null)
			{
				s += dataLabels.ToString();
			}

			if (categoryAxis != null)
			{
				s += categoryAxis.ToString();
			}

			if (values != null)
			{
				s += values.ToString();
			}

			s += "</c:ser>";

            return s;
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
		/// Returns the live list with no setter. Callers add or remove points through it, and those
		/// changes show up in ToString and Clone.
		/// </summary>
		public IList<DataPoint> DataPoints
		{
			get { return dataPoints; }
		}

		public bool Explosion
		{
			get { return explosion; }
			set { explosion = value; }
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

		public ChartShapeProperties ChartShapeProperties
		{
			get { return chartShapeProperties; }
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
