using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// A point whose coordinates are stored as the XML integers divided by 1000.
    /// </summary>
    public class OffsetLocation : Point
    {
        public OffsetLocation()
        {
        }

        internal OffsetLocation(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the x and y attributes while the reader is still on the start element, then
        /// advances to the element's end.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = jv.vtr(111029);

            string xValue = reader.XmlReader.GetAttribute(jv.vtr(22589));
            string yValue = reader.XmlReader.GetAttribute(jv.vtr(22580));

            if (xValue != null && xValue.Length > 0)
            {
                // int.Parse throws on a value that is not an integer or does not fit in an int.
                int x = int.Parse(xValue);
                // The XML value is scaled down by 1000, so 25000 is stored as 25.0.
                this.x = x / 1000d;
            }

            if (yValue != null && yValue.Length > 0)
            {
                int y = int.Parse(yValue);
                this.y = y / 1000d;
            }

            while (reader.XmlReader != null)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Creates a new deep copy of this offset location object.
        /// </summary>
        /// <returns>A new deep copy of this offset location object.</returns>
        public OffsetLocation Clone()
        {
            return new OffsetLocation() { x = this.x, y = this.y };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string str = "";

            // A coordinate is written unless it is -1; at -1 its attribute is
            // left out.
            if (this.x != -1)
            {
                // Scaled back by 1000 and truncated toward zero, so 25.0 gives 25000 and a
                // fractional 1.2345 gives 1234.
                int x = (int)(this.x * 1000);

                str = str + jv.vtr(82041) + x.ToString() + jv.vtr(24950);
            }

            if (this.y != -1)
            {
                int y = (int)(this.y * 1000);

                str = str + jv.vtr(82044) + y.ToString() + jv.vtr(24950);
            }

            return jv.vtr(104784) + str + jv.vtr(24870);
        }
    }
}
