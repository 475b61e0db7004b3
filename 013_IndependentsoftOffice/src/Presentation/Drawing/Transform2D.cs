/*
 * Models a 2-D placement, read from and written as an a:xfrm element: an optional offset and
 * extents, plus a rotation and horizontal and vertical flips. Parsing reads the three attributes
 * first, while the reader still sits on the start element, then walks the children until the
 * closing xfrm. ToString writes only the attributes that were set and the parts that are present.
 * Clone copies the flips and rotation and clones the offset and extents.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    public class Transform2D
    {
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

        internal Transform2D(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // The attribute names come from StringTable. They must be read before the loop below
            // moves the reader off the start element. A missing or empty attribute leaves the
            // field at its default.
            string horizontalFlipValue = xmlReader.XmlReader.GetAttribute(StringTable.vtr(113047));
            string verticalFlipValue = xmlReader.XmlReader.GetAttribute(StringTable.vtr(113001));
            string rotationValue = xmlReader.XmlReader.GetAttribute(StringTable.vtr(112995));

            if (horizontalFlipValue != null && horizontalFlipValue.Length > 0)
            {
                horizontalFlip = Independentsoft.Office.Util.ParseBoolean(horizontalFlipValue);
            }

            if (verticalFlipValue != null && verticalFlipValue.Length > 0)
            {
                verticalFlip = Independentsoft.Office.Util.ParseBoolean(verticalFlipValue);
            }

            if (rotationValue != null && rotationValue.Length > 0)
            {
                // int.Parse throws FormatException on text that is not an integer, so a malformed
                // value stops parsing.
                rotation = int.Parse(rotationValue);
            }

            // Each recognised child's constructor reads from the reader. The loop ends on the
            // closing xfrm tag in Namespace.A, or on an empty xfrm, which has no children to read.
            while (true)
            {
                if (xmlReader.XmlReader.LocalName == "ext" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    this.extents = new Extents(xmlReader);
                }
                else if (xmlReader.XmlReader.LocalName == "off" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlReader.XmlReader.IsStartElement())
                {
                    offset = new Offset(xmlReader);
                }

                if (xmlReader.XmlReader.LocalName == "xfrm" && xmlReader.XmlReader.NamespaceURI == Namespace.A && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlReader.XmlReader.Read();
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
            string xml = "";

            // int.MinValue marks an unset rotation, and no rot attribute is written for it. A
            // rotation of 5400000 gives rot="5400000" in the start tag.
            if (rotation != int.MinValue)
            {
                xml = " rot=\"" + rotation.ToString() + "\"";
            }

            // Flips are written only when true, as "1"; a false flip leaves the attribute out.
            if (horizontalFlip)
            {
                xml += " flipH=\"1\"";
            }

            if (verticalFlip)
            {
                xml += " flipV=\"1\"";
            }

            // The collected attributes go into the start tag, so with none set the tag is just
            // "<a:xfrm>".
            xml = "<a:xfrm" + xml + ">";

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

        private bool horizontalFlip;
        private bool verticalFlip;
        /// <summary>
        /// int.MinValue stands for "no rotation"; see ToString.
        /// </summary>
        private int rotation = int.MinValue;
        private Extents extents;
        private Offset offset;

        public bool HorizontalFlip
        {
            get { return horizontalFlip; }
            set { horizontalFlip = value; }
        }

        public bool VerticalFlip
        {
            get { return verticalFlip; }
            set { verticalFlip = value; }
        }

        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Extents Extents
        {
            get { return extents; }
            set { extents = value; }
        }

        public Offset Offset
        {
            get { return offset; }
            set { offset = value; }
        }
    }
}
