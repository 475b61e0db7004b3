/*
 * Represents one ser element of a bar chart and can deep-copy itself. It reads the series' index,
 * order, text, shape properties, data points, labels, trendlines, error bars, category data and
 * value data from the reader, and writes itself back as ser markup. BarChart creates one of these
 * for each ser child while parsing and calls ToString on each when writing. Nested parts are
 * separate objects that parse from the same reader and append to the same output string. Scalar
 * settings use -1, a None enum value or a null nullable to mean unset, so they can be left out of
 * the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;
 
namespace Independentsoft.Office.Charts
{
	public class BarChartSerie
	{
		private CategoryAxis categoryAxis;
		private DataLabels dataLabels;
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		private ErrorBars errorBars;
		/// <summary>
		/// -1 marks the series index as unset; ToString writes idx only for 0 and above.
		/// </summary>
		private int index = -1;
		/// <summary>
		/// Nullable so that an absent element stays absent on output. ToString writes
		/// invertIfNegative only once a value has been parsed or set.
		/// </summary>
		private bool? invertIfNegative;
		/// <summary>
		/// -1 marks the order as unset; ToString writes order only for 0 and above.
		/// </summary>
		private int order = -1;
		private PictureOptions pictureOptions;
		private ShapeType shapeType = ShapeType.None;
		/// <summary>
		/// Never null: it starts as an empty instance and is replaced when spPr is parsed. ToString
		/// omits it when its markup is empty.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private IList<Trendline> trendlines = new List<Trendline>();
		private SeriesText seriesText;
		private Values values;

		public BarChartSerie()
		{
		}
		
		/// <summary>
		/// Reads until the reader reaches this series' ser end tag, or an empty ser element, and
		/// leaves the reader there so that BarChart's loop advances past it.
		/// </summary>
		internal BarChartSerie(XmlTextReaderWrapper reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlTextReaderWrapper reader)
		{
			// Each pass handles at most one known child of the series, then checks for the closing
			// ser node before calling Read. Unrecognised elements pass through unread, and each
			// child type receives the same reader and consumes its own subtree.
			while (true)
			{
				if (reader.Reader.LocalName == "cat" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						categoryAxis = new CategoryAxis(reader);
					}
				}
				else if (reader.Reader.LocalName == "dLbls" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						dataLabels = new DataLabels(reader);
					}
				}
				else if (reader.Reader.LocalName == "dPt" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						DataPoint dataPoint = new DataPoint(reader);
						// Data points and trendlines are appended in document order. Repeated
						// single-valued children such as dLbls, tx or idx overwrite earlier ones,
						// so the last one wins.
						dataPoints.Add(dataPoint);
					}
				}
				else if (reader.Reader.LocalName == "errBars" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						errorBars = new ErrorBars(reader);
					}
				}
				else if (reader.Reader.LocalName == "idx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							index = int.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "invertIfNegative" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							invertIfNegative = new BooleanValue(val).Value;
						}
						else
						{
							// An invertIfNegative element with no val, or an empty one, is taken
							// as true. For example, an empty invertIfNegative element yields true,
							// while a missing element leaves the field null.
							invertIfNegative = true;
						}
					}
				}
				else if (reader.Reader.LocalName == "order" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							order = int.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "pictureOptions" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						pictureOptions = new PictureOptions(reader);
					}
				}
				else if (reader.Reader.LocalName == "shape" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							shapeType = ShapeTypeHelper.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "spPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						shapeProperties = new ChartShapeProperties(reader);
					}
				}
				else if (reader.Reader.LocalName == "trendline" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						Trendline trendline = new Trendline(reader);
						trendlines.Add(trendline);
					}
				}
				else if (reader.Reader.LocalName == "tx" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						seriesText = new SeriesText(reader);
					}
				}
				else if (reader.Reader.LocalName == "val" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						values = new Values(reader);
					}
				}

				// This test comes after the branches, so an empty ser element ends parsing on the
				// first pass.
				if (reader.Reader.LocalName == "ser" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Each nested part is copied through its own Clone. The lists are rebuilt item by item
		/// into the copy's fresh lists, so adding to the copy's DataPoints or Trendlines leaves
		/// this series' lists unchanged. shapeProperties is cloned without a null check because it
		/// always holds an instance.
		/// </summary>
		public BarChartSerie Clone()
		{
			BarChartSerie barChartSerieCopy = new BarChartSerie();

			if (categoryAxis != null)
			{
				barChartSerieCopy.categoryAxis = categoryAxis.Clone();
			}

			if (dataLabels != null)
			{
				barChartSerieCopy.dataLabels = dataLabels.Clone();
			}

			foreach (DataPoint dataPoint in dataPoints)
			{
				barChartSerieCopy.dataPoints.Add(dataPoint.Clone());
			}

			if (errorBars != null)
			{
				barChartSerieCopy.errorBars = errorBars.Clone();
			}

			barChartSerieCopy.index = index;
			barChartSerieCopy.invertIfNegative = invertIfNegative;
			barChartSerieCopy.order = order;

			if (pictureOptions != null)
			{
				barChartSerieCopy.pictureOptions = pictureOptions.Clone();
			}

			barChartSerieCopy.shapeType = shapeType;
			barChartSerieCopy.shapeProperties = shapeProperties.Clone();

			foreach (Trendline trendline in trendlines)
			{
				barChartSerieCopy.trendlines.Add(trendline.Clone());
			}

			if (seriesText != null)
			{
				barChartSerieCopy.seriesText = seriesText.Clone();
			}

			if (values != null)
			{
				barChartSerieCopy.values = values.Clone();
			}

			return barChartSerieCopy;
		}
		
		public override string ToString()
		{
			// Children are written in a fixed order: idx, order, tx, spPr, invertIfNegative,
			// pictureOptions, dPt, dLbls, trendline, errBars, cat, val, shape. This follows the
			// element sequence of a bar series in the chart schema, and only parts that are set
			// appear.
			string retVal = "<c:ser>";

			if (index > -1)
			{
				retVal = retVal + "<c:idx val=\"" + index.ToString() + "\"/>";
			}

			if (order > -1)
			{
				retVal = retVal + "<c:order val=\"" + order.ToString() + "\"/>";
			}

			if (seriesText != null)
			{
				retVal += seriesText.ToString();
			}

			// The shape properties are rendered first and the result is tested, so an empty
			// shape-properties object adds nothing to the output.
			string properties = shapeProperties.ToString();

			if (ChartShapeProperties.IsNullOrEmpty(properties)==false)
			{
				retVal += properties;
			}

			if (invertIfNegative.HasValue)
			{
				retVal += invertIfNegative.Value == true ? "<c:invertIfNegative val=\"1\" />" : "<c:invertIfNegative val=\"0\" />";
			}

			if (pictureOptions != null)
			{
				retVal += pictureOptions.ToString();
			}

			for (int i = 0; i < dataPoints.Count; i++)
			{
				retVal += dataPoints[i].ToString();
			}

			if (dataLabels != null)
			{
				retVal += dataLabels.ToString();
			}

			for (int i = 0; i < trendlines.Count; i++)
			{
				retVal += trendlines[i].ToString();
			}

			if (errorBars != null)
			{
				retVal += errorBars.ToString();
			}

			if (categoryAxis != null)
			{
				retVal += categoryAxis.ToString();
			}

			if(values != null)
			{
				retVal += values.ToString();
			}

			if (shapeType != ShapeType.None)
			{
				retVal = retVal + "<c:shape val=\"" + ShapeTypeHelper.ToString(shapeType) + "\"/>";
			}
			
			retVal += "</c:ser>";

			return retVal;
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

		/// <summary>
		/// Reads as false when unset, so callers cannot tell unset from false through this
		/// property. Any assignment, even false, makes ToString write the element.
		/// </summary>
		public Boolean InvertIfNegative
		{
			get
			{
                return invertIfNegative.GetValueOrDefault();
            }
			set
			{
				invertIfNegative = value;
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

		public PictureOptions PictureOptions
		{
			get
			{
				return pictureOptions;
			}
			set
			{
				pictureOptions = value;
			}
		}

		public ShapeType ShapeType
		{
			get
			{
				return shapeType;
			}
			set
			{
				shapeType = value;
			}
		}

		/// <summary>
		/// This property is get-only, so the instance is edited in place rather than replaced.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return shapeProperties;
			}
		}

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
