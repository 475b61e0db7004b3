/*
 * Represents a DrawingML lumMod colour transform holding one integer value. The value is read from
 * an XmlPart's reader or set directly, and is written back as a self-closing a:lumMod element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class LuminanceModulation : ColorTransform
    {
        /// <summary>
        /// int.MinValue marks the value as unset, and ToString then leaves val out.
        /// </summary>
        private int luminance = int.MinValue;

        public LuminanceModulation()
        {

        }

        internal LuminanceModulation(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        private void Parse(XmlPart xmlDocument)
        {
            string localName = "lumMod";
            string val = xmlDocument.XmlReader.GetAttribute("val");

            // A missing or empty val keeps the unset marker. Parsing uses int.Parse, so a
            // non-integer val throws.
            if (val != null && val.Length > 0)
            {
                luminance = int.Parse(val);
            }

            // Moves the reader to the lumMod end tag, or stays put when the element is
            // self-closing, so the caller resumes after it.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                xmlDocument.XmlReader.Read();
            }
        }

        public LuminanceModulation Clone()
        {
            return new LuminanceModulation { luminance = luminance };
        }

        /// <summary>
        /// Lets code holding a ColorTransform copy it without knowing the subtype.
        /// </summary>
        internal override ColorTransform GetColorTransformClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // For example, Value = 75000 gives <a:lumMod val="75000"/>, and an unset value gives
            // <a:lumMod/>.
            if (luminance > int.MinValue)
            {
                attributes = attributes + " val=\"" + luminance.ToString() + "\"";
            }

            return "<a:lumMod" + attributes + "/>";
                     
        }


        public int Value
        {
            get { return this.luminance; }
            set { this.luminance = value; }
        }

    }
}
