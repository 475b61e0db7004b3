#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// A background animation target with no attributes or children of its own; only its presence
	/// matters.
	/// </summary>
	public class BackgroundTargetElement : ShapeTargetElement
	{
        public BackgroundTargetElement()
		{
		}

        internal BackgroundTargetElement(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            String elementName = jv.vtr(101814);

            // Skips any content up to this element's end tag so the caller resumes after it.
            while (!(reader.wat.LocalName == elementName && reader.wat.NamespaceURI == al.akg && (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
            {
                reader.wat.Read();
            }
        }

        internal BackgroundTargetElement Clone()
        {
			BackgroundTargetElement copy = new BackgroundTargetElement();

			return copy;
		}

        /// <summary>
        /// Lets callers holding a ShapeTargetElement copy it without knowing the concrete type.
        /// </summary>
        internal override ShapeTargetElement jgo()
        {
            return Clone();
        }

        public override string ToString()
        {
            return jv.vtr(101771);
        }
	}
}
