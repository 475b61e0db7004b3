/*
 * Holds the shape formatting of a chart element: a black-and-white mode plus optional fill,
 * outline, effect, geometry, 3D, 2D transform and extension parts, each kept as its own Drawing
 * object. The internal constructor reads these from a c:spPr element, and ToString writes them
 * back as a c:spPr fragment. The parser hands each recognised DrawingML child to the matching
 * type's reader constructor, while ToString emits the parts in one fixed order, whatever order
 * they were read in. IsEmpty lets callers detect the string ToString produces when nothing is set.
 * Clone builds a new instance whose parts come from each part's own Clone.
 */
using System.Xml;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents visual shape properties that may be applied to a shape.
    /// </summary>
    public class ChartShapeProperties
    {
        /// <summary>
        /// None is the default and means "no attribute": ToString omits bwMode for None, and Parse
        /// keeps None when the attribute is missing or empty.
        /// </summary>
        private Independentsoft.Office.Drawing.BlackWhiteMode blackWhiteMode = Independentsoft.Office.Drawing.BlackWhiteMode.None;
        private Independentsoft.Office.Drawing.ExtensionList extensionList;
        /// <summary>
        /// The fill fields (pictureFill, gradientFill, groupFill, noFill, patternFill, solidFill)
        /// are independent. Any number can be set at once, and ToString writes every one that is
        /// not null.
        /// </summary>
        private Drawing.PictureFill pictureFill;
        private Independentsoft.Office.Drawing.EffectList effectList;
        private Independentsoft.Office.Drawing.GradientFill gradientFill;
        private Independentsoft.Office.Drawing.GroupFill groupFill;
        private Independentsoft.Office.Drawing.Outline outline;
        private Independentsoft.Office.Drawing.NoFill noFill;
        private Independentsoft.Office.Drawing.PatternFill patternFill;
        private Independentsoft.Office.Drawing.PresetGeometry presetGeometry;
        private Independentsoft.Office.Drawing.Scene3D scene3D;
        private Independentsoft.Office.Drawing.SolidFill solidFill;
        private Independentsoft.Office.Drawing.Shape3D shape3D;
        private Drawing.Transform2D transform2D;


        /// <summary>
        /// Creates a new ChartShapeProperties instance.
        /// </summary>
        public ChartShapeProperties()
        { }

        /// <summary>
        /// The reader must be positioned on the c:spPr start element. Parse leaves it on the
        /// matching end tag, or on the element itself when it is empty.
        /// </summary>
        internal ChartShapeProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Only the local name is held here. The exit test also requires the chart namespace,
            // so an spPr element in another namespace does not end the loop.
            string enter = "spPr";

            // The attribute is read before the loop because GetAttribute reads the current node.
            // After the first Read the current node is a child, not spPr.
            string blackWhiteModeString = reader.XmlReader.GetAttribute("bwMode");

            if(blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                blackWhiteMode = Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteModeString);
            }

            // Each pass inspects the current node, builds at most one part through the else-if
            // chain, tests for the end of spPr, then advances. A repeated child element builds a
            // new object that replaces the earlier one, so the last occurrence wins.
            while (true)
            {
                // Every branch requires the DrawingML main namespace, so a same-named element in
                // another namespace is skipped. Because && short-circuits, IsStartElement is
                // evaluated only after name and namespace match. Child constructors share this
                // reader, so the loop continues from wherever they leave it.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new Drawing.PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "effectLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectList = new Independentsoft.Office.Drawing.EffectList(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new Independentsoft.Office.Drawing.GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // grpFill and noFill are created without the reader, so nothing inside those
                    // elements is read. The loop's own Read moves past them.
                    groupFill = new Independentsoft.Office.Drawing.GroupFill();
                }
                else if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    outline = new Independentsoft.Office.Drawing.Outline(reader);
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noFill = new Independentsoft.Office.Drawing.NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new Independentsoft.Office.Drawing.PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstGeom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    presetGeometry = new Independentsoft.Office.Drawing.PresetGeometry(reader);
                }
                else if (reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    scene3D = new Independentsoft.Office.Drawing.Scene3D(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new Independentsoft.Office.Drawing.SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "sp3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shape3D = new Independentsoft.Office.Drawing.Shape3D(reader);
                }
                else if (reader.XmlReader.LocalName == "xfrm" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    transform2D = new Drawing.Transform2D(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // This ends the loop either on the closing c:spPr tag or on a self-closing spPr.
                // For example, with <c:spPr bwMode="auto"/> the first pass matches no child,
                // IsEmptyElement is true, and the loop breaks without calling Read, since no end
                // tag will follow.
                if (reader.XmlReader.LocalName == enter && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Read moves to the next node in document order, which may be a descendant of an
                // unrecognised child. Those descendants are checked against the same names.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new ChartShapeProperties instance.
        /// </summary>
        /// <returns>New ChartShapeProperties instance.</returns>
        public ChartShapeProperties Clone()
        {
            // The copy starts from the public constructor, so any part that is null here stays
            // null in the copy.
            ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
            // The enum is a value type, so plain assignment gives the copy its own value.
            chartShapeProperties.blackWhiteMode = blackWhiteMode;

            if (extensionList != null)
            {
                // Each non-null part is replaced by what its own Clone returns rather than by the
                // same reference. Setting a part on the copy therefore does not change this
                // instance.
                chartShapeProperties.extensionList = extensionList.Clone();
            }
            if (pictureFill != null)
            {
                chartShapeProperties.pictureFill = pictureFill.Clone();
            }
            if (effectList != null)
            {
                chartShapeProperties.effectList = effectList.Clone();
            }
            if (gradientFill != null)
            {
                chartShapeProperties.gradientFill = gradientFill.Clone();
            }
            if (groupFill != null)
            {
                chartShapeProperties.groupFill = groupFill.Clone();
            }
            if (outline != null)
            {
                chartShapeProperties.outline = outline.Clone();
            }
            if (noFill != null)
            {
                chartShapeProperties.noFill = noFill.Clone();
            }
            if (patternFill != null)
            {
                chartShapeProperties.patternFill = patternFill.Clone();
            }
            if (presetGeometry != null)
            {
                chartShapeProperties.presetGeometry = presetGeometry.Clone();
            }
            if (scene3D != null)
            {
                chartShapeProperties.scene3D = scene3D.Clone();
            }
            if (solidFill != null)
            {
                chartShapeProperties.solidFill = solidFill.Clone();
            }
            if (shape3D != null)
            {
                chartShapeProperties.shape3D = shape3D.Clone();
            }
            if (transform2D != null)
            {
                chartShapeProperties.transform2D = transform2D.Clone();
            }

            return chartShapeProperties;
        }

        /// <summary>
        /// Converts current parameters to string. Result string of this method can be parsed to ChartShapeProperties instance.
        /// </summary>
        /// <returns>A string representation of parameter.</returns>
        public override string ToString()
        {
            // The attribute text starts empty, so with the default None the result opens as a bare
            // <c:spPr>.
            string attribute = "";

            if (blackWhiteMode != Independentsoft.Office.Drawing.BlackWhiteMode.None)
            {
                // This overload of ParseBlackWhiteMode takes the enum and returns the attribute
                // text, the reverse of the overload Parse uses.
                attribute = attribute + " bwMode=\"" + Independentsoft.Office.Drawing.DrawingEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            // No namespace declaration is written here. The c: prefix is emitted literally, so the
            // fragment must sit inside markup where that prefix is bound.
            string xml = "<c:spPr" + attribute + ">";

            // The output order is fixed: xfrm, prstGeom, the fills, ln, effectLst, scene3d, sp3d,
            // then extLst. It does not depend on the order the children appeared when parsed.
            if (transform2D != null)
            {
                xml += transform2D.ToString();
            }
            if (presetGeometry != null)
            {
                xml += presetGeometry.ToString();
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
            if (outline != null)
            {
                xml += outline.ToString();
            }
            if (effectList != null)
            {
                xml += effectList.ToString();
            }
            if (scene3D != null)
            {
                xml += scene3D.ToString();
            }
            if (shape3D != null)
            {
                xml += shape3D.ToString();
            }
            if (extensionList != null)
            {
                // The extension list is written through ToXml with an explicit element name. That
                // places it under the a: prefix, matching the DrawingML namespace Parse accepts it
                // from.
                xml += extensionList.ToXml("a:extLst");
            }

            // The closing tag is always written, so even with no parts the result is a start and
            // end tag pair rather than a self-closing element.
            xml += "</c:spPr>";

            return xml;
        }

        /// <summary>
        /// This compares the exact string ToString yields when BlackWhiteMode is None and every
        /// part is null. Any attribute, part or whitespace difference returns false. For example,
        /// setting only a BlackWhiteMode other than None produces &lt;c:spPr
        /// bwMode="..."&gt;&lt;/c:spPr&gt;, which is not empty by this test.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<c:spPr></c:spPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets extension list.
        /// </summary>
        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            // Setters store the reference as given, without validation or copying. Assigning null
            // removes the part from ToString's output.
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets black and white mode.
        /// </summary>
        public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            // Setting None drops the bwMode attribute from the output. Any other value is written
            // through DrawingEnumUtil.
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Gets or sets picture fill.
        /// </summary>
        public Drawing.PictureFill PictureFill
        {
            get { return pictureFill; }
            // When parsed, this part comes from the a:blipFill element. It is written back at the
            // position of its own ToString output, after gradFill and before pattFill.
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets list of effects.
        /// </summary>
        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        /// <summary>
        /// Gets or sets gradient fill.
        /// </summary>
        public Independentsoft.Office.Drawing.GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets group fill.
        /// </summary>
        public Independentsoft.Office.Drawing.GroupFill GroupFill
        {
            get { return groupFill; }
            // GroupFill is built with no content when parsed, so a parsed instance carries only
            // what its parameterless constructor sets.
            set { groupFill = value; }
        }

        /// <summary>
        /// Gets or sets outline.
        /// </summary>
        public Independentsoft.Office.Drawing.Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        /// <summary>
        /// Gets or sets no fill.
        /// </summary>
        public Independentsoft.Office.Drawing.NoFill NoFill
        {
            get { return noFill; }
            // NoFill can be set alongside other fills. ToString then writes it before solidFill,
            // gradFill and the remaining fills.
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets the pattern fill.
        /// </summary>
        public Independentsoft.Office.Drawing.PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets preset geometry.
        /// </summary>
        public Independentsoft.Office.Drawing.PresetGeometry PresetGeometry
        {
            get { return presetGeometry; }
            set { presetGeometry = value; }
        }

        /// <summary>
        /// Gets or sets 3D scene properties.
        /// </summary>
        public Independentsoft.Office.Drawing.Scene3D Scene3D
        {
            get { return scene3D; }
            set { scene3D = value; }
        }

        /// <summary>
        /// Gets or sets solid fill.
        /// </summary>
        public Independentsoft.Office.Drawing.SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets 3D properties of shape.
        /// </summary>
        public Independentsoft.Office.Drawing.Shape3D Shape3D
        {
            get { return shape3D; }
            set { shape3D = value; }
        }

        /// <summary>
        /// Gets or sets 2D shape transformation information.
        /// </summary>
        public Drawing.Transform2D Transform2D
        {
            get { return transform2D; }
            // The 2D transform is always emitted first inside c:spPr, before prstGeom and the
            // fills, whenever it is not null.
            set { transform2D = value; }
        }
    }
}
