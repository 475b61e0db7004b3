/*
 * Represents a DrawingML lumOff colour transform with a single integer val. The value is parsed
 * from the reader's current node or set through Value, and is written as a self-closing a:lumOff
 * element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class LuminanceOffset : ColorTransform
    {
        /// <summary>
        /// int.MinValue means no value, so the val attribute is omitted from the output.
        /// </summary>
        private int offset = int.MinValue;

        public LuminanceOffset()
        {

        }

        internal LuminanceOffset(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        private void Parse(XmlPart xmlDocument)
        {
            string localName = "lumOff";
            string val = xmlDocument.XmlReader.GetAttribute("val");

            // An absent or empty val leaves the marker in place. A non-numeric val makes int.Parse
            // throw.
            if (val != null && val.Length > 0)
            {
                offset = int.Parse(val);
            }

            // Advances to the lumOff end tag unless the element is self-closing, which leaves the
            // reader on it.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                xmlDocument.XmlReader.Read();
            }
        }

        public LuminanceOffset Clone()
        {
            return new LuminanceOffset { offset = offset };
        }

        /// <summary>
        /// Returns the typed copy through the ColorTransform base, for callers that copy transforms
        /// generically.
        /// </summary>
        internal override ColorTransform GetColorTransformClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // For example, Value = -10000 writes <a:lumOff val="-10000"/>.
            if (offset > int.MinValue)
            {
                attributes = attributes + " val=\"" + offset.ToString() + "\"";
            }

            return "<a:lumOff" + attributes + "/>";

        }


        public int Value
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

    }
}
