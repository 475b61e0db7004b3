/*
 * Maps a DrawingML fillRect element to four integer offsets and back. The internal constructor
 * reads the l, t, r and b attributes from the reader's current element and then moves the reader
 * to that element's end. Clone copies the offsets, and ToString writes them back as a self-closing
 * a:fillRect tag.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class FillRectangle : RelativeRectangle
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FillRectangle()
        {
        }

        /// <summary>
        /// The reader must be on the fillRect start tag, because the attributes are read from the
        /// current node before any Read call.
        /// </summary>
        internal FillRectangle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fillRect";

            string bottomOffsetValue = reader.XmlReader.GetAttribute("b");
            string leftOffsetValue = reader.XmlReader.GetAttribute("l");
            string rightOffsetValue = reader.XmlReader.GetAttribute("r");
            string topOffsetValue = reader.XmlReader.GetAttribute("t");

            // A missing or empty attribute leaves the inherited offset unchanged. A non-numeric or
            // out-of-range value makes int.Parse throw.
            if (bottomOffsetValue != null && bottomOffsetValue.Length > 0)
            {
                BottomOffset = int.Parse(bottomOffsetValue);
            }

            if (leftOffsetValue != null && leftOffsetValue.Length > 0)
            {
                LeftOffset = int.Parse(leftOffsetValue);
            }

            if (rightOffsetValue != null && rightOffsetValue.Length > 0)
            {
                RightOffset = int.Parse(rightOffsetValue);
            }

            if (topOffsetValue != null && topOffsetValue.Length > 0)
            {
                TopOffset = int.Parse(topOffsetValue);
            }

            // Reads forward until the reader is on the closing fillRect tag in the DrawingML main
            // namespace, or on the element itself if it was written empty. For an empty fillRect
            // no Read happens, so the caller's next Read moves past it.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FillRectangle structure.
        /// </summary>
        /// <returns>Returns copy of FillRectangle</returns>
        public FillRectangle Clone()
        {
            // Copying the four int properties gives an independent copy, because they are value
            // types.
            return new FillRectangle() { BottomOffset = this.BottomOffset, LeftOffset = this.LeftOffset, RightOffset = this.RightOffset, TopOffset = this.TopOffset };
        }

        /// <summary>
        /// Lets code that holds only a RelativeRectangle get a copy that keeps the concrete
        /// FillRectangle type.
        /// </summary>
        internal override RelativeRectangle CloneRelativeRectangle()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns the XML representation of FillRectangle.
        /// </summary>
        /// <returns>Returns the XML representation of FillRectangle</returns>
        public override string ToString()
        {
            string boundingBoxXml = "";

            // An offset equal to int.MinValue is left out of the output. For example, LeftOffset
            // 50000 with the other three at int.MinValue gives <a:fillRect l="50000"/>. Attributes
            // are always written in l, t, r, b order.
            if (LeftOffset > int.MinValue)
            {
                boundingBoxXml += " l=\"" + LeftOffset.ToString() + "\"";
            }

            if (TopOffset > int.MinValue)
            {
                boundingBoxXml += " t=\"" + TopOffset.ToString() + "\"";
            }

            if (RightOffset > int.MinValue)
            {
                boundingBoxXml += " r=\"" + RightOffset.ToString() + "\"";
            }

            if (BottomOffset > int.MinValue)
            {
                boundingBoxXml += " b=\"" + BottomOffset.ToString() + "\"";
            }

            return "<a:fillRect" + boundingBoxXml + "/>";
        }
    }
}
