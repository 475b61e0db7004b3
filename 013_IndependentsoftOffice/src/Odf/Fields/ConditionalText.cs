/*
 * Models a conditional text field: a condition expression, the strings for its true and false
 * outcomes, a current-value flag and the displayed text. Parse fills these from the attributes and
 * content of the element the reader is on, and Clone copies all five fields. ToString writes them
 * back as a text:conditional-text element. Each string attribute is written only when its field is
 * not null, and the flag only when it is true.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class ConditionalText: Field
    {
        private string condition;
        private string valueIfTrue;
        private string valueIfFalse;
        /// <summary>
        /// Defaults to false, and stays false when the current-value attribute is missing or empty.
        /// </summary>
        private bool isCurrentValue;
        private string value;

        public ConditionalText()
        {

        }

        internal ConditionalText(XmlTextReaderImpl reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReaderImpl reader)
        {
            string endElementName = "text:conditional-text";

            // All attributes are taken before ReadString, since GetAttribute reads from the node
            // the reader currently sits on.
            condition = reader.Reader.GetAttribute("condition", OdfNamespace.TEXT);
            valueIfTrue = reader.Reader.GetAttribute("string-value-if-true", OdfNamespace.TEXT);
            valueIfFalse = reader.Reader.GetAttribute("string-value-if-false", OdfNamespace.TEXT);

            string currentValueAttribute = reader.Reader.GetAttribute("current-value", OdfNamespace.TEXT);

            // Only a non-empty attribute is converted through XmlHelper.ToBoolean.
            if (currentValueAttribute != null && currentValueAttribute.Length > 0)
            {
                isCurrentValue = XmlHelper.ToBoolean(currentValueAttribute);
            }

            value = reader.ReadString();

            // Steps through nodes until one is an end or empty element with local name
            // endElementName in the text namespace.
            while (true)
            {
                if (reader.Reader.LocalName == endElementName && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new deep copy on ConditionalText.
        /// </summary>
        /// <returns>A deep copy of ConditionalText.</returns>
        public ConditionalText Clone()
        {
            ConditionalText conditionalText = new ConditionalText();
            conditionalText.condition = condition;
            conditionalText.isCurrentValue = isCurrentValue;
            conditionalText.value = value;            
            conditionalText.valueIfFalse = valueIfFalse;
            conditionalText.valueIfTrue = valueIfTrue;

            return conditionalText;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are written in a fixed order: condition, string-value-if-true,
        /// string-value-if-false, current-value. Example: Condition "c1" and ValueIfTrue "yes",
        /// with the rest null and the flag false, give &lt;text:conditional-text
        /// text:condition="c1" text:string-value-if-true="yes"&gt;&lt;/text:conditional-text&gt;.
        /// Each string passes through XmlHelper.ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string xml = "<text:conditional-text";

            if (condition != null)
            {
                xml = xml + " text:condition=\"" + XmlHelper.ToXmlString(condition) + "\"";
            }

            if (valueIfTrue != null)
            {
                xml = xml + " text:string-value-if-true=\"" + XmlHelper.ToXmlString(valueIfTrue) + "\"";
            }

            if (valueIfFalse != null)
            {
                xml = xml + " text:string-value-if-false=\"" + XmlHelper.ToXmlString(valueIfFalse) + "\"";
            }

            // A false flag writes nothing, rather than current-value="false".
            if (isCurrentValue)
            {
                xml = xml + " text:current-value=\"true\"";
            }

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
            }

            xml = xml + "</text:conditional-text>";

            return xml;

        }

        public string Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public string ValueIfTrue
        {
            get { return valueIfTrue; }
            set { valueIfTrue = value; }
        }

        public string ValueIfFalse
        {
            get { return valueIfFalse; }
            set { valueIfFalse = value; }
        }

        public bool IsCurrentValue
        {
            get { return isCurrentValue; }
            set { isCurrentValue = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

    }
}
