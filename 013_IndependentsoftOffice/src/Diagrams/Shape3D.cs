/*
 * Describes the 3D shape properties of a diagram element: top and bottom bevels, extrusion and
 * contour colors, three lengths and a preset material. These are read from an sp3d element and
 * written back by ToString. Parse turns the z, w and d attributes into Unit values and the
 * prstMaterial attribute into a PresetMaterialType. It then hands each DrawingML child element to
 * that type's reader constructor. Clone copies every part that is set with its own Clone; unset
 * parts stay null or None and are left out of the output.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Shape3D
    {
        Drawing.BottomBevel bottomBevel;
		Drawing.TopBevel topBevel;
		Drawing.ContourColor contourColor;
		Drawing.ExtrusionColor extrusionColor;
		Independentsoft.Office.Unit contourWidth;
        Unit extrusionHeight;
        Unit depth;
        /// <summary>
        /// None means no preset material. Parse leaves this value when prstMaterial is absent or
        /// empty, and ToString writes prstMaterial only for other values.
        /// </summary>
        Drawing.PresetMaterialType materialType = Drawing.PresetMaterialType.None;

        public Shape3D()
        {
        }

        internal Shape3D(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderWrapper reader)
        {
			// The attributes are captured before the child loop because each Read moves the reader
			// off the sp3d start tag.
			string z = reader.Reader.GetAttribute("z");
            string w = reader.Reader.GetAttribute("w");
            string prstMaterial = reader.Reader.GetAttribute("prstMaterial");
			string d = reader.Reader.GetAttribute("d");

			// z feeds extrusionHeight, w feeds contourWidth and d feeds depth. An empty attribute
			// value counts as absent and leaves its field null.
			if(z != null && z.Length > 0)
            {
				extrusionHeight = new Unit(z);
			}
			
			if(w != null && w.Length > 0)
            {
				contourWidth = new Unit(w);
			}

            if (prstMaterial != null && prstMaterial.Length > 0)
            {
                materialType = PresetMaterialTypeHelper.Parse(prstMaterial);
            }

			if(d != null && d.Length > 0)
            {
				depth = new Unit(d);
			}
			
            // Each pass builds at most one child through the else-if chain. The loop ends on the
            // sp3d end tag, or at once when sp3d is empty, in which case only the attributes are
            // kept.
            while (true)
            {
                if (reader.Reader.LocalName == "bevelB" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    bottomBevel = new Drawing.BottomBevel(reader);
                }
                else if (reader.Reader.LocalName == "bevelT" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    topBevel = new Drawing.TopBevel(reader);
                }
                else if (reader.Reader.LocalName == "contourClr" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    contourColor = new Drawing.ContourColor(reader);
                }
                else if (reader.Reader.LocalName == "extrusionClr" && reader.Reader.NamespaceURI == Namespace.DrawingML && reader.Reader.IsStartElement())
                {
                    extrusionColor = new Drawing.ExtrusionColor(reader);
                }
                else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.DrawingML)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        reader.Reader.ReadInnerXml();
                    }
                }

                if (reader.Reader.LocalName == "sp3d" && reader.Reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public Shape3D Clone()
        {
            Shape3D clone = new Shape3D();

            if (this.bottomBevel != null)
            {
                clone.bottomBevel = this.bottomBevel.Clone();
            }

            if (this.topBevel != null)
            {
                clone.topBevel = this.topBevel.Clone();
            }

            if (this.contourColor != null)
            {
                clone.contourColor = this.contourColor.Clone();
            }

            if (this.extrusionColor != null)
            {
                clone.extrusionColor = this.extrusionColor.Clone();
            }

            if (this.contourWidth != null)
            {
                clone.contourWidth = this.contourWidth.Clone();
            }

            if (this.extrusionHeight != null)
            {
                clone.extrusionHeight = this.extrusionHeight.Clone();
            }
            
            // materialType is an enum value and is assigned directly. The Unit and DrawingML parts
            // are cloned only when they are set.
            clone.materialType = this.materialType;

            if (this.depth != null)
            {
                clone.depth = this.depth.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Attributes come out in the order d, z, w, prstMaterial, and children in the order
        /// bevelT, bevelB, extrusionClr, contourClr, whatever order they were read in.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (depth != null)
            {
                attributes += " d=\"" + depth.ToEnglishMetricUnit() + "\"";
            }

            if (extrusionHeight != null)
            {
                attributes += " z=\"" + extrusionHeight.ToEnglishMetricUnit() + "\"";
            }

            if (contourWidth != null)
            {
                attributes += " w=\"" + contourWidth.ToEnglishMetricUnit() + "\"";
            }

            if (materialType != Drawing.PresetMaterialType.None)
            {
                attributes += " prstMaterial=\"" + PresetMaterialTypeHelper.ToString(materialType) + "\"";
            }

            // The DrawingML namespace is declared under the a prefix on sp3d itself, so child
            // elements written with that prefix resolve within this element.
            string outerXml = "<dgm:sp3d xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"" + attributes + ">";

            if (topBevel != null)
            {
                outerXml += topBevel.ToString();
            }

            if (bottomBevel != null)
            {
                outerXml += bottomBevel.ToString();
            }

            if (extrusionColor != null)
            {
                outerXml += extrusionColor.ToString();
            }

            if (contourColor != null)
            {
                outerXml += contourColor.ToString();
            }

            outerXml += "</dgm:sp3d>";

            return outerXml;
        }

        public Drawing.BottomBevel BottomBevel
        {
            get { return bottomBevel; }
            set { bottomBevel = value; }
        }

        public Drawing.TopBevel TopBevel
        {
            get { return topBevel; }
            set { topBevel = value; }
        }

        public Drawing.ContourColor ContourColor
        {
            get { return contourColor; }
            set { contourColor = value; }
        }

        public Drawing.ExtrusionColor ExtrusionColor
        {
            get { return extrusionColor; }
            set { extrusionColor = value; }
        }

        /// <summary>
        /// ContourWidth, ExtrusionHeight and Depth accept null, which removes the matching w, z or
        /// d attribute from the ToString output.
        /// </summary>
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

        public Drawing.PresetMaterialType MaterialType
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
