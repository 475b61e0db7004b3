/*
 * Represents a DrawingML system color (sysClr): a named SystemColorValue, an optional lastClr
 * string, and an ordered list of color transforms. That list, colorTransforms, is filled here but
 * not declared here, so it comes from ColorChoice. Parse reads the two attributes, then walks the
 * child elements and turns each recognized transform tag into an object appended to the list.
 * Clone deep-copies the value, lastClr and every transform, and ToString writes the attributes and
 * then the transforms in list order, so the sequence read is the sequence written.
 */
namespace Independentsoft.Office.Drawing
{
    public class SystemColor : ColorChoice
    {
        /// <summary>
        /// None is the not-set marker; ToString omits val while it holds None.
        /// </summary>
        private SystemColorValue val = SystemColorValue.None;
        /// <summary>
        /// Kept as the raw attribute string, with no parsing or validation.
        /// </summary>
        private string lastColor;

        public SystemColor()
        {
        }

        internal SystemColor(InternalXmlReader reader): base()
        {
            Parse(reader);
        }

        /// <summary>
        /// Must be called with the reader on the sysClr start element, because both attributes are
        /// read before any Read call moves it.
        /// </summary>
        void Parse(InternalXmlReader reader)
        {
            string endElementName = "sysClr";

            lastColor = reader.XmlReader.GetAttribute("lastClr");

            string valValue = reader.XmlReader.GetAttribute("val");

            // DrawingEnumUtil.ParseSystemColorValue converts the text to the enum here and is used
            // in the reverse direction in ToString. An absent or empty val keeps None.
            if (valValue != null && valValue.Length > 0)
            {
                val = DrawingEnumUtil.ParseSystemColorValue(valValue);
            }

            // Each pass inspects the current node. A start tag of a known transform in the
            // DrawingML namespace becomes one object added to the end of colorTransforms, then the
            // end check runs, then the reader advances one node. Unknown elements are stepped over
            // without being stored.
            while (true)
            {
                // Only start tags count, so the closing tag of a transform, seen on a later pass,
                // matches no branch. At most one branch runs per node because the tests form an
                // else-if chain.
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
                    // The blue, green and red channels each come in three forms, the plain element
                    // plus its Mod and Off variants, and every one of them is constructed from the
                    // reader.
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
                    // comp, gamma, gray, inv and invGamma are built with the parameterless
                    // constructor, so nothing is read from those elements here; they are still
                    // recorded in document order.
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
                    // hue, lum and sat follow the same plain, Mod and Off pattern as the color
                    // channels, each built from the reader.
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
                    // shade and tint close the chain; a tag not listed anywhere above falls
                    // through every branch.
                    Shade shade = new Shade(reader);
                    colorTransforms.Add(shade);
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Tint tint = new Tint(reader);
                    colorTransforms.Add(tint);
                }
                
                // The end test runs after the transform check on the same node. An empty
                // <a:sysClr/> satisfies it on the very first pass through IsEmptyElement, which
                // leaves the list empty.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Read is skipped on the breaking pass, so the reader is left on the sysClr end
                // tag, or on the empty start tag, for the caller to move on from.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each transform is cloned through CloneColorTransform into the new instance's list rather
        /// than shared, and the enum and string are copied directly.
        /// </summary>
        public SystemColor Clone()
        {
            SystemColor systemColor = new SystemColor();

            foreach (ColorTransform colorTransform in this.colorTransforms)
            {
                systemColor.colorTransforms.Add(colorTransform.CloneColorTransform());
            }

            systemColor.val = this.val;
            systemColor.lastColor = this.lastColor;

            return systemColor;
        }

        /// <summary>
        /// Lets code holding a ColorChoice reference duplicate the color without knowing it is a
        /// SystemColor.
        /// </summary>
        internal override ColorChoice CloneColorChoice()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "";

            // Attributes are written as val, then lastClr. lastClr is escaped through
            // Util.EncodeEscapeCharacters, while val comes from the enum conversion.
            if (val != SystemColorValue.None)
            {
                xml += " val=\"" + DrawingEnumUtil.ParseSystemColorValue(val) + "\"";
            }

            if(lastColor != null)
            {
                xml += " lastClr=\"" + Util.EncodeEscapeCharacters(lastColor) + "\"";
            }
            
            // Open and close tags are written even with no transforms, so an empty list yields
            // <a:sysClr ...></a:sysClr> rather than a self-closing tag. The a: prefix is fixed and
            // no namespace is declared, so the text only parses inside markup that binds a: to
            // DrawingML.
            string xmlFinal = "<a:sysClr" + xml + ">";

            // Each transform renders itself through its own ToString and is appended in the order
            // held in the list.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                xmlFinal += colorTransforms[i].ToString();
            }

            xmlFinal += "</a:sysClr>";

            return xmlFinal;
        }

        /// <summary>
        /// Setting None removes the val attribute from the ToString output.
        /// </summary>
        public SystemColorValue Value
        {
            get { return val; }
            set { val = value; }
        }

        /// <summary>
        /// LastColor is written back as stored, apart from escaping; nothing keeps it in step with
        /// Value.
        /// </summary>
        public string LastColor
        {
            get { return lastColor; }
            set { lastColor = value; }
        }

    }
}
