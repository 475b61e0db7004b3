/*
 * Reads and writes the dgm:effectClrLst element of a diagram color definition. It takes the hueDir
 * and meth attributes into the inherited hueDirection and method fields. Each DrawingML color
 * child becomes a ColorChoice in the inherited colorChoices list, in document order. ToString
 * writes the attributes that are set, followed by the colors in list order. Clone copies both
 * values and clones each color.
 */
using System.Xml;
using System.Xml.Serialization;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
    public class EffectColorList : ColorList
    {
        public EffectColorList()
        {

        }

        /// <summary>
        /// Precondition: the reader is on the effectClrLst start element, because the attributes
        /// are taken from the current node.
        /// </summary>
        internal EffectColorList(InternalXmlReader reader)
        {
            Parse(reader);
        }        

        private void Parse(InternalXmlReader reader)
        {
            string localName = "effectClrLst";

            // Both attributes are read before the loop moves the reader. If either is absent or
            // empty, the inherited field keeps its earlier value.
            string hueDir = reader.XmlReader.GetAttribute("hueDir");
            string meth = reader.XmlReader.GetAttribute("meth");

            if (hueDir != null && hueDir.Length > 0)
            {
                hueDirection = DiagramsEnumUtil.ParseHueDirection(hueDir);
            }

            if (meth != null && meth.Length > 0)
            {
                method = DiagramsEnumUtil.ParseColorApplicationMethod(meth);
            }

            // Six color element names in the DrawingML main namespace are recognised. Each one is
            // parsed by its own type and appended to the shared base list, so the order of the
            // list matches the document. Other nodes are passed over.
            do
            {
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    HslColor hslColor = new HslColor(reader);
                    base.colorChoices.Add(hslColor);
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    PresetColor presetColor = new PresetColor(reader);
                    base.colorChoices.Add(presetColor);
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SchemeColor schemeColor = new SchemeColor(reader);
                    base.colorChoices.Add(schemeColor);
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RgbColor rgbColor = new RgbColor(reader);
                    base.colorChoices.Add(rgbColor);
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    RgbHexColor rgbHexColor = new RgbHexColor(reader);
                    base.colorChoices.Add(rgbHexColor);
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    SystemColor systemColor = new SystemColor(reader);
                    base.colorChoices.Add(systemColor);
                }

                // The loop stops on the effectClrLst end tag or on a self-closing effectClrLst.
                // The self-closing form yields an empty color list.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            } while (true);
        }       

        /// <summary>
        /// Each color is copied with CloneColorChoice, and list order is kept, so ToString on the
        /// copy produces the same sequence of colors.
        /// </summary>
        public EffectColorList Clone()
        {
            EffectColorList copy    = new EffectColorList();

            foreach(ColorChoice colorChoice in colorChoices)
            {
                copy.colorChoices.Add(colorChoice.CloneColorChoice());
            }
            
            copy.hueDirection   = this.hueDirection;
            copy.method         = this.method;

            return copy;       
        }
        
        /// <summary>
        /// Each attribute is written only when its value is not None. The element always has open
        /// and close tags, even when the list is empty.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (hueDirection != Diagrams.HueDirection.None)
			{
				attributes = attributes + " hueDir=\"" + DiagramsEnumUtil.ParseHueDirection(hueDirection) + "\"";
			}

            if (method != ColorApplicationMethod.None)
			{
				attributes = attributes + " meth=\"" + DiagramsEnumUtil.ParseColorApplicationMethod(method) + "\"";
			}
			
			string xml = "<dgm:effectClrLst" + attributes + ">";
			
			for(int i = 0; i < colorChoices.Count; i++)
			{
					xml = xml + colorChoices[i].ToString();
			}
			
			xml += "</dgm:effectClrLst>";
			
			return xml;
        }
    }
}
