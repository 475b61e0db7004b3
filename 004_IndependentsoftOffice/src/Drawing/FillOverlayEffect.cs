/*
 * Models a fillOverlay element: an optional blend mode plus whichever fill children were found.
 * The internal constructor calls Parse on a reader positioned at the fillOverlay start tag. Parse
 * reads blend, then steps through the content, creating a child object for each recognised fill
 * element until it meets the closing fillOverlay tag. Clone copies every child that is present,
 * and ToString rebuilds the a:fillOverlay markup from the fields.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Nothing limits the object to a single fill. Every non-null fill field is cloned and
    /// serialised alongside the others.
    /// </summary>
    public class FillOverlayEffect
    {
        /// <summary>
        /// The default None stands for an absent blend attribute, and ToString omits blend only in
        /// that case.
        /// </summary>
        private BlendMode blend = BlendMode.None;
        private PictureFill pictureFill;
        private GradientFill gradientFill;
        private GroupFill groupFill;
        private NoFill noFill;
        private PatternFill patternFill;
        private SolidFill solidFill;

        /// <summary>
        /// Constructor
        /// </summary>
        public FillOverlayEffect()
        {
        }

        /// <summary>
        /// Parse expects the reader on the fillOverlay start tag, since the blend attribute is
        /// taken from the current node before any Read.
        /// </summary>
        internal FillOverlayEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fillOverlay";

            // This has to run before the loop: once the reader moves past the start tag, the
            // attribute is no longer on the current node.
            string blendValue = reader.XmlReader.GetAttribute("blend");

            // Null or empty text keeps blend at None rather than passing it to DrawingEnumUtil.
            if (blendValue != null && blendValue.Length > 0)
            {
                blend = DrawingEnumUtil.ParseBlendMode(blendValue);
            }

            // The order inside each pass matters. A child element is handed to its parser first,
            // then the end test is applied, and only then does Read advance. A repeated fill kind
            // overwrites the object built earlier.
            while (true)
            {
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    pictureFill = new PictureFill(reader);
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Neither grpFill nor noFill is given the reader: an empty object marks that
                    // the element was present.
                    groupFill = new GroupFill();
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }

                // The match uses the local name and namespace only. It ends on the closing tag, or
                // at once when the start tag is self-closing, as in <a:fillOverlay blend="..."/>,
                // which leaves all fills null.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FillOverlayEffect structure.
        /// </summary>
        /// <returns>Returns copy of FillOverlayEffect</returns>
        public FillOverlayEffect Clone()
        {
            // The new instance starts empty, and only fields that are non-null here are filled in
            // with clones.
            FillOverlayEffect fillOverlayEffect = new FillOverlayEffect();

            if (pictureFill != null)
            {
                fillOverlayEffect.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null)
            {
                fillOverlayEffect.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                fillOverlayEffect.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                fillOverlayEffect.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                fillOverlayEffect.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                fillOverlayEffect.solidFill = solidFill.Clone();
            }

            // The enum value is copied directly.
            fillOverlayEffect.blend = this.blend;

            return fillOverlayEffect;
        }

        /// <summary>
        /// Returns the XML representation of FillOverlayEffect.
        /// </summary>
        /// <returns>Returns the XML representation of FillOverlayEffect</returns>
        public override string ToString()
        {
            string blendXml = "";

            // Example: blend None gives <a:fillOverlay>, while any other value gives
            // <a:fillOverlay blend="..."> with the text taken from DrawingEnumUtil.
            if (blend != BlendMode.None)
            {
                blendXml += " blend=\"" + DrawingEnumUtil.ParseBlendMode(blend) + "\"";
            }

            // The fills are written as no, solid, gradient, picture, pattern, then group, whatever
            // order they had when read.
            string returnValue = "<a:fillOverlay" + blendXml + ">";

            if (noFill != null)
            {
                returnValue += noFill.ToString();
            }

            if (solidFill != null)
            {
                returnValue += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                returnValue += gradientFill.ToString();
            }

            if (pictureFill != null)
            {
                returnValue += pictureFill.ToString();
            }

            if (patternFill != null)
            {
                returnValue += patternFill.ToString();
            }

            if (groupFill != null)
            {
                returnValue += groupFill.ToString();
            }

            returnValue += "</a:fillOverlay>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            // No copy is taken, so later changes to the assigned object show in this instance's
            // output. null removes that fill.
            set { pictureFill = value; }
        }

        /// <summary>
        /// Gets or sets the gradient fill.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets the group fill.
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
        /// Gets or sets the pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets the solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets the blend mode.
        /// </summary>
        public BlendMode Blend
        {
            get { return blend; }
            // Assigning None makes ToString drop the blend attribute.
            set { blend = value; }
        }
    }
}
