/*
 * Models a DrawingML scheme color: a theme color slot held as a SchemeColorValue, plus an ordered
 * list of color transforms inherited from ColorChoice. The reader constructor walks a schemeClr
 * element, maps its val attribute to the enum, and turns each recognized child element into a
 * transform object appended in document order. Clone makes a deep copy through each transform's
 * CloneColorTransform. ToString writes the same structure back as an a:schemeClr element with the
 * transforms in list order, so a parsed color keeps its transform sequence when written out.
 */
namespace Independentsoft.Office.Drawing
{
    public class SchemeColor : ColorChoice
    {
        /// <summary>
        /// None is the unset marker: Parse leaves it when val is absent or empty, and ToString
        /// omits the val attribute while it holds.
        /// </summary>
        private SchemeColorValue val = SchemeColorValue.None;

        public SchemeColor()
        {

        }

        /// <summary>
        /// Sets only the color slot; no transforms are added here, so callers add them afterwards.
        /// </summary>
        public SchemeColor(SchemeColorValue value)
        {
            val = value;
        }

        /// <summary>
        /// Expects the reader to be positioned on the schemeClr start element, because Parse reads
        /// the val attribute from the current node before it moves the reader.
        /// </summary>
        internal SchemeColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks node by node until the matching schemeClr end tag, or, for a self-closing element,
        /// stops on the start tag itself. Each pass tests the current node against the transform
        /// names in the DrawingML main namespace, then tests for the end condition, then reads one
        /// node. Nodes with other names or namespaces are passed over without error. For a
        /// self-closing schemeClr with only a val attribute, the first pass breaks at once and
        /// leaves no transforms.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Used only in the end test, so the loop stops on this element's own closing tag and
            // not on a child's.
            string elementName = "schemeClr";

            // GetAttribute yields null when val is absent; both null and an empty string leave val
            // at None.
            string valueString = reader.XmlReader.GetAttribute("val");
            if (valueString != null && valueString.Length > 0)
            {
                val = DrawingEnumUtil.ParseSchemeColorValue(valueString);
            }

            while (true)
            {
                // IsStartElement is tested last, so a closing tag with the same name does not
                // start a second transform.
                if (reader.XmlReader.LocalName == "alpha" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Alpha alpha = new Alpha(reader);
                    colorTransforms.Add(alpha);
                }
                else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    AlphaModulation alphaModulation = new AlphaModulation(reader);
                    colorTransforms.Add(alphaModulation);
                }
                else if (reader.XmlReader.LocalName == "alphaOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    AlphaOffset alphaOffset = new AlphaOffset(reader);
                    colorTransforms.Add(alphaOffset);
                }
                else if (reader.XmlReader.LocalName == "blue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Blue blue = new Blue(reader);
                    colorTransforms.Add(blue);
                }
                else if (reader.XmlReader.LocalName == "blueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    BlueModulation blueModulation = new BlueModulation(reader);
                    colorTransforms.Add(blueModulation);
                }
                else if (reader.XmlReader.LocalName == "blueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    BlueOffset blueOffset = new BlueOffset(reader);
                    colorTransforms.Add(blueOffset);
                }
                else if (reader.XmlReader.LocalName == "comp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // comp, gamma, gray, inv and invGamma are built without the reader, so any
                    // attributes they carry are not read; the loop's own Read moves past them.
                    Complement complement = new Complement();
                    colorTransforms.Add(complement);
                }
                else if (reader.XmlReader.LocalName == "gamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Gamma gamma = new Gamma();
                    colorTransforms.Add(gamma);
                }
                else if (reader.XmlReader.LocalName == "gray" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Gray gray = new Gray();
                    colorTransforms.Add(gray);
                }
                else if (reader.XmlReader.LocalName == "green" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Green green = new Green(reader);
                    colorTransforms.Add(green);
                }
                else if (reader.XmlReader.LocalName == "greenMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    GreenModulation greenModulation = new GreenModulation(reader);
                    colorTransforms.Add(greenModulation);
                }
                else if (reader.XmlReader.LocalName == "greenOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    GreenOffset greenOffset = new GreenOffset(reader);
                    colorTransforms.Add(greenOffset);
                }
                else if (reader.XmlReader.LocalName == "hue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Hue hue = new Hue(reader);
                    colorTransforms.Add(hue);
                }
                else if (reader.XmlReader.LocalName == "hueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    HueModulation hueModulation = new HueModulation(reader);
                    colorTransforms.Add(hueModulation);
                }
                else if (reader.XmlReader.LocalName == "hueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    HueOffset hueOffset = new HueOffset(reader);
                    colorTransforms.Add(hueOffset);
                }
                else if (reader.XmlReader.LocalName == "inv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Inverse inverse = new Inverse();
                    colorTransforms.Add(inverse);
                }
                else if (reader.XmlReader.LocalName == "invGamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    InverseGamma inverseGamma = new InverseGamma();
                    colorTransforms.Add(inverseGamma);
                }
                else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Luminance luminance = new Luminance(reader);
                    colorTransforms.Add(luminance);
                }
                else if (reader.XmlReader.LocalName == "lumMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    LuminanceModulation luminanceModulation = new LuminanceModulation(reader);
                    colorTransforms.Add(luminanceModulation);
                }
                else if (reader.XmlReader.LocalName == "lumOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    LuminanceOffset luminanceOffset = new LuminanceOffset(reader);
                    colorTransforms.Add(luminanceOffset);
                }
                else if (reader.XmlReader.LocalName == "red" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Red red = new Red(reader);
                    colorTransforms.Add(red);
                }
                else if (reader.XmlReader.LocalName == "redMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RedModulation redModulation = new RedModulation(reader);
                    colorTransforms.Add(redModulation);
                }
                else if (reader.XmlReader.LocalName == "redOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RedOffset redOffset = new RedOffset(reader);
                    colorTransforms.Add(redOffset);
                }
                else if (reader.XmlReader.LocalName == "sat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Saturation saturation = new Saturation(reader);
                    colorTransforms.Add(saturation);
                }
                else if (reader.XmlReader.LocalName == "satMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SaturationModulation saturationModulation = new SaturationModulation(reader);
                    colorTransforms.Add(saturationModulation);
                }
                else if (reader.XmlReader.LocalName == "satOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SaturationOffset saturationOffset = new SaturationOffset(reader);
                    colorTransforms.Add(saturationOffset);
                }
                else if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Shade shade = new Shade(reader);
                    colorTransforms.Add(shade);
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Tint tint = new Tint(reader);
                    colorTransforms.Add(tint);
                }

                // Checked after the child dispatch in the same pass. The IsEmptyElement case
                // covers a self-closing schemeClr, which never produces an EndElement node. The
                // break leaves the reader on this element's last node for the caller to advance.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                // Advances one node; when that node is a known child start tag, the next pass
                // dispatches it.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each transform is copied through CloneColorTransform, so changing the clone's
        /// list or its transforms leaves the original alone. The enum slot is copied by value.
        /// </summary>
        public SchemeColor Clone()
        {
            SchemeColor clone = new SchemeColor();

            foreach (ColorTransform item in colorTransforms)
            {
                clone.colorTransforms.Add(item.CloneColorTransform());
            }

            clone.val = val;

            return clone;
        }

        /// <summary>
        /// Lets code that holds the color as a ColorChoice copy it without knowing the concrete
        /// type; the result is the same deep copy as Clone.
        /// </summary>
        internal override ColorChoice CloneColorChoice()
        {
            return Clone();
        }

        /// <summary>
        /// Always writes an open and a close tag, even with no transforms. For example, a color
        /// with a set slot and one Shade of 50000 yields &lt;a:schemeClr val="..."&gt;&lt;a:shade
        /// val="50000"/&gt;&lt;/a:schemeClr&gt;. The val text comes from the DrawingEnumUtil
        /// overload that maps the enum back to attribute text.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (val != SchemeColorValue.None)
            {
                attributesString += " val=\"" + DrawingEnumUtil.ParseSchemeColorValue(val) + "\"";
            }

            string s = "<" + "a:" + "schemeClr" + attributesString + ">";

            // Transforms are emitted in list order, which is the order Parse read them or callers
            // added them.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                s += colorTransforms[i].ToString();
            }

            s += "</a:schemeClr>";

            return s;
        }

        /// <summary>
        /// Setting None removes the val attribute from ToString output.
        /// </summary>
        public SchemeColorValue Value
        {
            get { return val; }
            set { val = value; }
        }

    }
}
