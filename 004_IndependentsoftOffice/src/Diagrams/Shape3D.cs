/*
 * Holds the 3D settings of a diagram shape: three lengths, a preset material, a top and bottom
 * bevel, a contour and extrusion color, and an extension list. Each part is absent until parsed or
 * set. The internal constructor reads the parts from an sp3d element through the shared reader.
 * Clone copies each present part through its own Clone. ToString writes the parts back as a
 * dgm:sp3d element in a fixed order. A null reference, or None for the material, means that
 * attribute or child is left out of the output.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents 3D attributes for shapes contained within a diagram.
    /// </summary>
    public class Shape3D
    {
        private BottomBevel bottomBevel;
        private TopBevel topBevel;
        private ContourColor contourColor;
        private ExtrusionColor extrusionColor;
        /// <summary>
        /// Lengths are kept as Unit objects and are only converted to English Metric Units when
        /// ToString writes them.
        /// </summary>
        private Unit contourWidth;
        private Unit extrusionHeight;
        /// <summary>
        /// None stands for no material, and ToString then writes no prstMaterial attribute.
        /// </summary>
        private PresetMaterialType materialType = PresetMaterialType.None;
        private Unit depth;
        private ExtensionList extensionList;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Shape3D()
        {
            
        }

        internal Shape3D(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All four attributes are read first, while the reader still sits on the sp3d start tag,
        /// because GetAttribute only looks at the current node and gives nothing once Read has
        /// moved on.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string qName = "sp3d";

            string attributeValue = reader.XmlReader.GetAttribute("contourW");
            if (attributeValue != null && attributeValue.Length > 0) this.contourWidth = new Unit(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("extrusionH");
            if (attributeValue != null && attributeValue.Length > 0) this.extrusionHeight = new Unit(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("prstMaterial");
            if (attributeValue != null && attributeValue.Length > 0) this.materialType = DrawingEnumUtil.ParsePresetMaterialType(attributeValue);

            attributeValue = reader.XmlReader.GetAttribute("z");
            if (attributeValue != null && attributeValue.Length > 0) this.depth = new Unit(attributeValue);

            // Walks the nodes until the closing sp3d. Each branch assigns rather than adds, so a
            // repeated child replaces the one read earlier.
            while (true)
            {
                // Children are matched in the main drawing namespace, while the closing tag below
                // is matched in the diagram namespace.
                if (reader.XmlReader.LocalName == "bevelB" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.bottomBevel = new BottomBevel(reader);
                }
                else if (reader.XmlReader.LocalName == "bevelT" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.topBevel = new TopBevel(reader);
                }
                else if (reader.XmlReader.LocalName == "contourClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.contourColor = new ContourColor(reader);
                }
                else if (reader.XmlReader.LocalName == "extrusionClr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.extrusionColor = new ExtrusionColor(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new ExtensionList(reader);
                }

                // IsEmptyElement also ends the loop, so a self-closing sp3d that has only
                // attributes stops on the first pass without reading past it.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public Shape3D Clone()
        {
            // Each nested part is copied through its own Clone, so the copy holds no references
            // shared with the source; parts that are null stay null.
            Shape3D shape = new Shape3D();

            if (bottomBevel != null)
            {
                shape.bottomBevel = bottomBevel.Clone();
            }

            if (topBevel != null)
            {
                shape.topBevel = topBevel.Clone();
            }

            if (contourColor != null)
            {
                shape.contourColor = contourColor.Clone();
            }

            if (extrusionColor != null)
            {
                shape.extrusionColor = extrusionColor.Clone();
            }

            if(contourWidth != null) shape.contourWidth = contourWidth.Clone();
            if(extrusionHeight != null) shape.extrusionHeight = extrusionHeight.Clone();

            // The material is an enum value, so plain assignment is a full copy.
            shape.materialType = materialType;

            if(depth != null) shape.depth = depth.Clone();

            if (extensionList != null)
            {
                shape.extensionList = extensionList.Clone();
            }
     
            return shape;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Output order is fixed whatever the input order was: the attributes z, extrusionH,
            // contourW and prstMaterial, then the children topBevel, bottomBevel, extrusionColor,
            // contourColor and extLst.
            string attributes = "";

            // Each length goes through ToEnglishMetricUnit before writing, so the attribute holds
            // the converted number rather than the Unit as it was stored.
            if(depth != null) attributes += " z=\"" + depth.ToEnglishMetricUnit().ToString() + "\"";
            if(extrusionHeight != null) attributes += " extrusionH=\"" + extrusionHeight.ToEnglishMetricUnit().ToString() + "\"";
            if(contourWidth != null) attributes += " contourW=\"" + contourWidth.ToEnglishMetricUnit().ToString() + "\"";
            // The same helper name is used here in the other direction, turning the enum back into
            // its attribute text.
            if(materialType != PresetMaterialType.None) attributes += " prstMaterial=\"" + DrawingEnumUtil.ParsePresetMaterialType(materialType) + "\"";

            // The opening and closing tags are written even when no part is set, which gives an
            // empty dgm:sp3d element.
            string xml = "<dgm:sp3d" +  attributes + ">";

            if (topBevel != null)
            {
                xml += topBevel.ToString();
            }

            if (bottomBevel != null)
            {
                xml += bottomBevel.ToString();
            }

            if (extrusionColor != null)
            {
                xml += extrusionColor.ToString();
            }

            if (contourColor != null)
            {
                xml += contourColor.ToString();
            }

            if(extensionList != null)
            {
                // The extension list is handed its element name, which carries the a prefix
                // declared for the main drawing namespace.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</dgm:sp3d>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the extension list.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get{return extensionList;}
            // Setting null drops the extLst child from the ToString output.
            set{extensionList = value;}
        }

        /// <summary>
        /// Gets or sets the bottom bevel element.
        /// </summary>
        public BottomBevel BottomBevel
        {
            get{return bottomBevel;}
            set{bottomBevel = value;}
        }

        /// <summary>
        /// Gets or sets the top bevel element.
        /// </summary>
        public TopBevel TopBevel
        {
            get{return topBevel;}
            set{topBevel = value;}
        }

        /// <summary>
        /// Gets or sets the contour color.
        /// </summary>
        public ContourColor ContourColor
        {
            get{return contourColor;}
            set{contourColor = value;}
        }

        /// <summary>
        /// Gets or sets the extrusion color.
        /// </summary>
        public ExtrusionColor ExtrusionColor
        {
            get{return extrusionColor;}
            set{extrusionColor = value;}
        }

        /// <summary>
        /// Gets or sets the contour width.
        /// </summary>
        public Unit ContourWidth
        {
            get{return contourWidth;}
            // Setting null drops the contourW attribute from the output.
            set{contourWidth = value;}
        }

        /// <summary>
        /// Gets or sets the extrusion height.
        /// </summary>
        public Unit ExtrusionHeight
        {
            get{return extrusionHeight;}
            // Setting null drops the extrusionH attribute from the output.
            set{extrusionHeight = value;}
        }

        /// <summary>
        /// Gets or sets the preset material type.
        /// </summary>
        public PresetMaterialType MaterialType
        {
            get{return materialType;}
            // Setting None drops the prstMaterial attribute from the output.
            set{materialType = value;}
        }

        /// <summary>
        /// Gets or sets the depth.
        /// </summary>
        public Unit Depth
        {
            get{return depth;}
            // Setting null drops the z attribute from the output.
            set{depth = value;}
        }
    }
}
