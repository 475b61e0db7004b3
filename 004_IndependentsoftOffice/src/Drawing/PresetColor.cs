/*
 * Represents a DrawingML preset color, the a:prstClr element. It holds a named color value plus an
 * ordered list of color transforms kept in the colorTransforms list inherited from ColorChoice.
 * Parse reads the val attribute, then walks the child elements and appends one transform object
 * for each child it recognises, in document order. ToString writes val when it is set and then
 * every transform in list order, so a parsed element keeps its transform sequence. Clone copies
 * the value and each transform through CloneColorTransform. CloneColorChoice gives that copy to
 * callers that only hold a ColorChoice, such as PresetShadow.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class PresetColor : ColorChoice
    {
        /// <summary>
        /// None means no value was given. It is kept when val is missing or empty, and it makes
        /// ToString leave the attribute out.
        /// </summary>
        private PresetColorValue val = PresetColorValue.None;

        #region Constructors

        public PresetColor()
        {
        }

        /// <summary>
        /// Expects the reader on the prstClr start element, so val can be read from it before the
        /// loop moves on.
        /// </summary>
        internal PresetColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        #region Methods

        private void Parse(InternalXmlReader reader)
        {
            string name = "prstClr";
            string valString = reader.XmlReader.GetAttribute("val");

            // The Length check means an empty val attribute is treated the same as a missing one.
            if (valString != null && valString.Length > 0)
            {
                val = DrawingEnumUtil.ParsePresetColorValue(valString);
            }

            // Each pass checks the current node against the known transform names, appends a
            // match, and then tests for the prstClr end before reading on. Nodes that match no
            // name, such as text or unknown elements, are skipped by Read.
            while (true)
            {
                // Transforms are appended, never replaced. Two alpha elements give two entries in
                // the list, in the order they appeared.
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
                    // comp, gamma, gray, inv and invGamma are created without the reader, so any
                    // attributes on those elements are not read. Only their presence and position
                    // in the list carry over.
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

                // Only prstClr in the main namespace stops the loop, either as an end tag or as an
                // empty element. An empty a:prstClr element therefore ends on the first pass with
                // no transforms.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Transform copies are appended in the same order as the original, so the copy serialises
        /// its transforms in the same sequence.
        /// </summary>
        public PresetColor Clone()
        {
            PresetColor presetColor = new PresetColor();

            foreach (ColorTransform colorTransform in this.colorTransforms)
            {
                presetColor.colorTransforms.Add(colorTransform.CloneColorTransform());
            }

            presetColor.val = val;

            return presetColor;
        }

        /// <summary>
        /// Lets code that holds only the ColorChoice base type copy this color while keeping its
        /// concrete type.
        /// </summary>
        internal override ColorChoice CloneColorChoice()
        {
            return Clone();
        }

        /// <summary>
        /// With val at None and no transforms the result is just
        /// &lt;a:prstClr&gt;&lt;/a:prstClr&gt;. Otherwise the val attribute and then each transform
        /// string sit between the tags.
        /// </summary>
        public override string ToString()
        {
            string valString = "";

            if (val != PresetColorValue.None)
            {
                valString = valString + " val=\"" + DrawingEnumUtil.ParsePresetColorValue(val) + "\"";
            }

            string xml = "<a:prstClr" + valString + ">";

            // Transforms are written by index in list order. That is the parse order unless a
            // caller has changed the list.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                xml = xml + colorTransforms[i].ToString();
            }

            xml = xml + "</a:prstClr>";

            return xml;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setting None removes the val attribute from the output. Any other value is written
        /// through DrawingEnumUtil.
        /// </summary>
        public PresetColorValue Value
        {
            get { return val; }
            set { val = value; }
        }

        #endregion
    }
}
