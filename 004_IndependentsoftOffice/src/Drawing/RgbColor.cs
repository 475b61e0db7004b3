/*
 * Represents a color given by r, g and b integer components plus an ordered list of color
 * transforms, read from and written as an a:scrgbClr element. Parse takes the three components
 * from the start tag, then walks the children; for each known transform element it builds the
 * matching ColorTransform subclass and appends it to the colorTransforms list from the ColorChoice
 * base. Clone copies the components and asks each transform for a copy through
 * CloneColorTransform. ToString writes the components, then each transform's own markup inside the
 * element, keeping the list order set during Parse.
 */
namespace Independentsoft.Office.Drawing
{
    public class RgbColor : ColorChoice
    {
        public int BlueValue
        {
            get { return blueValue; }
            set { blueValue = value; }
        }

        public int GreenValue
        {
            get { return greenValue; }
            set { greenValue = value; }
        }

        public int RedValue
        {
            get { return redValue; }
            set { redValue = value; }
        }

        /// <summary>
        /// -1 marks a component as unset, and ToString omits it; any value below 0 is treated the
        /// same way.
        /// </summary>
        private int blueValue = -1;
        private int greenValue = -1;
        private int redValue = -1;

        public RgbColor()
        {

        }

        /// <summary>
        /// The reader must be on the scrgbClr start tag, because the components are read from the
        /// current node before any Read.
        /// </summary>
        internal RgbColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementName = "scrgbClr";
            string b = reader.XmlReader.GetAttribute("b");
            string g = reader.XmlReader.GetAttribute("g");
            string r = reader.XmlReader.GetAttribute("r");

            // Absent or empty components stay at -1; int.Parse throws on text that is not an int,
            // which ends the parse.
            if (b != null && b.Length > 0)
            {
                blueValue = int.Parse(b);
            }

            if (g != null && g.Length > 0)
            {
                greenValue = int.Parse(g);
            }

            if (r != null && r.Length > 0)
            {
                redValue = int.Parse(r);
            }

            // Each pass looks at the current node once. If it is the start tag of a known
            // transform, that transform's constructor reads it, and then the end test and the Read
            // below run on whatever node the reader was left on.
            while (true)
            {
                // The else-if chain matches at most one element per pass, and only in the drawing
                // namespace; unknown children, including ones from other namespaces, are passed
                // over by the Read at the bottom.
                if (reader.XmlReader.LocalName == "alpha" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Alpha alpha = new Alpha(reader);
                    colorTransforms.Add(alpha);
                }
                else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    AlphaModulation alphaModulation = new AlphaModulation(reader);
                    colorTransforms.Add(alphaModulation);
                }
                else if (reader.XmlReader.LocalName == "alphaOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    AlphaOffset alphaOffset = new AlphaOffset(reader);
                    colorTransforms.Add(alphaOffset);
                }
                else if (reader.XmlReader.LocalName == "blue" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Blue blue = new Blue(reader);
                    colorTransforms.Add(blue);
                }
                else if (reader.XmlReader.LocalName == "blueMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    BlueModulation blueModulation = new BlueModulation(reader);
                    colorTransforms.Add(blueModulation);
                }
                else if (reader.XmlReader.LocalName == "blueOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    BlueOffset blueOffset = new BlueOffset(reader);
                    colorTransforms.Add(blueOffset);
                }
                else if (reader.XmlReader.LocalName == "comp" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    // comp, gamma, gray, inv and invGamma are added through their parameterless
                    // constructors, so nothing is read from those tags, and the outer Read then
                    // moves on from them.
                    Complement complement = new Complement();
                    colorTransforms.Add(complement);
                }
                else if (reader.XmlReader.LocalName == "gamma" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Gamma gamma = new Gamma();
                    colorTransforms.Add(gamma);
                }
                else if (reader.XmlReader.LocalName == "gray" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Gray gray = new Gray();
                    colorTransforms.Add(gray);
                }
                else if (reader.XmlReader.LocalName == "green" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Green green = new Green(reader);
                    colorTransforms.Add(green);
                }
                else if (reader.XmlReader.LocalName == "greenMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    GreenModulation greenModulation = new GreenModulation(reader);
                    colorTransforms.Add(greenModulation);
                }
                else if (reader.XmlReader.LocalName == "greenOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    GreenOffset greenOffset = new GreenOffset(reader);
                    colorTransforms.Add(greenOffset);
                }
                else if (reader.XmlReader.LocalName == "hue" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Hue hue = new Hue(reader);
                    colorTransforms.Add(hue);
                }
                else if (reader.XmlReader.LocalName == "hueMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    HueModulation hueModulation = new HueModulation(reader);
                    colorTransforms.Add(hueModulation);
                }
                else if (reader.XmlReader.LocalName == "hueOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    HueOffset hueOffset = new HueOffset(reader);
                    colorTransforms.Add(hueOffset);
                }
                else if (reader.XmlReader.LocalName == "inv" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Inverse inverse = new Inverse();
                    colorTransforms.Add(inverse);
                }
                else if (reader.XmlReader.LocalName == "invGamma" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    InverseGamma inverseGamma = new InverseGamma();
                    colorTransforms.Add(inverseGamma);
                }
                else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Luminance luminance = new Luminance(reader);
                    colorTransforms.Add(luminance);
                }
                else if (reader.XmlReader.LocalName == "lumMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    LuminanceModulation luminanceModulation = new LuminanceModulation(reader);
                    colorTransforms.Add(luminanceModulation);
                }
                else if (reader.XmlReader.LocalName == "lumOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    LuminanceOffset luminanceOffset = new LuminanceOffset(reader);
                    colorTransforms.Add(luminanceOffset);
                }
                else if (reader.XmlReader.LocalName == "red" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    // Red, RedModulation and RedOffset each read their val attribute and return
                    // with the reader on their own end tag or empty tag.
                    Red red = new Red(reader);
                    colorTransforms.Add(red);
                }
                else if (reader.XmlReader.LocalName == "redMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    RedModulation redModulation = new RedModulation(reader);
                    colorTransforms.Add(redModulation);
                }
                else if (reader.XmlReader.LocalName == "redOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    RedOffset redOffset = new RedOffset(reader);
                    colorTransforms.Add(redOffset);
                }
                else if (reader.XmlReader.LocalName == "sat" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Saturation saturation = new Saturation(reader);
                    colorTransforms.Add(saturation);
                }
                else if (reader.XmlReader.LocalName == "satMod" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    SaturationModulation saturationModulation = new SaturationModulation(reader);
                    colorTransforms.Add(saturationModulation);
                }
                else if (reader.XmlReader.LocalName == "satOff" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    SaturationOffset saturationOffset = new SaturationOffset(reader);
                    colorTransforms.Add(saturationOffset);
                }
                else if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Shade shade = new Shade(reader);
                    colorTransforms.Add(shade);
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    Tint tint = new Tint(reader);
                    colorTransforms.Add(tint);
                }

                // Transform end tags do not match here because their names differ, so the loop
                // ends on the scrgbClr end tag, or at once if the start tag was empty.
                if (reader.XmlReader.LocalName == startElementName && reader.XmlReader.NamespaceURI == Namespace.Drawing && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node; without it the loop would test the same node forever.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a new RgbColor whose transform list holds what each transform's
        /// CloneColorTransform returns, rather than the original objects.
        /// </summary>
        public RgbColor Clone()
        {
            RgbColor rgbColor = new RgbColor();

            // CloneColorTransform is overridden per subclass, so each entry is copied as its own
            // type and the list order is kept.
            foreach (ColorTransform item in this.colorTransforms)
            {
                rgbColor.colorTransforms.Add(item.CloneColorTransform());
            }

            rgbColor.blueValue = blueValue;
            rgbColor.greenValue = greenValue;
            rgbColor.redValue = redValue;

            return rgbColor;
        }

        /// <summary>
        /// Gives ColorChoice callers a copy without needing to know the concrete color type.
        /// </summary>
        internal override ColorChoice CloneColorChoice()
        {
            return this.Clone();
        }

        /// <summary>
        /// Writes the components in r, g, b order whatever their order in the source, then each
        /// transform in list order.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            string attributes = "";

            if (redValue > -1)
            {
                attributes += " r=\"" + redValue.ToString() + "\"";
            }

            if (greenValue > -1)
            {
                attributes += " g=\"" + greenValue.ToString() + "\"";
            }

            if (blueValue > -1)
            {
                attributes += " b=\"" + blueValue.ToString() + "\"";
            }

            // Example: r of 100, g of 0 and b unset, with no transforms, give <a:scrgbClr r="100"
            // g="0"></a:scrgbClr>; the end tag is always written out.
            xml = "<a:scrgbClr" + attributes + ">";

            // Each transform supplies its own markup through ToString; a Red with val 5 adds
            // <a:red val="5"/>.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                xml += colorTransforms[i].ToString();
            }

            xml += "</a:scrgbClr>";

            return xml;
        }
    }
}
