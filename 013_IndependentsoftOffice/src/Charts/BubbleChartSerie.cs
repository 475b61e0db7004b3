/*
 * Models one series of a bubble chart: it parses a ser element, exposes its parts, copies it, and
 * writes it back as XML. Parse walks the reader node by node until the ser end tag, building child
 * objects such as labels, data points, error bars, trendlines, text, X and Y values and bubble
 * size through constructors that share the same reader. Unset scalar fields hold -1 or null and
 * are omitted on output, and repeated dPt and trendline elements accumulate in lists in document
 * order. ToString writes the children in a fixed sequence, whatever order they were parsed in.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Charts
{
    public class BubbleChartSerie
    {
        /// <summary>
        /// Nullable like the chart-level flag: null is never written, while explicit true or false
        /// is.
        /// </summary>
        private bool? bubble3D;
        private BubbleSize size;
        private DataLabels dataLabels;
        private IList<DataPoint> dataPoints = new List<DataPoint>();
        /// <summary>
        /// Holds the first errBars element read; a second one goes into secondErrorBars, which only
        /// Parse sets and which has no property of its own.
        /// </summary>
        private ErrorBars errorBars;
        private ErrorBars secondErrorBars;
        /// <summary>
        /// index and order use -1 as unset and are written only when above -1.
        /// </summary>
        private int index = -1;
        private bool? invertIfNegative;
        private int order = -1;
        /// <summary>
        /// Starts as an empty instance rather than null, so Clone and ToString use it without a
        /// null check; a parsed spPr replaces it.
        /// </summary>
        private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();
        private SeriesText seriesText;
        private XValues xValues;
        private YValues yValues;

        public BubbleChartSerie()
		{
		}
        internal BubbleChartSerie(OpenXmlReader reader)
		{
            Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
            // Each pass handles the current node and then reads one more, stopping at the ser end
            // tag; child constructors advance the same reader, so the loop continues from where
            // they stop.
            while (!(reader.XmlReader.LocalName=="ser" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement))
			{                
				if(reader.XmlReader.LocalName=="bubble3D" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					String val = reader.XmlReader.GetAttribute("val");
					
					if(val != null && val.Length > 0)
					{
						bubble3D=OpenXmlCharts.ParseBoolean(val);
					}else
					{
						bubble3D=true;
					}
				}
                else if (reader.XmlReader.LocalName == "bubbleSize" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
                    size = new BubbleSize(reader);
				}
				else if(reader.XmlReader.LocalName=="dLbls" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					dataLabels = new DataLabels(reader);
				}
                else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
                    DataPoint dataPoint = new DataPoint(reader);
                    dataPoints.Add(dataPoint);
				}
                else if (reader.XmlReader.LocalName == "errBars" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
                    // For example, two errBars elements fill errorBars and then secondErrorBars; a
                    // third would replace secondErrorBars.
                    if (errorBars == null)
                    {
                        errorBars = new ErrorBars(reader);
                    }
                    else
                    {
                        secondErrorBars = new ErrorBars(reader);
                    }
				}
				else if(reader.XmlReader.LocalName=="idx" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					String idString = reader.XmlReader.GetAttribute("val");

					if(idString != null && idString.Length > 0)
					{
						// Int32.Parse throws on non-numeric text or values beyond the Int32 range;
						// the same holds for order below.
						index=Int32.Parse(idString);
					}
				}
				else if(reader.XmlReader.LocalName=="invertIfNegative" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					String val = reader.XmlReader.GetAttribute("val");
					
					if(val != null && val.Length > 0)
					{
						invertIfNegative=OpenXmlCharts.ParseBoolean(val);
					}else
					{
						// A missing or empty val counts as true, as for bubble3D.
						invertIfNegative=true;
					}
				}
				else if(reader.XmlReader.LocalName=="order" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					String idString = reader.XmlReader.GetAttribute("val");

					if(idString != null && idString.Length > 0)
					{
						order=Int32.Parse(idString);
					}
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
                    chartShapeProperties = new ChartShapeProperties(reader);
				}
				else if(reader.XmlReader.LocalName=="trendline" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					Trendline trendline = new Trendline(reader);
                    trendlines.Add(trendline);
				}
				else if(reader.XmlReader.LocalName=="tx" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					seriesText=new SeriesText(reader);
				}
				else if(reader.XmlReader.LocalName=="xVal" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					xValues=new XValues(reader);
				}
				else if(reader.XmlReader.LocalName=="yVal" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsStartElement())
				{
					yValues=new YValues(reader);
				}

				// A self-closing <c:ser/> has no end tag to stop the loop, so it is left here.
				if(reader.XmlReader.LocalName=="ser" && reader.XmlReader.NamespaceURI == OpenXmlCharts.DrawingChartNamespace && reader.XmlReader.IsEmptyElement)
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public bool Bubble3D
		{
			// Unset reads as false, but any assigned value, even false, is written by ToString.
			get{return bubble3D.GetValueOrDefault();}
			set{bubble3D=value;}
		}

		public BubbleSize Size
		{
            get { return size; }
            set { size = value; }
		}

		public DataLabels DataLabels
		{
			get{ return dataLabels;}
			set{dataLabels=value;}
		}

		public IList<DataPoint> DataPoints
		{
			get{ return dataPoints;}
		}

		public ErrorBars ErrorBars
		{
			get{ return errorBars;}
			set{errorBars=value;}
		}

		public int Index
		{
			get{return index;}
			set{index=value;}
		}

		public bool InvertIfNegative
		{
			get{ return invertIfNegative.GetValueOrDefault();}
			set{invertIfNegative=value;}
		}


		public int Order
		{
			get{return order;}
			set{order=value;}
		}

        /// <summary>
        /// Getter only; callers change the returned instance in place, and a parsed spPr or Clone
        /// supplies a new one.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
		{
            get { return chartShapeProperties; }
		}

		public IList<Trendline> Trendlines
		{
			get{ return trendlines;}
		}

		public SeriesText SeriesText
		{
			get{ return seriesText;}
			set{seriesText=value;}
		}

		public XValues XValues
		{
			get{ return xValues;}
			set{xValues=value;}
		}

		public YValues YValues
		{
			get{ return yValues;}
			set{yValues=value;}
		}

		/// <summary>
		/// Every non-null child and each list item is copied through its own Clone, and the copy
		/// gets new lists, so later additions to either series do not reach the other.
		/// </summary>
		public BubbleChartSerie Clone()
		{
			BubbleChartSerie bubbleChartSerie = new BubbleChartSerie();
			bubbleChartSerie.bubble3D=bubble3D;
			
            if(size != null)
			{
                bubbleChartSerie.size = size.Clone();
			}

			if(dataLabels != null)
			{
				bubbleChartSerie.dataLabels=dataLabels.Clone();
			}

            foreach (DataPoint item in dataPoints)
			{
				bubbleChartSerie.dataPoints.Add(item.Clone());
			}

			if(errorBars != null)
			{
				bubbleChartSerie.errorBars=errorBars.Clone();
			}

			if(secondErrorBars != null)
			{
				bubbleChartSerie.secondErrorBars=secondErrorBars.Clone();
			}

			bubbleChartSerie.index=index;
			bubbleChartSerie.invertIfNegative=invertIfNegative;

			bubbleChartSerie.order=order;

            // No null check is needed because the field starts non-null and is only replaced by
            // parsed instances.
            bubbleChartSerie.chartShapeProperties = chartShapeProperties.Clone();

			foreach (Trendline item in trendlines)
			{
				bubbleChartSerie.trendlines.Add(item.Clone());
			}

			if(seriesText != null)
			{
				bubbleChartSerie.seriesText=seriesText.Clone();
			}

			if(xValues != null)
			{
				bubbleChartSerie.xValues=xValues.Clone();
			}

			if(yValues != null)
			{
				bubbleChartSerie.yValues=yValues.Clone();
			}

			return bubbleChartSerie;
		}

		public override String ToString()
		{
			// Elements follow a fixed sequence: idx, order, tx, spPr, invertIfNegative, dPt,
			// dLbls, trendline, errBars, xVal, yVal, bubbleSize and bubble3D.
			String xml = "<c:ser>";
			
			//index - CT_UnsignedInt
			if(index > -1)
			{
				xml +="<c:idx val=\"" + index.ToString() + "\"/>";
			}
			
			//order - CT_UnsignedInt
			if(order > -1)
			{
				xml +="<c:order val=\"" + order.ToString() + "\"/>";
			}
			
			//Series Text (Series Text)
			if(seriesText != null)
			{
				xml +=seriesText.ToString();
			}
			
			//Visual Shape Properties (Chart Shape Properties)
			String shapeXml=chartShapeProperties.ToString();
			if(!ChartShapeProperties.IsEmpty(shapeXml))
			{
				xml +=shapeXml;
			}

			//Invert if Negative (Boolean)
			if(invertIfNegative != null)
			{
				// For example, an explicitly set false writes val="0", while a value never set
				// writes nothing.
				xml +="<c:invertIfNegative val=\"" + ((invertIfNegative == true) ? "1" : "0") + "\"/>";
			}

			//Data Point (Data Point)
			for(int i =0; i<dataPoints.Count; i++)
			{
				xml +=dataPoints[i].ToString();
			}
			
			//Data Labels (Data Labels)
			if(dataLabels != null)
			{
				xml +=dataLabels.ToString();
			}

			//Trendline (Trendline)
			for(int i =0; i<trendlines.Count; i++)
			{
				xml +=trendlines[i].ToString();
			}
			
			//Error Bars (Error Bars)
			if(errorBars != null)
			{
				xml +=errorBars.ToString();
			}

			// Written after errorBars, so the two error bar elements keep the order they were read
			// in.
			if(secondErrorBars != null)
			{
				xml +=secondErrorBars.ToString();
			}
			
			//X Values (X Values)
			if(xValues != null)
			{
				xml +=xValues.ToString();
			}
			
			//Y Values (Y Values)
			if(yValues != null)
			{
				xml +=yValues.ToString();
			}
			
			//Bubble size (Bubble Size)
			if(size != null)
			{
				xml +=size.ToString();
			}
			
			//"Use 3-D Visual Effect" (Boolean )
			if(bubble3D != null)
			{
				xml +="<c:bubble3D val=\"" + ((bubble3D == true) ? "1" : "0") + "\"/>";
			}
			
			xml +="</c:ser>";

			return xml;
		}
	}
}
