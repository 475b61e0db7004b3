/*
 * Models one radar chart series: its index and order, title text, shape properties, marker,
 * per-point overrides, data labels, and category and value data. RadarChart uses the reading
 * constructor when the reader sits on a ser start element. That constructor advances until the
 * closing or self-closing tag of that element and passes each recognised child to the reading
 * constructor of the matching type. Clone deep-copies every part. ToString writes the series back
 * as a c:ser element with its children in a fixed order: idx, order, tx, spPr, marker, dPt, dLbls,
 * cat, val.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class RadarChartSerie 
	{
		private CategoryAxis categoryAxis;
		private DataLabels dataLabels;
		private IList<DataPoint> dataPoints = new List<DataPoint>();
		/// <summary>
		/// index and order use -1 as unset, and ToString omits idx or order unless the value is 0
		/// or more.
		/// </summary>
		private int index = -1;
		private Marker marker;
		private int order = -1;
		/// <summary>
		/// Starts as an empty instance so Clone and ToString can use it without a null check; the
		/// public property has no setter, so outside code can only change its contents.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private SeriesText text;
		private Values values;
		
		public RadarChartSerie()
		{
		}
		
		internal RadarChartSerie(XmlReader reader) 
		{			
		
			while (true)
			{
                // None of these names is ser, so on a self-closing ser element the end check below
                // stops the loop at once and every field keeps its default.
                if(reader.LocalName == "cat" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
                {
                  categoryAxis = new CategoryAxis(reader);
                }
				else if(reader.LocalName == "dLbls" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  dataLabels = new DataLabels(reader);
                }
				else if(reader.LocalName == "dPt" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  // Every dPt element adds one data point, kept in document order.
                  DataPoint dataPoint = new DataPoint(reader);
                  dataPoints.Add(dataPoint);
                }
				else if(reader.LocalName == "idx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  // int.Parse throws on non-numeric or out-of-range text, and the exception
                 	  // ends the whole read.
                 	  index = int.Parse(val);
               }                        
                }
				else if(reader.LocalName == "marker" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  marker = new Marker(reader);
                }
				else if(reader.LocalName == "order" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  order = int.Parse(val);
               }                        
                }
				else if(reader.LocalName == "spPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  // A parsed spPr replaces the initial empty instance instead of merging into it.
                  shapeProperties = new ChartShapeProperties(reader);
                }
				else if(reader.LocalName == "tx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  text = new SeriesText(reader);
                }
				else if(reader.LocalName == "val" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
				  values = new Values(reader);
                }
				
				// Only the end of the ser element stops the loop, and end tags of its children
				// fall through to reader.Read.
				if (reader.LocalName == "ser" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}			
		}	
		
		public RadarChartSerie Clone() 
		{
			RadarChartSerie clone = new RadarChartSerie();
			
			if(this.categoryAxis != null)
			{
				clone.categoryAxis = this.categoryAxis.Clone();
			}
		
			if(this.dataLabels != null)
			{
				clone.dataLabels = this.dataLabels.Clone();
			}
		
			foreach (DataPoint item in this.dataPoints)
			{	
				clone.dataPoints.Add(item.Clone());
			}
		
			clone.index = this.index;
		
			if(this.marker != null)
			{
				clone.marker = this.marker.Clone();
			}
		
			clone.order = this.order;
		
			// This call has no null check because the field starts as an instance and is only ever
			// replaced by a new or cloned one.
			clone.shapeProperties = this.shapeProperties.Clone();
		
			if(this.text != null)
			{
				clone.text = this.text.Clone();
			}
		
			if(this.values != null)
			{
				clone.values = this.values.Clone();
			}
		
			return clone;			
		}
		
		public override string ToString()
		{
			string retVal = "<c:ser>";
			if(index > -1)
			{
				retVal += "<c:idx val=\"" + index.ToString() + "\"/>";
			}
			if(order > -1)
			{
				retVal += "<c:order val=\"" + order.ToString() + "\"/>";
			}
			if(text != null)
			{
				retVal += text.ToString();
			}
			// The shape properties are rendered once and that string is tested with
			// ChartShapeProperties.IsEmpty, so shape properties with nothing set produce no spPr
			// element.
			string shapePropertiesString = shapeProperties.ToString();
			if(!ChartShapeProperties.IsEmpty(shapePropertiesString))
			{
				retVal += shapePropertiesString;
			}
			if(marker != null)
			{
				retVal += marker.ToString();
			}			
			// Data points are written in list order, after the marker and before the data labels.
			for (int i = 0; i < dataPoints.Count; i++ )
			{
				retVal += dataPoints[i].ToString();
			}
			if(dataLabels != null)
			{
				retVal += dataLabels.ToString();			
			}
			if(categoryAxis != null)
			{
				retVal += categoryAxis.ToString();			
			}
			if(values != null)
			{
				retVal += values.ToString();			
			}
			retVal += "</c:ser>";			
	
			return retVal;
		}

        public CategoryAxis CategoryAxis
        {
            get { return categoryAxis; }
            set { categoryAxis = value; }
        }
		
        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }
		
        public IList<DataPoint> DataPoints
        {
            get { return dataPoints; }
        }
		
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
		
        public Marker Marker
        {
            get { return marker; }
            set { marker = value; }
        }
		
        public int Order
        {
            get { return order; }
            set { order = value; }
        }
		
        /// <summary>
        /// The property is read-only, so callers edit the series' shape properties through the
        /// returned instance rather than replacing it.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return shapeProperties; }
        }
		
        public SeriesText SeriesText
        {
            get { return text; }
            set { text = value; }
        }
		
        public Values Values
        {
            get { return values; }
            set { values = value; }
        }		
	}
}
