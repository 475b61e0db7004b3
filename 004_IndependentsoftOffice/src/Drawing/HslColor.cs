/*
 * Holds a DrawingML hslClr color: three integer attributes plus an ordered list of color
 * transforms, read from XML and written back to it. The internal constructor hands an
 * InternalXmlReader positioned on the hslClr start tag to Parse. Parse takes the hue, lum and sat
 * attributes, then walks the child nodes and builds one transform object per recognised element
 * until it reaches the element's own end. ToString writes the same shape back, and Clone and
 * CloneColorChoice give an independent copy. The three properties read and write the stored
 * integers directly, with -1 meaning the attribute is absent.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines a color using the Hue, Saturation, and Luminance (HSL).
    /// </summary>
    public class HslColor : ColorChoice
    {
        /// <summary>
        /// These three fields start at -1, which ToString treats as not set. Only values of 0 or
        /// more are written, so a document that omits an attribute round-trips without it.
        /// </summary>
        private int hueValue = -1;
        private int luminanceValue = -1;
        private int saturationValue = -1;


        /// <summary>
        /// Initializes a new instance of the HslColor class.
        /// </summary>       
        public HslColor()
        {

        }

        /// <summary>
        /// Used while loading a document. The reader must already be on the hslClr start element,
        /// because Parse reads attributes from the current node before moving anywhere. On return
        /// the reader rests on the closing tag, or on the empty element itself.
        /// </summary>
        internal HslColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name of the element whose end stops the loop below; the end check compares against
            // it together with the DrawingML namespace.
            string localName = "hslClr";
            // Attributes are read before the loop, because once the reader moves to a child node
            // GetAttribute would look at that child instead. A missing attribute gives null and an
            // empty one gives an empty string; both leave the field at -1.
            string hue = reader.XmlReader.GetAttribute("hue");
            string luminance = reader.XmlReader.GetAttribute("lum");
            string saturation = reader.XmlReader.GetAttribute("sat");

            if (hue != null && hue.Length > 0)
            {
                // Int32.Parse throws FormatException for text that is not an integer and
                // OverflowException for values outside the int range, so a malformed attribute
                // aborts the whole parse.
                hueValue = Int32.Parse(hue);
            }

            if (luminance != null && luminance.Length > 0)
            {
                luminanceValue = Int32.Parse(luminance);
            }

            if (saturation != null && saturation.Length > 0)
            {
                saturationValue = Int32.Parse(saturation);
            }

            // Each pass looks at the current node, handles it if it is a known transform, checks
            // whether the hslClr element has ended, and only then advances. On the first pass the
            // node is hslClr itself, so an empty hslClr element breaks at once without reading
            // further. Children with names not listed here, whitespace and text are stepped over
            // one Read at a time.
            while (true)
            {
                // A match needs both the local name and the DrawingML namespace, so an element
                // with the same local name from another namespace is skipped.
                if (reader.XmlReader.LocalName == "alpha" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    // On the closing tag of a transform element this is false, so each transform
                    // element creates exactly one object rather than one for its start and one for
                    // its end.
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Alpha receives the reader so it can take its own data from the current
                        // element. Each new object is appended, so the transforms keep the order
                        // they have in the document.
                        Alpha alpha = new Alpha(reader);
                        colorTransforms.Add(alpha);
                    }
                }
                else if (reader.XmlReader.LocalName == "alphaMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        AlphaModulation alphaModulation = new AlphaModulation(reader);
                        colorTransforms.Add(alphaModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "alphaOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        AlphaOffset alphaOffset = new AlphaOffset(reader);
                        colorTransforms.Add(alphaOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "blue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Blue blue = new Blue(reader);
                        colorTransforms.Add(blue);
                    }
                }
                else if (reader.XmlReader.LocalName == "blueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        BlueModulation blueModulation = new BlueModulation(reader);
                        colorTransforms.Add(blueModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "blueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        BlueOffset blueOffset = new BlueOffset(reader);
                        colorTransforms.Add(blueOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "comp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Complement is built without the reader, so nothing is read from the comp
                        // element and the reader stays on it. The Read at the bottom of the loop
                        // moves past it, and any children it had would be visited by this loop.
                        Complement complement = new Complement();
                        colorTransforms.Add(complement);
                    }
                }
                else if (reader.XmlReader.LocalName == "gamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // As with comp, the gamma, gray, inv and invGamma entries are created with
                        // no reader and carry no values.
                        Gamma gamma = new Gamma();
                        colorTransforms.Add(gamma);
                    }
                }
                else if (reader.XmlReader.LocalName == "gray" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Gray gray = new Gray();
                        colorTransforms.Add(gray);
                    }
                }
                else if (reader.XmlReader.LocalName == "green" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Green green = new Green(reader);
                        colorTransforms.Add(green);
                    }
                }
                else if (reader.XmlReader.LocalName == "greenMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        GreenModulation greenModulation = new GreenModulation(reader);
                        colorTransforms.Add(greenModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "greenOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        GreenOffset greenOffset = new GreenOffset(reader);
                        colorTransforms.Add(greenOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "hue" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Hue, like HueModulation and HueOffset, reads its val attribute and then
                        // moves the reader to the end of its own hue element, so this loop resumes
                        // from there. The local is named hue2 because hue already holds the
                        // attribute string in this method.
                        Hue hue2 = new Hue(reader);
                        colorTransforms.Add(hue2);
                    }
                }
                else if (reader.XmlReader.LocalName == "hueMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        HueModulation hueModulation = new HueModulation(reader);
                        colorTransforms.Add(hueModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "hueOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        HueOffset hueOffset = new HueOffset(reader);
                        colorTransforms.Add(hueOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "inv" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Inverse inverse = new Inverse();
                        colorTransforms.Add(inverse);
                    }
                }
                else if (reader.XmlReader.LocalName == "invGamma" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        InverseGamma inverseGamma = new InverseGamma();
                        colorTransforms.Add(inverseGamma);
                    }
                }
                else if (reader.XmlReader.LocalName == "lum" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The lum and sat child elements share names with the attributes read
                        // above, but they are separate transforms. They go into the transform list
                        // and never change luminanceValue or saturationValue.
                        Luminance luminanceColor = new Luminance(reader);
                        colorTransforms.Add(luminanceColor);
                    }
                }
                else if (reader.XmlReader.LocalName == "lumMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        LuminanceModulation luminanceModulation = new LuminanceModulation(reader);
                        colorTransforms.Add(luminanceModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "lumOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        LuminanceOffset luminanceOffset = new LuminanceOffset(reader);
                        colorTransforms.Add(luminanceOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "red" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Red red = new Red(reader);
                        colorTransforms.Add(red);
                    }
                }
                else if (reader.XmlReader.LocalName == "redMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        RedModulation redModulation = new RedModulation(reader);
                        colorTransforms.Add(redModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "redOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        RedOffset redOffset = new RedOffset(reader);
                        colorTransforms.Add(redOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "sat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Saturation saturation3 = new Saturation(reader);
                        colorTransforms.Add(saturation3);
                    }
                }
                else if (reader.XmlReader.LocalName == "satMod" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        SaturationModulation saturationModulation = new SaturationModulation(reader);
                        colorTransforms.Add(saturationModulation);
                    }
                }
                else if (reader.XmlReader.LocalName == "satOff" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        SaturationOffset saturationOffset = new SaturationOffset(reader);
                        colorTransforms.Add(saturationOffset);
                    }
                }
                else if (reader.XmlReader.LocalName == "shade" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Shade shade = new Shade(reader);
                        colorTransforms.Add(shade);
                    }
                }
                else if (reader.XmlReader.LocalName == "tint" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Tint tint = new Tint(reader);
                        colorTransforms.Add(tint);
                    }
                }

                // The loop ends only on this element's own end tag or, when the element has no
                // content, on the empty start tag. Nested transforms end on nodes with other
                // names, so they cannot stop it early.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advancing last means the node a transform constructor left the reader on, its
                // own end tag, is passed over here and not handled twice.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this HslColor object.
        /// </summary>
        /// <returns>Returns a copy of this object.</returns>

        public HslColor Clone()
        {
            // The new instance starts with an empty transform list and all three values at -1,
            // then receives copies of this instance's state.
            HslColor clone = new HslColor();

            foreach (ColorTransform colorTransform in colorTransforms)
            {
                // CloneColorTransform is overridden per type (Hue returns Hue.Clone, for example),
                // so each entry is a new object of the same type. Editing the clone's transforms
                // leaves this instance untouched.
                clone.colorTransforms.Add(colorTransform.CloneColorTransform());
            }

            // Plain int copies: -1 stays -1, so an attribute unset here stays unset in the copy.
            clone.hueValue = hueValue;
            clone.luminanceValue = luminanceValue;
            clone.saturationValue = saturationValue;

            return clone;
        }

        /// <summary>
        /// Lets code that holds only a ColorChoice, such as HyperlinkColor.Clone, deep-copy an
        /// HslColor without knowing its concrete type.
        /// </summary>
        internal override Drawing.ColorChoice CloneColorChoice()
        {
            return Clone();
        }


        /// <summary>
        /// Gets xml as string.
        /// </summary>
        /// <returns>A string.</returns>

        public override string ToString()
        {
            // Attributes are written in the order hue, sat, lum, each only when its value is
            // greater than -1. For example, hue 0, sat 100000 and lum 50000 with one Alpha
            // transform give <a:hslClr hue="0" sat="100000" lum="50000">, then the alpha XML, then
            // </a:hslClr>.
            string attributes = "";

            if (hueValue > -1)
            {
                attributes += " hue=\"" + hueValue.ToString() + "\"";
            }

            if (saturationValue > -1)
            {
                attributes += " sat=\"" + saturationValue.ToString() + "\"";
            }

            if (luminanceValue > -1)
            {
                attributes += " lum=\"" + luminanceValue.ToString() + "\"";
            }

            // The element always gets separate start and end tags, even with no transforms. The
            // values are integers, so they are concatenated without escaping.
            string xml = "<a:hslClr" + attributes + ">";

            // Transforms are emitted in list order, which is the order Parse found them or the
            // order callers added them.
            for (int i = 0; i < colorTransforms.Count; i++)
            {
                xml += colorTransforms[i].ToString();
            }

            xml += "</a:hslClr>";

            return xml;
        }


        /// <summary>
        /// Specifies the hue.
        /// </summary>

        public int HueValue
        {
            get
            {
                return hueValue;
            }
            // There is no range check. Any int is stored, and ToString then leaves out any
            // negative value, not only -1.
            set
            {
                hueValue = value;
            }
        }

        /// <summary>
        /// Specifies the luminance.
        /// </summary>

        public int LuminanceValue
        {
            get
            {
                return luminanceValue;
            }
            // Same rule as HueValue: setting -1 drops the lum attribute from the output.
            set
            {
                luminanceValue = value;
            }
        }

        /// <summary>
        /// Specifies the saturation.
        /// </summary>

        public int SaturationValue
        {
            get
            {
                return saturationValue;
            }
            // Setting any negative value here drops the sat attribute from the XML.
            set
            {
                saturationValue = value;
            }
        }

    }
}
