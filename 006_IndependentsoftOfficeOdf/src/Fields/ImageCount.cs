/*
 * Models the ODF text:image-count field, which holds a number format and the displayed count as
 * text. The reader constructor reads num-format in the style namespace, while the element itself
 * is matched in the text namespace. It takes the content through reader.ReadString and then moves
 * on to the closing tag. ToString and Clone carry both fields over unchanged.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents image count field.
    /// </summary>
    public class ImageCount : Field
    {
        private string numberFormat;
        private string val;

        /// <summary>
        /// Creates a new ImageCount instance.
        /// </summary>
        public ImageCount()
        {
        }

        internal ImageCount(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "image-count";

            // num-format is looked up in the style namespace. A num-format attribute in any other
            // namespace is not found, and the field stays null.
            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            val = reader.ReadString();

            // Advances until the closing image-count tag, or stops at once when the element is
            // self-closing.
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
        /// Returns a new empty list on each call; the field has no child content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new ImageCount Clone()
        {
            return new ImageCount()
            {
                numberFormat = numberFormat,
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

            // A null format is left out, but an empty one is still written as an empty attribute.
            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            string element = "<text:image-count" + attributes + ">";

            // A null value gives <text:image-count></text:image-count> with no content between the
            // tags.
            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:image-count>";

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
