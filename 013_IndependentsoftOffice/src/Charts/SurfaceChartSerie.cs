/*
 * Models one series inside a surface chart: an index, an order, a text, shape properties,
 * categories and values. Parse scans the series element's children and builds each part from the
 * reader, and ToString writes them back in a fixed order, skipping parts that are unset. Clone
 * deep-copies every part that is present.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class SurfaceChartSerie
	{
		private CategoryAxis categoryAxis;
		private SeriesText seriesText;
		private Values values;
		/// <summary>
		/// -1 marks index and order as unset; ToString omits the idx or order element unless the
		/// value is above -1.
		/// </summary>
		private int index = -1;
		private int order = -1;
		/// <summary>
		/// Starts non-null, is replaced only by a parsed spPr and has no setter, so Clone and
		/// ToString use it without a null check.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		
		public SurfaceChartSerie()
		{ 
		}
		
		internal SurfaceChartSerie(XmlReaderWrapper reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the closing ser tag, or the ser element itself when self-closing. If a child
		/// appears twice, the later one replaces the earlier.
		/// </summary>
		private void Parse(XmlReaderWrapper reader)
		{
			while(true)
			{
				if(reader.LocalName == "cat" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						categoryAxis = new CategoryAxis(reader);	
					}
				}
				else if(reader.LocalName == "idx" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						
						// With no val attribute, or an empty one, index stays -1.
						if(val != null && val.Length > 0)
						{
							index = Int32.Parse(val); 
						}
					}
				}
				else if(reader.LocalName == "order" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");
						
						if(val != null && val.Length > 0)
						{
							order = Int32.Parse(val); 
						}
					}
				}
				else if(reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						chartShapeProperties = new ChartShapeProperties(reader);
					}
				}
				else if(reader.LocalName == "tx" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						seriesText = new SeriesText(reader);
					}
				}
				else if(reader.LocalName == "val" && reader.NamespaceURI == Namespace.C)
				{
					if(reader.IsStartElement())
					{
						values = new Values(reader);
					}
				}
				
				if((reader.LocalName == "ser" && reader.NamespaceURI == Namespace.C && reader.NodeType == XmlNodeType.EndElement) || (reader.LocalName == "ser" && reader.NamespaceURI == Namespace.C && reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}
		
		public SurfaceChartSerie Clone()
		{
			SurfaceChartSerie clone = new SurfaceChartSerie();
				
			// categoryAxis, seriesText and values may be null and are cloned only when set, so a
			// null part stays null in the copy.
			if(categoryAxis != null)
			{
				clone.categoryAxis = categoryAxis.Clone();
			}
			
			clone.index = index;
			clone.order = order;
			clone.chartShapeProperties = chartShapeProperties.Clone();
			
			if(seriesText != null)
			{
				clone.seriesText = seriesText.Clone();
			}
			
			if(values != null)
			{
				clone.values = values.Clone();
			}
				
			return clone;
		}
		
		/// <summary>
		/// Writes idx, order, tx, spPr, cat, then val. An index of 0 is written because only -1 and
		/// below count as unset.
		/// </summary>
		public override string ToString()
		{	
			string str = "<c:ser>";
			
			if(index > -1)
			{
				str = str + "<c:idx val=\"" + index + "\"/>";
			}
			
			if(order > -1)
			{
				str = str + "<c:order val=\"" + order + "\"/>";
			}
			
			if(seriesText != null)
			{
				str += seriesText.ToString();
			}
			
			// The shape properties element is added only when ChartShapeProperties.IsNullOrEmpty
			// rejects its text, so default properties add no spPr element.
			string shapeProperties = chartShapeProperties.ToString();
			
			if(!ChartShapeProperties.IsNullOrEmpty(shapeProperties))
			{
				str += shapeProperties;	
			}
			
			if(categoryAxis != null)
			{
				str += categoryAxis.ToString();	
			}
			
			if(values != null)
			{
				str += values.ToString();
			}
	
			str += "</c:ser>";
		
			return str;
		}
		
		public CategoryAxis CategoryAxis
		{
			get
			{
				return categoryAxis;	
			}		
			set
			{
				categoryAxis = value;
			}
		}
		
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
		/// Getter only; change the shape properties through the returned object.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return chartShapeProperties;	
			}
		}
		
		public SeriesText SeriesText
		{
			get
			{
				return seriesText;	
			}	
			set
			{
				seriesText = value;
			}
		}
		
		public Values Values
		{
			get
			{
				return values;	
			}	
			set
			{
				values = value;
			}
		}
	}
}
