/*
 * Models a bubble chart element of chart XML: it reads a bubbleChart element into fields, lets
 * callers change them through properties, copies them, and writes them back as XML text. The
 * internal constructor consumes the reader from the bubbleChart start element up to its end tag,
 * handing child ser and dLbls elements to BubbleChartSerie and DataLabels, which take the same
 * reader. ToString emits the children in a fixed order and skips optional ones still at their
 * unset value (-1, null or None). Clone copies the value fields and builds new label and series
 * objects through their own Clone methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class BubbleChart : Chart
    {
        /// <summary>
        /// -1 means unset. Parse fills firstAxisId from the first axId element and secondAxisId
        /// from the second, and ignores any further axId; ToString writes only ids above -1.
        /// </summary>
        private long firstAxisId = -1;
        private long secondAxisId = -1;
        /// <summary>
        /// Nullable so that an absent bubble3D element stays absent on output: null is never
        /// written, while an explicit true or false is.
        /// </summary>
        private bool? bubble3D;
        /// <summary>
        /// -1 means unset. ToString writes bubbleScale only for values 0 through 300, so a value
        /// set outside that range is dropped on output.
        /// </summary>
        private int scale = -1;
        private DataLabels dataLabels;
        private IList<BubbleChartSerie> series = new List<BubbleChartSerie>();
        private bool showNegativeBubbles = false;
        private SizeRepresents sizeRepresents = SizeRepresents.None;
        private bool varyColors = false;

		public BubbleChart()
		{
		}

        internal BubbleChart(OpenXmlReader reader)
		{
            Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
            // Each pass inspects the current node and then reads one node further, until the
            // bubbleChart end tag. Child parsers receive the same reader, so the loop resumes
            // wherever they leave it.
            while (!(reader.XmlReader.LocalName == "bubbleChart" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
            {
                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String idString = reader.XmlReader.GetAttribute("val");

                    if (idString != null && idString.Length > 0)
                    {
                        // Assignment follows document order: axId 500 then axId 600 gives
                        // firstAxisId 500 and secondAxisId 600. A parsed value of -1 leaves the
                        // slot looking unset, so the next axId fills it again.
                        if(firstAxisId == -1)
                        {
                            // Parsed as Int64 to match the field; non-numeric text throws
                            // FormatException.
                            firstAxisId = Int64.Parse(idString);
                        }
                        else if(secondAxisId == -1)
                        {
                            secondAxisId = Int64.Parse(idString);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "bubble3D" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        bubble3D = OpenXmlCharts.ParseBoolean(val);
                    }
                    else
                    {
                        // A bubble3D element with a missing or empty val counts as true.
                        bubble3D = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "bubbleScale" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        scale = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    dataLabels = new DataLabels(reader);
                }
                else if (reader.XmlReader.LocalName == "ser" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    BubbleChartSerie serie = new BubbleChartSerie(reader);
                    series.Add(serie);
                }
                else if (reader.XmlReader.LocalName == "showNegBubbles" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        showNegativeBubbles = OpenXmlCharts.ParseBoolean(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "sizeRepresents" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        sizeRepresents = OpenXmlCharts.ParseSizeRepresents(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "varyColors" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
                {
                    String val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        varyColors = OpenXmlCharts.ParseBoolean(val);
                    }
                }

                // A self-closing <c:bubbleChart/> produces no end tag, so without this break the
                // loop would read on past the element.
                if (reader.XmlReader.LocalName == "bubbleChart" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		public long FirstAxisID
		{
			get{ return firstAxisId;}
			set{firstAxisId=value;}
		}

        public long SecondAxisID
        {
            get { return secondAxisId; }
            set { secondAxisId = value; }
        }

		public bool Bubble3D
		{
			// Unset reads as false here, but setting the property, even to false, makes ToString
			// emit a bubble3D element.
			get{return bubble3D.GetValueOrDefault();}
			set{bubble3D=value;}
		}
		
		public int Scale
		{
			get{ return scale;}
			set{scale=value;}
		}

		public DataLabels DataLabels
		{
            get { return dataLabels; }
            set { dataLabels = value; }
		}

		/// <summary>
		/// Getter only; callers add or remove series on the returned list itself.
		/// </summary>
		public IList<BubbleChartSerie> Series
		{
			get{ return series;}
		}

		public bool ShowNegativeBubbles
		{
			get{ return showNegativeBubbles;}
			set{showNegativeBubbles=value;}
		}

		public SizeRepresents SizeRepresents
		{
			get{ return sizeRepresents;}
			set{sizeRepresents=value;}
		}

		public bool VaryColors
		{
			get{ return varyColors;}
			set{varyColors=value;}
		}

		/// <summary>
		/// The copy gets its own series list, filled with each series' Clone result, so adding to
		/// or removing from one chart's list does not affect the other.
		/// </summary>
		public BubbleChart Clone()
		{
			BubbleChart chart = new BubbleChart();
            chart.firstAxisId = firstAxisId;
            chart.secondAxisId = secondAxisId;
            chart.bubble3D = bubble3D;
            chart.scale = scale;

            if (dataLabels != null)
            {
                chart.dataLabels = dataLabels.Clone();
            }

            foreach (BubbleChartSerie serie in series)
            {
                chart.series.Add(serie.Clone());
            }

            chart.showNegativeBubbles = showNegativeBubbles;
            chart.sizeRepresents = sizeRepresents;
            chart.varyColors = varyColors;

			return chart;
		}

        /// <summary>
        /// Lets code that holds only a Chart obtain a copy of this bubble chart through the base
        /// type.
        /// </summary>
        internal override Chart CloneChart()
        {
            return Clone();
        }

		public override String ToString()
		{
			// Output order is varyColors, series, dLbls, bubble3D, bubbleScale, showNegBubbles,
			// sizeRepresents, then the axis ids. varyColors is always written, as 1 or 0, while
			// showNegBubbles appears only when true.
			String xml = "<c:bubbleChart>";
			
            if(varyColors)
			{
				xml += "<c:varyColors val=\"1\"/>";
			}
			else
			{
				xml += "<c:varyColors val=\"0\"/>";
			}

			for(int i =0; i<series.Count; i++)
			{
				xml += series[i].ToString();
			}

            if (dataLabels != null)
            {
                xml += dataLabels.ToString();
            }

            if (bubble3D != null)
            {
                xml += "<c:bubble3D val=\"" + ((bubble3D == true) ? "1" : "0") + "\"/>";
            }

            // For example, scale 100 yields <c:bubbleScale val="100"/>, while -1 or 301 yields
            // nothing.
            if (scale > - 1 && scale < 301)
            {
                xml += "<c:bubbleScale val=\"" + scale.ToString() + "\"/>";
            }

            if (showNegativeBubbles)
            {
                xml += "<c:showNegBubbles val=\"1\"/>";
            }

            if (sizeRepresents != SizeRepresents.None)
            {
                xml += "<c:sizeRepresents val=\"" + OpenXmlCharts.GetSizeRepresentsText(sizeRepresents) + "\"/>";
            }

            // The two ids are written in field order, so parsing the output assigns them to the
            // same fields again.
            if (firstAxisId > -1)
			{
                xml += "<c:axId val=\"" + this.firstAxisId.ToString() + "\"/>";
			}

            if (secondAxisId > -1)
            {
                xml += "<c:axId val=\"" + this.secondAxisId.ToString() + "\"/>";
            }

			xml += "</c:bubbleChart>";

			return xml;
		}
    }
}
