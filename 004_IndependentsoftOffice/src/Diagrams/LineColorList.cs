/*
 * Holds the line colour list of a diagram colour definition, reusing the hue direction, method and
 * colour-choice fields it inherits from ColorList. Parse reads hueDir and meth from the linClrLst
 * start tag, then collects each DrawingML colour element it meets until the list's end tag. Clone
 * and ToString copy and write those same three pieces of state.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class LineColorList : ColorList
    {
        public LineColorList() : base()
        { }

        internal LineColorList(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "linClrLst";

            // Missing or empty attributes keep the inherited defaults; only non-empty text is
            // passed to the DiagramsEnumUtil parsers.
            string hueDirectionValue = reader.XmlReader.GetAttribute("hueDir");
            string methodValue = reader.XmlReader.GetAttribute("meth");

            if (hueDirectionValue != null && hueDirectionValue.Length > 0)
            {
                hueDirection = DiagramsEnumUtil.ParseHueDirection(hueDirectionValue);
            }

            if (methodValue != null && methodValue.Length > 0)
            {
                method = DiagramsEnumUtil.ParseColorApplicationMethod(methodValue);
            }

            // Colour children are matched in the DrawingML main namespace, while the closing
            // linClrLst is matched in the diagram namespace. Six colour kinds are recognised and
            // anything else is stepped over. Each colour is added to colorChoices in source order.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.HslColor hslColor = new Independentsoft.Office.Drawing.HslColor(reader);
                    colorChoices.Add(hslColor);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.PresetColor presetColor = new Independentsoft.Office.Drawing.PresetColor(reader);
                    colorChoices.Add(presetColor);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.SchemeColor schemeColor = new Independentsoft.Office.Drawing.SchemeColor(reader);
                    colorChoices.Add(schemeColor);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.RgbColor rgbColor = new Independentsoft.Office.Drawing.RgbColor(reader);
                    colorChoices.Add(rgbColor);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.RgbHexColor rgbHexColor = new Independentsoft.Office.Drawing.RgbHexColor(reader);
                    colorChoices.Add(rgbHexColor);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Drawing.SystemColor systemColor = new Independentsoft.Office.Drawing.SystemColor(reader);
                    colorChoices.Add(systemColor);
                }

                // The IsEmptyElement test ends the loop on a self-closing <dgm:linClrLst/> before
                // any Read, giving a list with no colours.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each colour is copied through CloneColorChoice, so the new list shares no colour objects
        /// with this one.
        /// </summary>
        public LineColorList Clone()
        {
            LineColorList lineColorList = new LineColorList();

            foreach (Independentsoft.Office.Drawing.ColorChoice element in colorChoices)
            {
                lineColorList.colorChoices.Add(element.CloneColorChoice());
            }

            lineColorList.hueDirection = hueDirection;
            lineColorList.method = method;

            return lineColorList;
        }

        /// <summary>
        /// hueDir and meth are written only when they differ from None. The colours follow in list
        /// order, inside an explicit end tag.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (hueDirection != HueDirection.None)
            {
                attributes += " hueDir=\"" + DiagramsEnumUtil.ParseHueDirection(hueDirection) + "\"";
            }

            if (method != ColorApplicationMethod.None)
            {
                attributes += " meth=\"" + DiagramsEnumUtil.ParseColorApplicationMethod(method) + "\"";
            }

            string xml = "<dgm:linClrLst" + attributes + ">";

            for (int i = 0; i < colorChoices.Count; i++)
            {
                xml += colorChoices[i].ToString();
            }

            xml += "</dgm:linClrLst>";

            return xml;
        }
    }
}
