using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents right border formatting. 
	/// </summary>
	public class RightBorder : Border
	{	
        /// <summary>
        /// Initializes a new instance of the RightBorder class.
        /// </summary>
        public RightBorder()
		{
		}
		
		internal RightBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the right end tag, or stops at once if it is empty. Children advance the
		/// shared reader themselves.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "right";
			
			while(true)
			{ 
				// Both the local name and the drawing namespace are required for a match.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					outline = new Outline(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					lineReference = new LineReference(reader);
				}
				
				// A self-closing right element is detected through IsEmptyElement.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}

        /// <summary>
        /// Creates a new RightBorder object that is a copy of the current instance.
        /// </summary>
		public RightBorder Clone()
		{
			// Unset children stay null in the copy.
			RightBorder extensionList = new RightBorder();
			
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
			// Outline is written before the line reference. An empty border still yields
			// "<a:right></a:right>".
			string xml = "<a:" + "right" + ">";
			
			if(outline != null)
			{
				xml += outline.ToString();
			}

			if(lineReference != null)
			{
				xml += lineReference.ToString();
			}

			xml += "</a:" + "right" + ">";
			
			return xml;
		}
	}
}
