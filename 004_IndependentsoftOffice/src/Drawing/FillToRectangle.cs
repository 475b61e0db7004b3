/*
 * Maps a DrawingML fillToRect element to four integer offsets and back. Parsing takes the l, t, r
 * and b attributes from the reader's current element and then moves the reader to the element's
 * end. Clone duplicates the offsets, and ToString turns them into a self-closing a:fillToRect tag.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class FillToRectangle : RelativeRectangle
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FillToRectangle()
        {
        }

        /// <summary>
        /// Expects the reader to be on the fillToRect start tag, since its attributes are read
        /// before the reader moves.
        /// </summary>
        internal FillToRectangle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fillToRect";

            string bottomOffsetValue = reader.XmlReader.GetAttribute("b");
            string leftOffsetValue = reader.XmlReader.GetAttribute("l");
            string rightOffsetValue = reader.XmlReader.GetAttribute("r");
            string topOffsetValue = reader.XmlReader.GetAttribute("t");

            // An absent or empty attribute keeps the inherited offset as it was. Text that is not
            // a valid int makes int.Parse throw.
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

            // Stops at the fillToRect end tag in the DrawingML main namespace, or at the element
            // itself when it is empty. Child nodes, if any, are read past and ignored.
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
        /// Deep copies FillToRectangle structure.
        /// </summary>
        /// <returns>Returns copy of FillToRectangle</returns>
        public FillToRectangle Clone()
        {
            // The copy shares nothing with the source, because only four int values are
            // transferred.
            return new FillToRectangle() { BottomOffset = this.BottomOffset, LeftOffset = this.LeftOffset, RightOffset = this.RightOffset, TopOffset = this.TopOffset };
        }

        /// <summary>
        /// Gives base-typed callers a copy with the concrete FillToRectangle type.
        /// </summary>
        internal override RelativeRectangle CloneRelativeRectangle()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns the XML representation of FillToRectangle.
        /// </summary>
        /// <returns>Returns the XML representation of FillToRectangle</returns>
        public override string ToString()
        {
            string boundingBoxXml = "";

            // Any offset equal to int.MinValue is skipped. For example, TopOffset 0 and
            // BottomOffset 100000, with left and right at int.MinValue, give <a:fillToRect t="0"
            // b="100000"/>.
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

            return "<a:fillToRect" + boundingBoxXml + "/>";
        }
    }
}
