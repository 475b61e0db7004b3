/*
 * Holds one boolean used as a time animation value. Parse reads the value attribute and then moves
 * the reader to the end or self-closing tag of elementName in Namespace.P. Clone copies the flag.
 * ToString always writes the value, choosing between two fixed attribute strings.
 */
#pragma warning disable                                                              // Disable all warnings

using System;
using System.Xml;

namespace Independentsoft.Office.Presentation
{
	public class BooleanValue : ITimeAnimationValue
	{
        /// <summary>
        /// Default false; a missing or empty attribute leaves it false.
        /// </summary>
        private bool value = false;

		public BooleanValue()
		{
		}

        internal BooleanValue(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String elementName = jv.vtr(102384);

            String attributeValue = reader.XmlReader.GetAttribute(jv.vtr(31360));

            if (attributeValue != null && attributeValue.Length > 0)
            {
                value = Independentsoft.Office.Util.ParseBoolean(attributeValue);
            }

            while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public BooleanValue Clone()
        {
            return new BooleanValue() { value = value };
        }

        /// <summary>
        /// Implements the interface copy by returning the typed Clone.
        /// </summary>
        public ITimeAnimationValue CloneITimeAnimationValue()
        {
            return Clone();
        }

        public override string ToString()
        {
            String attributes = "";

            // Both branches write an attribute, so false is written out explicitly rather than
            // omitted.
            if (value == true)
            {
                attributes = attributes + jv.vtr(101778);
            }
            else
            {
                attributes = attributes + jv.vtr(101737);
            }

		    String result = jv.vtr(101728) + attributes + jv.vtr(23685);

		    return result;
	    }

        public bool Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
