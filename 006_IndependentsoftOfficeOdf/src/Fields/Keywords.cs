/*
 * Models the ODF text:keywords field: an optional fixed flag and the keyword text shown in the
 * document. The reader constructor takes text:fixed from the start tag, reads the content with
 * reader.ReadString and advances to the closing tag. A nullable flag keeps "not given" apart from
 * false through parsing, cloning and ToString.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents keywords field.
    /// </summary>
    public class Keywords : Field
    {
        /// <summary>
        /// Three states: null (attribute left out), true or false (attribute written with that
        /// value).
        /// </summary>
        private bool? isFixed;
        private string val;

        /// <summary>
        /// Creates a new Keywords instance.
        /// </summary>
        public Keywords()
        {
        }

        internal Keywords(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "keywords";

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An empty or missing fixed attribute is ignored, and the flag stays null.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
            }

            val = reader.ReadString();

            // Moves the reader to the closing keywords tag, or stops immediately if the element
            // was self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Every call yields a new, empty list, because keywords carry no nested content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new Keywords Clone()
        {
            return new Keywords()
            {
                isFixed = isFixed,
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
            string attributes = "";

            // Once IsFixed has been assigned, even to false, text:fixed is always emitted.
            if (isFixed != null)
            {
                attributes += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
            }

            string element = "<text:keywords" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:keywords>";

            return element;
        }
        /// <summary>
        /// Gets or sets isFixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                // Null reads as false; assigning through the setter then turns the null state into
                // an explicit value.
                return isFixed.GetValueOrDefault();
            }

            set
            {
                isFixed = value;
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
