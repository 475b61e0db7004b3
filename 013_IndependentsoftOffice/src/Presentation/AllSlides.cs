/*
 * Models the p:sldAll element as a SlideList that holds no state. Parsing only moves the shared
 * reader past the element. Cloning returns a new empty instance, and writing emits an empty
 * element.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents all slides of the slide show.
    /// </summary>
    public class AllSlides : SlideList
    {
        public AllSlides()
        {
        }

        internal AllSlides(InternalXmlReader reader)
        {
            ParseAllSlides(reader);
        }

        private void ParseAllSlides(InternalXmlReader reader)
        {
            string qName = "sldAll";

            while (true)
            {
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    // Stops on the closing sldAll tag or on a self-closing sldAll. Any child nodes
                    // are read past and dropped, and the reader is left on the element's last
                    // node.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || (reader.XmlReader.NodeType != XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public AllSlides Clone()
        {
            // No data is parsed into fields, so a new instance is a complete copy.
            return new AllSlides();
        }

        internal override SlideList Copy()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Always written as an empty p:sldAll element.
            return "<p:sldAll/>";
        }
    }
}
