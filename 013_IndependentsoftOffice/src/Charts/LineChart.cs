using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents 2D line chart type. Use Line3DChart for 3D line charts.
    /// </summary>
    public class LineChart:Chart
	{
		/// <summary>
		/// -1 marks an axis ID as unset. ToString writes an axId only when the value is above -1,
		/// and Parse fills the first slot still at -1.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private DataLabels dataLabels = null;
		private DropLines dropLines = null;
		/// <summary>
		/// Grouping.None suppresses the grouping element on output.
		/// </summary>
		private Grouping grouping = Grouping.None;
		private HiLowLines hiLowLines = null;
		/// <summary>
		/// When showMarker is false, no marker element is written at all. Unlike smooth and
		/// varyColors, there is no val="0" output for it.
		/// </summary>
		private bool showMarker = false;
		private IList<LineChartSerie> series = new List<LineChartSerie>();
		private bool smoothing = false;
		private UpDownBars upDownBars = null;
		private bool varyColors = false;

		/// <summary>
		/// Default constructor.
		/// </summary>
        public LineChart()
		{
		}

        internal LineChart(ParserBase parser)
		{
            Parse(parser);
        }

		/// <summary>
		/// Get or set axis identifier.
		/// </summary>
		public long FirstAxisID
		{
			get{return this.firstAxisID;}
			set{this.firstAxisID = value;}
		}
		
		/// <summary>
		/// Get or set axis identifier.
		/// </summary>
		public long SecondAxisID
		{
			get{return this.secondAxisID;}
			set{this.secondAxisID = value;}
		}

		/// <summary>
		/// Gets or sets data labels.
		/// </summary>
		public DataLabels DataLabels
		{
			get{return this.dataLabels;}
			set{this.dataLabels = value;}
		}

		/// <summary>
		/// Gets or sets drop lines.
		/// </summary>
		public DropLines DropLines
		{
			get{return this.dropLines;}
			set{this.dropLines = value;}
		}

		/// <summary>
		/// Gets or sets grouping for chart series.
		/// </summary>
		public Grouping Grouping
		{
			get{return this.grouping;}
			set{this.grouping = value;}
		}

		/// <summary>
		/// Gets or sets high-low lines.
		/// </summary>
		public HiLowLines HiLowLines
		{
			get{return this.hiLowLines;}
			set{this.hiLowLines = value;}
		}
		
		/// <summary>
		/// Default is false. If true, then markers will be shown.
		/// </summary>
		public bool ShowMarker
		{
			get{return this.showMarker;}
			set{this.showMarker = value;}
		}

		/// <summary>
		/// Gets series. Multiple series are supported.
		/// </summary>
		public IList<LineChartSerie> Series
		{
			get{return this.series;}
		}

		/// <summary>
		/// Default is false. If true, then smooth lines will be created.
		/// </summary>
		public bool Smoothing
		{
			get{return this.smoothing;}
			set{this.smoothing = value;}
		}

		/// <summary>
		/// Gets or sets Up/Down bars.
		/// </summary>
		public UpDownBars UpDownBars
		{
			get{return this.upDownBars;}
			set{this.upDownBars = value;}
		}

        /// <summary>
        /// Default is false. If true, then different colors will be applied to every chart series even if all series have the same color.
        /// </summary>
        public bool VaryColors
		{
			get{return this.varyColors;}
			set{this.varyColors = value;}
		}

		/// <summary>
		/// Creates a copy of this LineChart instance.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public LineChart Clone()
		{
			// Nested objects are cloned only when they are non-null. Series are cloned one by one
			// into the copy's own list, so the copy shares no mutable parts with this chart.
			LineChart clone = new LineChart();
			clone.firstAxisID = firstAxisID;
			clone.secondAxisID = secondAxisID;
			
			if(dataLabels != null)
			{
				clone.dataLabels = dataLabels.Clone();
			}
			
			if(dropLines != null)
			{
				clone.dropLines = dropLines.Clone();
			}
			
			clone.grouping = grouping;
			
			if(hiLowLines != null)
			{
				clone.hiLowLines= hiLowLines.Clone();
			}
			
			clone.showMarker = showMarker;
			
			foreach(LineChartSerie item in series)
			{
				clone.series.Add(item.Clone());
			}
			
			clone.smoothing = smoothing;
			
			if(upDownBars != null)
			{
				clone.upDownBars = upDownBars.Clone();
			}
			
			clone.varyColors = varyColors;
			return clone;
		}

        internal override Chart Clone2()
        {
            return Clone();
        }

		/// <summary>
		/// Returns a System.String that represents the current LineChart.
		/// </summary>
		/// <returns>A System.String that represents the current LineChart.</returns>
		public override string ToString()
		{
			// The output order is grouping, varyColors, series, dLbls, dropLines, hiLowLines,
			// upDownBars, marker, smooth, then the axis IDs. A chart reader may depend on that
			// order, so keep it when adding elements.
			string outXml = "<c:lineChart>";
			
			if(grouping != Grouping.None)
			{
				outXml += "<c:grouping val=\"" + Util.ConvertGrouping(grouping) + "\"/>";
			}

            // varyColors is always written, with "0" or "1".
            if (varyColors)
            {
                outXml += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                outXml += "<c:varyColors val=\"0\"/>";
            }
			
			foreach (LineChartSerie item in series)
			{
				outXml += item.ToString();
			}
			
			if(dataLabels != null)
			{
				outXml += dataLabels.ToString();
			}
			
			if(dropLines != null)
			{
                outXml += dropLines.ToString();
			}

            if (hiLowLines != null)
            {
                outXml += hiLowLines.ToString();
            }

            if (upDownBars != null)
            {
                outXml += upDownBars.ToString();
            }

            // A false ShowMarker is expressed by leaving the element out, not by writing val="0".
            if (showMarker)
            {
                outXml += "<c:marker val=\"1\"/>";
            }

            // smooth is always written, so a false value is explicit rather than left to a
            // reader's default.
            if (smoothing)
            {
                outXml += "<c:smooth val=\"1\"/>";
            }
            else
            {
                outXml += "<c:smooth val=\"0\"/>";
            }

			// Only two axis slots exist here. Parse fills them in document order, so a write
			// followed by a read keeps first and second in place.
			if(firstAxisID > -1)
			{
				outXml += "<c:axId val=\"" + firstAxisID.ToString() + "\"/>";
			}
			
			if(secondAxisID > -1)
			{
				outXml += "<c:axId val=\"" + secondAxisID.ToString() + "\"/>";
			}
			
			outXml += "</c:lineChart>";
			
			return outXml;
		}
		
        /// <summary>
        /// Reads from the current node until the closing lineChart tag, or until lineChart itself
        /// is an empty element. Unrecognised children are skipped one node at a time.
        /// </summary>
        private void Parse(ParserBase parser) 
		{
            string endTagName = "lineChart";

            while (true)
            {				
                // The first two axId values fill the slots in order. Any further ones are dropped.
                // Int64.Parse throws on non-numeric text and on values outside the long range.
                if (parser.Reader.LocalName == "axId" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						if(firstAxisID == -1)
						{
							firstAxisID = Int64.Parse(id);
						}
						else if(secondAxisID == -1)
						{
							secondAxisID = Int64.Parse(id);
						}
					}
				}
                else if (parser.Reader.LocalName == "dLbls" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					this.dataLabels = new DataLabels(parser);
				}
                else if (parser.Reader.LocalName == "dropLines" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					this.dropLines = new DropLines(parser);
				}
                else if (parser.Reader.LocalName == "grouping" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						this.grouping = Util.ConvertToGrouping(id);
					}
				}
                else if (parser.Reader.LocalName == "hiLowLines" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					// The child parsers for hiLowLines, dLbls, dropLines and upDownBars consume
					// their own subtrees from the shared reader. A repeated element replaces the
					// earlier object.
					this.hiLowLines = new HiLowLines(parser);
				}
                else if (parser.Reader.LocalName == "marker" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						// A marker whose val attribute is empty or missing leaves showMarker
						// false.
						this.showMarker = Util.ConvertToBool(id);
					}
				}
                else if (parser.Reader.LocalName == "ser" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					LineChartSerie current = new LineChartSerie(parser);
					// Series are appended in document order to the existing list.
					series.Add(current);
				}
                else if (parser.Reader.LocalName == "smooth" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						smoothing = Util.ConvertToBool(id);
					}
				}
                else if (parser.Reader.LocalName == "upDownBars" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					upDownBars = new UpDownBars(parser);
				}
                else if (parser.Reader.LocalName == "varyColors" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						varyColors = Util.ConvertToBool(id);
					}
				}
				
				// The end check comes after the element checks, so the closing node is still
				// examined before the loop exits.
				if(parser.Reader.LocalName == endTagName && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.NodeType == XmlNodeType.EndElement)
				{
                    break;
				}

                // An empty lineChart element has no end tag, so this check stops the loop before
                // it reads past the element.
                if (parser.Reader.LocalName == endTagName && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsEmptyElement)
                {
                    break;
                }
                
				// This is the only place the reader advances. Branches that created a child object
				// continue from wherever that object's parser stopped.
				parser.Reader.Read();
			}			
		}
    }
}
