/*
 * Models the ODF text:hidden-text field with a condition, a string-value attribute, a hidden flag
 * and the displayed text. Building from a reader takes the attributes from the current start tag
 * and sets the value from reader.ReadString. It then advances until the field's end tag, so the
 * caller resumes after it. ToString writes the field back as an XML fragment, but only when a
 * condition is present, and Clone copies all four fields.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents hiddden text field.
    /// </summary>
    public class HiddenText : Field
    {
        private string condition;
        /// <summary>
        /// Filled from the string-value attribute, not from the element content, which goes to val.
        /// </summary>
        private string text;
        private bool isHidden;
        private string val;

        /// <summary>
        /// Creates a new HiddenText instance.
        /// </summary>
        public HiddenText()
        {
        }

        /// <summary>
        /// The reader must be on the opening hidden-text tag, because the attributes are read from
        /// the current node.
        /// </summary>
        internal HiddenText(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "hidden-text";

            condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            text = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("is-hidden", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty is-hidden attribute keeps isHidden at false.
            if (attribute != null && attribute.Length > 0)
            {
                isHidden = Util.ParseBoolean(attribute);
            }

            // The content is taken before the skip loop, so the loop only has to move the reader
            // to the closing tag.
            val = reader.ReadString();

            while (true)
            {
                // Breaks on the closing hidden-text tag, or on a self-closing tag of that name,
                // where no closing tag follows.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each call builds a new empty list, so callers get no child elements and cannot change
        /// the field through it.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new HiddenText Clone()
        {
            // The four strings and the flag are shared or copied by value, so the copy does not
            // depend on the source.
            return new HiddenText()
            {
                condition = condition,
                isHidden = isHidden,
                text = text,
                val = val
            };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns current object as XML.
        /// </summary>
        public override string ToString()
        {
			// A null or empty condition makes the output an empty string, whatever the other
			// fields hold.
			if(condition == null || condition.Length ==0)
            {
                return "";
            }

            string attributes = "";

            if (condition != null)
            {
                attributes += " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";
            }

            // string-value is always written. When text is null it is written as an empty
            // attribute: Text = null gives text:string-value="".
            attributes += " text:string-value=\"" + (text != null ? Util.EncodeEscapeCharacters(text) : "") + "\"";

            // Only a true flag is written; false is left out.
            if (isHidden)
            {
                attributes += " text:is-hidden=\"true\"";
            }

            string element = "<text:hidden-text" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:hidden-text>";

            return element;
        }
        /// <summary>
        /// Gets or sets condition.
        /// </summary>
        public string Condition
        {
            get
            {
                return condition;
            }

            set
            {
                condition = value;
            }
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }

            set
            {
                text = value;
            }
        }

        /// <summary>
        /// Gets or sets isHidden.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return isHidden;
            }

            set
            {
                isHidden = value;
            }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
