/*
 * Holds a bar chart element of a DrawingML chart, reads it from an XML reader, deep-copies it and
 * writes it back as markup. Parse walks the reader node by node and fills fields from the child
 * elements it recognizes, and ToString emits those fields in a fixed order. Fields start at
 * sentinel values (-1 for axis ids and gap width, None for the enums, Int32.MinValue for overlap),
 * and ToString leaves out any that still hold their sentinel.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class BarChart : Chart
	{
		/// <summary>
		/// -1 means no axis id. ToString writes an axId element only for values above -1.
		/// </summary>
		private long firstAxisId = -1;
		private long secondAxisId = -1;
		private BarDirection direction = BarDirection.None;
		private DataLabels dataLabels;
		private int gapWidth = -1;
		private BarGrouping grouping = BarGrouping.None;
		/// <summary>
		/// Int32.MinValue means unset. ToString writes overlap only when it is between -100 and
		/// 100, so a value such as 150 given through Overlap is left out of the output.
		/// </summary>
		private int overlap = Int32.MinValue;
		private IList<BarChartSerie> series = new List<BarChartSerie>();
		private SeriesLines seriesLines;
		/// <summary>
		/// This flag has no unset state, so ToString always writes varyColors, as 1 or 0.
		/// </summary>
		private bool varyColors;

		public BarChart()
		{
		}
		
		/// <summary>
		/// Parsing ends with the reader still on the barChart end tag, or on an empty barChart
		/// element, because the loop breaks before calling Read.
		/// </summary>
		internal BarChart(XmlTextReaderWrapper reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReaderWrapper reader)
		{
			// Each pass tests the current node against the known child names, then checks for the
			// end of barChart, and only then advances. The DataLabels, BarChartSerie and
			// SeriesLines constructors are handed the same reader while it is on their start
			// element.
			while (true)
			{
				if (reader.Reader.LocalName == "axId" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							// The first two non-empty axId values fill the two fields in document
							// order, and any later ones are ignored. For example, axId 10 then 20
							// gives firstAxisId 10 and secondAxisId 20.
							if (firstAxisId == -1)
							{
								// long.Parse throws on text that is not an integer. The value is
								// stored in the long field.
								firstAxisId = long.Parse(val);
							}
							else if (secondAxisId == -1)
							{
								secondAxisId = long.Parse(val);
							}
						}
					}
				}
				else if (reader.Reader.LocalName == "barDir" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							direction = BarDirectionHelper.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "dLbls" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						dataLabels = new DataLabels(reader);
					}
				}
				else if (reader.Reader.LocalName == "gapWidth" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							// int.Parse throws on text that is not an integer, and that exception
							// ends the parse.
							gapWidth = int.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "grouping" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							grouping = BarGroupingHelper.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "overlap" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							overlap = Int32.Parse(val);
						}
					}
				}
				else if (reader.Reader.LocalName == "ser" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						BarChartSerie serie = new BarChartSerie(reader);
						// Series are appended in document order, which is also the order ToString
						// writes them.
						series.Add(serie);
					}
				}
				else if (reader.Reader.LocalName == "serLines" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						seriesLines = new SeriesLines(reader);
					}
				}
				else if (reader.Reader.LocalName == "varyColors" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" )
				{
					if (reader.Reader.IsStartElement())
					{
						string val = reader.Reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							varyColors = new BooleanValue(val).Value;
						}
					}
				}

				// The end test runs after the dispatch above, so a self-closing barChart stops the
				// loop on the same node it started on.
				if (reader.Reader.LocalName == "barChart" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// The copy is deep. Data labels, every series and series lines are cloned, and the copy
		/// gets its own series list, so changes to the copy leave this chart unchanged.
		/// </summary>
		public BarChart Clone()
		{
			BarChart barChartCopy = new BarChart();

			barChartCopy.firstAxisId = firstAxisId;
			barChartCopy.secondAxisId = secondAxisId;
			barChartCopy.direction = direction;

			if (dataLabels != null)
			{
				barChartCopy.dataLabels = dataLabels.Clone();
			}

			barChartCopy.gapWidth = gapWidth;
			barChartCopy.grouping = grouping;
			barChartCopy.overlap = overlap;

			foreach (BarChartSerie serie in series)
			{
				barChartCopy.series.Add(serie.Clone());
			}

			if (seriesLines != null)
			{
				barChartCopy.seriesLines = seriesLines.Clone();
			}

			barChartCopy.varyColors = varyColors;

			return barChartCopy;
		}
		
		/// <summary>
		/// This lets code working through the base Chart type get a copy without knowing the
		/// concrete type.
		/// </summary>
		internal override Chart GetClone()
		{
			return Clone();
		}
		
		/// <summary>
		/// The output order is barDir, grouping, varyColors, series, dLbls, gapWidth, overlap,
		/// serLines, then the axis ids. A new BarChart with nothing set produces only the opening
		/// tag, varyColors val="0" and the closing tag.
		/// </summary>
		public override string ToString()
		{
			string retVal = "<c:barChart>";

			if (direction != BarDirection.None)
			{
				retVal = retVal + "<c:barDir val=\"" + BarDirectionHelper.ToString(direction) + "\"/>";
			}

			if (grouping != BarGrouping.None)
			{
				retVal = retVal + "<c:grouping val=\"" + BarGroupingHelper.ToString(grouping) + "\"/>";
			}

			if (varyColors != false)
			{
				retVal = retVal + "<c:varyColors val=\"1\"/>";
			}
			else
			{
				retVal = retVal + "<c:varyColors val=\"0\"/>";
			}

			for (int i = 0; i < series.Count; i++)
			{
				retVal = retVal + series[i].ToString();
			}

			if (dataLabels != null)
			{
				retVal += dataLabels.ToString();
			}

			// A gap width of 0 is written, and only the -1 sentinel or lower values are skipped.
			if (gapWidth > -1)
			{
				retVal = retVal + "<c:gapWidth val=\"" + gapWidth.ToString() + "\"/>";
			}

			// For example, overlap -100 and 100 are written, while 101 and the Int32.MinValue
			// default are not.
			if(overlap > -101 && overlap < 101)
			{
				retVal = retVal + "<c:overlap val=\"" + overlap.ToString() + "\"/>";
			}

			if (seriesLines != null)
			{
				retVal += seriesLines.ToString();
			}

			if (firstAxisId > -1)
			{
				retVal = retVal + "<c:axId val=\"" + firstAxisId.ToString() + "\"/>";
			}

			if (secondAxisId > -1)
			{
				retVal = retVal + "<c:axId val=\"" + secondAxisId.ToString() + "\"/>";
			}

			retVal += "</c:barChart>";

			return retVal;
		}
		
		public long FirstAxisID
		{
			get
			{
				return firstAxisId;
			}
			set
			{
				firstAxisId = value;
			}
		}

		public long SecondAxisID
		{
			get
			{
				return secondAxisId;
			}
			set
			{
				secondAxisId = value;
			}
		}

		public BarDirection Direction
		{
			get
			{
				return direction;
			}
			set
			{
				direction = value;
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
		
		public int GapWidth
		{
			get
			{
				return gapWidth;
			}
			set
			{
				gapWidth = value;
			}
		}

		public BarGrouping Grouping
		{
			get
			{
				return grouping;
			}
			set
			{
				grouping = value;
			}
		}

		public int Overlap
		{
			get
			{
				return overlap;
			}
			set
			{
				overlap = value;
			}
		}

		/// <summary>
		/// There is no setter, so callers change series by editing the returned list, which Clone
		/// and ToString both read.
		/// </summary>
		public IList<BarChartSerie> Series
		{
			get
			{
				return series;
			}
		}

		public SeriesLines SeriesLines
		{
			get
			{
				return seriesLines;
			}
			set
			{
				seriesLines = value;
			}
		}

		public bool VaryColors
		{
			get
			{
				return varyColors;
			}
			set
			{
				varyColors = value;
			}
		}
	}
}
