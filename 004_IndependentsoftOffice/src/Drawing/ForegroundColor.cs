/*
 * Wraps one color choice for the fgClr element, using the colorChoice field from the Color base.
 * Parse moves through the element's content, building a color object for each of six recognised
 * color element kinds, and ends at the closing fgClr tag. Clone copies the color, and ToString
 * returns it wrapped in a:fgClr tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class ForegroundColor : Color
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ForegroundColor()
            : base()
        {
        }

        /// <summary>
        /// The reader has to be on the fgClr start tag. Parse leaves it on the end tag, or on the
        /// start tag if the element was self-closing.
        /// </summary>
        internal ForegroundColor(InternalXmlReader reader)
            : base()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fgClr";

            // The recognised color kinds are hslClr, prstClr, schemeClr, scrgbClr, srgbClr and
            // sysClr. A later one replaces an earlier one in colorChoice.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new HslColor(reader);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new PresetColor(reader);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbColor(reader);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    colorChoice = new SystemColor(reader);
                }

                // The exit check runs after the dispatch, so a self-closing <a:fgClr/> stops in
                // the first pass and leaves colorChoice unset by this method.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies ForegroundColor structure.
        /// </summary>
        /// <returns>Returns copy of ForegroundColor</returns>
        public ForegroundColor Clone()
        {
            // Only the color is carried over, cloned through CloneColorChoice so the copy does not
            // share it.
            ForegroundColor foregroundColor = new ForegroundColor();

            if (colorChoice != null)
            {
                foregroundColor.colorChoice = colorChoice.CloneColorChoice();
            }
           
            return foregroundColor;
        }

        /// <summary>
        /// Returns the XML representation of ForegroundColor.
        /// </summary>
        /// <returns>Returns the XML representation of ForegroundColor</returns>
        public override string ToString()
        {
            string returnValue = "<a:fgClr>";

            // When colorChoice is null the output is just <a:fgClr></a:fgClr>.
            if (colorChoice != null)
            {
                returnValue += colorChoice.ToString();
            }

            returnValue += "</a:fgClr>";

            return returnValue;
        }
    }
}
