/*
 * Reads and writes a drawingml tileRect element, storing its four edge offsets in the properties
 * inherited from RelativeRectangle. Parse fills those properties from the l, t, r and b attributes
 * and then moves the reader to the element's end. Clone copies the four values, and ToString
 * writes a self-closing <a:tileRect/> that leaves out any offset equal to Int32.MinValue.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class TileRectangle : RelativeRectangle
    {
        public TileRectangle()
        {
        }

        internal TileRectangle(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The offsets are stored through the base class properties; this class adds no fields of
        /// its own.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String startName = "tileRect";

            String bottomOffsetAttributeValue = reader.XmlReader.GetAttribute("b");
            String leftOffsetAttributeValue = reader.XmlReader.GetAttribute("l");
            String rightOffsetAttributeValue = reader.XmlReader.GetAttribute("r");
            String topOffsetAttributeValue = reader.XmlReader.GetAttribute("t");

            if (bottomOffsetAttributeValue != null && bottomOffsetAttributeValue.Length > 0)
            {
                // int.Parse throws FormatException on non-integer text, so a malformed offset
                // aborts the parse.
                BottomOffset = int.Parse(bottomOffsetAttributeValue);
            }
            if (leftOffsetAttributeValue != null && leftOffsetAttributeValue.Length > 0)
            {
                LeftOffset = int.Parse(leftOffsetAttributeValue);
            }
            if (rightOffsetAttributeValue != null && rightOffsetAttributeValue.Length > 0)
            {
                RightOffset = int.Parse(rightOffsetAttributeValue);
            }
            if (topOffsetAttributeValue != null && topOffsetAttributeValue.Length > 0)
            {
                TopOffset = int.Parse(topOffsetAttributeValue);
            }

            // Breaks immediately on a self-closing tileRect. Otherwise it skips forward to the
            // matching end tag, ignoring any content.
            while (true)
            {
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The four offsets are plain ints, so copying them gives an independent rectangle.
        /// </summary>
        public TileRectangle Clone()
        {
            TileRectangle tileRect = new TileRectangle();

            tileRect.BottomOffset = this.BottomOffset;
            tileRect.LeftOffset = this.LeftOffset;
            tileRect.RightOffset = this.RightOffset;
            tileRect.TopOffset = this.TopOffset;

            return tileRect;
        }

        /// <summary>
        /// Lets code that holds only a RelativeRectangle reference get a copy whose runtime type is
        /// still TileRectangle.
        /// </summary>
        internal override RelativeRectangle CloneRelativeRectangle()
        {
            return Clone();
        }

        public override string ToString()
        {
            String returnValue = "";

            // Int32.MinValue is treated as unset. Example: with LeftOffset = 5000 and the rest at
            // Int32.MinValue, the result is <a:tileRect l="5000"/>.
            if (LeftOffset > Int32.MinValue)
            {
                returnValue += " l=\"" + LeftOffset.ToString() + "\"";
            }
            if (TopOffset > Int32.MinValue)
            {
                returnValue += " t=\"" + TopOffset.ToString() + "\"";
            }
            if (RightOffset > Int32.MinValue)
            {
                returnValue += " r=\"" + RightOffset.ToString() + "\"";
            }
            if (BottomOffset > Int32.MinValue)
            {
                returnValue += " b=\"" + BottomOffset.ToString() + "\"";
            }

            return "<a:tileRect" + returnValue + "/>";
        }
    }
}
