/*
 * Wraps one color choice for the folHlink element, using the colorChoice field inherited from
 * Color. Parse scans the element's content for any of six color element kinds and stops at the
 * closing folHlink tag. Clone duplicates the color, and ToString writes it back between a:folHlink
 * tags.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class FollowedHyperlink : Color
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FollowedHyperlink() : base()
        {
        }

        /// <summary>
        /// The reader must be on the folHlink start tag. On return it is on the end tag, or still
        /// on the start tag if the element was self-closing.
        /// </summary>
        internal FollowedHyperlink(InternalXmlReader reader): base()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "folHlink";

            // Each color element met overwrites colorChoice, so the last one stays. Any other node
            // is simply stepped over by the Read at the bottom.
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

                // The end test comes after the color dispatch in the same pass, so for
                // <a:folHlink/> the loop exits at once with no color set.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FollowedHyperlink structure.
        /// </summary>
        /// <returns>Returns copy of FollowedHyperlink</returns>
        public FollowedHyperlink Clone()
        {
            // Only colorChoice is set on the copy, and only when this instance has one.
            FollowedHyperlink followedHyperlink = new FollowedHyperlink();

            if (colorChoice != null)
            {
                followedHyperlink.colorChoice = colorChoice.CloneColorChoice();
            }

            return followedHyperlink;
        }

        /// <summary>
        /// Returns the XML representation of FollowedHyperlink.
        /// </summary>
        /// <returns>Returns the XML representation of FollowedHyperlink</returns>
        public override string ToString()
        {
            string returnValue = "<a:folHlink>";

            // With no color the result is the bare pair <a:folHlink></a:folHlink>.
            if (colorChoice != null)
            {
                returnValue += colorChoice.ToString();
            }

            returnValue += "</a:folHlink>";

            return returnValue;
        }
    }
}
