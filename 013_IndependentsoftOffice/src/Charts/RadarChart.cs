/*
 * Models a radar chart: its radar style, color variation flag, series list, data labels and up to
 * two axis ids. The reading constructor scans the reader until the closing or self-closing
 * radarChart element. It hands ser and dLbls subtrees to the RadarChartSerie and DataLabels
 * constructors and reads the simple values from val attributes. Clone makes a deep copy, which
 * Copy exposes through the Chart base type, and ToString writes the chart back as c-prefixed XML
 * in a fixed child order.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Independentsoft.Office;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
	public class RadarChart : Chart
	{
		/// <summary>
		/// -1 marks an axis id as unset, and ToString writes an axId only for values above -1.
		/// </summary>
		private long firstAxisId = -1;
		private long secondAxisId = -1;
		private DataLabels dataLabels;
		private RadarStyle style = RadarStyle.None;
		private IList<RadarChartSerie> series = new List<RadarChartSerie>();
		private bool varyColors;
		
		public RadarChart()
		{
		}
		
		internal RadarChart(XmlReader reader) 
		{			
		
			while (true)
			{
                if(reader.LocalName == "axId" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
                {
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
				   // Axis ids are taken in document order: with axId values 10 then 20,
				   // firstAxisId becomes 10 and secondAxisId 20, and a third axId is ignored
				   // because both slots are filled. long.Parse throws on text that is not a whole
				   // number.
				   if(firstAxisId == -1)
				   {
						firstAxisId = long.Parse(val);
				   }
				   else if(secondAxisId == -1)
				   {
						secondAxisId = long.Parse(val);
				   }
               }                        
                }
				else if(reader.LocalName == "dLbls" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  dataLabels = new DataLabels(reader);
                }
				else if(reader.LocalName == "radarStyle" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  style = OfficeConvert.ToRadarStyle(val);
               }                        
                }
				else if(reader.LocalName == "ser" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
                  // Each ser element becomes a new series appended to the list, so series keep
                  // their file order.
                  RadarChartSerie serie = new RadarChartSerie(reader);
                  series.Add(serie);
                }
				else if(reader.LocalName == "varyColors" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
               string val = reader.GetAttribute("val");
               if(val != null && val.Length > 0)
               {
                 	  varyColors = OfficeConvert.ToBoolean(val);
               }                        
                }
				
				if (reader.LocalName == "radarChart" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}			
		}	
		
		public RadarChart Clone() 
		{
			RadarChart clone = new RadarChart();
						
			clone.firstAxisId = this.firstAxisId;
		
			clone.secondAxisId = this.secondAxisId;
		
			// Data labels and each series are cloned rather than shared, so editing the copy
			// leaves this chart unchanged.
			if(this.dataLabels != null)
			{
				clone.dataLabels = this.dataLabels.Clone();
			}
		
			clone.style = this.style;
		
			foreach (RadarChartSerie item in this.series)
			{	
				clone.series.Add(item.Clone());
			}
		
			clone.varyColors = this.varyColors;
		
			return clone;			
		}
		
		/// <summary>
		/// Lets code holding only a Chart reference duplicate it, and the result is the same deep
		/// copy as Clone.
		/// </summary>
		internal override Chart Copy()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string retVal = "<c:radarChart>";
			// RadarStyle.None means no style is set, so the radarStyle element is left out.
			if(style != RadarStyle.None)
			{
				retVal += "<c:radarStyle val=\"" + OfficeConvert.ToString(style) + "\"/>";
			}
			// varyColors is always written, as 1 or 0, unlike the optional elements around it.
			if(varyColors)
			{
				retVal += "<c:varyColors val=\"1\"/>";				
			}
			else
			{
				retVal += "<c:varyColors val=\"0\"/>";
			}
			
			for (int i = 0; i < series.Count; i++ )
			{
				retVal += series[i].ToString();
			}
			if(dataLabels != null)
			{
				retVal += dataLabels.ToString();			
			}
			// Axis ids come last, first then second, in the order they were read.
			if(firstAxisId > -1)
			{
				retVal += "<c:axId val=\"" + firstAxisId.ToString() + "\"/>";
			}
			if(secondAxisId > -1)
			{
				retVal += "<c:axId val=\"" + secondAxisId.ToString() + "\"/>";
			}
			retVal += "</c:radarChart>";			
	
			return retVal;
		}

        public long FirstAxisID
        {
            get { return firstAxisId; }
            set { firstAxisId = value; }
        }
		
        public long SecondAxisID
        {
            get { return secondAxisId; }
            set { secondAxisId = value; }
        }
		
        public DataLabels DataLabels
        {
            get { return dataLabels; }
            set { dataLabels = value; }
        }
		
        public RadarStyle Style
        {
            get { return style; }
            set { style = value; }
        }
		
        /// <summary>
        /// There is only a getter, so callers add or remove series through the returned list, which
        /// the chart owns.
        /// </summary>
        public IList<RadarChartSerie> Series
        {
            get { return series; }
        }
		
        public bool VaryColors
        {
            get { return varyColors; }
            set { varyColors = value; }
        }		
	}
}
