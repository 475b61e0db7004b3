/*
 * Models a DrawingML sp3d element that describes a shape's 3-D look: depth, extrusion height and
 * contour width as Units, a preset material, top and bottom bevels, extrusion and contour colors,
 * and an extension list. The reader constructor reads the four attributes and dispatches known
 * child elements. Clone deep-copies every part that is set, and ToString writes the attributes and
 * children back in a fixed order. A null reference or PresetMaterialType.None means the part is
 * unset and is left out of the output.
 */
namespace Independentsoft.Office.Drawing
{
    public class Shape3D
    {
        private BottomBevel bottomBevel;
        private TopBevel topBevel;
        private ExtensionList extensionList;
        private ContourColor contourColor;
        private ExtrusionColor extrusionColor;
        /// <summary>
        /// The three Units are null when unset. Parse builds them from the raw attribute text, and
        /// ToString converts them to English Metric Units on output.
        /// </summary>
        private Unit contourWidth;
        private Unit extrusionHeight;
        /// <summary>
        /// None means no preset material, and prstMaterial is then omitted.
        /// </summary>
        private PresetMaterialType materialType = PresetMaterialType.None;
        private Unit depth;

        public Shape3D()
        {
        }

        internal Shape3D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the sp3d start element, and a missing or empty attribute leaves
        /// its field at the default. The loop then dispatches bevelB, bevelT, contourClr,
        /// extrusionClr and extLst children in the DrawingML main namespace. It passes over other
        /// nodes and stops on the closing sp3d tag or on a self-closing sp3d. A repeated child
        /// replaces the earlier one.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "sp3d";

            // The attributes must be read here, while the reader is still on the start element;
            // once Read moves on, GetAttribute applies to a different node.
            string contourWString = reader.XmlReader.GetAttribute("contourW");
            string extrusionHString = reader.XmlReader.GetAttribute("extrusionH");
            string prstMaterialString = reader.XmlReader.GetAttribute("prstMaterial");
            string zString = reader.XmlReader.GetAttribute("z");

            if (contourWString != null && contourWString.Length > 0)
            {
                contourWidth = new Unit(contourWString);
            }

            if (extrusionHString != null && extrusionHString.Length > 0)
            {
                extrusionHeight = new Unit(extrusionHString);
            }

            if (prstMaterialString != null && prstMaterialString.Length > 0)
            {
                materialType = DrawingEnumUtil.ParsePresetMaterialType(prstMaterialString);
            }

            if (zString != null && zString.Length > 0)
            {
                depth = new Unit(zString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "bevelB" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    bottomBevel = new BottomBevel(reader);
                }
                else if (reader.XmlReader.LocalName == "bevelT" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    topBevel = new TopBevel(reader);
                }
                else if (reader.XmlReader.LocalName == "contourClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    contourColor = new ContourColor(reader);
                }
                else if (reader.XmlReader.LocalName == "extrusionClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extrusionColor = new ExtrusionColor(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The IsEmptyElement case covers an sp3d with no children, which ends the loop on
                // the first pass with no Read call.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each reference part is cloned only when set, so an unset part stays null on the copy;
        /// the material enum is copied by value.
        /// </summary>
        public Shape3D Clone()
        {
            Shape3D clone = new Shape3D();

            if (bottomBevel != null)
            {
                clone.bottomBevel = bottomBevel.Clone();
            }

            if (topBevel != null)
            {
                clone.topBevel = topBevel.Clone();
            }

            if (contourColor != null)
            {
                clone.contourColor = contourColor.Clone();
            }

            if (extrusionColor != null)
            {
                clone.extrusionColor = extrusionColor.Clone();
            }

            if (contourWidth != null)
            {
                clone.contourWidth = contourWidth.Clone();
            }

            if (extrusionHeight != null)
            {
                clone.extrusionHeight = extrusionHeight.Clone();
            }

            clone.materialType = materialType;

            if (depth != null)
            {
                clone.depth = depth.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Attributes come out as z, extrusionH, contourW, prstMaterial, and children as bevelT,
        /// bevelB, extrusionClr, contourClr, extLst, regardless of the source order. For example,
        /// with only Depth set the output is &lt;a:sp3d z="N"&gt;&lt;/a:sp3d&gt;, where N is
        /// Depth.ToEnglishMetricUnit(). The open and close tags are written even when there are no
        /// children.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (depth != null)
            {
                attributesString += " z=\"" + depth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (extrusionHeight != null)
            {
                attributesString += " extrusionH=\"" + extrusionHeight.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (contourWidth != null)
            {
                attributesString += " contourW=\"" + contourWidth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (materialType != PresetMaterialType.None)
            {
                // The DrawingEnumUtil overload that takes the enum maps it back to attribute text,
                // the reverse of the mapping used in Parse.
                attributesString += " prstMaterial=\"" + DrawingEnumUtil.ParsePresetMaterialType(materialType) + "\"";
            }

            string s = "<" + "a:" + "sp3d" + attributesString + ">";

            if (topBevel != null)
            {
                s += topBevel.ToString();
            }

            if (bottomBevel != null)
            {
                s += bottomBevel.ToString();
            }

            if (extrusionColor != null)
            {
                s += extrusionColor.ToString();
            }

            if (contourColor != null)
            {
                s += contourColor.ToString();
            }

            if (extensionList != null)
            {
                s += extensionList.ToXml("a:extLst");
            }

            s += "</" + "a:" + "sp3d" + ">";

            return s;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public BottomBevel BottomBevel
        {
            get { return bottomBevel; }
            set { bottomBevel = value; }
        }

        public TopBevel TopBevel
        {
            get { return topBevel; }
            set { topBevel = value; }
        }

        public ContourColor ContourColor
        {
            get { return contourColor; }
            set { contourColor = value; }
        }

        public ExtrusionColor ExtrusionColor
        {
            get { return extrusionColor; }
            set { extrusionColor = value; }
        }

        public Unit ContourWidth
        {
            get { return contourWidth; }
            set { contourWidth = value; }
        }

        public Unit ExtrusionHeight
        {
            get { return extrusionHeight; }
            set { extrusionHeight = value; }
        }

        public PresetMaterialType MaterialType
        {
            get { return materialType; }
            set { materialType = value; }
        }

        public Unit Depth
        {
            get { return depth; }
            set { depth = value; }
        }
    }
}
