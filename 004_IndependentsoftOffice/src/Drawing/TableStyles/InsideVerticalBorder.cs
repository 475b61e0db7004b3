using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents inside vertical border formatting. 
	/// </summary>
	public class InsideVerticalBorder : Border
	{	
        /// <summary>
        /// Initializes a new instance of the InsideVerticalBorder class.
        /// </summary>
        public InsideVerticalBorder()
		{
		}
		
		internal InsideVerticalBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until this element's own end tag, or stops on the start tag if the element is
		/// empty. Children share the reader, and the end check runs wherever each child left it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "insideV";
			
			while(true)
			{ 
				// A match needs both the local name and the drawing namespace.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					outline = new Outline(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					lineReference = new LineReference(reader);
				}
				
				// IsEmptyElement stops the loop on a self-closing tag, which never produces a
				// separate end node.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}

        /// <summary>
        /// Creates a new InsideVerticalBorder object that is a copy of the current instance.
        /// </summary>
		public InsideVerticalBorder Clone()
		{
			// Null children are skipped, so the copy keeps the same missing parts as the source.
			InsideVerticalBorder extensionList = new InsideVerticalBorder();
			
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
			// The "a:" prefix is not declared here and must be bound by the enclosing markup. An
			// instance with nothing set still writes "<a:insideV></a:insideV>".
			string xml = "<a:" + "insideV" + ">";
			
			if(outline != null)
			{
				xml += outline.ToString();
			}

			if(lineReference != null)
			{
				xml += lineReference.ToString();
			}

			xml += "</a:" + "insideV" + ">";
			
			return xml;
		}
	}
}
