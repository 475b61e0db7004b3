/*
 * Holds a three-dimensional surface chart's wireframe flag, up to three axis IDs, its band formats
 * and its series, which it reads from and writes back as c:surface3DChart markup. The internal
 * constructor runs Parse, which moves the reader forward until the chart's own closing tag and
 * hands each ser and bandFmt element to that type's reader-based constructor. Clone makes a deep
 * copy of both lists. ToString rebuilds the markup from the same fields, so an axis ID still at -1
 * is left out of the output.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class Surface3DChart : Chart
	{
		private bool wireframe;
		/// <summary>
		/// -1 marks an unset slot: Parse fills only slots that equal -1, and ToString writes only
		/// IDs above -1, so any negative value set through a property is omitted.
		/// </summary>
		private long firstAxisID = -1;
		private long secondAxisID = -1;
		private long thirdAxisID = -1;
		private IList<BandFormat> bandFormats = new List<BandFormat>();
		private IList<SurfaceChartSerie> series = new List<SurfaceChartSerie>();
		
		public Surface3DChart()
		{ 
		}
		
		internal Surface3DChart(XmlReaderWrapper reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReaderWrapper reader)
		{
			while(true)
			{
				// Axis IDs fill the three slots in document order, and once all three are set any
				// further axId is ignored; for example, IDs 5, 6, 7 and 8 leave 5, 6 and 7.
				if(reader.LocalName == "axId" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					string val = reader.GetAttribute("val");
					
					if(val != null && val.Length > 0)
					{
						if(firstAxisID == -1)
						{
							// Parsed as Int64 to match the long field, so the full unsigned
							// 32-bit range fits.
							firstAxisID = Int64.Parse(val); 
						}
						else if(secondAxisID == -1)
						{
							secondAxisID = Int64.Parse(val); 
						}
						else if(thirdAxisID == -1)
						{
							thirdAxisID = Int64.Parse(val); 
						}
					}
				}
				else if(reader.LocalName == "bandFmts" && reader.NamespaceURI == Namespace.C && reader.IsStartElement())
				{
					// This inner loop consumes everything up to the closing bandFmts tag, so the
					// outer branches never see the bandFmt children; an empty bandFmts element
					// ends the loop at once and adds no formats.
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
				
				// This check runs after every branch. If the chart element itself is empty, the
				// loop stops on that first node and reads nothing inside it.
				if((reader.LocalName == "surface3DChart" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.EndElement) || (reader.LocalName == "surface3DChart" && reader.NamespaceURI == Namespace.C && reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}
		
		public Surface3DChart Clone()
		{
			// Band formats and series are copied through their own Clone, so edits to the copy's
			// lists or items do not reach this chart.
			Surface3DChart clone = new Surface3DChart();
			clone.firstAxisID = firstAxisID;
			clone.secondAxisID = secondAxisID;
			clone.thirdAxisID = thirdAxisID;
			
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
		/// The flag is not used; this returns the same deep copy as the public Clone.
		/// </summary>
		internal override Chart Clone(bool b)
		{
			return Clone();
		}
		
		/// <summary>
		/// Elements are written in this order: wireframe, series, bandFmts, then axis IDs.
		/// Wireframe is written only when true, since false is omitted.
		/// </summary>
		public override string ToString()
		{
			string str = "<c:surface3DChart>";
			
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
			
			if(thirdAxisID > -1)
			{
				str = str + "<c:axId val=\"" + thirdAxisID + "\"/>";
			}
			
			str += "</c:surface3DChart>";
			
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
		
		public long ThirdAxisID
		{
			get
			{
				return thirdAxisID;	
			}		
			set
			{
				thirdAxisID = value;
			}
		}
		
		/// <summary>
		/// There is no setter, so callers edit the returned list in place, and ToString writes
		/// whatever it holds at that moment.
		/// </summary>
		public IList<BandFormat> BandFormats
		{
			get
			{
				return bandFormats;	
			}
		}
		
		/// <summary>
		/// This is the live list that Parse fills and ToString writes, one ser element per item in
		/// list order.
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
