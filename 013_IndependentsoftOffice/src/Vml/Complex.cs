using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    public class Complex : IVmlElement, IContentElement
    {
        private string value;

        public Complex()
        {
        }
        
        internal Complex(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Reads the relationship id from the attribute on the element the reader is on when
            // parsing starts; an imagedata child, when present, supplies the id instead.
            value = reader.Reader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            if (reader.Reader.IsEmptyElement)
            {
                return;
            }

            // Reads forward until the reader sits on the end of a VML imagedata element, either
            // its end tag or a self-closing tag. A complex element without an imagedata child
            // stops the loop at its own end tag or at end of input.
            while (!(reader.Reader.LocalName == "imagedata" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                if (!reader.Reader.Read() || (reader.Reader.LocalName == "complex" && (reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office" || reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml") && reader.Reader.NodeType == XmlNodeType.EndElement))
                {
                    break;
                }

                if (reader.Reader.LocalName == "imagedata" && reader.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.Reader.NodeType == XmlNodeType.Element)
                {
                    value = reader.Reader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
                }
            }
        }

        /// <summary>
        /// Gets all object child nodes
        /// </summary>
        /// <returns>List of content elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // This element exposes no child content elements, so a new empty list is returned on
            // each call.
            List<IContentElement> contentElements = new List<IContentElement>();

            return contentElements;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public Complex Clone()
        {
            Complex clone = new Complex();
            // Only the id is copied; strings are immutable, so the clone shares nothing that can
            // change.
            clone.value = value;

            return clone;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>String representation of the object</returns>
        public override string ToString()
        {
            string outString = "";

            // A null id writes an empty complex element with no imagedata child, so a null value
            // does not survive a write and reparse as an imagedata reference.
            if (value != null)
            {
                outString += "<v:imagedata xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:id=\"" + Internal.Utils.EncodeXml(this.value) + "\"/>";
            }

            return "<v:complex>" + outString + "</v:complex>";
        }

        /// <summary>
        /// Gets or sets value
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
