/*
 * Fills a Transform2D from an xfrm element. Flip and rotation come from attributes, then offset
 * and extents come from child elements, up to the closing xfrm tag in the diagram namespace.
 */
using System;
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
	public partial class Transform2D
	{

		private void Parse( XmlTextReaderEx reader )
		{
			// GetAttribute reads the current node, so the reader must sit on the xfrm start tag
			// when Parse is called; once the loop moves on, these attributes can no longer be
			// reached.
			string flipH = reader.Reader.GetAttribute( "flipH" );
			string flipV = reader.Reader.GetAttribute( "flipV" );
			string rot = reader.Reader.GetAttribute( "rot" );

			if( flipH != null && flipH.Length > 0 )
			{
				horizontalFlip = Util.ParseToBoolean( flipH );
			}

			if( flipV != null && flipV.Length > 0 )
			{
				verticalFlip = Util.ParseToBoolean( flipV );
			}

			if( rot != null && rot.Length > 0 )
			{
				// rot is parsed as a whole number and stored as is, with no unit conversion; for
				// example, "5400000" becomes 5400000.
				rotation = Int32.Parse( rot );
			}

			while (true)
			{
				if ( (reader.Reader.LocalName == "ext") && (reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") &&
                    reader.Reader.IsStartElement() )
				{
					extents = new Extents(reader);
				}
				else if( ( reader.Reader.LocalName == "off" ) && ( reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" ) &&
                    reader.Reader.IsStartElement() )
				{
					offset = new Offset(reader);
				}

                if ( (reader.Reader.LocalName == "xfrm") && (reader.Reader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram") )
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
                
                reader.Reader.Read();
            }

		}
	}
}
