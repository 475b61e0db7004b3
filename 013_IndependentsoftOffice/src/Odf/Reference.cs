/*
 * Holds a text:reference element's name, reference format and text value, filled either by the
 * setters or by the internal reader constructor, which parses the attributes and text and leaves
 * the reader on the element's end. ToString writes the same three values back as XML, escaping the
 * name and text, and Clone copies them but not the parent.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a reference element.
    /// </summary>
    public class Reference : IParagraphContent
    {
        private string name;
        /// <summary>
        /// None means no text:reference-format attribute was read, and none will be written.
        /// </summary>
        private ReferenceFormat format = ReferenceFormat.None;
        private string value;
        private IContentElement parent;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Reference()
        {
        }

        internal Reference(OdfDocumentReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfDocumentReader reader)
        {
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            String stringReferenceFormat = reader.XmlReader.GetAttribute("reference-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty attribute keeps the format at None, so ToString omits it.
            if (stringReferenceFormat != null && stringReferenceFormat.Length > 0)
            {
                this.format = Ops.ToReferenceFormat(stringReferenceFormat);
            }

            // Only the text returned by ReadString is kept as the value; no child elements are
            // parsed into objects.
            value = reader.ReadString();

            // Reads forward until the reader is on the closing text:reference tag or on a
            // self-closing text:reference, so the caller resumes after this element. The condition
            // is tested first, so nothing is read if ReadString already left the reader there.
            while ((reader.XmlReader.LocalName == "reference" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0") == false || (reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && reader.XmlReader.IsEmptyElement == false))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a child element collection.
        /// </summary>
        /// <returns></returns>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Reference Clone()
        {
            Reference reference = new Reference();
            reference.name = this.name;
            reference.format = format;
            reference.value = this.value;

            return reference;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The open and close tags are always written, even with no name, format or value; a
            // null field just drops its attribute or text.
            string str = "";

            str += "<text:reference";

            if (name != null)
            {
                str += " text:name=\"" + Ops.EncodeXml(name) + "\"";
            }

            if (format != ReferenceFormat.None)
            {
                str += " text:reference-format=\"" + Ops.ParseReferenceFormat(format) + "\"";
            }

            str += ">";

            if (value != null)
            {
                str += Ops.EncodeXml(value);
            }

            str += "</text:reference>";

            return str;
        }

        /// <summary>
        /// Gets or sets name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the reference format.
        /// </summary>
        public ReferenceFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Gets or sets the content of the reference.
        /// </summary>
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
