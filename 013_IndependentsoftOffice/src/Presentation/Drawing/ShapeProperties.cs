/*
 * Reads, copies and writes the p:spPr shape-properties element of a presentation shape. The
 * internal constructor moves the reader forward from the p:spPr start tag. It hands each
 * recognised a: child to that child type's constructor and keeps custom geometry and the extension
 * list as strings, stopping at the matching end tag. Clone builds a separate copy one child at a
 * time, and ToString writes the element back in a fixed child order that does not follow the order
 * the children were read in. IsNullOrEmpty tests that ToString output to tell whether anything but
 * the bare wrapper would be written.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Holds one p:spPr element: one slot per child kind, plus custom geometry and the extension
    /// list kept as raw markup so they round-trip unchanged.
    /// </summary>
    public class ShapeProperties
    {
        private PictureFill pictureFill;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private Outline outline;
        private NoFill noFill;
        private PatternFill patternFill;
        private PresetGeometry presetGeometry;
        private Scene3D scene3d;
        private SolidFill solidFill;
        private Shape3D shape3d;
        private Transform2D transform2d;
        /// <summary>
        /// Holds the whole a:custGeom element, start and end tags included; null means no custom
        /// geometry is written.
        /// </summary>
        private string customGeometryXml;
        /// <summary>
        /// Holds only the children of a:extLst, without the wrapper tags; ToString puts the wrapper
        /// back.
        /// </summary>
        private string extensionListXml;
        /// <summary>
        /// None stands for no bwMode attribute, both on read and on write.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        public ShapeProperties()
        {

        }

        /// <summary>
        /// The reader must sit on the p:spPr start tag; parsing stops once it reaches that
        /// element's end tag, or at once if the element is empty.
        /// </summary>
        internal ShapeProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }        

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "spPr";

            // A missing or zero-length attribute leaves the mode at None, so ToString then writes
            // no bwMode.
            string blackWhiteMode = reader.XmlReader.GetAttribute("bwMode");

            if(blackWhiteMode != null)
            {
                if(blackWhiteMode.Length > 0)
                {
                    this.blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode);
                }                    
            }

            // Each pass tests the current node only. A second child of the same kind later in the
            // input replaces the first, because each slot holds one value.
            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // grpFill and noFill carry nothing that is read here; the Read at the bottom
                    // of the loop moves past them.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    outline = new Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    presetGeometry = new PresetGeometry(reader);
                }
                else if (reader.XmlReader.LocalName == "custGeom" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // An empty a:custGeom is skipped and not stored, so it is dropped on write.
                    // Skip has already advanced the reader, so continue avoids a second advance.
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        reader.XmlReader.Skip();
                        continue;
                    }

                    // ReadOuterXml returns the element with its own tags and leaves the reader on
                    // the node after it. The continue stops the Read below from stepping over that
                    // node, which could be the closing p:spPr tag.
                    customGeometryXml = reader.XmlReader.ReadOuterXml();
                    continue;
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    scene3d = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    shape3d = new Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    transform2d = new Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        reader.XmlReader.Skip();
                        continue;
                    }

                    // ReadInnerXml drops the a:extLst tags themselves; ToString wraps the stored
                    // text in a new a:extLst pair.
                    extensionListXml = reader.XmlReader.ReadInnerXml();
                    continue;
                }

                // The end test only matches spPr in the presentation namespace. For example,
                // <p:spPr/> ends on the first pass with every slot still null.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Stepping here after a parsed child moves past the node where that child's
                // constructor left the reader.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each non-null child is copied through its own Clone, so changing the copy's children
        /// does not reach the original; null slots stay null.
        /// </summary>
        public ShapeProperties Clone()
        {
            ShapeProperties item = new ShapeProperties();
            item.blackWhiteMode = blackWhiteMode;

            if (pictureFill != null)
            {
                item.pictureFill = pictureFill.Clone();
            }

            if (effectList != null)
            {
                item.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                item.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                item.groupFill = groupFill.Clone();
            }

            if (outline != null)
            {
                item.outline = outline.Clone();
            }

            if (noFill != null)
            {
                item.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                item.patternFill = patternFill.Clone();
            }

            if (presetGeometry != null)
            {
                item.presetGeometry = presetGeometry.Clone();
            }

            if (scene3d != null)
            {
                item.scene3d = scene3d.Clone();
            }

            if (solidFill != null)
            {
                item.solidFill = solidFill.Clone();
            }

            if (shape3d != null)
            {
                item.shape3d = shape3d.Clone();
            }

            if (transform2d != null)
            {
                item.transform2d = transform2d.Clone();
            }

            // Strings are immutable in .NET, so sharing the stored markup between the copies is
            // enough.
            item.customGeometryXml = customGeometryXml;

            item.extensionListXml = extensionListXml;

            return item;
        }

        public override string ToString()
        {
            string attributes = "";

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                // This uses the overload that turns the enum back into attribute text, the reverse
                // of the call in Parse.
                attributes += " bwMode=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            // No namespace declarations are written, so the p and a prefixes must already be bound
            // by the markup this text is placed into.
            string value = "<p:spPr" + attributes + ">";

            if (transform2d != null)
            {
                value += transform2d.ToString();
            }

            if (presetGeometry != null)
            {
                value += presetGeometry.ToString();
            }

            // The stored markup is added verbatim, with no escaping or checks.
            if (customGeometryXml != null)
            {
                value += customGeometryXml;
            }

            // The fill slots do not exclude each other. If several are set, each is written, in
            // the order noFill, solidFill, gradFill, blipFill, pattFill, grpFill.
            if (noFill != null)
            {
                value += noFill.ToString();
            }

            if (solidFill != null)
            {
                value += solidFill.ToString();
            }

            if(gradientFill != null)
            {
                value += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                value += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                value += patternFill.ToString();
            }

            if (groupFill != null)
            {
                value += groupFill.ToString();
            }

            if (outline != null)
            {
                value += outline.ToString();
            }

            if (effectList != null)
            {
                value += effectList.ToString();
            }

            if (scene3d != null)
            {
                value += scene3d.ToString();
            }

            if (shape3d != null)
            {
                value += shape3d.ToString();
            }

            if (extensionListXml != null)
            {
                // For example, stored text "<a:ext/>" becomes "<a:extLst><a:ext/></a:extLst>".
                value = value + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }            

            value += "</p:spPr>";

            return value;
        }

        /// <summary>
        /// Only the exact prefixed string "a:spPr" matches; any other prefix or a bare local name
        /// returns false.
        /// </summary>
        internal static bool IsStart(string name)
        {
            if (name == "a:spPr")
            {
                return true;
            }

            return false;
        }

        public string CustomGeometryXml
        {
            get { return customGeometryXml; }
            // The text is written out verbatim by ToString, so it must be a complete a:custGeom
            // element.
            set { customGeometryXml = value; }
        }

        public string ExtensionListXml
        {
            get { return extensionListXml; }
            // This takes child markup only; the a:extLst wrapper is added when writing.
            set { extensionListXml = value; }
        }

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
            get { return scene3d; }
            set { scene3d = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        public Shape3D Shape3D
        {
            get { return shape3d; }
            set { shape3d = value; }
        }

        public Transform2D Transform2D
        {
            get { return transform2d; }
            set { transform2d = value; }
        }

        /// <summary>
        /// Shape properties that serialise to a bare p:spPr pair carry nothing.
        /// </summary>
        internal static bool IsNullOrEmpty(string xml)
        {
            // A new ShapeProperties with no children and mode None serialises to exactly the
            // compared string. Setting only bwMode adds an attribute, so that output is not
            // treated as empty.
            return xml == null || xml.Length == 0 || xml == "<p:spPr></p:spPr>";
        }
    }
}
