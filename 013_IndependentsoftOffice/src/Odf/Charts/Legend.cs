/*
 * Holds a chart legend's placement and sizing and converts it between XML and objects. Parsing
 * reads position, alignment, expansion, aspect ratio, style name and x/y offsets from attributes
 * on the reader's current element, converting each only when it is present and non-empty. It then
 * moves the shared reader to the legend's end. ToString writes these back as one self-closing
 * chart:legend tag and leaves out optional attributes whose values mark them as unset.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Specifies an element that represents a legend from the schema.
	/// </summary>
	public class Legend : IContentElement
	{
		private LegendPosition position;
		/// <summary>
		/// None acts as the unset marker. ToString omits legend-align while align is None, and
		/// Parse replaces it only when the attribute is present.
		/// </summary>
		private LegendAlign    align             = LegendAlign.None;
		/// <summary>
		/// Likewise, None suppresses style:legend-expansion on output, and only Custom causes the
		/// aspect ratio to be written.
		/// </summary>
		private LegendExpansion expansion        = LegendExpansion.None;
		private double          expansionAspectRatio;
		private string          style;
		private Size            x;
		private Size            y;

		private IContentElement parent;

		/// <summary>
		/// Initialize a new Legend class.
		/// </summary>
		public Legend()
		{
		}
		
		internal Legend(PackageReader packageReader)
		{
			Parse(packageReader);
		}
		
		private void Parse(PackageReader packageReader)
		{	
			string legendPosition     = packageReader.reader.GetAttribute("legend-position", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			string legendAlign        = packageReader.reader.GetAttribute("legend-align", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
			string legendExpansion    = packageReader.reader.GetAttribute("legend-expansion", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			string expansionAspect    = packageReader.reader.GetAttribute("legend-expansion-aspect-ratio", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
			style                     = packageReader.reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");         
			string xValue                = packageReader.reader.GetAttribute("x", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
			string yValue                = packageReader.reader.GetAttribute("y", "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0");
					
			if(legendPosition != null && legendPosition.Length > 0)
			{
				position                  = Internal.EnumHelper.ParseLegendPosition(legendPosition);
			}
			
			if(legendAlign != null && legendAlign.Length > 0)
			{
				align                     = Internal.EnumHelper.ParseLegendAlign(legendAlign);
			}
			
			if(legendExpansion != null && legendExpansion.Length > 0)
			{
				expansion                 = Internal.EnumHelper.ParseLegendExpansion(legendExpansion);
			}
			
			if(expansionAspect != null && expansionAspect.Length > 0)
			{
				// Invariant culture makes "1.5" parse as 1.5 whatever the thread culture is. Text
				// that isn't a number throws FormatException out of the constructor.
				expansionAspectRatio      = double.Parse(expansionAspect, CultureInfo.InvariantCulture);
			}
			
			if(xValue != null && xValue.Length > 0)
			{
				x                         = new Size(xValue); 
			}
			
			if(yValue != null && yValue.Length > 0)
			{
				y                         = new Size(yValue); 
			}	

			// Advances to the legend's end tag, or leaves the reader on a self-closing start tag,
			// so the caller resumes after this element. Any child content is skipped.
			while (packageReader.reader.LocalName                    != "legend" || 
			       packageReader.reader.NamespaceURI                 != "urn:oasis:names:tc:opendocument:xmlns:chart:1.0" ||
				  (packageReader.reader.NodeType                 != XmlNodeType.EndElement && !packageReader.reader.IsEmptyElement))
			{
				packageReader.reader.Read();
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
		public Legend Clone()
		{
			Legend clone       = new Legend();
			
			clone.position     = position;
			clone.align        = align;
			clone.expansion    = expansion;
			clone.expansionAspectRatio = expansionAspectRatio;
			clone.style        = style;
			
			// Each Size is copied with its own Clone method, and a null offset is left null in the
			// copy.
			if(x != null)
			{
				clone.x        = (Size)x.Clone();
			}
			
			if(y != null)
			{
				clone.y        = (Size)y.Clone();
			}

			return clone;
		}
		
		public override string ToString()
		{
			string node = String.Empty;
			
			// legend-position is always emitted, so an unparsed or unset legend writes the enum's
			// default value.
			node = node + " chart:legend-position=\"" + Internal.EnumHelper.ToString(position) + "\"";
			
			if(align != LegendAlign.None)
			{
				node = node + " chart:legend-align=\"" + Internal.EnumHelper.ToString(align) + "\"";
			}
			
			if(expansion != LegendExpansion.None)
			{
				node = node + " style:legend-expansion=\"" + Internal.EnumHelper.ToString(expansion) + "\"";
			}
			
			// The aspect ratio is written only for Custom expansion, even when a value was parsed.
			// For example, Expansion = Custom with ratio 1.5 yields
			// style:legend-expansion-aspect-ratio="1.5", while any other expansion drops it.
			if(expansion == LegendExpansion.Custom)
			{
				node = node + " style:legend-expansion-aspect-ratio=\"" + expansionAspectRatio.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			
			if(x != null)
			{
				node = node + " svg:x=\"" + x.ToString() + "\"";
			}
			
			if(y != null)
			{
				node = node + " svg:y=\"" + y.ToString() + "\"";
			}
			
			// Only the style name goes through SecurityElement.Escape, so a name like a&b becomes
			// a&amp;b. Size and enum text are inserted as they are.
			if(style != null)
			{
				node = node + " chart:style-name=\"" + System.Security.SecurityElement.Escape(style) + "\"";
			}

			return "<chart:legend" + node + "/>";
		}
		
		/// <summary>
		/// Gets or sets the legend position.
		/// </summary>
		public LegendPosition Position
		{
			get{return position;}
			set{position = value;}
		}
		
		/// <summary>
		/// Gets or sets the legend align.
		/// </summary>
		public LegendAlign Align
		{
			get{return align;}
			set{align = value;}
		}
		
		/// <summary>
		/// Gets or sets the legend expansion.
		/// </summary>
		public LegendExpansion Expansion
		{
			get{return expansion;}
			set{expansion = value;}
		}
		
		public double ExpansionAspectRatio
		{
			get{return expansionAspectRatio;}
			set{expansionAspectRatio = value;}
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
