/*
 * Holds a stretch fill setting with an optional fill rectangle, which is read from and written
 * back to DrawingML markup. The internal constructor walks an XmlReader positioned on the stretch
 * element, Clone deep-copies the fill rectangle through its own Clone, and ToString rebuilds the
 * markup with the fixed a: prefix.
 */
namespace Independentsoft.Office.Drawing
{
	public class Stretch
	{
        FillRectangle fillRectangle;

		public Stretch()
		{
		}

        internal Stretch(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the stretch start element and advances until its closing tag in the DrawingML
        /// namespace. For an empty element, IsEmptyElement is true on the first pass, so the loop
        /// stops without reading further.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            string endElementName = "stretch";

            while (true)
            {
                if (reader.XmlReader.LocalName == "fillRect" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    fillRectangle = new FillRectangle(reader);
                }

                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Stretch Clone()
        {
            Stretch stretch = new Stretch();

            if (fillRectangle != null)
            {
                stretch.fillRectangle = fillRectangle.Clone();
            }

            return stretch;
        }

		public override string ToString()
		{
            string xml = "<a:stretch>";

            // The wrapper is written even when fillRectangle is null, which gives an empty
            // <a:stretch></a:stretch>.
            if (fillRectangle != null)
            {
                xml += fillRectangle.ToString();
            }

			xml += "</a:stretch>";

			return xml;           
		}

        public FillRectangle FillRectangle
        {
            get { return fillRectangle; }
            set { fillRectangle = value; }
        }
	}
}
