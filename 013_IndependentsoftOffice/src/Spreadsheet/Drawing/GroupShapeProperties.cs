/*
 * Holds the properties of a spreadsheet drawing group shape: an optional black-and-white mode,
 * fills, effects, a 3D scene, a 2D group transform and a raw extension list. The parser
 * constructor fills the fields by walking the children of the grpSpPr element. Clone deep-copies
 * each child object, and ToString writes the element back as XML with its children in a fixed
 * order. Each child slot is independent and null when absent, so more than one fill can be set at
 * once, and every one that is set gets written.
 */
using System;
using System.Text;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    public class GroupShapeProperties
    {
        /// <summary>
        /// Defaults to None, which ToString treats as absent, so the bwMode attribute is left out.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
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
        /// Raw outer XML of the extension list, kept verbatim from parsing and written back
        /// unchanged; it has no property, so only Parse and Clone set it.
        /// </summary>
        private string extLst;

        public GroupShapeProperties()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the grpSpPr start element, because the bwMode attribute is
        /// read from the current node before any child is visited.
        /// </summary>
        internal GroupShapeProperties(XmlParser parser)
        {
            Parse(parser);
        }

        private void Parse(XmlParser parser)
        {
            string localName = "grpSpPr";

            string attributeValue = parser.Reader.GetAttribute("bwMode");

            // An absent or empty attribute leaves the mode at None.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                blackWhiteMode = Enum.ToBlackWhiteMode(attributeValue);
            }

            // Walks nodes until the closing grpSpPr tag. Each recognised child in the drawing
            // namespace replaces whatever its slot held, so a repeated element keeps only its last
            // occurrence.
            while (true)
            {
                if (parser.Reader.LocalName == "blipFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    pictureFill = new PictureFill(parser);
                }
                else if (parser.Reader.LocalName == "effectDag" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    effectDag = new EffectDag(parser);
                }
                else if (parser.Reader.LocalName == "effectLst" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    effectList = new EffectList(parser);
                }
                else if (parser.Reader.LocalName == "gradFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    gradientFill = new GradientFill(parser);
                }
                else if (parser.Reader.LocalName == "grpFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    // Group and no-fill elements carry no content here, so they are created
                    // without reading from the parser.
                    groupFill = new GroupFill();
                }
                else if (parser.Reader.LocalName == "noFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (parser.Reader.LocalName == "pattFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    patternFill = new PatternFill(parser);
                }
                else if (parser.Reader.LocalName == "scene3d" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    scene3D = new Scene3D(parser);
                }
                else if (parser.Reader.LocalName == "solidFill" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    solidFill = new SolidFill(parser);
                }
                else if (parser.Reader.LocalName == "xfrm" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    transformGroup2D = new TransformGroup2D(parser);
                }
                else if (parser.Reader.LocalName == "extLst" && parser.Reader.NamespaceURI == Namespace.Drawing && parser.Reader.IsStartElement())
                {
                    // ReadOuterXml returns the whole element as text and moves the reader past it.
                    extLst = parser.Reader.ReadOuterXml();
                }

                // The end tests run after the child checks, on the same node. The closing tag is
                // matched in the top drawing namespace, while children are matched in the main
                // drawing namespace.
                if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
                else if (parser.Reader.LocalName == localName && parser.Reader.NamespaceURI == Namespace.DrawingTop && parser.Reader.IsEmptyElement == true)
                {
                    break;
                }

                parser.Reader.Read();
            }
        }

        public GroupShapeProperties Clone()
        {
            // The mode is a value and the extension string is immutable, so both are assigned
            // directly; each object child is copied through its own Clone, and null slots stay
            // null.
            GroupShapeProperties shapeProperties = new GroupShapeProperties();
            shapeProperties.blackWhiteMode = blackWhiteMode;
            shapeProperties.extLst = extLst;

            if (pictureFill != null)
            {
                shapeProperties.pictureFill = pictureFill.Clone();
            }

            if (effectDag != null)
            {
                shapeProperties.effectDag = effectDag.Clone();
            }

            if (effectList != null)
            {
                shapeProperties.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                shapeProperties.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                shapeProperties.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                shapeProperties.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                shapeProperties.patternFill = patternFill.Clone();
            }

            if (scene3D != null)
            {
                shapeProperties.scene3D = scene3D.Clone();
            }

            if (solidFill != null)
            {
                shapeProperties.solidFill = solidFill.Clone();
            }

            if (transformGroup2D != null)
            {
                shapeProperties.transformGroup2D = transformGroup2D.Clone();
            }

            return shapeProperties;
        }

        /// <summary>
        /// Builds the XML with the xdr prefix and writes the children in a fixed order (transform,
        /// fills, effects, scene, extensions) regardless of the order they were parsed in. For
        /// example, a parsed element holding solidFill before xfrm comes back out with xfrm first.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<xdr:grpSpPr");

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                stringBuilder.Append(" bwMode=\"" + Enum.ToString(blackWhiteMode) + "\"");
            }

            stringBuilder.Append(">");

            if (transformGroup2D != null)
            {
                stringBuilder.Append(transformGroup2D.ToString());
            }

            if (noFill != null)
            {
                stringBuilder.Append(noFill.ToString());
            }

            if (solidFill != null)
            {
                stringBuilder.Append(solidFill.ToString());
            }

            if (gradientFill != null)
            {
                stringBuilder.Append(gradientFill.ToString());
            }

            if (pictureFill != null)
            {
                stringBuilder.Append(pictureFill.ToString());
            }

            if (patternFill != null)
            {
                stringBuilder.Append(patternFill.ToString());
            }

            if (groupFill != null)
            {
                stringBuilder.Append(groupFill.ToString());
            }

            if (effectDag != null)
            {
                stringBuilder.Append(effectDag.ToString());
            }

            if (effectList != null)
            {
                stringBuilder.Append(effectList.ToString());
            }

            if (scene3D != null)
            {
                stringBuilder.Append(scene3D.ToString());
            }

            // An empty extension string is treated like null and writes nothing.
            if (extLst != null && extLst.Length > 0)
            {
                stringBuilder.Append(extLst);
            }

            stringBuilder.Append("</xdr:grpSpPr>");

            return stringBuilder.ToString();
        }
        
        /// <summary>
        /// Matches the exact qualified name, so the same element under any other prefix returns
        /// false.
        /// </summary>
        internal static bool TryParse(string value)
        {
            if (value == "xdr:grpSpPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// These properties expose the fields directly with no checks; assigning null removes that
        /// child from the ToString output.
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

        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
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

        public TransformGroup2D TransformGroup2D
        {
            get { return transformGroup2D; }
            set { transformGroup2D = value; }
        }
    }
}
