/*
 * Models the ODF text:hidden-paragraph field: a condition string, a hidden flag and the displayed
 * text. The reader constructor reads the attributes from the current start tag. It then walks
 * forward, collecting every text and whitespace node into the value until the matching end tag,
 * and leaves the reader there for its caller. ToString turns the three fields back into an XML
 * fragment, and Clone copies them.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents hiddden paragraph field.
    /// </summary>
    public class HiddenParagraph : Field
    {
        private string condition;
        private bool isHidden;
        private string val;

        /// <summary>
        /// Creates a new HiddenParagraph instance.
        /// </summary>
        public HiddenParagraph()
        {
        }

        /// <summary>
        /// Attributes come from the reader's current node, so the reader must sit on the opening
        /// hidden-paragraph tag.
        /// </summary>
        internal HiddenParagraph(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "hidden-paragraph";
            string namespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("is-hidden", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty is-hidden attribute leaves isHidden at false; the text itself is
            // interpreted by Util.ParseBoolean.
            if (attribute != null && attribute.Length > 0)
            {
                isHidden = Util.ParseBoolean(attribute);
            }

            // Collects the text of every Text and Whitespace node up to the end tag, nested
            // elements included. For <text:hidden-paragraph>ab<x>c</x>d</text:hidden-paragraph>
            // the value becomes abcd.
            while (true)
            {
                if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.Text || reader.XmlReader.NodeType == System.Xml.XmlNodeType.Whitespace)
                {
                    // val stays null until the first text node, so an element with no text keeps
                    // it null and ToString writes no content.
                    if (val == null)
                    {
                        val = reader.XmlReader.Value;
                    }
                    else
                    {
                        val += reader.XmlReader.Value;
                    }
                }

                // Stops on this field's end tag, or at once when the opening tag is self-closing.
                // The text check runs first, but an end tag is never a text node, so nothing extra
                // is added.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new HiddenParagraph Clone()
        {
            // Strings are immutable, so sharing the references gives an independent copy.
            return new HiddenParagraph()
            {
                condition = condition,
                isHidden = isHidden,
                val = val
            };
        }

        /// <summary>
        /// Lets code holding a plain Field get a typed copy through the override.
        /// </summary>
        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Each call returns a fresh empty list: the field exposes no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Returns current object as XML.
        /// </summary>
        public override string ToString()
        {
            // Without a condition the whole field is dropped from the output, including the value
            // and the hidden flag.
            if(condition == null || condition.Length ==0)
            {
                return "";
            }

            // Only the condition value is escaped. The text prefix is written literally, so the
            // surrounding XML must bind it.
            string attributes = " text:condition=\"" + Util.EncodeEscapeCharacters(condition) + "\"";

            if (isHidden)
            {
                attributes += " text:is-hidden=\"true\"";
            }

            string element = "<text:hidden-paragraph" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:hidden-paragraph>";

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
