using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents inside horizontal border formatting. 
	/// </summary>
	public class InsideHorizontalBorder : Border
	{	
        /// <summary>
        /// Initializes a new instance of the InsideHorizontalBorder class.
        /// </summary>
        public InsideHorizontalBorder()
		{
		}
		
		internal InsideHorizontalBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads from the current position until this element's own end tag, or stops at once if
		/// the element was written empty. Each recognised child is handed the shared reader, and
		/// the end check then runs wherever that child left it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "insideH";
			
			while(true)
			{ 
				// Children are matched by local name and the drawing namespace together, so an
				// element with the same name in another namespace is passed over.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					outline = new Outline(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					lineReference = new LineReference(reader);
				}
				
				// An empty element has no separate end tag, so IsEmptyElement is needed to stop on
				// the start tag itself; otherwise the loop would read past this element.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}

        /// <summary>
        /// Creates a new InsideHorizontalBorder object that is a copy of the current instance.
        /// </summary>
		public InsideHorizontalBorder Clone()
		{
			// Only children that are set are copied; an absent outline or line reference stays
			// null in the copy.
			InsideHorizontalBorder extensionList = new InsideHorizontalBorder();
			
			if(outline != null)
			{
				extensionList.outline = outline.Clone();
			}

			if(lineReference != null)
			{
				extensionList.lineReference = lineReference.Clone();
			}
			
			return extensionList;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// The "a:" prefix is written without a namespace declaration, so this fragment relies
			// on an enclosing element binding it. With nothing set it still emits an empty pair,
			// "<a:insideH></a:insideH>".
			string xml = "<a:" + "insideH" + ">";
			
			if(outline != null)
			{
				xml += outline.ToString();
			}

			if(lineReference != null)
			{
				xml += lineReference.ToString();
			}

			xml += "</a:" + "insideH" + ">";
			
			return xml;
		}
	}
}
