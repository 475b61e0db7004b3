/*
 * Reads a diagram fill color list from XML and writes it back out as a dgm:fillClrLst element.
 * Parsing reads the hueDir and meth attributes from the current element. It then walks child
 * nodes, turning each recognised DrawingML color element into a color object appended to the
 * inherited colors list, and stops at the list's end tag. Clone makes a copy with its own color
 * objects, and ToString rebuilds the markup from the same state.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class FillColorList : ColorList
	{
        public FillColorList()
        { 
            
        }

        /// <summary>
        /// Used while reading a document; the reader must already be positioned on the fillClrLst
        /// start tag when this is called.
        /// </summary>
        internal FillColorList(IXmlReader reader)
        {
            Parse(reader);
        }  
        
        private void Parse(IXmlReader reader)
        {
            // GetAttribute works on the current node, so the attributes must be read before the
            // loop moves the reader onto child elements.
            string hueDirAttribute = reader.XmlReader.GetAttribute("hueDir");
            string methAttribute = reader.XmlReader.GetAttribute("meth");

            // A missing or empty attribute leaves the existing field value untouched.
            if (hueDirAttribute != null && hueDirAttribute.Length > 0)
            {
                hueDir = EnumUtil.ParseHueDirection(hueDirAttribute);
            }

            if (methAttribute != null && methAttribute.Length > 0)
            {
                meth = EnumUtil.ParseColorApplicationMethod(methAttribute);
            }

            // Each pass checks the current node first and advances only at the bottom. On the
            // first pass the node is fillClrLst itself, which matches no color branch.
            while (true)
            {            
                // Only start tags in the DrawingML namespace become colors. End tags with the same
                // name fall through, and elements with other names are skipped.
                if (reader.XmlReader.LocalName == "hslClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.HslColor hslColor = new Independentsoft.Office.Drawing.HslColor(reader);
                        colors.Add(hslColor);
                                                
                    }
                }
                else if (reader.XmlReader.LocalName == "prstClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.PresetColor presetColor = new Independentsoft.Office.Drawing.PresetColor(reader);
                        colors.Add(presetColor);

                    }
                }
                else if (reader.XmlReader.LocalName == "schemeClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.SchemeColor schemeColor = new Independentsoft.Office.Drawing.SchemeColor(reader);
                        colors.Add(schemeColor);

                    }
                }
                else if (reader.XmlReader.LocalName == "scrgbClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.RgbColor rgbColor = new Independentsoft.Office.Drawing.RgbColor(reader);
                        colors.Add(rgbColor);

                    }
                }
                else if (reader.XmlReader.LocalName == "srgbClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.RgbHexColor rgbHexColor = new Independentsoft.Office.Drawing.RgbHexColor(reader);
                        colors.Add(rgbHexColor);

                    }
                }
                else if (reader.XmlReader.LocalName == "sysClr" && reader.XmlReader.NamespaceURI == DrawingConstants.aNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Independentsoft.Office.Drawing.SystemColor systemColor = new Independentsoft.Office.Drawing.SystemColor(reader);
                        colors.Add(systemColor);
                                               
                    }
                }                 
                
                // The loop ends on the list's end tag, or on the first pass if the list is
                // self-closing, as in <dgm:fillClrLst/>, which yields an empty colors list.
                if (reader.XmlReader.LocalName == "fillClrLst" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                // Advances one node. Color children are handled as the loop reaches them, so
                // document order is kept in colors.
                reader.XmlReader.Read();
            }                 
        }

        /// <summary>
        /// Each color is cloned rather than shared, so edits to the copy's colors do not reach this
        /// instance.
        /// </summary>
        public FillColorList Clone()
        {
            FillColorList styleLabelList = new FillColorList();

            foreach (Independentsoft.Office.Drawing.ColorChoice colorChoice in colors)
            {
                styleLabelList.colors.Add(colorChoice.Clone());
            }

            styleLabelList.meth = meth;
            styleLabelList.hueDir = hueDir;

            return styleLabelList;
        }
        
        public override string ToString()
        {
            string value = "<dgm:fillClrLst";

            // Cw and None are left out of the output, so a list with hueDir Cw and meth None
            // serializes as a bare <dgm:fillClrLst> start tag.
            if (hueDir != HueDirection.Cw)
            {
                value = value + " hueDir=\"" + EnumUtil.ConvertToString(hueDir) + "\"";
            }

            if (meth != ColorApplicationMethod.None)
            {
                value = value + " meth=\"" + EnumUtil.ConvertToString(meth) + "\"";
            }
            
            value += ">";

            // Colors are written in list order, each through its own ToString, between the start
            // and end tags.
            for (int i = 0; i < colors.Count; i++)
            {
                value += colors[i].ToString();
            }

            value += "</dgm:fillClrLst>";
            
            return value;
        }
    }
}
