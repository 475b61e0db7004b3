/*
 * Holds a group transform as an a:xfrm element: rotation, flips, offset and extents as in the
 * single-shape form, plus a child offset and child extents. Parse reads rot, flipH and flipV from
 * the start tag, then walks the subtree until the xfrm end. It hands the reader to Offset,
 * Extents, ChildOffset or ChildExtents as their elements appear. Clone and ToString copy and
 * rewrite the same fields, and Int32.MinValue marks a missing rotation.
 */
using System;
using System.Linq.Expressions;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Drawing
{
    public class TransformGroup2D
    {
        private bool horizontalFlip;
        private bool verticalFlip;
        /// <summary>
        /// Int32.MinValue stands for no rot attribute, while 0 is a real value and is written.
        /// </summary>
        private int rotation = Int32.MinValue;
        private Extents extents;
        private Offset offset;
        private ChildExtents childExtents;
        private ChildOffset childOffset;

        public TransformGroup2D()
        {
        }

        /// <summary>
        /// These constructors store the given objects by reference without cloning, so later edits
        /// to those objects show up in this transform. The child offset and child extents are left
        /// null.
        /// </summary>
        public TransformGroup2D(Offset offset)
        {
            this.offset = offset;
        }

        public TransformGroup2D(Extents extents)
        {
            this.extents = extents;
        }

        public TransformGroup2D(Offset offset, Extents extents)
        {
            this.offset = offset;
            this.extents = extents;
        }

        internal TransformGroup2D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "xfrm";

            string horizontalFlipValue = reader.XmlReader.GetAttribute("flipH");
            string verticalFlipValue = reader.XmlReader.GetAttribute("flipV");
            string rotationValue = reader.XmlReader.GetAttribute("rot");

            // A flip attribute that is missing or empty leaves the flag false; otherwise
            // DrawingEnumUtil.ParseBoolean decides it.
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
                // Int32.Parse throws on a non-integer or out-of-range rot, which stops the whole
                // parse.
                rotation = Int32.Parse(rotationValue);
            }

            // Each matched child constructor is given the shared reader and moves it as it reads.
            // The end check and Read then carry on from wherever it left off.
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
                else if (reader.XmlReader.LocalName == "chExt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    childExtents = new ChildExtents(reader);
                }
                else if (reader.XmlReader.LocalName == "chOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    childOffset = new ChildOffset(reader);
                }

                // Ends on the xfrm end tag in the main namespace, or at once for an empty xfrm,
                // and leaves the reader on that node.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Only the four nested objects go through Clone; the flips and rotation are plain values
        /// copied as they are.
        /// </summary>
        public TransformGroup2D Clone()
        {
            TransformGroup2D copy = new TransformGroup2D();

            if (extents != null)
            {
                copy.extents = extents.Clone();
            }

            copy.horizontalFlip = horizontalFlip;

            if (offset != null)
            {
                copy.offset = offset.Clone();
            }

            if (childExtents != null)
            {
                copy.childExtents = childExtents.Clone();
            }

            if (childOffset != null)
            {
                copy.childOffset = childOffset.Clone();
            }

            copy.rotation = rotation;
            copy.verticalFlip = verticalFlip;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            if (rotation > Int32.MinValue)
            {
                attributes += " rot=\"" + rotation.ToString() + "\"";
            }

            if (horizontalFlip)
            {
                attributes += " flipH=\"1\"";
            }

            if (verticalFlip)
            {
                attributes += " flipV=\"1\"";
            }

            // Children are written in the order offset, extents, child offset, child extents, and
            // any null one is skipped. The element keeps its open and close tags even when all
            // four are null.
            string xml = "<a:xfrm" + attributes + ">";

            if (offset != null)
            {
                xml += offset.ToString();
            }

            if (extents != null)
            {
                xml += extents.ToString();
            }

            if (childOffset != null)
            {
                xml += childOffset.ToString();
            }

            if (childExtents != null)
            {
                xml += childExtents.ToString();
            }

            xml += "</a:xfrm>";

            return xml;
        }

        public bool HorizontalFlip { get => horizontalFlip; set => horizontalFlip = value; }
        public bool VerticalFlip { get => verticalFlip; set => verticalFlip = value; }
        public int Rotation { get => rotation; set => rotation = value; }
        public Extents Extents { get => extents; set => extents = value; }
        public Offset Offset { get => offset; set => offset = value; }
        public ChildExtents ChildExtents { get => childExtents; set => childExtents = value; }
        public ChildOffset ChildOffset { get => childOffset; set => childOffset = value; }
    }
}
