/*
 * Models the ODF text:page-variable-get field: a number format, an optional letter-synchronization
 * flag and the displayed text. The reader constructor reads num-format and num-letter-sync from
 * the style namespace, takes the content through reader.ReadString and moves to the closing tag.
 * The nullable flag lets ToString omit num-letter-sync unless it was parsed or assigned. Clone
 * copies all three fields.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents page variable get field.
    /// </summary>
    public class PageVariableGetField : Field
    {
        private string numberFormat;
        /// <summary>
        /// Null means num-letter-sync was absent; the setter always gives it a value.
        /// </summary>
        private bool? enableLetterSynchronization;
        private string val;

        /// <summary>
        /// Creates a new PageVariableGetField instance.
        /// </summary>
        public PageVariableGetField()
        {
        }

        internal PageVariableGetField(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "page-variable-get";

            // Both attributes are looked up in the style namespace, although the element is
            // matched in the text namespace.
            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string attribute = reader.XmlReader.GetAttribute("num-letter-sync", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            // A missing or empty num-letter-sync keeps the flag null, so it is not written back.
            if (attribute != null && attribute.Length > 0)
            {
                enableLetterSynchronization = Util.ParseBoolean(attribute);
            }

            // The text is read first; the loop then only moves the reader to the closing tag.
            val = reader.ReadString();

            while (true)
            {
                // Stops at the closing page-variable-get tag, or at once when the element is
                // self-closing.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each call returns a new empty list; the field holds no child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new PageVariableGetField Clone()
        {
            return new PageVariableGetField()
            {
                enableLetterSynchronization = enableLetterSynchronization,
                numberFormat = numberFormat,
                val = val,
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

            // A null format is skipped, but an empty one still appears as style:num-format="".
            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            // Written as "true" or "false" once the flag holds a value. For example, after
            // EnableLetterSynchronization = false the output has style:num-letter-sync="false".
            if (enableLetterSynchronization != null)
            {
                attributes += " style:num-letter-sync=\"" + (enableLetterSynchronization.Value ? "true" : "false") + "\"";
            }

            string element = "<text:page-variable-get" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:page-variable-get>";

            return element;
        }

        /// <summary>
        /// Gets or sets numberFormat.
        /// </summary>
        public string NumberFormat
        {
            get
            {
                return numberFormat;
            }

            set
            {
                numberFormat = value;
            }
        }

        /// <summary>
        /// Gets or sets enableLetterSynchronization.
        /// </summary>
        public bool EnableLetterSynchronization
        {
            get
            {
                // Returns false for an absent attribute, just as for an explicit false.
                return enableLetterSynchronization.GetValueOrDefault();
            }

            set
            {
                enableLetterSynchronization = value;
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
