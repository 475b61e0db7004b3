using static Independentsoft.Office.Util;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a 2-D transform for a graphic frame.
    /// </summary>
    public class Transform2D
    {
        /// <summary>
        /// Flips default to false, and an unset flip writes no attribute.
        /// </summary>
        private bool horizontalFlip;
        private bool verticalFlip;
        /// <summary>
        /// int.MinValue marks "no rot attribute". Any other value, 0 included, is written on
        /// output.
        /// </summary>
        private int rotation = int.MinValue;
        private Extents extents;
        private Offset offset;

        /// <summary>
        /// Initializes a new instance of the Transform2D class.
        /// </summary>
        public Transform2D()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Transform2D class with the specified offset.
        /// </summary>
        /// <param name="offset">The offset.</param>
        public Transform2D(Offset offset)
        {
            this.offset = offset;
        }

        /// <summary>
        /// Initializes a new instance of the Transform2D class with the specified extents.
        /// </summary>
        /// <param name="extents">The extents.</param>
        public Transform2D(Extents extents)
        {
            this.extents = extents;
        }

        /// <summary>
        /// Initializes a new instance of the Transform2D class with the specified offset and extents.
        /// </summary>
        /// <param name="offset">The offset.</param>
        /// <param name="extents">The extents.</param>
        public Transform2D(Offset offset, Extents extents)
        {
            this.offset = offset;
            this.extents = extents;
        }

        /// <summary>
        /// Expects the reader on the xfrm start element so its attributes can be read first.
        /// </summary>
        internal Transform2D(OpenXmlReader reader)
        {
            Parse(reader);
        }
        private void Parse(OpenXmlReader reader)
        {
            string flipH = reader.GetAttribute("flipH");
            string flipV = reader.GetAttribute("flipV");
            string rot = reader.GetAttribute("rot");

            if (flipH != null && flipH.Length > 0)
            {
                horizontalFlip = GetBooleanValue(flipH);
            }

            if (flipV != null && flipV.Length > 0)
            {
                verticalFlip = GetBooleanValue(flipV);
            }

            if (rot != null && rot.Length > 0)
            {
                // int.Parse throws on a non-integer rot, which ends the whole parse.
                rotation = int.Parse(rot);
            }

            // Stops at the xfrm end tag or at a self-closing xfrm, which has no children and no
            // EndElement.
            while (!(reader.LocalName == "xfrm" && reader.NamespaceURI == drawingmlNs && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true)))
            {
                if (reader.LocalName == "ext" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        extents = new Extents(reader);
                        
                        // One Read after Extents parses. Where it lands depends on how far the
                        // Extents constructor moved the reader.
                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "off" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // Unlike ext, off has no continue; the common Read below advances past it.
                        offset = new Offset(reader);
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        /// <returns>A new object that is a deep copy of the current object.</returns>
        public Transform2D Clone()
        {
            // Offset and extents are cloned so the copy can be changed on its own. The rotation
            // sentinel is carried over unchanged.
            Transform2D transform2D = new Transform2D();
            
            if (extents != null)
            {
                transform2D.extents = extents.Clone();
            }
            
            transform2D.horizontalFlip = horizontalFlip;
            
            if (offset != null)
            {
                transform2D.offset = offset.Clone();
            }

            transform2D.rotation = rotation;
            transform2D.verticalFlip = verticalFlip;

            return transform2D;
        }

        /// <summary>
        /// Gets the horizontal flip.
        /// </summary>
        public bool HorizontalFlip
        {
            get { return horizontalFlip; }
            set { horizontalFlip = value; }
        }

        /// <summary>
        /// Gets the vertical flip.
        /// </summary>
        public bool VerticalFlip
        {
            get { return verticalFlip; }
            set { verticalFlip = value; }
        }

        /// <summary>
        /// Gets the rotation.
        /// </summary>
        public int Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        /// <summary>
        /// Gets the extents.
        /// </summary>
        public Extents Extents
        {
            get { return extents; }
            set { extents = value; }
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        public Offset Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes are added only when they differ from their unset defaults.
            string attributes = "";

            if (rotation != int.MinValue)
            {
                attributes += " rot=\"" + rotation.ToString() + "\"";
            }

            if (horizontalFlip == true)
            {
                attributes += " flipH=\"1\"";
            }

            if (verticalFlip == true)
            {
                attributes += " flipV=\"1\"";
            }

            string xml = "<a:xfrm" + attributes + ">";

            // off is written before ext, the order DrawingML expects inside xfrm.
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
    }
}
