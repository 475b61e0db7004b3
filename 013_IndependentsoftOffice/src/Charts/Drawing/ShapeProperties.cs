/*
 * Holds the shape formatting of a chart element: fills, outline, effects, preset geometry, 3D
 * settings, a 2D transform and a black-and-white mode. An instance is either created empty and
 * filled through its properties, or read from an XmlReader positioned on a chart spPr element,
 * where Parse walks the child nodes and builds an object for each DrawingML child it recognises.
 * Clone copies each part through that part's own Clone. ToString writes the parts back as a c:spPr
 * element in a fixed child order, with any extension list appended as raw markup.
 */
using Independentsoft.Office.Drawing;
using System.Xml;
using System.Xml.XPath;

namespace Independentsoft.Office.Charts.Drawing
{
    public class ShapeProperties
    {
        #region Public Constructors

        /// <summary>
        /// Leaves every part null and the mode at None, so ToString on a fresh instance yields just
        /// "&lt;c:spPr&gt;&lt;/c:spPr&gt;".
        /// </summary>
        public ShapeProperties()
        {
        }

        #endregion Public Constructors

        #region Internal Constructors

        /// <summary>
        /// The reader must be on the spPr start element, because Parse reads bwMode from the
        /// current node before moving. Parsing stops on the chart-namespace spPr end element, or on
        /// the start element itself when it is empty.
        /// </summary>
        internal ShapeProperties(XmlReader reader)
        {
            Parse(reader);
        }

        #endregion Internal Constructors

        #region Public Properties

        /// <summary>
        /// None is the default and means no bwMode attribute is written by ToString.
        /// </summary>
        public Independentsoft.Office.Drawing.BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Nothing stops more than one fill property from being set at once. ToString writes every
        /// non-null fill in its fixed order rather than choosing one.
        /// </summary>
        public Independentsoft.Office.Drawing.PictureFill PictureFill
        {
            get { return pictureFill; }
            set { pictureFill = value; }
        }

        public Independentsoft.Office.Drawing.EffectList EffectList
        {
            get { return effectList; }
            set { effectList = value; }
        }

        public Independentsoft.Office.Drawing.GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public Independentsoft.Office.Drawing.GroupFill GroupFill
        {
            get { return groupFill; }
            set { groupFill = value; }
        }

        public Independentsoft.Office.Drawing.Outline Outline
        {
            get { return outline; }
            set { outline = value; }
        }

        public Independentsoft.Office.Drawing.NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public Independentsoft.Office.Drawing.PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public Independentsoft.Office.Drawing.PresetGeometry PresetGeometry
        {
            get { return presetGeometry; }
            set { presetGeometry = value; }
        }

        public Independentsoft.Office.Drawing.Scene3D Scene3D
        {
            get { return scene3D; }
            set { scene3D = value; }
        }

        public Independentsoft.Office.Drawing.SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        public Independentsoft.Office.Drawing.Shape3D Shape3D
        {
            get { return shape3D; }
            set { shape3D = value; }
        }

        public Independentsoft.Office.Drawing.Transform2D Transform2D
        {
            get { return transform2D; }
            set { transform2D = value; }
        }

        #endregion Public Properties

        #region Private Fields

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
        /// Raw outer XML of the extLst element, written back verbatim. No property exposes it: only
        /// Parse sets it and Clone copies it. Null or empty means nothing is written.
        /// </summary>
        private string extensionList;
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;

        #endregion Private Fields

        #region Private Methods

        private void Parse(XmlReader reader)
        {
            // GetAttribute returns null when the attribute is absent. Both that case and an empty
            // value leave the mode at None.
            string blackWhiteModeString = reader.GetAttribute("bwMode");

            if (blackWhiteModeString != null && blackWhiteModeString.Length > 0)
            {
                blackWhiteMode = BlackWhiteModeExtensions.ParseBlackWhiteMode(blackWhiteModeString);
            }

            // Loops until the reader sits on a spPr in the chart namespace that is either empty or
            // an end tag. For an empty <c:spPr/> the body never runs, since the start node already
            // meets the condition. For a non-empty one, the first pass sees the spPr start tag,
            // matches no case, and just reads on.
            while (!(reader.LocalName == "spPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.IsEmptyElement || reader.NodeType == XmlNodeType.EndElement)))
            {
                // Each case also requires the main DrawingML namespace and a start element. End
                // tags with the same local name, such as </a:ln>, therefore fall through to the
                // Read below. If a child appears twice, the later one replaces the earlier.
                switch (reader.LocalName)
                {
                    case "blipFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            // The child constructor is handed the shared reader and consumes from
                            // it. The Read after the switch then moves on from wherever that
                            // constructor left it.
                            pictureFill = new PictureFill(reader);
                        }
                        break;

                    case "effectLst":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            effectList = new EffectList(reader);
                        }
                        break;

                    case "gradFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            gradientFill = new GradientFill(reader);
                        }
                        break;

                    case "grpFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            // Group fill is created without reading, so the reader stays on the
                            // grpFill start element and the Read below steps past it.
                            groupFill = new GroupFill();
                        }
                        break;

                    case "ln":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            outline = new Outline(reader);
                        }
                        break;

                    case "noFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            // Like grpFill, noFill is built without reading; the element is passed
                            // over by the Read below.
                            noFill = new NoFill();
                        }
                        break;

                    case "pattFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            patternFill = new PatternFill(reader);
                        }
                        break;

                    case "prstGeom":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            presetGeometry = new PresetGeometry(reader);
                        }
                        break;

                    case "scene3d":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            scene3D = new Scene3D(reader);
                        }
                        break;

                    case "solidFill":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            solidFill = new SolidFill(reader);
                        }
                        break;

                    case "sp3d":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            shape3D = new Shape3D(reader);
                        }
                        break;

                    case "xfrm":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            transform2D = new Transform2D(reader);
                        }
                        break;

                    case "extLst":
                        if (reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement())
                        {
                            // The extension list is kept as raw markup and written back unchanged.
                            // ReadOuterXml already moves the reader past the element, so the Read
                            // below is not taken for this branch.
                            extensionList = reader.ReadOuterXml();
                            // Skips the trailing Read, since ReadOuterXml has already moved past
                            // the element.
                            continue;
                        }
                        break;
                }

                // Advances one node for every case except a handled extLst, including for
                // unmatched names such as whitespace, comments or unknown elements.
                reader.Read();
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Builds a new instance and gives it a separate copy of each non-null part through that
        /// part's Clone, so later edits to one object's parts do not show in the other. The
        /// extension list string is shared by reference. Strings are immutable, so neither copy can
        /// change it for the other.
        /// </summary>
        public ShapeProperties Clone()
        {
            ShapeProperties copy = new ShapeProperties();
            copy.blackWhiteMode = blackWhiteMode;

            if (pictureFill != null)
            {
                copy.pictureFill = pictureFill.Clone();
            }

            if (effectList != null)
            {
                copy.effectList = effectList.Clone();
            }

            if (gradientFill != null)
            {
                copy.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                copy.groupFill = groupFill.Clone();
            }

            if (outline != null)
            {
                copy.outline = outline.Clone();
            }

            if (noFill != null)
            {
                copy.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                copy.patternFill = patternFill.Clone();
            }

            if (presetGeometry != null)
            {
                copy.presetGeometry = (PresetGeometry)presetGeometry.Clone();
            }

            if (scene3D != null)
            {
                copy.scene3D = scene3D.Clone();
            }

            if (solidFill != null)
            {
                copy.solidFill = solidFill.Clone();
            }

            if (shape3D != null)
            {
                copy.shape3D = shape3D.Clone();
            }

            if (transform2D != null)
            {
                copy.transform2D = (Transform2D)transform2D.Clone();
            }

            // Copied whether null or not, so a clone writes the same extension markup as its
            // source.
            copy.extensionList = extensionList;

            return copy;
        }

        /// <summary>
        /// Builds the markup by string concatenation and always emits separate start and end tags,
        /// never a self-closing element. The child order is xfrm, prstGeom, noFill, solidFill,
        /// gradFill, blipFill, pattFill, grpFill, ln, effectLst, scene3d, sp3d, then the extension
        /// list. That order does not depend on the order in which Parse met them. For example, an
        /// instance with only an outline and mode None yields "&lt;c:spPr&gt;", then the outline's
        /// own markup, then "&lt;/c:spPr&gt;".
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Leaving out the None mode means an input without bwMode is written back without one.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " bwMode=\"" + BlackWhiteModeExtensions.ToEnumString(blackWhiteMode) + "\"";
            }

            // The c prefix is written literally. The chart namespace is assumed to be declared
            // under that prefix by the enclosing markup.
            string value = "<c:spPr" + attributes + ">";

            if (transform2D != null)
            {
                value += transform2D.ToString();
            }

            if (presetGeometry != null)
            {
                value += presetGeometry.ToString();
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

            if (outline != null)
            {
                value += outline.ToString();
            }

            if (effectList != null)
            {
                value += effectList.ToString();
            }

            if (scene3D != null)
            {
                value += scene3D.ToString();
            }

            if (shape3D != null)
            {
                value += shape3D.ToString();
            }

            // Null when no extLst was parsed or set. An empty string also adds nothing.
            if (extensionList != null)
            {
                if (extensionList.Length > 0)
                {
                    value += extensionList;
                }
            }

            value += "</c:spPr>";

            return value;
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive local name "spPr", with no namespace
        /// check. Any other string, including null, gives false.
        /// </summary>
        internal static bool IsSetted(string name)
        {
            if (name == "spPr")
            {
                return true;
            }

            return false;
        }
    }
}
