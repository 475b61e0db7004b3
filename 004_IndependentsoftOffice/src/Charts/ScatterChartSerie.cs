/*
 * Models one series of a scatter chart: index and order, name, shape properties, marker, per-point
 * overrides, labels, trendlines, up to two error-bar sets, x and y values, smoothing and
 * extensions. The reader constructor reads a ser element and builds the nested objects from its
 * children. ToString writes them back inside c:ser in a fixed element order. It leaves out every
 * part that is null or -1, and leaves out the shape properties when they are empty. Clone makes a
 * deep copy by cloning each nested object and list entry and copying plain values. The list
 * properties return live collections, so callers edit data points and trendlines in place.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Office;

namespace Independentsoft.Office.Charts
{    
    public class ScatterChartSerie
    {        
		private DataLabels dataLabels;		
        private IList<DataPoint> dataPoints = new List<DataPoint>();
        private ErrorBars firstErrorBars;
        private ErrorBars secondErrorBars;
        /// <summary>
        /// -1 means not set, and 0 and above are written as idx. The order field below follows the
        /// same rule.
        /// </summary>
        private int index = -1;
        private Marker marker;
        private int order = -1;        
        /// <summary>
        /// Null writes no smooth element; a value writes val 1 or 0.
        /// </summary>
        private Nullable<bool> smoothing;
        /// <summary>
        /// Always present: it is created here and only replaced by a parsed instance, so Clone and
        /// ToString use it without a null check. Whether it is written depends on what its markup
        /// looks like.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private IList<Trendline> trendlines = new List<Trendline>();
        private SeriesText seriesText;
        private XValues xValues;
        private YValues yValues;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

		public ScatterChartSerie()
		{		
		}	
		
        internal ScatterChartSerie(InternalXmlReader reader)
		{
			this.Parse(reader);		
		}
		
        /// <summary>
        /// Scans from the ser start tag to its closing tag in the chart namespace, dispatching
        /// recognized start elements to their readers. The dPt and trendline lists gain one entry
        /// per element in document order. Single-valued children overwrite any earlier value.
        /// </summary>
        private void Parse(InternalXmlReader reader)
		{												
            string endElement = "ser";
                
            while (true)
            {    
                if (reader.XmlReader.LocalName == "dLbls" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.dataLabels = new DataLabels(reader);
				}
                else if (reader.XmlReader.LocalName == "dPt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    DataPoint dataPoint = new DataPoint(reader);
                    dataPoints.Add(dataPoint);
				}
                else if (reader.XmlReader.LocalName == "errBars" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    // The first errBars fills firstErrorBars and every later one goes into
                    // secondErrorBars. With three errBars elements, the third replaces the second.
                    if (firstErrorBars == null)
                    {
                        firstErrorBars = new ErrorBars(reader);
                    }
                    else
                    {
                        secondErrorBars = new ErrorBars(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // A missing or empty val leaves index at -1, which ToString treats as
                        // unset.
                        index = int.Parse(val);
                    }
				}
				else if (reader.XmlReader.LocalName == "marker" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					this.marker = new Marker(reader);
				}
				else if (reader.XmlReader.LocalName == "order" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        order = int.Parse(val);
                    }
				}
                else if (reader.XmlReader.LocalName == "smooth" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					// A smooth element with no val, or an empty one, counts as true; otherwise
					// ChartsEnumUtil.ParseBoolean decides.
					smoothing = (val != null && val.Length > 0) ? ChartsEnumUtil.ParseBoolean(val) : true;
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    shapeProperties = new ChartShapeProperties(reader);
				}
                else if (reader.XmlReader.LocalName == "trendline" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
                    Trendline trendline = new Trendline(reader);
                    trendlines.Add(trendline);
				}
                else if (reader.XmlReader.LocalName == "tx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					seriesText = new SeriesText(reader);
				}
				else if (reader.XmlReader.LocalName == "xVal" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					xValues = new XValues(reader);
				}
				else if (reader.XmlReader.LocalName == "yVal" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					yValues = new YValues(reader);
				}
				if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}
                
				// Child end tags such as those of xVal or dPt carry other names, so only the ser
				// end tag, or a self-closing ser, stops the scan.
				if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))																			
				{
					break;
				}
				
				reader.XmlReader.Read();			
			}	
		}	
		
		/// <summary>
        /// Creates a new instance of the ScatterChartSerie class as a copy of the current instance.
		/// </summary>
        /// <returns>A new ScatterChartSerie as a copy of this ScatterChartSerie class.</returns> 
		public  ScatterChartSerie Clone()
		{
            // Nested objects are cloned, so edits to the copy do not reach this series. List
            // entries are cloned one by one and keep their order.
            ScatterChartSerie clone = new ScatterChartSerie();
            
            if (this.dataLabels != null)
			{
				clone.dataLabels = this.dataLabels.Clone();
			}		

            foreach (DataPoint dataPoint in dataPoints)
            {
                clone.dataPoints.Add(dataPoint.Clone());
            }

            if (firstErrorBars != null)
            {
                clone.firstErrorBars = this.firstErrorBars.Clone();
            }
            
            if (secondErrorBars != null)
            {
                clone.secondErrorBars = this.secondErrorBars.Clone();
            }

            clone.index = this.index;

            if (this.marker != null)
            {
                clone.marker = this.marker.Clone();
            }
            
            clone.order = this.order;
            clone.smoothing = this.smoothing;
            // No null check is needed here, since shapeProperties is never null.
            clone.shapeProperties = this.shapeProperties.Clone();

            foreach (Trendline trendline in trendlines)
            {
                clone.trendlines.Add(trendline.Clone());
            }

            if (seriesText != null)
            {
                clone.seriesText = this.seriesText.Clone();
            }

			if(xValues != null)
			{
				clone.xValues = this.xValues.Clone();
			}
			if(yValues != null)
			{
				clone.yValues = this.yValues.Clone();
			}
			
            if(extensionList != null)
			{
				clone.extensionList = extensionList.Clone();
			}

			return clone;
		}
		
        /// <summary>
        /// Writes children in the order idx, order, tx, spPr, marker, dPt, dLbls, trendline,
        /// errBars, errBars, xVal, yVal, smooth, extLst, whatever order they were parsed in.
        /// </summary>
        public override string ToString()
		{
			string tmp = "<" + "c:ser" + ">";
            
            // A series at index 0 still writes idx val 0; only the default -1 is skipped.
            if (index > -1)
            {
                tmp += "<c:idx val=\"" + this.index.ToString() + "\" />";
            }

            if (order > -1)
            {
                tmp += "<c:order val=\"" + this.order.ToString() + "\" />";
            }

            if (this.seriesText != null)
            {
                tmp += this.seriesText.ToString();
            }

            // The shape properties are rendered once and the string is reused, so the emptiness
            // test and the output see the same markup.
            string serieShapeProperties = this.shapeProperties.ToString();

            // When ChartShapeProperties.IsEmpty reports the markup as empty, no spPr element is
            // written at all.
            if (!ChartShapeProperties.IsEmpty(serieShapeProperties))
            {
                tmp += serieShapeProperties;
            }

            if (marker != null)
            {
                tmp += marker.ToString();
            }

            for (int i = 0; i < dataPoints.Count; i++)
            {
                tmp += dataPoints[i].ToString();
            }

			if(dataLabels != null)
			{
				tmp += dataLabels.ToString();
			}

            for (int i = 0; i < trendlines.Count; i++)
            {
                tmp += trendlines[i].ToString();
            }

            // firstErrorBars is always written before secondErrorBars. If only SecondErrorBars is
            // set, a later parse reads it back into firstErrorBars.
            if (firstErrorBars != null)
            {
                tmp += firstErrorBars.ToString();
            }

            if (secondErrorBars != null)
            {
                tmp += secondErrorBars.ToString();
            }

            if (xValues != null)
            {
                tmp += xValues.ToString();
            }

            if (yValues != null)
            {
                tmp += yValues.ToString();
            }

            if (smoothing != null)
            {
                tmp += (((bool)smoothing) == true) ? "<c:smooth val=\"1\" />" : "<c:smooth val=\"0\" />";
            }

            if (extensionList != null)
			{
				tmp += extensionList.ToXml("c:extLst");
			}
			
            tmp += "</" + "c:ser" + ">";
			
            return tmp;
		}

		/// <summary>
		/// Gets or sets an extension list with future extensions.
		/// </summary>
		
		public Independentsoft.Office.Drawing.ExtensionList ExtensionList
		{
			get
			{
				return this.extensionList;
			}
			set
			{				
				this.extensionList = value;
			}
		}		

		/// <summary>
		/// Gets or sets how to show series labels.
		/// </summary>
		public DataLabels DataLabels
		{
			get
			{
				return this.dataLabels;
			}
			set
			{				
				this.dataLabels = value;
			}
		}

        /// <summary>
        /// Gets the list of data points.
        /// </summary>
        public IList<DataPoint> DataPoints
        {
            get
            {
                return dataPoints;
            }
        }

        /// <summary>
        /// Gets or sets the first error bar to be shown on the series.
        /// </summary>
        public ErrorBars FirstErrorBars
        {
            get
            {
                return firstErrorBars;
            }
            set
            {
                firstErrorBars = value;
            }
        }

        /// <summary>
        /// Gets or sets the second error bar to be shown on the series.
        /// </summary>
        public ErrorBars SecondErrorBars
        {
            get
            {
                return secondErrorBars;
            }
            set
            {
                secondErrorBars = value;
            }
        }

        /// <summary>
        /// Gets or sets the series index.
        /// </summary>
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
        /// Gets or sets how to show line markers.
        /// </summary>
        public Marker Marker
        {
            get
            {
                return marker;
            }
            set
            {
                marker = value;
            }
        }

        /// <summary>
        /// Gets or sets the series order number.
        /// </summary>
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

        /// <summary>
        /// Gets or sets how to show line smoothing.
        /// </summary>
        public bool Smoothing
        {
            get
            {
                // An unset value reads as false, but no smooth element is written until a value is
                // assigned.
                return smoothing.GetValueOrDefault();
            }
            set
            {
                smoothing = value;
            }
        }

        /// <summary>
        /// Gets series shape properties.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get
            {
                // Read-only: the instance can be changed through this reference but can not be
                // replaced.
                return shapeProperties;
            }
        }

        /// <summary>
        /// Gets the list of trendlines.
        /// </summary>

        public IList<Trendline> Trendlines
        {
            get
            {
                return trendlines;
            }
        }

        /// <summary>
		/// Gets or sets the name of the series.
		/// </summary>
		public SeriesText SeriesText
		{
			get
			{
				return this.seriesText;
			}
			set
			{				
				this.seriesText = value;
			}
		}

		/// <summary>
        /// Gets or sets the list of x-axis values.
		/// </summary>       
        public XValues XValues
		{
			get
			{
                return this.xValues;
			}
			set
			{				
                this.xValues = value;
			}
		}

		/// <summary>
        /// Gets or sets the list of y-axis values.
		/// </summary>       
        public YValues YValues
		{
			get
			{
                return this.yValues;
			}
			set
			{				
                this.yValues = value;
			}
		}
    }
}
