/*
 * Represents xdr:cNvGraphicFramePr, whose only retained content is an optional
 * a:graphicFrameLocks, read into a GraphicFrameLocking. Parsing, cloning and writing all go
 * through that one field, and when it is null the element is still written, but empty.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	internal class NonVisualGraphicFrameProperties
    {
        /// <summary>
        /// Null unless it is read or set; GraphicFrame.Locking reaches it through
        /// GraphicalObjectFrameNonVisual.NonVisualProperties.
        /// </summary>
        private Independentsoft.Office.Drawing.GraphicFrameLocking locking;

        public NonVisualGraphicFrameProperties()
        {
        }

        /// <summary>
        /// Expects the reader on cNvGraphicFramePr and stops on its end tag, or right away when the
        /// element is self-closing, which leaves locking null. Extension lists are consumed and
        /// dropped.
        /// </summary>
        internal NonVisualGraphicFrameProperties(InternalXmlReader reader)
        {
            while (true)
            {
                if ((reader.Reader.LocalName == "graphicFrameLocks") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        locking = new Independentsoft.Office.Drawing.GraphicFrameLocking(reader);
                    }
                }
                else if ((reader.Reader.LocalName == "extLst") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.DrawingMain))
                {
                    if (reader.Reader.IsStartElement())
                    {
                        reader.Reader.ReadInnerXml();
                    }
                }

                if ((reader.Reader.LocalName == "cNvGraphicFramePr") && (reader.Reader.NamespaceURI == OpenXmlNamespaces.SpreadsheetDrawing))
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        internal NonVisualGraphicFrameProperties Clone()
        {
            NonVisualGraphicFrameProperties nonVisualGraphicFrameProperties = new NonVisualGraphicFrameProperties();

            // A null locking stays null in the copy; otherwise it is deep-cloned.
            if (locking != null)
            {
                nonVisualGraphicFrameProperties.locking = locking.Clone();
            }

            return nonVisualGraphicFrameProperties;
        }

        public override string ToString()
        {
            // With no locking, the output is exactly the empty element string that IsNullOrEmpty
            // matches.
            string output = "<xdr:cNvGraphicFramePr>";

            if (locking != null)
            {
                output = output + locking.ToString();
            }
           
            output = output + "</xdr:cNvGraphicFramePr>";

            return output;
        }

        /// <summary>
        /// Matches only that exact empty string, so any locking content makes the result false.
        /// </summary>
        internal static bool IsNullOrEmpty(string output)
        { 
            if(output == "<xdr:cNvGraphicFramePr></xdr:cNvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }

        internal Independentsoft.Office.Drawing.GraphicFrameLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                this.locking = value;
            }
        }
    }
}
