/*
 * Reads one bar-chart series element from chart XML into fields, keeps them as editable
 * properties, and writes them back as a "c:ser" fragment. The internal constructor hands Parse an
 * InternalXmlReader positioned on the series element. Parse walks forward node by node, lets child
 * types read their own subtrees from the same reader, and stops at the series end tag. Clone
 * deep-copies the child objects, and ToString rebuilds the XML in a fixed element order, whatever
 * order the elements were read in. Unset values are kept as null, -1 or None so they are left out
 * of the output rather than written as defaults.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class BarChartSerie
	{
		private CategoryAxis categoryAxis;
		private DataLabels dataLabels;
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		private ErrorBars errorBars;
		/// <summary>
		/// -1 means no index was read or set. ToString writes c:idx only for values of 0 and above,
		/// so any negative index is dropped on output.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Null means the element was absent, so nothing is written. The public property hides this
		/// by reading null as false.
		/// </summary>
		private bool? invertIfNegative;
		/// <summary>
		/// Uses the same -1 sentinel as index, for the c:order element.
		/// </summary>
		private int order = -1;
		private PictureOptions pictureOptions;
		/// <summary>
		/// ShapeType.None marks the shape as unset and keeps c:shape out of the output.
		/// </summary>
		private ShapeType shapeType = ShapeType.None;
		/// <summary>
		/// Starts non-null, and Parse only replaces it with a newly constructed object, so Clone
		/// and ToString use it without a null check.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private IList<Trendline> trendlines = new List<Trendline>();
		private SeriesText seriesText;
		private Values values;
		private ExtensionList extensionList;

		public BarChartSerie()
		{

		}

		internal BarChartSerie(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Starts on the current node, which the caller positions on the series start element. Each
		/// pass matches the node's local name in the chart namespace, and child objects are built
		/// from the same reader, advancing it through their own content. Repeated dPt and trendline
		/// elements accumulate in document order; any other repeated element overwrites the earlier
		/// one.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string extractedNode = "ser";

			while (true)
			{
				if (reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.categoryAxis = new CategoryAxis(reader);
				}
				else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.dataLabels = new DataLabels(reader);
				}
				else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					DataPoint dataPoint = new DataPoint(reader);
					this.dataPoints.Add(dataPoint);
				}
				else if (reader.XmlReader.LocalName == "errBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.errorBars = new ErrorBars(reader);
				}
				else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// A missing or empty val leaves the index at -1. A non-numeric value makes
					// int.Parse throw a FormatException, which propagates out of the constructor.
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						this.index = int.Parse(attribute);
					}
				}
				else if (reader.XmlReader.LocalName == "invertIfNegative" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						invertIfNegative = ChartsEnumUtil.ParseBoolean(attribute);
					}
					else
					{
						invertIfNegative = true;
					}
				}
				else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						this.order = int.Parse(attribute);
					}
				}
				else if (reader.XmlReader.LocalName == "pictureOptions" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.pictureOptions = new PictureOptions(reader);
				}
				else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						this.shapeType = ChartsEnumUtil.ParseShapeType(attribute);
					}
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.shapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "trendline" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					Trendline trendline = new Trendline(reader);
					this.trendlines.Add(trendline);
				}
				else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.seriesText = new SeriesText(reader);
				}
				else if (reader.XmlReader.LocalName == "val" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.values = new Values(reader);
				}

				// This is a separate if rather than another else-if. After a child constructor
				// returns, this test and the end test below run against whatever node that child
				// left the reader on.
				if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
				}

				// Ends on the series end tag, or at once when the series element itself is
				// self-closing, since no end tag follows then. Only the chart namespace is
				// matched, so a same-named element in another namespace does not stop the loop.
				if (reader.XmlReader.LocalName == extractedNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Child objects and list items are copied through their own Clone methods rather than
		/// shared by reference here. Value fields and nullable flags are copied directly, so unset
		/// values stay unset in the copy.
		/// </summary>
		public BarChartSerie Clone()
		{
			BarChartSerie copy = new BarChartSerie();

			if (this.categoryAxis != null)
			{
				copy.categoryAxis = this.categoryAxis.Clone();
			}

			if (this.dataLabels != null)
			{
				copy.dataLabels = this.dataLabels.Clone();
			}

			foreach (DataPoint item in this.dataPoints)
			{
				copy.dataPoints.Add(item.Clone());
			}

			if (this.errorBars != null)
			{
				copy.errorBars = this.errorBars.Clone();
			}

			copy.index = this.index;
			copy.invertIfNegative = this.invertIfNegative;
			copy.order = this.order;

			if (this.pictureOptions != null)
			{
				copy.pictureOptions = this.pictureOptions.Clone();
			}

			copy.shapeType = this.shapeType;

			// No null check is needed because shapeProperties is never null.
			copy.shapeProperties = this.shapeProperties.Clone();

			foreach (Trendline item in this.trendlines)
			{
				copy.trendlines.Add(item.Clone());
			}

			if (this.seriesText != null)
			{
				copy.seriesText = this.seriesText.Clone();
			}

			if (this.values != null)
			{
				copy.values = this.values.Clone();
			}

			if (this.extensionList != null)
			{
				copy.extensionList = this.extensionList.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Emits children in a fixed order: idx, order, tx, spPr, invertIfNegative, pictureOptions,
		/// data points, dLbls, trendlines, errBars, cat, val, shape, extLst. For example, Index 2
		/// and Order 0, with empty shape properties and nothing else set, give
		/// "&lt;c:ser&gt;&lt;c:idx val=\"2\" /&gt;&lt;c:order val=\"0\" /&gt;&lt;/c:ser&gt;".
		/// </summary>
		public override string ToString()
		{
			string xml = "<c:ser>";

			if (this.index > -1)
			{
				xml += "<c:idx val=\"" + this.index + "\" />";
			}

			if (this.order > -1)
			{
				xml += "<c:order val=\"" + this.order + "\" />";
			}

			if (this.seriesText != null)
			{
				xml += this.seriesText.ToString();
			}

			// The shape properties are serialized first and then tested with IsEmpty, so shape
			// properties that serialize as empty are left out.
			string shapeProperties = this.shapeProperties.ToString();
			if (!ChartShapeProperties.IsEmpty(shapeProperties))
			{
				xml += shapeProperties;
			}

			// Null leaves the element out. Once the flag has been set, either value is written, as
			// "1" or "0".
			if (this.invertIfNegative != null)
			{
				if ((bool)invertIfNegative)
				{
					xml += "<c:invertIfNegative val=\"1\"/>";
				}
				else
				{
					xml += "<c:invertIfNegative val=\"0\"/>";
				}
			}

			if (this.pictureOptions != null)
			{
				xml += pictureOptions.ToString();
			}

			for (int i = 0; i < dataPoints.Count; i++)
			{
				xml += this.dataPoints[i].ToString();
			}

			if (this.dataLabels != null)
			{
				xml += this.dataLabels.ToString();
			}

			for (int i = 0; i < this.trendlines.Count; i++)
			{
				xml += this.trendlines[i].ToString();
			}

			if (this.errorBars != null)
			{
				xml += this.errorBars.ToString();
			}

			if (this.categoryAxis != null)
			{
				xml += this.categoryAxis.ToString();
			}

			if (this.values != null)
			{
				xml += this.values.ToString();
			}

			if (this.shapeType != ShapeType.None)
			{
				xml += "<c:shape val=\"" + ChartsEnumUtil.ParseShapeType(this.shapeType) + "\" />";
			}

			if (this.extensionList != null)
			{
				// The element name is passed in, so the extension list is written under the chart
				// prefix.
				xml += this.extensionList.ToXml("c:extLst");
			}

			xml += "</c:ser>";
			return xml;
		}

		public ExtensionList ExtensionList
		{
			get { return extensionList; }
			set
			{
				extensionList = value;
			}
		}

		public CategoryAxis CategoryAxis
		{
			get { return categoryAxis; }
			set
			{
				categoryAxis = value;
			}
		}

		public DataLabels DataLabels
		{
			get { return dataLabels; }
			set
			{
				dataLabels = value;
			}
		}

		/// <summary>
		/// Get-only: callers add or remove data points on the returned list, which ToString writes
		/// in list order.
		/// </summary>
		public IList<DataPoint> DataPoints
		{
			get{ return dataPoints;}
		}

		public ErrorBars ErrorBars
		{
			get { return errorBars; }
			set
			{
				errorBars = value;
			}
		}

		public int Index
		{
			get { return index; }
			set
			{
				index = value;
			}
		}

		/// <summary>
		/// Reading gives false both when unset and when explicitly false. Assigning either value
		/// makes ToString write the element, and this property offers no way back to unset.
		/// </summary>
		public bool InvertIfNegative
		{
			get { return invertIfNegative.GetValueOrDefault(); }
			set
			{
				invertIfNegative = value;
			}
		}

		public int Order
		{
			get { return order; }
			set
			{
				order = value;
			}
		}

		public PictureOptions PictureOptions
		{
			get { return pictureOptions; }
			set
			{
				pictureOptions = value;
			}
		}

		public ShapeType ShapeType
		{
			get { return shapeType; }
			set
			{
				shapeType = value;
			}
		}

		/// <summary>
		/// Get-only and never null; edit the returned object in place.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get{ return shapeProperties;}
		}

		/// <summary>
		/// Get-only; trendlines added to the returned list are written in list order.
		/// </summary>
		public IList<Trendline> Trendlines
		{
			get{ return trendlines;}
		}

		public SeriesText SeriesText
		{
			get { return seriesText; }
			set
			{
				seriesText = value;
			}
		}

		public Values Values
		{
			get { return values; }
			set
			{
				values = value;
			}
		}
	}
}
