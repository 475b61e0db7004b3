/*
 * Reads, copies and writes the group-level shape properties of a presentation: an optional bwMode
 * attribute plus optional transform, fill, effect and 3D-scene children. The internal constructor
 * walks a shared InternalXmlReader from the p:grpSpPr start tag to its end and hands each
 * recognised drawing-namespace child to that type's own reader constructor. Clone gives a deep
 * copy, and ToString writes the parts back as p:grpSpPr markup in a fixed order. The static
 * IsValidElement and IsNull helpers let callers test an element name or an already serialised
 * string.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    public class GroupShapeProperties
    {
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
        /// None also means "not set": ParseElement keeps it when bwMode is absent or empty, and
        /// ToString then leaves the attribute out, so a missing attribute stays missing after a
        /// round trip.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        public GroupShapeProperties()
        {
        }

        /// <summary>
        /// The reader must sit on the p:grpSpPr start tag, because ParseElement reads bwMode from
        /// the current node before it moves anywhere.
        /// </summary>
        internal GroupShapeProperties(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            // The attribute is read before the loop because once Read advances, GetAttribute would
            // look at a child node and not at grpSpPr.
            string attributeValue = reader.XmlReader.GetAttribute("bwMode");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(attributeValue);
            }

            // Each pass looks at the current node, builds any recognised child from the shared
            // reader, checks for the closing grpSpPr, and only then reads one more node. Children
            // may come in any order. A child that appears twice overwrites the earlier one.
            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectDag" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    effectDag = new EffectDag(reader);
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
                    // GroupFill and NoFill are built without the reader and keep nothing from the
                    // element. The loop's own Read moves past them.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    transformGroup2D = new TransformGroup2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // The extension list content is consumed and thrown away, so ToString never
                    // writes an extLst back.
                    reader.XmlReader.ReadInnerXml();
                }

                // For an input of `<p:grpSpPr/>` this test is true on the first pass, because the
                // reader is still on the empty start tag. The loop stops with every child left
                // null.
                if (reader.XmlReader.LocalName == "grpSpPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each non-null part is copied through its own Clone, so later edits to the copy's parts
        /// do not reach this instance. Null parts stay null in the copy.
        /// </summary>
        public GroupShapeProperties Clone()
        {
            GroupShapeProperties result = new GroupShapeProperties();

            result.blackWhiteMode = blackWhiteMode;
            if(pictureFill != null)
            {
                result.pictureFill = pictureFill.Clone();
            }
            if(effectDag != null)
            {
                result.effectDag = effectDag.Clone();
            }
            if(effectList != null)
            {
                result.effectList = effectList.Clone();
            }
            if (gradientFill != null)
            {
                result.gradientFill = gradientFill.Clone();
            }
            if (groupFill != null)
            {
                result.groupFill = groupFill.Clone();
            }
            if (noFill != null)
            {
                result.noFill = noFill.Clone();
            }
            if (patternFill != null)
            {
                result.patternFill = patternFill.Clone();
            }
            if (scene3D != null)
            {
                result.scene3D = scene3D.Clone();
            }
            if (solidFill != null)
            {
                result.solidFill = solidFill.Clone();
            }
            if (transformGroup2D != null)
            {
                result.transformGroup2D = transformGroup2D.Clone();
            }

            return result;
        }

        /// <summary>
        /// The markup is built by string concatenation. Output order is fixed (transform, then the
        /// fill kinds, then effects, then scene) whatever the input order was. Every fill that is
        /// non-null is written in turn.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                // The same helper name is used in both directions: here the overload takes the
                // enum and gives back the attribute text.
                attributes += " bwMode=" + "\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            string value = "<p:grpSpPr" + attributes + ">";

            if (transformGroup2D != null)
            {
                value += transformGroup2D.ToString();
            }
            if (noFill != null)
            {
                value += noFill.ToString();
            }
            if (solidFill != null)
            {
                value += solidFill.ToString();
            }
            if (gradientFill != null)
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
            if (effectDag != null)
            {
                value += effectDag.ToString();
            }
            if (effectList != null)
            {
                value += effectList.ToString();
            }
            if (scene3D != null)
            {
                value += scene3D.ToString();
            }

            // An instance with no attribute and no children therefore serialises to exactly
            // `<p:grpSpPr></p:grpSpPr>`, which is the string IsNull looks for.
            value += "</p:grpSpPr>";

            return value;
        }

        /// <summary>
        /// Only the local name is compared. The namespace is not checked here.
        /// </summary>
        internal static bool IsValidElement(string localName)
        {
            return localName == "grpSpPr";
        }

        /// <summary>
        /// Gets or sets monochrome color mapping that shall be applied for this element.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            // Each setter stores the given object itself and does not copy it. Setting null
            // removes that child from the ToString output.
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets effect DAG.
        /// </summary>
        public EffectDag EffectDag
        {
            get { return effectDag; }
            set { effectDag = value; }
        }

        /// <summary>
        /// Gets or sets currentlly applied effect list for this element.
        /// </summary>
        public EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        /// <summary>
        /// Gets or sets gradient fill.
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
        /// Gets or sets the no fill.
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
        /// Gets or sets group transformation for group shape.
        /// </summary>
        public TransformGroup2D TransformGroup2D
        {
            get { return transformGroup2D; }
            set { transformGroup2D = value; }
        }

        /// <summary>
        /// Group shape properties that serialise to a bare p:grpSpPr pair carry nothing.
        /// </summary>
        internal static bool IsNull(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:grpSpPr></p:grpSpPr>";
        }
    }
}
