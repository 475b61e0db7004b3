/*
 * Reads and writes a DrawingML srgbClr color, which is a hexadecimal value string plus an ordered
 * list of color transform children. The internal constructor passes an InternalXmlReader
 * positioned on the srgbClr start element to Parse. Parse takes the val attribute, then walks the
 * following nodes, turns each recognised transform element into its ColorTransform object and
 * appends it to the colorTransforms list inherited from ColorChoice. ToString writes the same
 * structure back in list order, so a parsed color keeps its transforms in document order. Clone
 * and CloneColorChoice give deep copies, whether the caller holds the concrete type or the
 * ColorChoice base.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents a color with a red, green, blue encoding in hexadecimal notation.
    /// </summary>
    public class RgbHexColor : ColorChoice
    {
        /// <summary>
        /// Raw string from the val attribute. Null means the attribute was absent, and ToString
        /// then leaves it out. No format check is made here or in Value.
        /// </summary>
        private string val;

        /// <summary>
        /// Initializes a new instance of RgbHexColor class.
        /// </summary>
        public RgbHexColor()
        {
        }

        /// <summary>
        /// The reader must sit on the srgbClr start element, because Parse reads val from the
        /// current node before moving. On return the reader rests on the srgbClr end element, or on
        /// the start element itself when it was self-closing.
        /// </summary>
        internal RgbHexColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass tests the current node against every transform name, then tests for the end of
        /// srgbClr, then advances one node. The end test runs after dispatch, so when a child
        /// constructor stops on its own closing node, the Read at the bottom moves past it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string srgbClrElementName = "srgbClr";

            // This must come before any Read, since GetAttribute only sees attributes of the node
            // the reader is currently on.
            val = reader.XmlReader.GetAttribute("val");

            // Elements that match no branch are not rejected; the Read at the bottom passes over
            // them one node at a time.
            while (true)
            {
                // Every branch requires the DrawingML main namespace URI and a start element.
                // Matching therefore does not depend on the prefix the document uses, and closing
                // tags with the same local name fall through.
                if (reader.XmlReader.LocalName == "alpha" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Constructors that take the reader consume the child up to its own end.
                    // Saturation's Parse, for example, stops on the closing sat node, or on the
                    // element itself when it is empty.
                    Alpha colorTransform = new Alpha(reader);
                    // Transforms are appended in the order they appear, and ToString replays that
                    // order.
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    AlphaModulation colorTransform = new AlphaModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "alphaOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    AlphaOffset colorTransform = new AlphaOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "blue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Blue colorTransform = new Blue(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "blueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    BlueModulation colorTransform = new BlueModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "blueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    BlueOffset colorTransform = new BlueOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "comp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Complement, and the Gamma, Gray, Inverse and InverseGamma cases below, are
                    // built without the reader. No attributes are read for them, and the Read at
                    // the bottom of the loop steps past the element.
                    Complement colorTransform = new Complement();
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "gamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Gamma colorTransform = new Gamma();
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "gray" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Gray colorTransform = new Gray();
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "green" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Green colorTransform = new Green(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "greenMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    GreenModulation colorTransform = new GreenModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "greenOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    GreenOffset colorTransform = new GreenOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "hue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Hue colorTransform = new Hue(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "hueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    HueModulation colorTransform = new HueModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "hueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    HueOffset colorTransform = new HueOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "inv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Inverse colorTransform = new Inverse();
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "invGamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    InverseGamma colorTransform = new InverseGamma();
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Luminance colorTransform = new Luminance(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "lumMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    LuminanceModulation colorTransform = new LuminanceModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "lumOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    LuminanceOffset colorTransform = new LuminanceOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "red" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Red colorTransform = new Red(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "redMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RedModulation colorTransform = new RedModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "redOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RedOffset colorTransform = new RedOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "sat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Saturation colorTransform = new Saturation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "satMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SaturationModulation colorTransform = new SaturationModulation(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "satOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SaturationOffset colorTransform = new SaturationOffset(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Shade colorTransform = new Shade(reader);
                    colorTransforms.Add(colorTransform);
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Tint colorTransform = new Tint(reader);
                    colorTransforms.Add(colorTransform);
                }

                // The loop exits on the srgbClr end tag, or on a self-closing srgbClr during the
                // first pass. For <a:srgbClr val="00FF00"/>, the first iteration matches no
                // transform, IsEmptyElement is true, and the loop ends with no transforms added
                // and no Read performed.
                if (reader.XmlReader.LocalName == srgbClrElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // This line is reached only when the current node is not the srgbClr end, so the
                // reader never moves beyond the closing tag.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new RgbHexColor object that is a copy of the current instance.
        /// </summary>
        public RgbHexColor Clone()
        {
            // The copy is built through the public constructor, and its inherited list and value
            // are then filled directly.
            RgbHexColor rgbHexColor = new RgbHexColor();

            foreach (ColorTransform colorTransformTemp in colorTransforms)
            {
                // Each transform is copied through its own CloneColorTransform override, so
                // editing a transform on the copy leaves the original untouched. List order is
                // preserved.
                rgbHexColor.colorTransforms.Add(colorTransformTemp.CloneColorTransform());
            }

            // Strings are immutable, so sharing the reference is enough for a full copy.
            rgbHexColor.val = val;

            return rgbHexColor;
        }

        /// <summary>
        /// Code that holds only a ColorChoice can get a copy of the right concrete type without
        /// knowing what that type is.
        /// </summary>
        internal override ColorChoice CloneColorChoice()
        {
            return Clone();
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";
            // A null val leaves the attribute out entirely, and the output then begins with
            // <a:srgbClr>.
            if (val != null)
            {
                attributes += " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            // The element is always written with separate open and close tags, even when there are
            // no transforms. For example, a null val with one SaturationModulation whose value is
            // 75000 gives <a:srgbClr><a:satMod val="75000"/></a:srgbClr>.
            string xml = "<a:srgbClr" + attributes + ">";

            // Transforms are emitted in list order, which matches the order Parse added them.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                // Each transform writes its own element. The Saturation family, for example,
                // writes a bare element without val while its value still holds int.MinValue.
                xml += colorTransforms[i].ToString();
            }

            // The prefix "a" is fixed in both tags, so the enclosing markup has to bind it to the
            // DrawingML main namespace.
            xml += "</a:srgbClr>";

            return xml;
        }

        /// <summary>
        /// Specifies a standard RGB color which uses the Hexadecimal RGB encoding.
        /// </summary>
        public string Value
        {
            get { return val; }
            // Any string is accepted here, including null, which makes ToString drop the val
            // attribute.
            set { val = value; }
        }
    }
}
