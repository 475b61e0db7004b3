/*
 * Reads a DrawingML sysClr element from an XmlReader and writes it back out as markup. The val
 * attribute is kept as a SystemColorValue, lastClr is kept as a raw string, and each recognised
 * child element becomes a color transform object in the inherited list, in document order.
 * ToString emits the attributes and then each transform's own markup in that same order, so
 * parsing and writing round-trip the child order. Clone deep-copies the transforms, and
 * CloneChoice exposes that copy to code that only holds the ColorChoice base type.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents System color
	/// </summary>
	public class SystemColor : ColorChoice
	{
        /// <summary>
        /// None stands for an absent or empty val attribute, and ToString leaves val out while the
        /// field holds None.
        /// </summary>
        private SystemColorValue colorValue = SystemColorValue.None;
        /// <summary>
        /// Null means the lastClr attribute is absent. An empty string is a different case: it is
        /// kept and written back as lastClr="".
        /// </summary>
        private string lastColor;

        /// <summary>
        /// Initializes a new instance of the SystemColor class
        ///</summary> 
        public SystemColor()
        {
        }

        /// <summary>
        /// The reader must be positioned on the sysClr start element. Parse reads through the
        /// element's children and stops on its end tag, or on the element itself when it is
        /// self-closing.
        /// </summary>
        internal SystemColor(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // An attribute that is missing or has zero length leaves colorValue at None, so val=""
            // is treated the same as no val at all.
            if (reader.GetAttribute("val")!= null && reader.GetAttribute("val").Length > 0)
            {
                colorValue = DrawingHelper.ParseSystemColorValue(reader.GetAttribute("val"));
            }

            // Unlike val, a present but empty lastClr is stored as "". This keeps an empty
            // attribute distinct from a missing one on output.
            if (reader.GetAttribute("lastClr") != null)
            {
                lastColor = reader.GetAttribute("lastClr");
            }

            // The reader variable is never reassigned inside the loop, so the loop ends only
            // through one of the two breaks below.
            while (reader != null)
            {
                // A transform is only recognised on a start element in the main drawing namespace.
                // Elements with other names or namespaces fall through and are skipped by the Read
                // at the bottom. Each match is appended, so the list keeps the document order.
                if (reader.LocalName == "alpha" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Alpha alpha = new Alpha(reader);
                    list.Add(alpha);
                }
                else if (reader.LocalName == "alphaMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    AlphaModulation alphaMod = new AlphaModulation(reader);
                    list.Add(alphaMod);
                }
                else if (reader.LocalName == "alphaOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    AlphaOffset alphaOff = new AlphaOffset(reader);
                    list.Add(alphaOff);
                }
                else if (reader.LocalName == "blue" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Blue blue = new Blue(reader);
                    list.Add(blue);
                }
                else if (reader.LocalName == "blueMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    BlueModulation blueMod = new BlueModulation(reader);
                    list.Add(blueMod);
                }
                else if (reader.LocalName == "blueOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    BlueOffset blueOff = new BlueOffset(reader);
                    list.Add(blueOff);
                }
                else if (reader.LocalName == "comp" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    // The comp, gamma, gray, inv and invGamma elements are added through
                    // parameterless constructors, so nothing is read from their attributes. The
                    // reader moves past them only through the Read at the bottom of the loop.
                    Complement comp = new Complement();
                    list.Add(comp);
                }
                else if (reader.LocalName == "gamma" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Gamma gamma = new Gamma();
                    list.Add(gamma);
                }
                else if (reader.LocalName == "gray" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Gray gray = new Gray();
                    list.Add(gray);
                }
                else if (reader.LocalName == "green" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Green green = new Green(reader);
                    list.Add(green);
                }
                else if (reader.LocalName == "greenMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    GreenModulation greenMod = new GreenModulation(reader);
                    list.Add(greenMod);
                }
                else if (reader.LocalName == "greenOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    GreenOffset greenOff = new GreenOffset(reader);
                    list.Add(greenOff);
                }
                else if (reader.LocalName == "hue" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Hue hue = new Hue(reader);
                    list.Add(hue);
                }
                else if (reader.LocalName == "hueMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    HueModulation hueMod = new HueModulation(reader);
                    list.Add(hueMod);
                }
                else if (reader.LocalName == "hueOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    HueOffset hueOff = new HueOffset(reader);
                    list.Add(hueOff);
                }
                else if (reader.LocalName == "inv" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Inverse inv = new Inverse();
                    list.Add(inv);
                }
                else if (reader.LocalName == "invGamma" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    InverseGamma invGamma = new InverseGamma();
                    list.Add(invGamma);
                }
                else if (reader.LocalName == "lum" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Luminance lum = new Luminance(reader);
                    list.Add(lum);
                }
                else if (reader.LocalName == "lumMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    LuminanceModulation lumMod = new LuminanceModulation(reader);
                    list.Add(lumMod);
                }
                else if (reader.LocalName == "lumOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    LuminanceOffset lumOff = new LuminanceOffset(reader);
                    list.Add(lumOff);
                }
                else if (reader.LocalName == "red" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Red red = new Red(reader);
                    list.Add(red);
                }
                else if (reader.LocalName == "redMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    RedModulation redMod = new RedModulation(reader);
                    list.Add(redMod);
                }
                else if (reader.LocalName == "redOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    RedOffset redOff = new RedOffset(reader);
                    list.Add(redOff);
                }
                else if (reader.LocalName == "sat" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Saturation sat = new Saturation(reader);
                    list.Add(sat);
                }
                else if (reader.LocalName == "satMod" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    SaturationModulation satMod = new SaturationModulation(reader);
                    list.Add(satMod);
                }
                else if (reader.LocalName == "satOff" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    SaturationOffset satOff = new SaturationOffset(reader);
                    list.Add(satOff);
                }
                else if (reader.LocalName == "shade" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Shade shade = new Shade(reader);
                    list.Add(shade);
                }
                else if (reader.LocalName == "tint" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsStartElement() == true)
                {
                    Tint tint = new Tint(reader);
                    list.Add(tint);
                }

                // This check runs after the dispatch, on whatever node the reader is on at that
                // point. On the first pass that node is sysClr itself. Tracing <a:sysClr
                // val="window"/>: no transform matches, IsEmptyElement is true, and the loop
                // breaks with an empty list.
                if (reader.LocalName == "sysClr" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == "sysClr" && reader.NamespaceURI == DrawingStrings.DrawingMainNamespace && reader.IsEmptyElement == true)
                {
                    break;
                }
                else
                {
                    // This advances exactly one node. Any reading a child constructor has already
                    // done moves the position that the next pass tests.
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a duplicate of this System color
        /// </summary>
        /// <returns>A duplicate of this System color</returns>
        public SystemColor Clone()
        {
            // The fresh instance starts with an empty transform list and None, so everything
            // copied below replaces only those defaults.
            SystemColor systemColor = new SystemColor();

            foreach (ColorTransform transform in list)
            {
                // Each transform is cloned individually rather than shared, so changing a
                // transform on the copy leaves the original's list untouched.
                systemColor.list.Add(transform.Clone());
            }

            systemColor.colorValue = this.colorValue;
            // Sharing the string reference is harmless because .NET strings are immutable.
            systemColor.lastColor = this.lastColor;

            return systemColor;
        }

        /// <summary>
        /// This lets code that holds only a ColorChoice duplicate the value and still get a
        /// SystemColor back.
        /// </summary>
        internal override ColorChoice CloneChoice()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents System color
        /// </summary>
        /// <returns>A string that represents System color</returns>
        public override string ToString()
        {
            // The attribute text is built first and wrapped in the opening tag afterwards. That
            // way the val and lastClr checks can each add their part, or add nothing.
            string xmlString = "";

            if (colorValue != SystemColorValue.None)
            {
                xmlString += " val=\"" + DrawingHelper.GetSystemColorValue(colorValue) + "\"";
            }

            if (lastColor != null)
            {
                // lastClr is passed through EncodeXml because it is arbitrary caller or file text.
                // The val text comes from the helper's mapping of an enum value instead.
                xmlString += " lastClr=\"" + StringHelper.EncodeXml(lastColor) + "\"";
            }

            // The output is always an open and close pair, never self-closing, even with no
            // transforms. For example, Value unset, LastColor "000000" and an empty list produce
            // <a:sysClr lastClr="000000"></a:sysClr>. The a prefix is fixed, so it depends on the
            // surrounding markup declaring that prefix.
            xmlString = "<a:sysClr" + xmlString + ">";

            for(int i=0; i<list.Count; i++)
            {
                // Each transform contributes its own markup, in list order. Reordering the list
                // therefore changes the written output.
                xmlString += list[i].ToString();
            }

            xmlString += "</a:sysClr>";

            return xmlString;
        }

        /// <summary>
        /// Represents the system color value
        /// </summary>
        public SystemColorValue Value
        {
            get
            {
                return colorValue;
            }
            set
            {
                // The setter does no validation. Assigning None removes val from the ToString
                // output.
                colorValue = value;
            }
        }

        /// <summary>
        /// Represents last color (all caps hex)
        /// </summary>
        public string LastColor
        {
            get
            {
                return lastColor;
            }
            set
            {
                // The value is stored as given, with no hex or case check. Null drops lastClr from
                // the output, while an empty string writes lastClr="".
                lastColor = value;
            }
        }
	}
}
