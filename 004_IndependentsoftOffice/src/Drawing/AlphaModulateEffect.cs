using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the alpha modulate effect.
    /// </summary>
    public class AlphaModulateEffect
    {
        /// <summary>
        /// Null means the alphaMod element is written with no cont child.
        /// </summary>
        EffectContainer effectContainer;

        /// <summary>
        /// Initializes a new instance of the AlphaModulateEffect class.
        /// </summary>
        public AlphaModulateEffect()
        {

        }

        internal AlphaModulateEffect(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The same element name alphaMod is also parsed by AlphaModulation; which class reads
            // it is decided by the caller.
            string endName = "alphaMod";
            while (true)
            {
                // Only a cont child is read; a second one replaces the first and other children
                // are skipped.
                if (reader.XmlReader.LocalName == "cont" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    effectContainer = new EffectContainer(reader);
                }
                // Also ends on a self-closing alphaMod, leaving the container null.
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
        public AlphaModulateEffect Clone()
        {
            AlphaModulateEffect clone = new AlphaModulateEffect();

            if (effectContainer != null)
            {
                // The container is deep-copied so clones share no effect list.
                clone.effectContainer = effectContainer.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            string xml = "<a:alphaMod>";

            if (effectContainer != null)
            {
                xml += effectContainer.ToString();
            }

            xml += "</a:alphaMod>";

            return xml;
        }

        /// <summary>
        /// Returns or sets the alpha modulate effect.
        /// </summary>
        public EffectContainer EffectContainer
        {
            get { return effectContainer; }
            set { effectContainer = value; }
        }
    }
}
