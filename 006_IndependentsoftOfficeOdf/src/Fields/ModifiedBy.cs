/*
 * Models a field that is read from and written as the ODF text:creator element, with an optional
 * fixed flag and the displayed name. The reader constructor reads text:fixed, takes the content
 * through reader.ReadString and moves to the closing creator tag. ToString writes the same element
 * name back, so a parsed field round-trips to text:creator.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents modification by field.
    /// </summary>
    public class ModifiedBy : Field
    {
        /// <summary>
        /// Null means the fixed attribute was not given; ToString then leaves it out.
        /// </summary>
        private bool? isFixed;
        private string val;

        /// <summary>
        /// Creates a new ModifiedBy instance.
        /// </summary>
        public ModifiedBy()
        {
        }

        internal ModifiedBy(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // The loop below matches the creator element name, so the reader is left on the
            // closing text:creator tag.
            string localName = "creator";

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only non-empty attribute text is parsed into the flag.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
            }

            // The displayed name comes from reader.ReadString before the reader is moved to the
            // closing tag.
            val = reader.ReadString();

            while (true)
            {
                // Breaks on the closing creator tag, or immediately when the opening tag is
                // self-closing.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A new empty list per call; the field holds only text.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new ModifiedBy Clone()
        {
            return new ModifiedBy()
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

            // Writes text:fixed="true" or "false" once the flag holds a value, and nothing while
            // it is null.
            if (isFixed != null)
            {
                attributes += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
            }

            string element = "<text:creator" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:creator>";

            return element;
        }
        /// <summary>
        /// Gets or sets isFixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                // Null reads as false, so callers cannot see whether the attribute was present.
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
