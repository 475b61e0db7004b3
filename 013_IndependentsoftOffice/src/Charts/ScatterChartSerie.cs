/*
 * Holds one scatter chart series and converts it between chart XML and objects. The internal
 * constructor walks a ser element from the shared XmlParser reader into the fields. Clone copies
 * every part into a new instance, and ToString writes the fields back as a c:ser element. A series
 * made with the public constructor starts with no children, index and order at -1, smoothing off
 * and an empty shape properties object, and the properties let callers edit it before it is
 * written.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
	public class ScatterChartSerie
	{
		private DataLabels labels;
		private ErrorBars errorBars;
		private ErrorBars errorBars2;
		private IList<DataPoint> dataPointList = new List<DataPoint>();
		/// <summary>
		/// -1 marks the index as unset, so ToString leaves out the idx element; order uses -1 the
		/// same way.
		/// </summary>
		private int index = -1;
		private Marker marker;
		private int order = -1;
		private bool smoothing = false;
		/// <summary>
		/// Starts as an empty object and is only replaced in Parse by a newly constructed one, so
		/// it is never null, which is why Clone and ToString use it without a null check.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private IList<Trendline> trendlineList = new List<Trendline>();
		private SeriesText seriesText;
		private XValues xValues;
		private YValues yValues;

		public ScatterChartSerie()
		{
		}

		internal ScatterChartSerie(XmlParser xmlParser)
		{
			Parse(xmlParser);
		}

		private void Parse(XmlParser xmlParser)
		{
			// The name of the element the reader is on when parsing starts. The loop stops at a
			// chart-namespace element with this name that is an end tag or self-closing, so an
			// empty <c:ser/> ends the loop before any child is read.
			string tag = xmlParser.Reader.LocalName;

			while (xmlParser.Reader.LocalName != tag || !(xmlParser.Reader.NamespaceURI == Namespace.Chart && (xmlParser.Reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlParser.Reader.IsEmptyElement)))
			{
				if (xmlParser.Reader.LocalName == "dLbls" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					labels = new DataLabels(xmlParser);
				}
				else if (xmlParser.Reader.LocalName == "dPt" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					DataPoint dataPoint = new DataPoint(xmlParser);
					dataPointList.Add(dataPoint);
				}
				else if (xmlParser.Reader.LocalName == "errBars" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					// The first errBars element fills errorBars and each later one goes to
					// errorBars2, so with three errBars only the first and the last are kept.
					if (this.errorBars == null)
					{
						this.errorBars = new ErrorBars(xmlParser);
					}
					else
					{
						this.errorBars2 = new ErrorBars(xmlParser);
					}
				}
				else if (xmlParser.Reader.LocalName == "idx" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					string idxString = xmlParser.Reader.GetAttribute("val");

					// A missing or empty val leaves index at -1; a non-numeric one makes int.Parse
					// throw FormatException.
					if (idxString != null && idxString.Length > 0)
					{
						this.index = int.Parse(idxString);
					}
				}
				else if (xmlParser.Reader.LocalName == "marker" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					marker = new Marker(xmlParser);
				}
				else if (xmlParser.Reader.LocalName == "order" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					string orderString = xmlParser.Reader.GetAttribute("val");

					if (orderString != null && orderString.Length > 0)
					{
						this.order = int.Parse(orderString);
					}
				}
				else if (xmlParser.Reader.LocalName == "smooth" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					string smoothingString = xmlParser.Reader.GetAttribute("val");

					// A missing or empty val keeps smoothing at its current value, false for a new
					// series.
					if (smoothingString != null && smoothingString.Length > 0)
					{
						smoothing = Utils.ConvertToBoolean(smoothingString);
					}
				}
				else if (xmlParser.Reader.LocalName == "spPr" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					this.chartShapeProperties = new ChartShapeProperties(xmlParser);
				}
				else if (xmlParser.Reader.LocalName == "trendline" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					Trendline trendline = new Trendline(xmlParser);
					this.trendlineList.Add(trendline);
				}
				else if (xmlParser.Reader.LocalName == "tx" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					this.seriesText = new SeriesText(xmlParser);
				}
				else if (xmlParser.Reader.LocalName == "xVal" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					this.xValues = new XValues(xmlParser);
				}
				else if (xmlParser.Reader.LocalName == "yVal" && xmlParser.Reader.NamespaceURI == Namespace.Chart && xmlParser.Reader.IsStartElement())
				{
					this.yValues = new YValues(xmlParser);
				}

				// Moves the reader forward so each pass looks at a new node; elements not matched
				// above are passed over this way.
				xmlParser.Reader.Read();
			}
		}

		/// <summary>
		/// The new lists hold clones of each data point and trendline, so adding to or removing
		/// from the copy's lists does not change this series' lists; index, order and smoothing are
		/// copied as plain values.
		/// </summary>
		public ScatterChartSerie Clone()
		{
			ScatterChartSerie value = new ScatterChartSerie();

			if (labels != null)
			{
				value.labels = labels.Clone();
			}

			foreach (DataPoint dataPoint in this.dataPointList)
			{
				value.dataPointList.Add(dataPoint.Clone());
			}

			if (errorBars != null)
			{
				value.errorBars = errorBars.Clone();
			}

			if (errorBars2 != null)
			{
				value.errorBars2 = errorBars2.Clone();
			}

			value.index = this.index;

			if (this.marker != null)
			{
				value.marker = marker.Clone();
			}

			value.order = this.order;

			value.smoothing = this.smoothing;

			value.chartShapeProperties = this.chartShapeProperties.Clone();

			foreach (Trendline trendline2 in this.trendlineList)
			{
				value.trendlineList.Add(trendline2.Clone());
			}

			if (seriesText != null)
			{
				value.seriesText = seriesText.Clone();
			}

			if (xValues != null)
			{
				value.xValues = xValues.Clone();
			}

			if (yValues != null)
			{
				value.yValues = this.yValues.Clone();
			}

			return value;
		}

		/// <summary>
		/// Writes the children in a fixed order, whatever order they were parsed in: idx, order,
		/// tx, spPr, marker, each dPt, dLbls, each trendline, both errBars, xVal, yVal and smooth
		/// last. Unset index or order and null children are left out, so a series with only Index 2
		/// set starts with &lt;c:ser&gt;&lt;c:idx val="2"/&gt; and ends with &lt;c:smooth
		/// val="0"/&gt;&lt;/c:ser&gt;.
		/// </summary>
		public override string ToString()
		{
			string outString = "<c:ser>";

			if (this.index > -1)
			{
				outString += "<c:idx val=\"" + index + "\"/>";
			}

			if (this.order > -1)
			{
				outString += "<c:order val=\"" + order + "\"/>";
			}

			if (seriesText != null)
			{
				outString += seriesText.ToString();
			}

			string chartShapePropertiesString = this.chartShapeProperties.ToString();

			// The shape properties text is appended only when ChartShapeProperties.IsStartTag
			// returns false for it.
			if (!ChartShapeProperties.IsStartTag(chartShapePropertiesString))
			{
				outString += chartShapePropertiesString;
			}

			if (this.marker != null)
			{
				outString += marker.ToString();
			}

			for (int i = 0; i < this.dataPointList.Count; i++)
			{
				outString += dataPointList[i].ToString();
			}

			if (this.labels != null)
			{
				outString += labels.ToString();
			}

			for (int i = 0; i < this.trendlineList.Count; i++)
			{
				outString += trendlineList[i].ToString();
			}

			if (this.errorBars != null)
			{
				outString += this.errorBars.ToString();
			}

			if (this.errorBars2 != null)
			{
				outString += this.errorBars2.ToString();
			}

			if (this.xValues != null)
			{
				outString += this.xValues.ToString();
			}

			if (this.yValues != null)
			{
				outString += this.yValues.ToString();
			}

			// smooth is always written, as 1 or 0, even when smoothing was never set.
			if (smoothing)
			{
				outString += "<c:smooth val=\"1\"/>";
			}
			else
			{
				outString += "<c:smooth val=\"0\"/>";
			}

			outString += "</c:ser>";

			return outString;
		}

		public DataLabels DataLabels
		{
			get
			{
				return labels;
			}
			set
			{
				this.labels = value;
			}
		}

		/// <summary>
		/// Returns the same list that Parse fills and ToString writes, so callers add or remove
		/// data points on it directly; there is no setter.
		/// </summary>
		public IList<DataPoint> DataPoints
		{
			get
			{
				return dataPointList;
			}
		}

		public ErrorBars FirstErrorBars
		{
			get
			{
				return this.errorBars;
			}
			set
			{
				this.errorBars = value;
			}
		}

		public ErrorBars SecondErrorBars
		{
			get
			{
				return this.errorBars2;
			}
			set
			{
				this.errorBars2 = value;
			}
		}

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				this.index = value;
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
				this.marker = value;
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
				this.order = value;
			}
		}

		public bool Smoothing
		{
			get
			{
				return smoothing;
			}
			set
			{
				smoothing = value;
			}
		}

		/// <summary>
		/// Has no setter, so the field stays non-null; callers change the returned object instead.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return chartShapeProperties;
			}
		}

		public IList<Trendline> Trendlines
		{
			get
			{
				return trendlineList;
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

		public XValues XValues
		{
			get
			{
				return xValues;
			}
			set
			{
				this.xValues = value;
			}
		}

		public YValues YValues
		{
			get
			{
				return yValues;
			}
			set
			{
				this.yValues = value;
			}
		}
	}
}
