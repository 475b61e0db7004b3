using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public partial class ShapeTextBody
	{

		/// <summary>
		/// Reads the body from the current position until the closing or self-closing txBody
		/// element in the diagram or chart drawing namespace. Child elements are matched by local name and the
		/// DrawingML namespace, so a same-named element in another namespace is skipped.
		/// </summary>
		private void Parse( XmlTextReaderEx reader )
		{
			while (true)
			{
               if ( (reader.Reader.LocalName == "bodyPr") && (reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") &&
                    reader.Reader.IsStartElement() )
				{
					properties = new TextBodyProperties(reader);
				}
               else if ( (reader.Reader.LocalName == "lstStyle") && (reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") &&
                    reader.Reader.IsStartElement() )
				{
					listStyle = new TextListStyle(reader);
				}
               else if ( (reader.Reader.LocalName == "p") && (reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") &&
                    reader.Reader.IsStartElement() )
				{
					TextParagraph paragraph = new TextParagraph(reader);
					paragraphs.Add( paragraph );
				}

               // The end test runs after the child checks, so an empty txBody element still leaves
               // the loop on its first pass.
               if ( (reader.Reader.LocalName == "txBody") && ((reader.Reader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram") ||
                    (reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing")) )
				{
                   if ( reader.Reader.NodeType == XmlNodeType.EndElement )
                   {
                       break;
                   }
                   else if( reader.Reader.IsEmptyElement )
                   {
                       break;
                   }
				}
                
                // Only one node is advanced per pass; a child constructor that stops on its own
                // end tag leaves the reader there, and this read moves past it.
                reader.Reader.Read();
            }

		}
	}
}
