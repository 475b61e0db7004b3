using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents object count field.
    /// </summary>
    public class ObjectCount : Field
    {
        private string numberFormat;
        private string val;

        /// <summary>
        /// Creates a new ObjectCount instance.
        /// </summary>
        public ObjectCount()
        {
        }

        internal ObjectCount(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// num-format is read from the style namespace, and the text is read before moving on to
        /// the closing object-count element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "object-count";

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
        public new ObjectCount Clone()
        {
            return new ObjectCount()
            {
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

            // Left out when null, but an empty string is written as an empty attribute.
            if (numberFormat != null)
            {
                attributes += " style:num-format=\"" + Util.EncodeEscapeCharacters(numberFormat) + "\"";
            }

            string element = "<text:object-count" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:object-count>";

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
