/*
 * Groups a picture's three non-visual parts: common properties (cNvPr), picture properties
 * (cNvPicPr) and application properties (nvPr). Load walks the reader to the nvPicPr end tag and
 * hands each child's start tag to that part's reader constructor. Each field starts as a new empty
 * instance and is replaced only when its child is found, so Clone and ToString call the parts
 * without null checks. Clone deep copies each part through its own Clone, and ToString writes them
 * in a fixed order whatever order they were read in.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
internal class PictureNonVisualElement
    {
        private PictureNonVisualDrawingElement nonVisualPictureProperties = new PictureNonVisualDrawingElement();
        private NonVisualDrawingProperties commonNonVisualProperties = new NonVisualDrawingProperties();
        private ApplicationNonVisualDrawingProperties applicationNonVisualDrawingProperties = new ApplicationNonVisualDrawingProperties();

        public PictureNonVisualElement() { }

        internal PictureNonVisualElement(InternalXmlReader reader)
        {
            Load(reader);
        }

        private void Load(InternalXmlReader reader)
        {
            // Children may come in any order, and each part's constructor moves the reader itself;
            // PictureNonVisualDrawingElement stops on its own end tag, so the Read at the bottom
            // then steps past that tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    nonVisualPictureProperties = new PictureNonVisualDrawingElement(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonNonVisualProperties = new NonVisualDrawingProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "nvPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    applicationNonVisualDrawingProperties = new ApplicationNonVisualDrawingProperties(reader);
                }

                // Stops at the nvPicPr end tag, or at once when the reader starts on a
                // self-closing nvPicPr, which leaves all three parts at their defaults.
                if (reader.XmlReader.LocalName == "nvPicPr" && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualElement Clone()
        {
            return new PictureNonVisualElement()
            {
                nonVisualPictureProperties = this.nonVisualPictureProperties.Clone(),
                commonNonVisualProperties = this.commonNonVisualProperties.Clone(),
                applicationNonVisualDrawingProperties = this.applicationNonVisualDrawingProperties.Clone()
            };
        }

        public override string ToString()
        {
            // Output order is cNvPr, cNvPicPr, nvPr. Only cNvPr is dropped when NonVisualDrawingProperties.IsEmpty reports it
            // as empty. The other two are always written, even with default values.
            string value = "<p:nvPicPr>";

            string commonProperties = commonNonVisualProperties.ToString();
            if (!NonVisualDrawingProperties.IsEmpty(commonProperties))
            {
                value += commonProperties;
            }

            value += nonVisualPictureProperties.ToString();
            value += applicationNonVisualDrawingProperties.ToString();
            value += "</p:nvPicPr>";

            return value;
        }

        /// <summary>
        /// Exact string test for an nvPicPr with no children; any attribute, child or whitespace
        /// gives false.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:nvPicPr></p:nvPicPr>")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The parts have getters only, so they can't be replaced from outside; callers edit the
        /// returned live object in place, and the edits show up in ToString and Clone.
        /// </summary>
        internal PictureNonVisualDrawingElement NonVisualPictureProperties
        {
            get
            {
                return nonVisualPictureProperties;
            }
        }

        internal NonVisualDrawingProperties CommonNonVisualProperties
        {
            get
            {
                return commonNonVisualProperties;
            }
        }

        internal ApplicationNonVisualDrawingProperties ApplicationNonVisualDrawingProperties
        {
            get
            {
                return applicationNonVisualDrawingProperties;
            }
        }
    }
}
