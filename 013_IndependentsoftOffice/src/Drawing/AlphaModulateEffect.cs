/*
 * Models the alphaMod effect, which may hold one nested cont element. Parsing hands the reader to
 * EffectContainer when it reaches cont, and Clone and ToString delegate to that container in the
 * same way.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class AlphaModulateEffect
    {
        /// <summary>
        /// Stays null when the element has no cont child; ToString then writes just
        /// &lt;a:alphaMod&gt;&lt;/a:alphaMod&gt;.
        /// </summary>
        private EffectContainer container;

        public AlphaModulateEffect()
        {
        }

        internal AlphaModulateEffect(XmlReader reader)
        {
            while (true)
            {
                // The EffectContainer constructor receives the reader positioned on cont. The loop
                // then carries on from wherever that constructor leaves it, testing the same node
                // for the alphaMod end before reading on.
                if (reader.LocalName == "cont" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.IsStartElement() == true)
                {
                    container = new EffectContainer(reader);
                }

                if (reader.LocalName == "alphaMod" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public AlphaModulateEffect Clone()
        {
            AlphaModulateEffect clone = new AlphaModulateEffect();

            if (this.container != null)
            {
                clone.container = this.container.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string output = "<a:alphaMod>";

            if (this.container != null)
            {
                output += this.container.ToString();
            }

            output += "</a:alphaMod>";

            return output;
        }

        public EffectContainer EffectContainer
        { 
            get
            {
                return this.container;
            }
            set
            { 
                this.container = value;
            }
        }
    }
}
