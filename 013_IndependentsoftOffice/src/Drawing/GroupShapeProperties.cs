/*
 * Reads, copies and writes the DrawingML group shape property element: an optional black-and-white
 * mode attribute, a 2D transform, fill and effect children, a 3D scene and a raw extension list.
 * The internal constructor walks the reader forward through the element. It hands each recognized
 * child to that type's reader-based constructor and stops at the grpSpPr end tag. Clone builds a
 * separate copy by cloning each non-null child. ToString rebuilds markup from whichever fields are
 * set, in a fixed order. The public properties expose the same fields, so whatever is assigned
 * through them is what ToString emits.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Defines the visual properties of a group shape.
    /// </summary>
    public class GroupShapeProperties
    {
        /// <summary>
        /// Holds the inner XML of extLst as a raw string rather than a parsed object; null means no
        /// extLst is written back.
        /// </summary>
        private string extensionList;
        /// <summary>
        /// None is the "not set" value: Load keeps it when bwMode is absent or empty, and ToString
        /// then writes no bwMode attribute.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        /// <summary>
        /// The fill fields are independent of one another; nothing in this class clears one when
        /// another is assigned, so ToString writes every one that is non-null.
        /// </summary>
        private PictureFill pictureFill;
        private EffectDag effectDag;
        private EffectList effectList;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private Scene3D scene3D;
        private SolidFill solidFill;
        private TransformGroup2D transformGroup2D;

        /// <summary>
        /// Leaves every child null and the mode at None; Clone starts from this state before
        /// copying fields in.
        /// </summary>
        public GroupShapeProperties()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the grpSpPr element; reading stops
        /// at its end tag, leaving the reader there.
        /// </summary>
        internal GroupShapeProperties(InternalXmlReader part)
        {
            Load(part);
        }

        private void Load(InternalXmlReader part)
        {
            // The attribute is read before the loop while the reader still sits on the grpSpPr
            // start tag; after Read moves on to the children, those attributes are no longer on
            // the current node.
            string bwMode = part.XmlReader.GetAttribute("bwMode");
            if (bwMode != null && bwMode.Length > 0)
            {
                this.blackWhiteMode = DrawingEnumUtil.ParseBlackWhiteMode(bwMode);
            }

            // Each pass either hands the current node to a child reader or tests for the end of
            // grpSpPr, then steps one node with Read. A child that appears twice overwrites the
            // earlier value, and nodes with other names are stepped over.
            while (true)
            {
                if (part.XmlReader.LocalName == "blipFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    // The child constructors receive the same reader, so the Read at the bottom of
                    // the loop continues from wherever they leave it.
                    pictureFill = new PictureFill(part);
                }
                else if (part.XmlReader.LocalName == "effectDag" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    effectDag = new EffectDag(part);
                }
                else if (part.XmlReader.LocalName == "effectLst" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    effectList = new EffectList(part);
                }
                else if (part.XmlReader.LocalName == "gradFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(part);
                }
                else if (part.XmlReader.LocalName == "grpFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    // GroupFill is built without the reader, so nothing is consumed here and the
                    // Read below steps past the grpFill tag.
                    groupFill = new GroupFill();
                }
                else if (part.XmlReader.LocalName == "noFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (part.XmlReader.LocalName == "pattFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(part);
                }
                else if (part.XmlReader.LocalName == "scene3d" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(part);
                }
                else if (part.XmlReader.LocalName == "solidFill" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(part);
                }
                else if (part.XmlReader.LocalName == "xfrm" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    transformGroup2D = new TransformGroup2D(part);
                }
                else if (part.XmlReader.LocalName == "extLst" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsStartElement())
                {
                    // Skip on a self-closing extLst moves to the next node; continue then re-tests
                    // that node instead of letting the Read below pass over it.
                    if (part.XmlReader.IsEmptyElement)
                    {
                        part.XmlReader.Skip();
                        continue;
                    }

                    // ReadInnerXml returns the children's markup as a string and leaves the reader
                    // on the node after the extLst end tag, which is why the loop continues
                    // without another Read.
                    extensionList = part.XmlReader.ReadInnerXml();
                    continue;
                }

                // Only the end tag of grpSpPr itself ends the loop; end tags of child elements
                // fall through to Read.
                if (part.XmlReader.LocalName == "grpSpPr" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (part.XmlReader.LocalName == "grpSpPr" && part.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && part.XmlReader.IsEmptyElement)
                {
                    break;
                }

                part.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new GroupShapeProperties with identical properties.
        /// </summary>
        public GroupShapeProperties Clone()
        {
            // The copy starts from the parameterless constructor, so any child that is null here
            // stays null in the copy.
            GroupShapeProperties groupShapeProperties = new GroupShapeProperties();

            groupShapeProperties.blackWhiteMode = blackWhiteMode;

            if (pictureFill != null)
            {
                groupShapeProperties.pictureFill = pictureFill.Clone();
            }

            if (effectDag != null)
            {
                groupShapeProperties.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                groupShapeProperties.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                groupShapeProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                groupShapeProperties.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                groupShapeProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                groupShapeProperties.patternFill = patternFill.Clone();
            }

            if (scene3D != null)
            {
                groupShapeProperties.scene3D = scene3D.Clone();
            }

            if (solidFill != null)
            {
                groupShapeProperties.solidFill = solidFill.Clone();
            }

            if (transformGroup2D != null)
            {
                groupShapeProperties.transformGroup2D = transformGroup2D.Clone();
            }

            // Strings are immutable, so sharing the reference gives the copy the same extension
            // XML with no link back to this object.
            groupShapeProperties.extensionList = extensionList;

            return groupShapeProperties;
        }

        public override string ToString()
        {
            string bwMode = "";

            // Only a mode other than None adds the attribute; the enum is turned into attribute
            // text by the DrawingEnumUtil overload that takes the enum value.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                bwMode = bwMode + " bwMode=\"" + DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            // The element is written with the a prefix but no namespace declaration, so the prefix
            // has to be bound by the enclosing markup for the output to parse.
            string xml = "<a:groupShapeProperties" + bwMode + ">";

            // Children are written in a fixed order (transform, fills, effects, scene, extension
            // list), whatever order Load met them in.
            if (transformGroup2D != null)
            {
                xml += transformGroup2D.ToString();
            }

            if (noFill != null)
            {
                xml += noFill.ToString();
            }

            if (solidFill != null)
            {
                xml += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xml += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                xml += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                xml += patternFill.ToString();
            }

            if (groupFill != null)
            {
                xml += groupFill.ToString();
            }

            if (effectDag != null)
            {
                xml += effectDag.ToString();
            }

            if (effectList != null)
            {
                xml += effectList.ToString();
            }

            if (scene3D != null)
            {
                xml += scene3D.ToString();
            }

            // The stored string is inserted unescaped between extLst tags; an empty string still
            // produces an empty extLst pair, while null omits the element.
            if (extensionList != null)
            {
                xml = xml + "<a:extLst>" + extensionList + "</a:extLst>";
            }

            xml += "</a:groupShapeProperties>";

            return xml;
        }

        internal static bool IsElement(string text)
        {
            // Compares by exact, case-sensitive string equality, so only "groupShapeProperties"
            // returns true.
            if (text == "groupShapeProperties")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets extension list xml contained shape properties.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets black and white mode.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            // Setting None suppresses the bwMode attribute in ToString output.
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets effect directed acyclic graph.
        /// </summary>
        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        /// <summary>
        /// Gets or sets effect list.
        /// </summary>
        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        /// <summary>
        /// Gets or sets gradient fill
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets group fill.
        /// </summary>
        public GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        /// <summary>
        /// Gets or sets no fill.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets 3D scene properties.
        /// </summary>
        public Scene3D Scene3D
        {
            get { return scene3D; }
            set { scene3D = value; }
        }

        /// <summary>
        /// Gets or sets solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets 2D transform for grouped object.
        /// </summary>
        public TransformGroup2D TransformGroup2D
        {
            get { return transformGroup2D; }
            // The transform assigned here is the first child ToString writes.
            set { transformGroup2D = value; }
        }
    }
}
