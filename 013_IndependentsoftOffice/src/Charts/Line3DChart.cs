using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents 3D line chart type. Use LineChart for 2D line charts.
    /// </summary>
    public class Line3DChart:Chart
    {
		/// <summary>
		/// -1 marks an axis ID as unset. ToString writes an axId only when the value is above -1,
		/// and Parse fills the first slot still at -1.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private long thirdAxisID = -1;
		private DataLabels dataLabels = null;
		private DropLines dropLines = null;
		/// <summary>
		/// -1 means no gapDepth element is written. Any value of 0 or more is emitted as is.
		/// </summary>
		private int gapDepth = -1;
		/// <summary>
		/// Grouping.None suppresses the grouping element on output.
		/// </summary>
		private Grouping grouping = Grouping.None;
		private IList<LineChartSerie> series = new List<LineChartSerie>();
		private bool varyColors = false;

		/// <summary>
		/// Default constructor.
		/// </summary>
        public Line3DChart()
		{
		}

        internal Line3DChart(ParserBase parser)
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
        /// Get or set axis identifier.
        /// </summary>
        public long ThirdAxisID
        {
			get{return this.thirdAxisID;}
			set{this.thirdAxisID = value;}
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
        /// Gets or sets gap depth.
        /// </summary>
        public int GapDepth
		{
			get{return this.gapDepth;}
			set{this.gapDepth = value;}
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
		/// Gets series. Multiple series are supported.
		/// </summary>
		public IList<LineChartSerie> Series
		{
			get{return this.series;}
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
		/// Creates a copy of this Line3DChart instance.
		/// </summary>
		/// <returns>The cloned object.</returns>
		public Line3DChart Clone()
		{
			// Series are copied one by one into the clone's own list, so changes to the copy's
			// series do not reach this chart.
			Line3DChart clone = new Line3DChart();
			clone.firstAxisID = firstAxisID;
			clone.secondAxisID = secondAxisID;
			clone.thirdAxisID = thirdAxisID;
			
			// Data labels and drop lines are cloned only when set. A null stays null in the copy.
			if(dataLabels != null)
			{
				clone.dataLabels = dataLabels.Clone();
			}
			
			if(dropLines != null)
			{
				clone.dropLines = dropLines.Clone();
			}
			
			clone.gapDepth = gapDepth;
			clone.grouping = grouping;
			
			foreach(LineChartSerie item in series)
			{
				clone.series.Add(item.Clone());
			}
			
			clone.varyColors = varyColors;
			return clone;
		}

        internal override Chart Clone2()
        {
            return Clone();
        }

		/// <summary>
		/// Returns a System.String that represents the current Line3DChart.
		/// </summary>
		/// <returns>A System.String that represents the current Line3DChart.</returns>
		public override string ToString()
		{
			// The elements are emitted in a fixed order: grouping, varyColors, series, dLbls,
			// dropLines, gapDepth, then the axis IDs. A chart reader may depend on that order, so
			// keep it when adding elements.
			string outXml = "<c:line3DChart>";
			
			if(grouping != Grouping.None)
			{
				outXml += "<c:grouping val=\"" + Util.ConvertGrouping(grouping) + "\"/>";
			}

            // varyColors is always written, with "0" or "1", so a false value is still explicit in
            // the markup.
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
			
			// A gap depth of 0 is written. Only negative values are skipped.
			if(gapDepth > -1)
			{
				outXml += "<c:gapDepth val=\"" + gapDepth.ToString() + "\"/>";
			}
			
			// The axis IDs are written in slot order. Parse refills the slots in document order,
			// so a write followed by a read keeps the order.
			if(firstAxisID > -1)
			{
				outXml += "<c:axId val=\"" + firstAxisID.ToString() + "\"/>";
			}
			
			if(secondAxisID > -1)
			{
				outXml += "<c:axId val=\"" + secondAxisID.ToString() + "\"/>";
			}
			
			if(thirdAxisID > -1)
			{
				outXml += "<c:axId val=\"" + thirdAxisID.ToString() + "\"/>";
			}
			
			outXml += "</c:line3DChart>";
			
			return outXml;
		}

        /// <summary>
        /// Reads from the reader's current node until the closing line3DChart tag, or until
        /// line3DChart itself is an empty element. Child elements outside the chart namespace are
        /// passed over.
        /// </summary>
        private void Parse(ParserBase parser) 
		{
            string endTagName = "line3DChart";

			while(true)
            {				
                // Each axId fills the first slot still at -1. A fourth one is ignored. Int64.Parse
                // throws on text that is not an integer, and also on values beyond the long range.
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
						else if(thirdAxisID == -1)
						{
							thirdAxisID = Int64.Parse(id);
						}
					}
				}
                else if (parser.Reader.LocalName == "dLbls" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					// The child parser consumes the dLbls subtree from the shared reader. A later
					// dLbls replaces an earlier one.
					this.dataLabels = new DataLabels(parser);
				}
                else if (parser.Reader.LocalName == "dropLines" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					this.dropLines = new DropLines(parser);
				}
                else if (parser.Reader.LocalName == "gapDepth" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						// A gapDepth whose val attribute is empty or missing leaves the -1 default
						// in place.
						this.gapDepth = Int32.Parse(id);
					}
				}
                else if (parser.Reader.LocalName == "grouping" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						this.grouping = Util.ConvertToGrouping(id);
					}
				}
                else if (parser.Reader.LocalName == "ser" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					LineChartSerie current = new LineChartSerie(parser);
					// Series are appended in document order. Parsing into an instance that already
					// holds series would add to them.
					series.Add(current);
				}
                else if (parser.Reader.LocalName == "varyColors" && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsStartElement())
				{
					string id = parser.Reader.GetAttribute("val");
					
					if(id != null && id.Length > 0)
					{
						varyColors = Util.ConvertToBool(id);
					}
				}
                
				// The end check runs after the element checks, so the final node is still tested
				// before the loop exits.
				if(parser.Reader.LocalName == endTagName && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.NodeType == XmlNodeType.EndElement)
				{
                    break;
				}

                // An empty line3DChart element has no end tag, so without this check the loop
                // would read past it.
                if (parser.Reader.LocalName == endTagName && parser.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && parser.Reader.IsEmptyElement)
                {
                    break;
                }
                
				// Advancing happens only here. Every branch above leaves the reader on the node it
				// examined or wherever the child parser stopped.
				parser.Reader.Read();
			}			
		}
    }
}
