/*
 * Models a text:reference-ref element. Parse fills the referenced name, the reference format and
 * the element's text from the reader, then moves to the element's end. The properties edit these
 * values, and ToString writes them back as a start tag, escaped text and an end tag. The element
 * has no children. Clone copies the three values but not the parent link, so a clone stays
 * detached until a container sets its parent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a reference in a document content.
    /// </summary>
    public class Reference : IParagraphContent
    {
        private string name;
        /// <summary>
        /// Keeps the enum's default value when the attribute is missing or empty. ToString omits
        /// the attribute only when this equals ReferenceFormat.None.
        /// </summary>
        private ReferenceFormat format;
        private string val;
        
        /// <summary>
        /// Assigned only through the explicit IContentElement.SetParent, so it can be set only via
        /// that interface.
        /// </summary>
        private IContentElement parent;

    	/// <summary>
        /// Creates new reference mark.
        /// </summary>
    	public Reference()
        {
        }

        internal Reference(InternalXmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "reference-ref";
            string elementNs = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            name = reader.XmlReader.GetAttribute("ref-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string tempFormat = reader.XmlReader.GetAttribute("reference-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Absent or empty attributes skip EnumUtil, leaving the format at its default.
            if(tempFormat != null && tempFormat.Length > 0)
            {
                format = EnumUtil.ParseReferenceFormat(tempFormat);
            }

            // Reads the displayed reference text before scanning for the end tag, so the text is
            // taken from the reader's current position.
            val = reader.ReadString();

            // Stops at this element's end tag, or at once if the element is self-closing.
            while(true)
            {
                if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNs && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement ))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets child elements.
        /// </summary>
        /// <returns>A list of IContentElement derived child element instances.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list on each call, since a reference has no child elements.
            return new List<IContentElement>();
        }

     	/// <summary>
        /// Gets the parent element.
        /// </summary>
        /// <returns>A IContentElement derived element.</returns>
    	public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Clones object instance.
        /// </summary>
        /// <returns>Cloned object instance.</returns>
        public Reference Clone()
        {
            Reference result = new Reference();
            result.name = name;
            result.format = format;
            result.val = val;

            return result;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

         public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " text:ref-name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (format != ReferenceFormat.None)
            {
                attributes += " text:reference-format=\"" + EnumUtil.ParseReferenceFormat(format) + "\"";
            }

            // Start and end tags are always written, so a null value yields an empty element
            // rather than no element.
            string tempString = "<text:reference-ref" + attributes + ">";

            if (val != null)
            {
                tempString += Util.EncodeEscapeCharacters(val);    
            }

            tempString += "</text:reference-ref>";

            return tempString;
        }

        /// <summary>
        /// Gets or sets value of the element's name attribute.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's reference-format attribute.
        /// </summary>
        public ReferenceFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        /// <summary>
        /// Gets or sets value of the element's text.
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
