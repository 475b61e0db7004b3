/*
 * Holds a 2-D transform read from or written as an a:xfrm element: optional rotation, horizontal
 * and vertical flips, an offset and an extents child. Parse takes the three attributes from the
 * start tag, then walks the child nodes until the xfrm end tag, handing the reader to Offset or
 * Extents. Clone and ToString copy and rewrite the same fields, with Int32.MinValue as the marker
 * for no rotation.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
    public class Transform2D
    {
        private bool horizontalFlip;
        private bool verticalFlip;
        /// <summary>
        /// Int32.MinValue marks a missing rot attribute. Any other value, including 0, is written
        /// back by ToString.
        /// </summary>
        private int rotation = Int32.MinValue;
        private Extents extents;
        private Offset offset;

        public Transform2D()
        {
        }

        public Transform2D(Offset offset)
        {
            this.offset = offset;
        }

        public Transform2D(Extents extents)
        {
            this.extents = extents;
        }

        public Transform2D(Offset offset, Extents extents)
        {
            this.offset = offset;
            this.extents = extents;
        }

        internal Transform2D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "xfrm";

            string horizontalFlipValue = reader.XmlReader.GetAttribute("flipH");
            string verticalFlipValue = reader.XmlReader.GetAttribute("flipV");
            string rotationValue = reader.XmlReader.GetAttribute("rot");

            // A flip stays false unless its attribute is present and non-empty, and
            // DrawingEnumUtil.ParseBoolean converts the text.
            if (horizontalFlipValue != null && horizontalFlipValue.Length > 0)
            {
                horizontalFlip = DrawingEnumUtil.ParseBoolean(horizontalFlipValue);
            }

            if (verticalFlipValue != null && verticalFlipValue.Length > 0)
            {
                verticalFlip = DrawingEnumUtil.ParseBoolean(verticalFlipValue);
            }

            if (rotationValue != null && rotationValue.Length > 0)
            {
                // Throws FormatException or OverflowException if rot is not a 32-bit integer.
                rotation = Int32.Parse(rotationValue);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "ext" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extents = new Extents(reader);
                }
                else if (reader.XmlReader.LocalName == "off" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    offset = new Offset(reader);
                }

                // Stops on the xfrm end tag, or straight away if xfrm was empty, leaving the
                // reader on that node for the caller.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Transform2D Clone()
        {
            Transform2D copy = new Transform2D();

            if (extents != null)
            {
                copy.extents = extents.Clone();
            }

            copy.horizontalFlip = horizontalFlip;

            if (offset != null)
            {
                copy.offset = offset.Clone();
            }

            copy.rotation = rotation;
            copy.verticalFlip = verticalFlip;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            // For example, a rotation of 5400000 gives rot="5400000". Setting rotation back to
            // Int32.MinValue drops the attribute.
            if (rotation > Int32.MinValue)
            {
                attributes += " rot=\"" + rotation.ToString() + "\"";
            }

            // Flips are written as "1" and only when true, so a false flip leaves no attribute.
            if (horizontalFlip)
            {
                attributes += " flipH=\"1\"";
            }

            if (verticalFlip)
            {
                attributes += " flipV=\"1\"";
            }

            string xml = "<a:xfrm" + attributes + ">";

            // Offset is written before extents, whatever order they were parsed in.
            if (offset != null)
            {
                xml += offset.ToString();
            }

            if (extents != null)
            {
                xml += extents.ToString();
            }

            xml += "</a:xfrm>";

            return xml;
        }

        public bool HorizontalFlip { get => horizontalFlip; set => horizontalFlip = value; }
        public bool VerticalFlip { get => verticalFlip; set => verticalFlip = value; }
        public int Rotation { get => rotation; set => rotation = value; }
        public Extents Extents { get => extents; set => extents = value; }
        public Offset Offset { get => offset; set => offset = value; }
    }
}
