/*
 * Models the shape properties of a picture, the pic:spPr element, as a set of optional DrawingML
 * parts plus a black-and-white mode attribute. The parts are the transform, preset geometry,
 * several fills, outline, effects, 3D scene and shape, and an extension list. Parse reads bwMode
 * first, then steps through the child elements and builds an object for each one it recognises,
 * leaving the others null. ToString writes only the non-null parts, in a fixed order. Clone copies
 * each non-null part through that part's own Clone. Callers can also build or change the object
 * through the public properties and then serialise it.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class PictureShapeProperties
    {
        /// <summary>
        /// Every part is optional. A null field means the matching element was not read and will
        /// not be written.
        /// </summary>
        private ExtensionList extensionList;
        private PictureFill pictureFill;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private Outline outline;
        private NoFill noFill;
        private PatternFill patternFill;
        private PresetGeometry presetGeometry;
        private Scene3D scene3D;
        private SolidFill solidFill;
        private Shape3D shape3D;
        private Transform2D transform2D;
        /// <summary>
        /// None is the unset value. It is kept when bwMode is missing or empty, and it makes
        /// ToString leave the attribute out.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        #region Constructors

        public PictureShapeProperties()
        {
        }

        /// <summary>
        /// Expects the reader on the spPr start element, because bwMode is read from the current
        /// node before the first Read.
        /// </summary>
        internal PictureShapeProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        #region Methods

        private void Parse(InternalXmlReader reader)
        {
            string name = "spPr";

            // GetAttribute returns null when the attribute is missing. A null or an empty string
            // both leave the mode at None.
            string blackWhiteModeString = reader.XmlReader.GetAttribute("bwMode");

            if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeString);
            }

            while (true)
            {
                // Children are matched by local name in the DrawingML main namespace. A child that
                // appears twice replaces the object built the first time.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // grpFill is created without the reader, so nothing on or inside that element
                    // is read. Only its presence carries over.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // noFill is also built without the reader, so having a non-null object is all
                    // that is kept from it.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    presetGeometry = new PresetGeometry(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // The stop test uses the picture namespace while the children use the main
                // namespace. So only the pic:spPr end tag, or an empty pic:spPr, ends the loop,
                // and unknown elements are skipped by Read.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the mode and passes each non-null part to its own Clone. Null parts stay null in
        /// the copy.
        /// </summary>
        public PictureShapeProperties Clone()
        {
            PictureShapeProperties pictureShapeProperties = new PictureShapeProperties();

            pictureShapeProperties.blackWhiteMode = blackWhiteMode;

            if (pictureFill != null)
            {
                pictureShapeProperties.pictureFill = pictureFill.Clone();
            }

            if (effectList != null)
            {
                pictureShapeProperties.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                pictureShapeProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                pictureShapeProperties.groupFill = groupFill.Clone();
            }

            if (outline != null)
            {
                pictureShapeProperties.outline = outline.Clone();
            }

            if (noFill != null)
            {
                pictureShapeProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                pictureShapeProperties.patternFill = patternFill.Clone();
            }

            if (presetGeometry != null)
            {
                pictureShapeProperties.presetGeometry = presetGeometry.Clone();
            }

            if (scene3D != null)
            {
                pictureShapeProperties.scene3D = scene3D.Clone();
            }

            if (solidFill != null)
            {
                pictureShapeProperties.solidFill = solidFill.Clone();
            }

            if (shape3D != null)
            {
                pictureShapeProperties.shape3D = shape3D.Clone();
            }

            if (transform2D != null)
            {
                pictureShapeProperties.transform2D = transform2D.Clone();
            }

            if (extensionList != null)
            {
                pictureShapeProperties.extensionList = extensionList.Clone();
            }

            return pictureShapeProperties;
        }

        /// <summary>
        /// The output order is fixed and does not follow the order the parts were read: xfrm,
        /// prstGeom, the fills, ln, effectLst, scene3d, sp3d, extLst. Nothing stops several fills
        /// from being set at once, and each non-null one is written.
        /// </summary>
        public override string ToString()
        {
            // With the mode at None and no parts set, the result is exactly <pic:spPr></pic:spPr>,
            // which is the text IsEmpty checks for.
            string blackWhiteModeString = "";

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                blackWhiteModeString = blackWhiteModeString + " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            string xml = "<pic:spPr" + blackWhiteModeString + ">";

            if (transform2D != null)
            {
                xml = xml + transform2D.ToString();
            }

            if (presetGeometry != null)
            {
                xml = xml + presetGeometry.ToString();
            }

            // The fills are written one after another in the order noFill, solidFill, gradFill,
            // blipFill, pattFill, grpFill, each only when its field is set.
            if (noFill != null)
            {
                xml = xml + noFill.ToString();
            }

            if (solidFill != null)
            {
                xml = xml + solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xml = xml + gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xml = xml + pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xml = xml + patternFill.ToString();
            }

            if (groupFill != null)
            {
                xml = xml + groupFill.ToString();
            }

            if (outline != null)
            {
                xml = xml + outline.ToString();
            }

            if (effectList != null)
            {
                xml = xml + effectList.ToString();
            }

            if (scene3D != null)
            {
                xml = xml + scene3D.ToString();
            }

            if (shape3D != null)
            {
                xml = xml + shape3D.ToString();
            }

            if (extensionList != null)
            {
                // Unlike the other parts, the extension list gets its element name, with the a:
                // prefix, and its namespace declaration passed in to ToXml.
                xml = xml + extensionList.ToXml("a:extLst", " xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\"");
            }

            xml = xml + "</pic:spPr>";

            return xml;
        }

        /// <summary>
        /// Compares against the exact text ToString produces with no mode and no parts. A caller
        /// can use this to find an spPr that carries nothing.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<pic:spPr></pic:spPr>")
            {
                return true;
            }

            return false;
        }


        #endregion

        #region Properties

        /// <summary>
        /// The properties hand out and accept the stored objects themselves. A change made through
        /// a returned object therefore shows up in the next ToString.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Setting None here removes bwMode from the output. Any other value is written through
        /// DrawingEnumUtil.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        public Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        /// <summary>
        /// Assigning any NoFill instance is what makes noFill appear in the output; assigning null
        /// removes it.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public PresetGeometry PresetGeometry
        {
            get { return presetGeometry; }
            set { presetGeometry = value; }
        }

        public Scene3D Scene3D
        {
            get { return scene3D; }
            set { scene3D = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        public Shape3D Shape3D
        {
            get { return shape3D; }
            set { shape3D = value; }
        }

        public Transform2D Transform2D
        {
            get { return transform2D; }
            set { transform2D = value; }
        }

        #endregion
    }
}
