/*
 * Reads and writes a chart grid element. The internal constructor takes the style name and grid
 * class from the reader's current element, then advances the shared reader to the element's end.
 * ToString rebuilds a self-closing chart:grid tag from the same two values. The public
 * constructor, Clone and the properties let callers build or copy a grid without a reader.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Charts
{
	/// <summary>
	/// Specifies an element that represents a grid from the schema.
	/// </summary>
	public class Grid : IContentElement
	{
		private GridType type;
		private string   style;

		private IContentElement parent;

		/// <summary>
		/// Initialize a new Grid class.
		/// </summary>
		public Grid()
		{
		}
		
		internal Grid(PackageReader packageReader)
		{
			Parse(packageReader);
		}
		
		private void Parse(PackageReader packageReader)
		{	
			style                     = packageReader.reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0");
				
			// The class attribute is parsed only when it is present and non-empty. Otherwise type
			// keeps its enum default, which ToString still writes out.
			if(packageReader.reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0") != null && packageReader.reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0").Length > 0)
			{
				type                      = Internal.EnumHelper.ParseGridType(packageReader.reader.GetAttribute("class", "urn:oasis:names:tc:opendocument:xmlns:chart:1.0"));
			}

			// Skips forward until the reader sits on this grid's end tag. A self-closing start tag
			// ends the loop at once because IsEmptyElement is true. The caller continues reading
			// from there.
			while (packageReader.reader.LocalName                    != "grid" || 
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
		public Grid Clone()
		{
			// The parent link is not copied, so the clone starts detached.
			Grid clone         = new Grid();
			
			clone.type         = type;
			clone.style        = style;

			return clone;
		}
		
		public override string ToString()
		{
			string node = String.Empty;
			
			if(style != null)
			{
				node = node + " chart:style-name=\"" + System.Security.SecurityElement.Escape(style) + "\"";
			}
			
			node = node + " chart:class=\"" + Internal.EnumHelper.ToString(type) + "\"";

			return "<chart:grid" + node + "/>";
		}
		
		/// <summary>
		/// Gets or sets the grid type.
		/// </summary>
		public GridType Type
		{
			get{return type;}
			set{type = value;}
		}
		
		public string Style
		{
			get{return style;}
			set{style = value;}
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
