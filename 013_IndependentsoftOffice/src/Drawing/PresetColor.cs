/*
 * Represents a DrawingML preset color: a named color value plus an ordered list of color
 * transforms, read from an a:presetClr element and written back as XML text. The reading
 * constructor passes the OfficeReader to Load, which takes the val attribute and then walks
 * forward through the element's children. Each recognized transform element becomes a
 * ColorTransform object appended to the inherited transforms list. ToString writes the value and
 * then the transforms in list order, so the order read is the order written. Clone and CloneColor
 * produce independent copies, cloning each transform instead of sharing it.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{     
    public class PresetColor : ColorChoice
    {
        /// <summary>
        /// None means no val attribute. It stays None when the attribute is missing or empty, and
        /// ToString then omits the attribute.
        /// </summary>
        private PresetColorValue val = PresetColorValue.None;

        /// <summary>
        /// Creates an empty preset color: value None and no transforms, which ToString writes as a
        /// bare open and close tag pair.
        /// </summary>
        public PresetColor()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the presetClr start element, because Load reads
        /// the val attribute from the current node before moving forward.
        /// </summary>
        internal PresetColor(OfficeReader reader)
        {
            Load(reader);  
        }
  
        /// <summary>
        /// Parses the current presetClr element in place and leaves the reader on its end tag, or
        /// on the element itself when it is self-closing, so the caller can go on from there.
        /// </summary>
        private void Load(OfficeReader reader)
        {
            // Element matches below compare both the local name and this namespace, so elements
            // with the same name in another namespace are skipped.
            string ns = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // GetAttribute returns null when the attribute is absent. Both the null and empty
            // cases leave val at its None default.
            string val = reader.XmlReader.GetAttribute(Attribute.Val);

            if(val != null)
            {
                if(val.Length > 0)
                {
                    this.val = ColorConverter.ParsePresetColor(val);
                }
            }

            // Each pass tests the current node against the transform element names and then tests
            // for the end of presetClr. On the first pass the node is presetClr itself, so no
            // transform matches. Unknown children fall through and are stepped over by Read.
            while (true)
            {
                // IsStartElement is part of each match so that a transform's end tag is not taken
                // as a second occurrence of that transform.
                if (reader.XmlReader.LocalName == Drawing.Element.Alpha && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Alpha value = new Alpha(reader);
                    // Transforms are appended in document order. This matters because ToString
                    // writes them back in the same sequence.
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.AlphaModulationEffect && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    AlphaModulation value = new AlphaModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.AlphaOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    AlphaOffset value = new AlphaOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Blue && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Blue value = new Blue(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.BlueModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    BlueModulation value = new BlueModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.BlueOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    BlueOffset value = new BlueOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.Complement && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Complement value = new Complement();
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.Gamma && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Gamma value = new Gamma();
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.Gray && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Gray value = new Gray();
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Green && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Green value = new Green(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.GreenModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    GreenModulation value = new GreenModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.GreenOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    GreenOffset value = new GreenOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Hue && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Hue value = new Hue(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.HueModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    HueModulation value = new HueModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.HueOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    HueOffset value = new HueOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.Inverse && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Inverse value = new Inverse();
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.InverseGamma && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    InverseGamma value = new InverseGamma();
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Luminance && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Luminance value = new Luminance(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.LuminanceModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    LuminanceModulation value = new LuminanceModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.LuminanceOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    LuminanceOffset value = new LuminanceOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Red && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Red value = new Red(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.RedModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    RedModulation value = new RedModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.RedOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    RedOffset value = new RedOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Saturation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Saturation value = new Saturation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.SaturationModulation && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    SaturationModulation value = new SaturationModulation(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.SaturationOffset && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    SaturationOffset value = new SaturationOffset(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Element.Shade && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Shade value = new Shade(reader);
                    transforms.Add(value);
                }
                else if (reader.XmlReader.LocalName == Drawing.Element.Tint && reader.XmlReader.NamespaceURI == ns && reader.XmlReader.IsStartElement())
                {
                    Tint value = new Tint(reader);
                    transforms.Add(value);
                }

                // This ends the loop either on the closing presetClr tag or on a self-closing
                // presetClr, which has no end tag. In the self-closing case the first pass ends
                // the loop and no child is read.
                if (reader.XmlReader.LocalName == Element.PresetColor && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // This advances one node at a time. The end test above must run before this read,
                // or a self-closing presetClr would be passed and the loop would go on into the
                // following siblings.
                reader.XmlReader.Read();
            }                

        }

        /// <summary>
        /// Lets code that holds only a ColorChoice get a typed PresetColor copy without knowing the
        /// concrete type.
        /// </summary>
        internal override ColorChoice CloneColor()
        {
            return Clone();
        }

        /// <summary>
        /// Makes a deep copy. Each transform is cloned, so changing a transform in the copy leaves
        /// the original unchanged, and the enum value is copied directly.
        /// </summary>
        public PresetColor Clone()
        {
            PresetColor clone = new PresetColor();

            foreach (ColorTransform transform in transforms)
            {
                clone.transforms.Add(transform.Clone());
            }

            clone.val = this.val;

            return clone;
        }

        /// <summary>
        /// Builds the XML by string concatenation with the fixed a: prefix. It always writes both
        /// an open and a close tag, even when there are no transforms.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            str += "<a:presetClr";

            // A value of None leaves the attribute out. For example, a new PresetColor() with no
            // transforms produces <a:presetClr></a:presetClr>.
            if (val != PresetColorValue.None)
            {
                str += " val=\"" + ColorConverter.ToString(val) + "\"";
            }

            str += ">";

            // Each transform writes its own XML, and the results are appended in list order inside
            // the presetClr element.
            for (int i = 0; i < transforms.Count; i++)
            {
                str += transforms[i].ToString();
            }

            str += "</a:presetClr>";

            return str;
        }

        /// <summary>
        /// Setting None here removes the val attribute from later ToString output.
        /// </summary>
        public PresetColorValue Value
        {
            get { return val; }
            set { this.val = value; }
        }
    }
}
