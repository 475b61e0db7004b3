/*
 * Reads a start anchor point's x and y values from its child elements. Reading stops at the
 * closing startAnchorPoint tag, or at once if that element is empty.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts.Drawing
{
    public partial class StartAnchorPoint
    {
        private void Parse( XmlTextReaderEx reader )
        {
            while (true)
            {
                if (reader.Reader.LocalName == "x" && reader.Reader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram")
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // Null or empty text leaves the field at its -1 default, which ToString
                        // treats as unset.
                        string xString = reader.ReadString();

                        if (xString != null && xString.Length > 0)
                        {
                            // Invariant culture means "0.25" parses to 0.25 whatever the machine's
                            // locale; text that is not a number makes Double.Parse throw a
                            // FormatException.
                            x = Double.Parse(xString, CultureInfo.InvariantCulture);
                        }
                    }
                }
                else if ( reader.Reader.LocalName == "y" && reader.Reader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram" )
                {
                    if (reader.Reader.IsStartElement())
                    {
                        string yString = reader.ReadString();

                        if (yString != null && yString.Length > 0)
                        {
                            y = Double.Parse(yString, CultureInfo.InvariantCulture);
                        }
                    }
                }

                // This runs after the child tests on every pass, so only the startAnchorPoint
                // element in the diagram namespace ends the loop; an x or y tag never does.
                if (reader.Reader.LocalName == "startAnchorPoint" && reader.Reader.NamespaceURI == "http://schemas.microsoft.com/office/drawing/2008/diagram")
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }
    }
}
