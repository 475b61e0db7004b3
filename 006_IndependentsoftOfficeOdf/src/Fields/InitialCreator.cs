/*
 * Models the ODF text:initial-creator field: an optional fixed flag and the displayed name as
 * text. The reader constructor reads text:fixed from the current start tag, takes the content
 * through reader.ReadString and then moves to the closing tag. The flag is a nullable bool, so
 * ToString can tell an absent attribute from an explicit false. Clone copies that null state as
 * well.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents initial creator field.
    /// </summary>
    public class InitialCreator : Field
    {
        /// <summary>
        /// Null means there is no text:fixed attribute. The IsFixed setter always makes it
        /// non-null.
        /// </summary>
        private bool? isFixed;
        private string val;

        /// <summary>
        /// Creates a new InitialCreator instance.
        /// </summary>
        public InitialCreator()
        {
        }

        internal InitialCreator(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "initial-creator";

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only a non-empty attribute sets the flag; otherwise it stays null and is not written
            // back.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
            }

            val = reader.ReadString();

            // Skips ahead to the closing initial-creator tag, or stops at once on a self-closing
            // one.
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
        /// Each call returns a fresh empty list; this field holds only text, not child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new InitialCreator Clone()
        {
            return new InitialCreator()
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

            // A flag parsed from fixed="false" is written back as text:fixed="false". A flag that
            // was never set writes no attribute.
            if (isFixed != null)
            {
                attributes += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
            }

            string element = "<text:initial-creator" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:initial-creator>";

            return element;
        }
        /// <summary>
        /// Gets or sets isFixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                // Reports false when the attribute is absent, so the getter cannot tell absent
                // from false.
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
