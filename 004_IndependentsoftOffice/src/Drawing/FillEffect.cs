/*
 * Holds one DrawingML fill element with an optional blend mode and converts it between XML and
 * objects. The internal constructor passes a reader on the fill start tag to Parse. Parse reads
 * the blend attribute, then walks forward and builds a child object for each fill kind it
 * recognises, until it reaches the closing tag. Clone makes an independent copy by cloning each
 * child that is set. ToString writes the element back as an a:fill string, with its children in a
 * fixed order.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// The six fill fields are independent, and nothing here stops more than one from being set at
    /// once. Every one that is set is parsed, cloned and written.
    /// </summary>
    public class FillEffect
    {
        /// <summary>
        /// None means no blend attribute was read or is wanted. ToString leaves the attribute out
        /// for this value only.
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
        public FillEffect()
        {
        }

        /// <summary>
        /// The reader must be on the fill start element, because Parse reads the blend attribute
        /// before it moves. On return the reader sits on the closing tag, or on the start tag
        /// itself if the element was self-closing.
        /// </summary>
        internal FillEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "fill";

            // The attribute is read first, while the reader is still on the start tag. After Read
            // is called, GetAttribute answers for whatever node comes next.
            string blendValue = reader.XmlReader.GetAttribute("blend");

            // A missing or empty blend attribute leaves blend at None.
            if (blendValue != null && blendValue.Length > 0)
            {
                blend = DrawingEnumUtil.ParseBlendMode(blendValue);
            }

            // Each pass does three things in order: it dispatches on the current node, tests for
            // the end, then advances one node. Child parsers share this reader, so the next test
            // runs wherever they leave it. If a fill kind appears more than once, the last one
            // read replaces the earlier object.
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
                    // grpFill and noFill carry no data here. Only their presence is recorded, and
                    // the reader is not handed on.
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

                // The loop stops on this element's end tag, or on the start tag itself when it is
                // self-closing. For <a:fill/> it ends in the first pass, with every fill still
                // null.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copies FillEffect structure.
        /// </summary>
        /// <returns>Returns copy of FillEffect</returns>
        public FillEffect Clone()
        {
            // Each child that is set is copied through its own Clone, so edits to the copy's
            // children do not reach this instance. Null children stay null.
            FillEffect fillEffect = new FillEffect();

            if (pictureFill != null)
            {
                fillEffect.pictureFill = pictureFill.Clone();
            }

            if (gradientFill != null)
            {
                fillEffect.gradientFill = gradientFill.Clone();
            }

            if (groupFill != null)
            {
                fillEffect.groupFill = groupFill.Clone();
            }

            if (noFill != null)
            {
                fillEffect.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                fillEffect.patternFill = patternFill.Clone();
            }

            if (solidFill != null)
            {
                fillEffect.solidFill = solidFill.Clone();
            }

            // blend is an enum, so plain assignment gives the copy its own value.
            fillEffect.blend = this.blend;

            return fillEffect;
        }

        /// <summary>
        /// Returns the XML representation of FillEffect.
        /// </summary>
        /// <returns>Returns the XML representation of FillEffect</returns>
        public override string ToString()
        {
            string blendXml = "";

            // Example: with blend None the output starts with <a:fill>. Any other value adds a
            // blend attribute whose text comes from DrawingEnumUtil.
            if (blend != BlendMode.None)
            {
                blendXml += " blend=\"" + DrawingEnumUtil.ParseBlendMode(blend) + "\"";
            }

            // Children are appended in a fixed order: no, solid, gradient, picture, pattern,
            // group. This order does not depend on the order they had in the parsed XML.
            string returnValue = "<a:fill" + blendXml + ">";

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

            returnValue += "</a:fill>";

            return returnValue;
        }
       
        /// <summary>
        /// Gets or sets the picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            get { return pictureFill; }
            // The setter stores the object as given, so the caller and this instance share it.
            // Assigning null drops that fill from ToString output.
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
            // Setting None removes the blend attribute from the written XML.
            set { blend = value; }
        }
    }
}
