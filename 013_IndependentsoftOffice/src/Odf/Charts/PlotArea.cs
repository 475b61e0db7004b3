/*
 * Models a chart's plot area: its geometry and source range as attributes, plus nested axes,
 * series, a wall and a floor. Parsing reads the attributes, then walks the shared reader node by
 * node until the plot-area end tag. Whenever a matching chart-namespace start tag appears, it
 * hands the reader to an Axis, Serie, Wall or Floor constructor. ToString reverses this, writing
 * the attributes and then each child's own ToString output inside a chart:plot-area open and close
 * tag pair. Clone copies the attributes and clones each child.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Specifies an element that represents a plot area from the schema.
	/// </summary>
	public class PlotArea : IContentElement
	{
		private string cellRange;
		private string style;
		private Size   x;
		private Size   y;
		private Size   width;
		private Size   height;
		/// <summary>
		/// Axes and series keep the order in which they were read or added, and that order is
		/// reused when writing.
		/// </summary>
		private IList<Axis>      axes        = new List<Axis>();
		private IList<Serie>     series      = new List<Serie>();
		/// <summary>
		/// Only one wall and one floor are kept. If the XML holds several, each later one replaces
		/// the earlier.
		/// </summary>
		private Wall             wall;
		private Floor            floor;

		private IContentElement  parent;

		/// <summary>
		/// Initialize a new PlotArea class.
		/// </summary>
		public PlotArea()
		{
		}
		
		internal PlotArea(PackageReader packageReader)
		{
			Parse(packageReader);
		}
		
		private void Parse(PackageReader packageReader)
		{	
			// Missing attributes leave cellRange and style null, which ToString treats as absent
			// and omits.
			cellRange                 = packageReader.reader.GetAttribute("cell-range-address", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");      
			style                     = packageReader.reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");      
			string xValue                = packageReader.reader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string yValue                = packageReader.reader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string widthValue            = packageReader.reader.GetAttribute("width", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string heightValue           = packageReader.reader.GetAttribute("height", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			
			if(widthValue != null && widthValue.Length > 0)
			{
				width                     = new Size(widthValue);
			}
			
			if(heightValue != null && heightValue.Length > 0)
			{
				height                    = new Size(heightValue);
			}
			
			if(xValue != null && xValue.Length > 0)
			{
				x                         = new Size(xValue); 
			}
			
			if(yValue != null && yValue.Length > 0)
			{
				y                         = new Size(yValue); 
			}					

			// The loop ends when the reader is on the plot-area end tag. It ends at once for a
			// self-closing start tag, which therefore yields no children.
			while (packageReader.reader.LocalName                    != "plot-area" || 
			       packageReader.reader.NamespaceURI                 != "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" ||
				  (packageReader.reader.NodeType                 != XmlNodeType.EndElement && !packageReader.reader.IsEmptyElement))
			{
				// Reading before testing moves off the plot-area start tag, so each pass inspects
				// the next node. Nodes other than the four recognised children are passed over.
				packageReader.reader.Read();
				
				if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "axis" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					// The child constructor receives the same reader, so it parses from the
					// current position. The loop resumes from wherever the child leaves the
					// reader.
					Axis axis = new Axis(packageReader);
					axes.Add(axis);
				}
				else if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "series" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					Serie serie = new Serie(packageReader);
					series.Add(serie);
				}
				else if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "wall" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					wall = new Wall(packageReader);
				}
				else if(packageReader.reader.IsStartElement() && packageReader.reader.LocalName == "floor" && packageReader.reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:chart:1.0")
				{
					floor = new Floor(packageReader);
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
		public PlotArea Clone()
		{
			PlotArea clone      = new PlotArea();
			
			clone.cellRange     = cellRange;
			clone.style         = style;
			clone.x             = x;
			clone.y             = y;
			clone.width         = width;
			clone.height        = height;
			
			// Axes and series are rebuilt through each item's Clone, keeping their order. The
			// parent link is not carried over.
			foreach(Axis item in axes)
			{
				clone.axes.Add(item.Clone());
			}			
			
			foreach(Serie item in series)
			{
				clone.series.Add(item.Clone());
			}
			
			if(wall != null)
			{
				clone.wall          = wall.Clone();
			}

			if(floor != null)
			{
				clone.floor         = floor.Clone();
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
			
			// Cell range text is escaped like the style name, so characters such as < or & become
			// entities. The Size values are not escaped.
			if(cellRange != null)
			{
				node = node + " table:cell-range-address=\"" + System.Security.SecurityElement.Escape(cellRange) + "\"";
			}
			
			if(x != null)
			{
				node = node + " svg:x=\"" + x.ToString() + "\"";
			}
			
			if(y != null)
			{
				node = node + " svg:y=\"" + y.ToString() + "\"";
			}
			
			if(width != null)
			{
				node = node + " svg:width=\"" + width.ToString() + "\"";
			}
			
			if(height != null)
			{
				node = node + " svg:height=\"" + height.ToString() + "\"";
			}

			// Children are always wrapped in an open and close tag pair, even when there are none,
			// giving for example <chart:plot-area chart:style-name="s1"></chart:plot-area>.
			String value = "<chart:plot-area" + node + ">";
			
			// Axes are written before series, then the wall and floor, whatever their order in the
			// parsed input.
			for(int i = 0; i < axes.Count; ++i)
			{
				value = value + axes[i].ToString();
			}
			
			for(int i = 0; i < series.Count; ++i)
			{
				value = value + series[i].ToString();
			}
			
			if(wall != null)
			{
				value = value + wall.ToString();
			}
			
			if(floor != null)
			{
				value = value + floor.ToString();
			}
			
			value = value + "</chart:plot-area>";
			
			return value;
		}
		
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
		
		public Size X
		{
			get{return x;}
			set{x = value;}
		}
		
		public Size Y
		{
			get{return y;}
			set{y = value;}
		}
		
		public Size Width
		{
			get{return width;}
			set{width = value;}
		}
		
		public Size Height
		{
			get{return height;}
			set{height = value;}
		}
		
		public IList<Axis> Axes
		{
			get{return axes;}
		}
		
		public IList<Serie> Series
		{
			get{return series;}
		}
		
		public Wall Wall
		{
			get{return wall;}
			set{wall = value;}
		}
		
		public Floor Floor
		{
			get{return floor;}
			set{floor = value;}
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
