using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents page count field.
    /// </summary>
    public class PageCount : Field
    {
        private string numberFormat;
        private string val;

        /// <summary>
        /// Creates a new PageCount instance.
        /// </summary>
        public PageCount()
        {
        }

        internal PageCount(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// num-format is read from the style namespace. The text is read, and the loop then moves
        /// on to the closing page-count element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "page-count";

            numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            val = reader.ReadString();

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new PageCount Clone()
        {
            return new PageCount()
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

            // Left out when null, but an empty string is still written.
            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            string element = "<text:page-count" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:page-count>";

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
