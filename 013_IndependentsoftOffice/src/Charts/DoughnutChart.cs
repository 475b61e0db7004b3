/*
 * Models a doughnutChart element of chart XML, with fields for bar direction, grouping, series,
 * data labels, two axis ids, vary-colors, first slice angle and hole size. The internal
 * constructor reads these from the reader's child elements up to the closing doughnutChart tag.
 * ToString serializes them in a fixed order and leaves out unset or out-of-range values. Clone,
 * which the Chart base reaches through GetClone, copies scalar values and clones each series and
 * the data labels.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class DoughnutChart : Chart
	{
		/// <summary>
		/// BarDirection.None and BarGrouping.None mean unset, and ToString skips their elements.
		/// </summary>
		private BarDirection barDirection = BarDirection.None;
		private BarGrouping barGrouping = BarGrouping.None;
		/// <summary>
		/// The list is exposed through BarChartSeries without a setter. Callers add or remove
		/// series on this same instance, and Parse appends one entry per ser child in document
		/// order.
		/// </summary>
		private IList<BarChartSerie> barChartSeries = new List<BarChartSerie>();
		private DataLabels dataLabels;
		/// <summary>
		/// The value -1 marks an unset axis id for both fields. Parse uses it to decide which field
		/// the next axId fills, and ToString writes only values above it.
		/// </summary>
		private long firstAxisId = -1;
		private long secondAxisId = -1;
		private bool varyColors;
		/// <summary>
		/// -1 means unset. ToString writes it only for 0 to 360 inclusive.
		/// </summary>
		private int firstSliceAngle = -1;
		/// <summary>
		/// -1 means unset. ToString writes it only for 10 to 90 inclusive; the setter does not
		/// check the range.
		/// </summary>
		private int holeSize = -1;

		public DoughnutChart()
		{
		}

        internal DoughnutChart(XmlCustomReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlCustomReader reader)
        {
            string elementName = "doughnutChart";

            // Loops node by node until the end tag, or a self-closing doughnutChart in the c
            // namespace. Child objects such as series and data labels read their own subtree
            // first.
            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "barDir" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        barDirection = ChartEnumConverter.ParseBarDirection(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "grouping" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        barGrouping = ChartEnumConverter.ParseBarGrouping(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    BarChartSerie serie = new BarChartSerie(reader);
                    barChartSeries.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The first axId goes to firstAxisId while that field still holds -1;
                        // later ones go to secondAxisId. For ids 100 and 200, the first is 100 and
                        // the second is 200. A third axId would overwrite the second.
                        if (firstAxisId == -1)
                        {
                            // long.Parse uses the current culture and throws on text that is not
                            // an integer.
                            firstAxisId = long.Parse(val);
                        }
                        else
                        {
                            secondAxisId = long.Parse(val);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The string-to-bool conversion is handled by
                        // ChartEnumConverter.ParseBoolean.
                        varyColors = ChartEnumConverter.ParseBoolean(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "firstSliceAng" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // No range check happens on input. An angle such as 400 is kept but
                        // omitted later by ToString.
                        firstSliceAngle = int.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "holeSize" && reader.XmlReader.NamespaceURI == Namespace.C && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        holeSize = int.Parse(val);
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public DoughnutChart Clone()
		{
            DoughnutChart chart = new DoughnutChart();
            chart.barDirection = barDirection;
            chart.barGrouping = barGrouping;

            // Each series is cloned, so the copy's list shares no series objects with this chart.
            foreach (BarChartSerie serie in barChartSeries)
            {
                chart.barChartSeries.Add(serie.Clone());
            }

			if (dataLabels != null)
			{
				chart.dataLabels = dataLabels.Clone();
			}

			chart.firstAxisId=firstAxisId;
			chart.secondAxisId = secondAxisId;
			chart.varyColors = varyColors;
            chart.firstSliceAngle = firstSliceAngle;
			chart.holeSize = holeSize;
						
            return chart;
		}

        /// <summary>
        /// Lets code that holds a Chart reference get a typed deep copy without knowing the
        /// concrete chart type.
        /// </summary>
        internal override Chart GetClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string chart = "<c:doughnutChart>";

            if (barDirection != BarDirection.None)
            {
                chart += "<c:barDir val=\"" + ChartEnumConverter.ToString(barDirection) + "\"/>";
            }

            if (barGrouping != BarGrouping.None)
            {
                chart += "<c:grouping val=\"" + ChartEnumConverter.ToString(barGrouping) + "\"/>";
            }

            // varyColors is always written, as 1 or 0, even when it was never set.
            if (varyColors)
            {
                chart += "<c:varyColors val=\"1\"/>";
            }
            else
            {
                chart += "<c:varyColors val=\"0\"/>";
            }

            // Series are written in list order, after varyColors and before dLbls.
            for (int i = 0; i < barChartSeries.Count; i++)
            {
                chart += barChartSeries[i].ToString();
            }

            if (dataLabels != null)
            {
                chart += dataLabels.ToString();
            }

            // Ids left at -1 are omitted, so a chart with only one axis id writes a single axId
            // element.
            if (firstAxisId > -1)
            {
                chart += "<c:axId val=\"" + firstAxisId.ToString() + "\"/>";
            }

            if (secondAxisId > -1)
            {
                chart += "<c:axId val=\"" + secondAxisId.ToString() + "\"/>";
            }

            // For example, 90 is written, while -1 (unset) and 361 are dropped.
            if (firstSliceAngle > -1 && firstSliceAngle < 361)
            {
                chart += "<c:firstSliceAng val=\"" + firstSliceAngle.ToString() + "\"/>";
            }

            // For example, 50 is written, but 5 and 95 are silently dropped, as is -1.
            if (holeSize > 9 && holeSize < 91)
            {
                chart += "<c:holeSize val=\"" + holeSize.ToString() + "\"/>";
            }

            chart += "</c:doughnutChart>";

            return chart;
        }

		public BarDirection BarDirection                              
		{
			get
			{
				return barDirection;
			}

			set
			{
				barDirection = value;
			}
		}

		public BarGrouping BarGrouping                              
		{
			get
			{
				return barGrouping;
			}

			set
			{
				barGrouping = value;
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

        public IList<BarChartSerie> BarChartSeries
		{
			get
			{
				return barChartSeries;
			}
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

		public int FirstSliceAngle                              
		{
			get
			{
				return firstSliceAngle;
			}

			set
			{
				firstSliceAngle = value;
			}
		}

		public int HoleSize                              
		{
			get
			{
				return holeSize;
			}

			set
			{
				holeSize = value;
			}
		}
    }
}
