/*
 * Represents a DrawingML preset geometry, the a:prstGeom element: a preset shape type from the
 * prst attribute plus an optional list of shape guides from a nested avLst element. Parse uses an
 * inner loop to collect each gd child of avLst. It also records whether avLst appeared at all, so
 * an empty list survives a round trip. ToString writes prst when a type is set, and writes avLst
 * when it was seen or when guides exist.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class PresetGeometry
    {
        /// <summary>
        /// Set when avLst was read even if it had no gd children. ToString then still writes an
        /// empty avLst pair.
        /// </summary>
        private bool shapeGuidesPresent;
        private ShapeType shapeType = ShapeType.None;
        /// <summary>
        /// Exposed only through the get-only ShapeGuides property, so callers add or remove guides
        /// on this list directly.
        /// </summary>
        private IList<ShapeGuide> shapeGuides = new List<ShapeGuide>();

        #region Constructors

        public PresetGeometry()
        {
        }

        public PresetGeometry(ShapeType shapeType)
        {
            this.shapeType = shapeType;
        }

        internal PresetGeometry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        #region Methods

        private void Parse(InternalXmlReader reader)
        {
            string name = "prstGeom";

            // A missing or empty prst attribute leaves shapeType at None, and ToString then omits
            // the attribute.
            string shapeTypeString = reader.XmlReader.GetAttribute("prst");

            if (shapeTypeString != null && shapeTypeString.Length > 0)
            {
                shapeType = DrawingEnumUtil.ParseShapeType(shapeTypeString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "avLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeGuidesPresent = true;

                    // Runs until the avLst end tag. For an empty <a:avLst/> it exits at once,
                    // because IsEmptyElement is true on the first check.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "gd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            ShapeGuide shapeGuide = new ShapeGuide(reader);
                            shapeGuides.Add(shapeGuide);
                        }

                        if (reader.XmlReader.LocalName == "avLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }

                // After the inner loop the reader sits on avLst, which is not the prstGeom end, so
                // the outer loop reads on to the real end.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PresetGeometry Clone()
        {
            // The copy starts from the parameterless constructor. Guides are then cloned one by
            // one in order, and the flag and type are carried over.
            PresetGeometry presetGeometry = new PresetGeometry();

            foreach (ShapeGuide shapeGuide in shapeGuides)
            {
                presetGeometry.shapeGuides.Add(shapeGuide.Clone());
            }

            presetGeometry.shapeGuidesPresent = shapeGuidesPresent;
            presetGeometry.shapeType = shapeType;

            return presetGeometry;
        }

        public override string ToString()
        {
            string shapeTypeString = "";

            if (shapeType != ShapeType.None)
            {
                shapeTypeString = shapeTypeString + " prst=\"" + DrawingEnumUtil.ParseShapeType(shapeType) + "\"";
            }

            string xml = "<a:prstGeom" + shapeTypeString + ">";

            // Example: <a:prstGeom><a:avLst/></a:prstGeom> gives the flag true and zero guides, so
            // the output is <a:prstGeom><a:avLst></a:avLst></a:prstGeom>. Adding a guide in code
            // also produces avLst without the flag.
            if (shapeGuidesPresent || shapeGuides.Count > 0)
            {
                xml = xml + "<a:avLst>";

                for (int i = 0; i < shapeGuides.Count; i++)
                {
                    xml = xml + shapeGuides[i].ToString();
                }

                xml = xml + "</a:avLst>";
            }

            xml = xml + "</a:prstGeom>";

            return xml;
        }
        #endregion

        #region Properties

        public ShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }

        public IList<ShapeGuide> ShapeGuides
        {
            get { return shapeGuides; }
        }

        #endregion
    }
}
