/*
 * Holds one bubble-chart series from a DrawingML chart part. It reads the series from a c:ser
 * element, deep-copies it, and writes it back as XML. The internal constructor hands a reader
 * positioned inside the element to Parse, which walks the nodes until the closing ser tag and
 * passes each recognised child to that type's own reader constructor. ToString writes the children
 * in one fixed order, whatever order they were read in. Unset values are held as null or -1 and
 * are left out of the output.
 */
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class BubbleChartSerie
	{
		/// <summary>
		/// Null means the bubble3D element was absent, so ToString writes nothing for it; the
		/// public getter reports null as false.
		/// </summary>
		private bool? bubble3D;
		private BubbleSize size;
		private DataLabels dataLabels;
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		private ErrorBars errorBars;
		/// <summary>
		/// Parse fills this from any errBars element after the first; a third one would replace the
		/// second.
		/// </summary>
		private ErrorBars secondErrorBars;
		/// <summary>
		/// A value of -1 means unset, and ToString writes idx (and order, below) only when the
		/// value is 0 or more.
		/// </summary>
		private int index = -1;
		private bool? invertIfNegative;
		private int order = -1;
		/// <summary>
		/// Starts as an empty instance so that Clone and ToString can call it without a null check;
		/// ToString leaves it out while it serialises as empty.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private IList<Trendline> trendlines = new List<Trendline>();
		private SeriesText seriesText;
		private XValues xValues;
		private YValues yValues;
		private ExtensionList extensionList;

		public BubbleChartSerie()
		{

		}

		internal BubbleChartSerie(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each pass tests the current node against the known child names in the chart namespace,
		/// then tests for the end of ser, then advances one node. Child constructors read their own
		/// element, and this loop moves on from where they stop.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			// Local name of the enclosing element; reaching its end ends the loop.
			string extractedNode = "ser";

			while (true)
			{
				if (reader.XmlReader.LocalName == "bubble3D" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						bubble3D = ChartsEnumUtil.ParseBoolean(attribute);
					}
					else
					{
						// A bubble3D element with a missing or empty val attribute is read as
						// true.
						bubble3D = true;
					}
				}
				else if (reader.XmlReader.LocalName == "bubbleSize" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.size = new BubbleSize(reader);
				}
				else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.dataLabels = new DataLabels(reader);
				}
				else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					DataPoint val = new DataPoint(reader);
					this.dataPoints.Add(val);
				}
				else if (reader.XmlReader.LocalName == "errBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// The first errBars element fills errorBars and any later one fills
					// secondErrorBars, so document order decides which is which.
					if (this.errorBars == null)
					{
						this.errorBars = new ErrorBars(reader);
					}
					else
					{
						this.secondErrorBars = new ErrorBars(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attribute = reader.XmlReader.GetAttribute("val");

					if (attribute != null && attribute.Length > 0)
					{
						// int.Parse throws on a value that is not an integer or does not fit in an
						// int; a missing or empty val leaves the -1 default.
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
						// As with bubble3D, an element with no val means true.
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
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.shapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "trendline" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					Trendline val = new Trendline(reader);
					this.trendlines.Add(val);
				}
				else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.seriesText = new SeriesText(reader);
				}
				else if (reader.XmlReader.LocalName == "xVal" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.xValues = new XValues(reader);
				}
				else if (reader.XmlReader.LocalName == "yVal" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.yValues = new YValues(reader);
				}

				// This is a separate if rather than another else-if, so extLst is tested even on a
				// pass where an earlier branch has already matched.
				if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.extensionList = new ExtensionList(reader);
				}

				// Stops on the ser end tag, or at once on a self-closing ser that has no children.
				if (reader.XmlReader.LocalName == extractedNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Makes a deep copy. Each child object is cloned, the lists are rebuilt item by item, and
		/// the nullable and int fields are copied by value, so edits to the copy do not reach this
		/// series.
		/// </summary>
		public BubbleChartSerie Clone()
		{
			BubbleChartSerie copy = new BubbleChartSerie();

			copy.bubble3D = this.bubble3D;

			if (this.size != null)
			{
				copy.size = this.size.Clone();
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

			if (this.secondErrorBars != null)
			{
				copy.secondErrorBars = this.secondErrorBars.Clone();
			}

			copy.index = this.index;
			copy.invertIfNegative = this.invertIfNegative;
			copy.order = this.order;

			// Cloned with no null check because the field starts non-null and has no public
			// setter.
			copy.shapeProperties = this.shapeProperties.Clone();

			foreach (Trendline item in this.trendlines)
			{
				copy.trendlines.Add(item.Clone());
			}

			if (this.seriesText != null)
			{
				copy.seriesText = this.seriesText.Clone();
			}

			if (this.xValues != null)
			{
				copy.xValues = this.xValues.Clone();
			}

			if (this.yValues != null)
			{
				copy.yValues = this.yValues.Clone();
			}

			if (this.extensionList != null)
			{
				copy.extensionList = this.extensionList.Clone();
			}

			return copy;
		}

		/// <summary>
		/// Builds the XML by string concatenation in a fixed order: idx, order, tx, spPr,
		/// invertIfNegative, dPt, dLbls, trendline, errBars, xVal, yVal, bubbleSize, bubble3D,
		/// extLst. For example, with Index 0, Order 1 and nothing else set, it gives
		/// &lt;c:ser&gt;&lt;c:idx val="0" /&gt;&lt;c:order val="1" /&gt;&lt;/c:ser&gt;.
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

			// Serialised once so that the same string can be both tested for emptiness and
			// appended.
			string shapeProperties = this.shapeProperties.ToString();
			if (!ChartShapeProperties.IsEmpty(shapeProperties))
			{
				xml += shapeProperties;
			}

			if (this.invertIfNegative != null)
			{
				// A set value is written as 1 or 0; null writes no element at all.
				if ((bool)invertIfNegative)
				{
					xml += "<c:invertIfNegative val=\"1\"/>";
				}
				else
				{
					xml += "<c:invertIfNegative val=\"0\"/>";
				}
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

			if (this.secondErrorBars != null)
			{
				xml += this.secondErrorBars.ToString();
			}

			if (this.xValues != null)
			{
				xml += this.xValues.ToString();
			}

			if (this.yValues != null)
			{
				xml += this.yValues.ToString();
			}

			if (this.size != null)
			{
				xml += this.size.ToString();
			}

			if (this.bubble3D != null)
			{
				if ((bool)bubble3D)
				{
					xml += "<c:bubble3D val=\"1\" />";
				}
				else
				{
					xml += "<c:bubble3D val=\"0\" />";
				}
			}

			if (this.extensionList != null)
			{
				// The extension list is given its prefixed element name here.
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

		/// <summary>
		/// Setting either true or false makes the field non-null, so even false is then written out
		/// as val="0".
		/// </summary>
		public bool Bubble3D
		{
			get { return bubble3D.GetValueOrDefault(); }
			set
			{
				bubble3D = value;
			}
		}

		public BubbleSize Size
		{
			get { return size; }
			set
			{
				size = value;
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
		/// Has no setter, so callers add or remove points on the returned list itself.
		/// </summary>
		public IList<DataPoint> DataPoints
		{
			get{ return dataPoints;}
		}

		/// <summary>
		/// Gives access to the first error bars only; the second set is reached only through
		/// parsing and cloning.
		/// </summary>
		public ErrorBars ErrorBars
		{
			get { return errorBars; }
			set
			{
				errorBars = value;
			}
		}

		/// <summary>
		/// Setting a negative value drops idx from the output.
		/// </summary>
		public int Index
		{
			get { return index; }
			set
			{
				index = value;
			}
		}

		public bool InvertIfNegative
		{
			get { return invertIfNegative.GetValueOrDefault(); }
			set
			{
				invertIfNegative = value;
			}
		}

		/// <summary>
		/// A negative value drops order from the output, as with Index.
		/// </summary>
		public int Order
		{
			get { return order; }
			set
			{
				order = value;
			}
		}

		/// <summary>
		/// Has no setter; callers change the shape properties on the returned instance.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get{ return shapeProperties;}
		}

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

		public XValues XValues
		{
			get { return xValues; }
			set
			{
				xValues = value;
			}
		}

		public YValues YValues
		{
			get { return yValues; }
			set
			{
				yValues = value;
			}
		}
	}
}
