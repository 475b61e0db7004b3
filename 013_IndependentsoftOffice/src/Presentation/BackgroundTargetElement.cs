/*
 * Represents a background target that carries no data of its own. Parse only advances the reader
 * to the end or self-closing tag of elementName in Namespace.P, and anything in between is skipped
 * and discarded. Clone returns a new empty instance, and ToString returns one fixed string.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class BackgroundTargetElement : ShapeTargetElement
	{
        public BackgroundTargetElement()
		{
		}

        internal BackgroundTargetElement(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String elementName = jv.vtr(101814);

            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        internal BackgroundTargetElement Clone()
        {
			return new BackgroundTargetElement();
		}

        /// <summary>
        /// Lets code holding only a ShapeTargetElement copy this instance without knowing its
        /// concrete type.
        /// </summary>
        internal override ShapeTargetElement CloneShapeTargetElement()
        {
            return Clone();
        }

        public override string ToString()
        {
            return jv.vtr(101771);
        }
	}
}
