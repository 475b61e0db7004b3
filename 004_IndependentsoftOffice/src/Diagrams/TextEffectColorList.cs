/*
 * Parses, copies and writes a txEffectClrLst element, reusing the hue direction, color method and
 * color-choice list it inherits from ColorList. Parsing first turns the hueDir and meth attributes
 * into enum values through DiagramsEnumUtil, then collects each of six DrawingML color kinds in
 * document order. ToString writes the attributes that are not None, followed by each color's own
 * XML, and Clone gives an independent copy with the same colors in the same order.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class TextEffectColorList : ColorList
    {
        public TextEffectColorList()
        {

        }

        internal TextEffectColorList(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endTag = "txEffectClrLst";

            // Attributes are read while the reader is still on the start tag, before the loop
            // moves it on.
            string hueDir = reader.XmlReader.GetAttribute("hueDir");
            string meth = reader.XmlReader.GetAttribute("meth");

            // A missing or empty attribute skips the conversion and leaves the field as ColorList
            // set it.
            if (hueDir != null && hueDir.Length > 0)
            {
                hueDirection = DiagramsEnumUtil.ParseHueDirection(hueDir);
            }

            if (meth != null && meth.Length > 0)
            {
                method = DiagramsEnumUtil.ParseColorApplicationMethod(meth);
            }

            // Color kinds may be mixed freely; each recognized element becomes a new entry
            // appended to colorChoices. For hslClr followed by srgbClr, the list holds an HslColor
            // at index 0 and an RgbHexColor at index 1. Other nodes are skipped.
            while (true)
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.HslColor hslColor = new Drawing.HslColor(reader);
                    colorChoices.Add(hslColor);                    
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.PresetColor presetColor = new Drawing.PresetColor(reader);
                    colorChoices.Add(presetColor);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.SchemeColor schemeColor = new Drawing.SchemeColor(reader);
                    colorChoices.Add(schemeColor);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.RgbColor rgbColor = new Drawing.RgbColor(reader);
                    colorChoices.Add(rgbColor);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.RgbHexColor rgbHexColor = new Drawing.RgbHexColor(reader);
                    colorChoices.Add(rgbHexColor);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    Drawing.SystemColor systemColor = new Drawing.SystemColor(reader);
                    colorChoices.Add(systemColor);
                }

                // The end tag must be in the diagram namespace, while the colors are matched in
                // the main namespace. The empty-element test ends a self-closing list on the first
                // pass.
                if (reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextEffectColorList Clone()
        {
            TextEffectColorList textEffectColorList = new TextEffectColorList();

            // CloneColorChoice copies each entry through the shared ColorChoice base, so the copy
            // keeps each color's concrete kind and position.
            foreach (Drawing.ColorChoice item in colorChoices)
            {
                textEffectColorList.colorChoices.Add(item.CloneColorChoice());
            }

            textEffectColorList.hueDirection = hueDirection;
            textEffectColorList.method = method;

            return textEffectColorList;
        }

        public override string ToString()
        {
            string attributes = "";

            // None means there is no value to write. With both fields None and no colors, the
            // result is <dgm:txEffectClrLst></dgm:txEffectClrLst>.
            if (hueDirection != HueDirection.None)
            {
                attributes = attributes + " hueDir=\"" + DiagramsEnumUtil.ParseHueDirection(hueDirection) + "\"";
            }

            if (method != ColorApplicationMethod.None)
            {
                attributes = attributes + " meth=\"" + DiagramsEnumUtil.ParseColorApplicationMethod(method) + "\"";
            }

            string xml = "<dgm:txEffectClrLst" + attributes + ">";

            for (int i = 0; i < colorChoices.Count; i++)
            {
                xml += colorChoices[i].ToString();
            }            

            xml += "</dgm:txEffectClrLst>";

            return xml;
        }
    }
}
