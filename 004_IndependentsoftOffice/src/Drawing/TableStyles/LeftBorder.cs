using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents left border formatting. 
	/// </summary>
	public class LeftBorder : Border
	{	
        /// <summary>
        /// Initializes a new instance of the LeftBorder class.
        /// </summary>
        public LeftBorder()
		{
		}
		
		internal LeftBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		/// <summary>
		/// Reads until the left end tag, or stops on the start tag if it is empty. Children consume
		/// their own elements from the shared reader.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "left";
			
			while(true)
			{ 
				// Matching needs both the local name and the drawing namespace.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					outline = new Outline(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lnRef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					lineReference = new LineReference(reader);
				}
				
				// A self-closing left element gives no end node, hence the IsEmptyElement test.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}

        /// <summary>
        /// Creates a new LeftBorder object that is a copy of the current instance.
        /// </summary>
		public LeftBorder Clone()
		{
			// Only set children are cloned; unset ones stay null.
			LeftBorder extensionList = new LeftBorder();
			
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
			// Outline comes before the line reference, and an empty border still writes
			// "<a:left></a:left>".
			string xml = "<a:" + "left" + ">";
			
			if(outline != null)
			{
				xml += outline.ToString();
			}

			if(lineReference != null)
			{
				xml += lineReference.ToString();
			}

			xml += "</a:" + "left" + ">";
			
			return xml;
		}
	}
}
