/*
 * Holds a surface chart's wireframe flag, two axis IDs, band formats and series, and converts them
 * between c:surfaceChart markup and objects. Parsing happens only through the internal reader
 * constructor; it scans forward until the closing surfaceChart tag or an empty surfaceChart
 * element. Child ser and bandFmt elements are handed to SurfaceChartSerie and BandFormat to read.
 * Clone copies every field with deep copies of both lists, and ToString writes the fields back
 * out, leaving out unset IDs and empty lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class SurfaceChart : Chart
	{
		private bool wireframe;
		/// <summary>
		/// -1 means no ID. Parse fills a slot only while it is -1, and ToString omits any value not
		/// above -1.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private IList<BandFormat> bandFormats = new List<BandFormat>();
		private IList<SurfaceChartSerie> series = new List<SurfaceChartSerie>();
		
		public SurfaceChart()
		{ 
		}
		
		internal SurfaceChart(XmlReaderWrapper reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReaderWrapper reader)
		{
			while(true)
			{
				// The first axId fills firstAxisID and the second fills secondAxisID; a third or
				// later one is ignored, so IDs 3, 4 and 9 keep 3 and 4.
				if(reader.LocalName == "axId" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					string val = reader.GetAttribute("val");
					
					if(val != null && val.Length > 0)
					{
						if(firstAxisID == -1)
						{
							// Int64.Parse throws on values outside the Int64 range or on text that
							// is not a number.
							firstAxisID = Int64.Parse(val); 
						}
						else if(secondAxisID == -1)
						{
							secondAxisID = Int64.Parse(val); 
						}
					}
				}
				else if(reader.LocalName == "bandFmts" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					// This reads to the closing bandFmts tag, so bandFmt elements are handled only
					// here; a self-closing bandFmts adds nothing and the loop ends immediately.
					while(!(reader.LocalName == "bandFmts" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.EndElement)&& !(reader.LocalName == "bandFmts" && reader.NamespaceURI == Namespace.C && reader.IsEmptyElement))
					{
						if(reader.LocalName == "bandFmt" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
						{
							BandFormat item = new BandFormat(reader);
							bandFormats.Add(item);
						}
						
						reader.Read();
					}
				}
				else if(reader.LocalName == "ser" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						SurfaceChartSerie item = new SurfaceChartSerie(reader);
						series.Add(item);	
					}
				}
				else if(reader.LocalName == "wireframe" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						
						if(val != null && val.Length > 0)
						{
							wireframe = Util.ToBoolean(val);
						}
					}
				}
				
				// If the surfaceChart element is empty, this breaks on the first pass, so the
				// fields keep their defaults: no series, no formats and both IDs at -1.
				if((reader.LocalName == "surfaceChart" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.EndElement) || (reader.LocalName == "surfaceChart" && reader.NamespaceURI == Namespace.C && reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}
		
		public SurfaceChart Clone()
		{
			// Each band format and series is cloned on its own, so the new chart shares no list or
			// item with this one.
			SurfaceChart clone = new SurfaceChart();
			clone.firstAxisID = firstAxisID;
			clone.secondAxisID = secondAxisID;
			
			foreach(BandFormat bandFormat in bandFormats)
			{
				clone.bandFormats.Add(bandFormat.Clone());
			}
			
			foreach(SurfaceChartSerie serie in series)
			{
				clone.series.Add(serie.Clone());
			}
			
			clone.wireframe = wireframe;
			
			return clone;
		}
		
		/// <summary>
		/// The argument is ignored and the result is a full deep copy.
		/// </summary>
		internal override Chart Clone(bool b)
		{
			return Clone();
		}
		
		/// <summary>
		/// The order is wireframe, ser, bandFmts, then axId, and empty or unset parts are skipped.
		/// For example, IDs 10 and 20 produce two axId elements after the series.
		/// </summary>
		public override string ToString()
		{
			string str = "<c:surfaceChart>";
			
			if(wireframe == true)
			{
				str += "<c:wireframe val=\"1\"/>";
			}
			
			for(int i = 0; i < series.Count; i++)
			{
				str += series[i].ToString();
			}
			
			if(bandFormats.Count > 0)
			{
				str += "<c:bandFmts>";
				
				for(int i = 0; i < bandFormats.Count; i++)
				{
					str += bandFormats[i].ToString();
				}
				
				str += "</c:bandFmts>";
			}
			
			if(firstAxisID > -1)
			{
				str = str + "<c:axId val=\"" + firstAxisID + "\"/>";
			}
			
			if(secondAxisID > -1)
			{
				str = str + "<c:axId val=\"" + secondAxisID + "\"/>";
			}
			
			str += "</c:surfaceChart>";
			
			return str;
		}
		
		public long FirstAxisID
		{
			get
			{
				return firstAxisID;	
			}		
			set
			{
				firstAxisID = value;
			}
		}
		
		public long SecondAxisID
		{
			get
			{
				return secondAxisID;	
			}		
			set
			{
				secondAxisID = value;
			}
		}
		
		/// <summary>
		/// This returns the same list the chart writes from; with no setter, the list instance is
		/// never replaced.
		/// </summary>
		public IList<BandFormat> BandFormats
		{
			get
			{
				return bandFormats;	
			}
		}
		
		/// <summary>
		/// Series appear in the output in list order, after the wireframe element and before
		/// bandFmts.
		/// </summary>
		public IList<SurfaceChartSerie> Series
		{
			get
			{
				return series;	
			}	
		}
		
		public bool Wireframe
		{
			get
			{
				return wireframe;	
			}
			set
			{
				wireframe = value;	
			}
		}
	}
}
