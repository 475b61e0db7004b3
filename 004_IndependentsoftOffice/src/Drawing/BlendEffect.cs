using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the effect with different effect lists combined in a specific blend.
    /// </summary>
    public class BlendEffect
    {
        EffectContainer effectContainer;
        /// <summary>
        /// None means no blend attribute is written.
        /// </summary>
        BlendMode blend = BlendMode.None;

        /// <summary>
        /// Initializes a new instance of the BlendEffect class.
        /// </summary>
        public BlendEffect()
        {

        }

        internal BlendEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endName = "blend";

            // Attributes are read before the loop, while the reader is still on the blend start
            // tag.
            string blendString = reader.XmlReader.GetAttribute("blend");

            if (blendString != null && blendString.Length > 0)
            {
                blend = DrawingEnumUtil.ParseBlendMode(blendString);
            }

            while (true)
            {
                // Only a cont child is kept; a later one replaces an earlier one and other
                // children are skipped.
                if (reader.XmlReader.LocalName == "cont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectContainer = new EffectContainer(reader);
                }

                // Also stops on a self-closing blend, leaving the container null.
                if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public BlendEffect Clone()
        {
            BlendEffect clone = new BlendEffect();

            if (effectContainer != null)
            {
                clone.effectContainer = effectContainer.Clone();
            }

            // The enum is copied by value; only the container needs a deep clone.
            clone.blend = blend;

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (blend != BlendMode.None)
            {
                attributes += " blend=\"" + DrawingEnumUtil.ParseBlendMode(blend) + "\"";
            }

            // Uses open and close tags even with no container, unlike the attribute-only effects.
            string xml = "<a:blend" + attributes + ">";

            if (effectContainer != null)
            {
                xml += effectContainer.ToString();
            }

            xml += "</a:blend>";

            return xml;
        }

        /// <summary>
        /// Returns or sets the element to which the blend will be applied.
        /// </summary>
        public EffectContainer EffectContainer
        {
            get { return effectContainer; }
            set { effectContainer = value; }
        }

        /// <summary>
        /// Returns or sets the blend style by which the given effect objects are to be combined.
        /// </summary>
        public BlendMode Blend
        {
            get { return blend; }
            set { blend = value; }
        }
    }
}
