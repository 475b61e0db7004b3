/*
 * Holds the color list applied to text effects in a diagram color definition: a hue direction, an
 * application method and an ordered list of color choices, with the fields themselves kept in the
 * ColorList base. Parsing starts on the txEffectClrLst start tag and turns its two attributes into
 * enums through ColorEnumConverter. It then adds one color object for each recognised color child,
 * in document order. ToString writes the same element back, and Clone copies every color choice.
 */
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
    public class TextEffectColorList : ColorList
    {
        public TextEffectColorList()
        {
        }

        internal TextEffectColorList(XmlPartReader b)
        {
            Parse(b);
        }

        private void Parse(XmlPartReader b)
        {
            // Both attributes are read up front, while the reader is still on the start tag.
            string hueDirectionValue = b.Reader.GetAttribute("hueDir");
            string methodValue = b.Reader.GetAttribute("meth");

            // Missing or empty attributes are not parsed, so hueDirection and method keep the
            // values they already hold.
            if (hueDirectionValue != null && hueDirectionValue.Length > 0)
            {
                hueDirection = ColorEnumConverter.ParseHueDirection(hueDirectionValue);
            }

            if (methodValue != null && methodValue.Length > 0)
            {
                method = ColorEnumConverter.ParseMethod(methodValue);
            }

            do
            {
                // Each color element must be in the DrawingML main namespace, not the diagram
                // namespace used by the list element itself. Each of the six kinds maps to its own
                // color class, and read order is kept. For example, srgbClr followed by schemeClr
                // gives RgbHexColor at index 0 and SchemeColor at index 1.
                if (b.Reader.LocalName == "hslClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.HslColor color = new Independentsoft.Office.Drawing.HslColor(b);
                    colorChoices.Add(color);
                }
                else if (b.Reader.LocalName == "prstClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.PresetColor color = new Independentsoft.Office.Drawing.PresetColor(b);
                    colorChoices.Add(color);
                }
                else if (b.Reader.LocalName == "schemeClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.SchemeColor color = new Independentsoft.Office.Drawing.SchemeColor(b);
                    colorChoices.Add(color);
                }
                else if (b.Reader.LocalName == "scrgbClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.RgbColor color = new Independentsoft.Office.Drawing.RgbColor(b);
                    colorChoices.Add(color);
                }
                else if (b.Reader.LocalName == "srgbClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.RgbHexColor color = new Independentsoft.Office.Drawing.RgbHexColor(b);
                    colorChoices.Add(color);
                }
                else if (b.Reader.LocalName == "sysClr" && b.Reader.NamespaceURI == DrawingNamespaces.DrawingMain && b.Reader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.SystemColor color = new Independentsoft.Office.Drawing.SystemColor(b);
                    colorChoices.Add(color);
                }

                // Ends on the txEffectClrLst end tag, or on the first pass when the element is
                // self-closing.
                if (b.Reader.LocalName == "txEffectClrLst" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram && (b.Reader.NodeType == System.Xml.XmlNodeType.EndElement || b.Reader.IsEmptyElement))
                {
                    break;
                }

                b.Reader.Read();

            } while (true);
        }

        /// <summary>
        /// Because it is declared with new, a call made through a ColorList-typed reference does
        /// not reach this method.
        /// </summary>
        public new TextEffectColorList Clone()
        {
            TextEffectColorList colorList = new TextEffectColorList();

            // Each choice is copied through its own Clone, so the copy's list can change without
            // touching this one.
            foreach (Independentsoft.Office.Drawing.ColorChoice colorChoice in colorChoices)
            {
                colorList.colorChoices.Add(colorChoice.Clone());
            }

            colorList.hueDirection = hueDirection;
            colorList.method = method;

            return colorList;
        }

        public override string ToString()
        {
            string xml = "";

            string attributes = "";

            // Neither and None count as unset and are left out of the tag, so an explicit value
            // equal to either is dropped on write.
            if (hueDirection != HueDirection.Neither)
            {
                attributes = attributes + " hueDir=\"" + ColorEnumConverter.HueDirectionToString(hueDirection) + "\"";
            }

            if (method != ColorApplicationMethod.None)
            {
                attributes = attributes + " meth=\"" + ColorEnumConverter.MethodToString(method) + "\"";
            }

            xml = "<dgm:txEffectClrLst" + attributes + ">";

            // An empty list still produces an open and close tag pair with no children between
            // them.
            for (int i = 0; i < colorChoices.Count; i++)
            {
                xml += colorChoices[i].ToString();
            }

            xml += "</dgm:txEffectClrLst>";
            
            return xml;
        }
    }
}
