/*
 * Represents one chart series: its value range, style, attached axis and chart class, plus nested
 * data points, domains and categories. Parsing reads the attributes from the reader's current
 * element, then advances the shared reader to the series end tag. At each matching start tag in
 * the chart namespace it passes the reader to a DataPoint, Domain or Category constructor.
 * ToString writes a chart:series element with the attributes followed by each child list in turn.
 * Clone copies the attributes and clones every child.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Specifies an element that represents a serie from the schema.
	/// </summary>
	public class Serie : IContentElement
	{
		private string cellRange;
		private string style;
		private string attachedAxis;
		/// <summary>
		/// Bar is the fallback class. It stays when the class attribute is missing or empty, and
		/// because ToString always writes chart:class, such a series is written back with Bar's
		/// class value.
		/// </summary>
		private ChartType type       = ChartType.Bar;
		private IList<DataPoint> dataPoints   = new List<DataPoint>();
		private IList<Domain>    domains      = new List<Domain>();
		private IList<Category>  categories   = new List<Category>();

		private IContentElement parent;

		/// <summary>
		/// Initialize a new Serie class.
		/// </summary>
		public Serie()
		{
		}
		
		internal Serie(PackageReader packageReader)
		{
			Parse(packageReader);
		}
		
		private void Parse(PackageReader packageReader)
		{	
			// The values range comes from chart:values-cell-range-address and is kept under the
			// name cellRange.
			cellRange                 = packageReader.reader.GetAttribute("values-cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			style                     = packageReader.reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");   
			attachedAxis              = packageReader.reader.GetAttribute("attached-axis", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0"); 
			string chartClass         = packageReader.reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0"); 
					
			if(chartClass != null && chartClass.Length > 0)
			{
				type                      = Internal.EnumHelper.ParseChartType(chartClass);
			}

			// Stops on the series end tag, or immediately for a self-closing series, which then
			// has no children. Reading first moves off the start tag, so each child is seen.
			while (packageReader.reader.LocalName                    != "series" || 
			       packageReader.reader.NamespaceURI                 != "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" ||
				  (packageReader.reader.NodeType                 != XmlNodeType.EndElement && !packageReader.reader.IsEmptyElement))
			{
				packageReader.reader.Read();
				
				// Each matching child constructor parses from the shared reader's current
				// position. Each list keeps its children in document order within their own kind.
				if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "data-point" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					DataPoint dataPoint = new DataPoint(packageReader);
					dataPoints.Add(dataPoint);
				}
				else if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "domain" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					Domain domain = new Domain(packageReader);
					domains.Add(domain);
				}
				else if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "categories" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					Category category = new Category(packageReader);
					categories.Add(category);
				}
			}
		}
		
		public IList<IContentElement> GetContentElements()
		{
			List<IContentElement> childs = new List<IContentElement>();

			return childs;
		}
		
		/// <summary>
		/// Deep clone.
		/// </summary>
		/// <returns>Returns cloned element.</returns>
		public Serie Clone()
		{
			Serie clone          = new Serie();
			
			clone.cellRange      = cellRange;
			clone.style          = style;
			clone.attachedAxis   = attachedAxis;
			clone.type           = type;
			
			// Children are cloned one by one in list order. The parent link of the copy stays
			// unset.
			foreach(DataPoint item in dataPoints)
			{
				clone.dataPoints.Add(item.Clone());
			}			
			
			foreach(Domain item in domains)
			{
				clone.domains.Add(item.Clone());
			}
			
			foreach(Category item in categories)
			{
				clone.categories.Add(item.Clone());
			}

			return clone;
		}
		
		public override string ToString()
		{
			string node = String.Empty;
			
			if(style != null)
			{
				node = node + " chart:style-name=\"" + System.Security.SecurityElement.Escape(style) + "\"";
			}
			
			// Attached axis text is escaped with SecurityElement.Escape, so quotes become &quot;
			// and can't end the attribute early.
			if(attachedAxis != null)
			{
				node = node + " chart:attached-axis=\"" + System.Security.SecurityElement.Escape(attachedAxis) + "\"";
			}
			
			if(cellRange != null)
			{
				// The cell range is written under the chart:values-cell-range-address name.
				node = node + " chart:values-cell-range-address=\"" + System.Security.SecurityElement.Escape(cellRange) + "\"";
			}
			
			// chart:class is emitted unconditionally, after the optional style, axis and range
			// attributes.
			node = node + " chart:class=\"" + Internal.EnumHelper.ToString(type) + "\"";
			
			// xxx accumulates the output: the start tag, then all data points, all domains and all
			// categories, then the end tag. Input that interleaves kinds therefore comes back
			// grouped by kind.
			string xxx = "<chart:series" + node + ">";
			
			for(int i = 0; i < dataPoints.Count; ++i)
			{
				xxx = xxx + dataPoints[i].ToString();
			}
			
			for(int i = 0; i < domains.Count; ++i)
			{
				xxx = xxx + domains[i].ToString();
			}
			
			for(int i = 0; i < categories.Count; ++i)
			{
				xxx = xxx + categories[i].ToString();
			}
			
			xxx = xxx + "</chart:series>";

			return xxx ;
		}
		
		/// <summary>
		/// Gets or sets the serie cell range.
		/// </summary>
		public string CellRange
		{
			get{return cellRange;}
			set{cellRange = value;}
		}
		
		public string Style
		{
			get{return style;}
			set{style = value;}
		}
		
		public string AttachedAxis
		{
			get{return attachedAxis;}
			set{attachedAxis = value;}
		}
		
		/// <summary>
		/// Gets or sets the serie class.
		/// </summary>
		public ChartType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		public IList<DataPoint> DataPoints
		{
			get{return dataPoints;}
		}
		
		public IList<Domain> Domains
		{
			get{return domains;}
		}
		
		public IList<Category> Categories
		{
			get{return categories;}
		}
				
		public IContentElement GetParent()
		{  
			return parent;
		}
		
		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}
	}
}
