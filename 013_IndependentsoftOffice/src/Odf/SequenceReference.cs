/*
 * Models a text:sequence-ref element. The parser constructor reads its ref-name and
 * reference-format attributes and its text, then leaves the reader on the element's end. ToString
 * writes the element back out with the name and value encoded. Clone copies the three data fields
 * but not the parent link.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a sequence reference.
    /// </summary>
    public class SequenceReference : IParagraphContent, IContentElement
    {
        private string name;
        private SequenceReferenceFormat format = SequenceReferenceFormat.None;
        private string value;

        /// <summary>
        /// Gets or sets a sequence reference's name. 
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets a sequecece reference's format. 
        /// </summary>
        public SequenceReferenceFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Gets or sets a sequecece reference's value. 
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Creates a new sequence reference instance.
        /// </summary>
        public SequenceReference()
        {
        }

        /// <summary>
        /// Expects the parser's reader to sit on the sequence-ref start element, because Parse
        /// reads attributes from the current node.
        /// </summary>
        internal SequenceReference(ResponseParser parser)
        {
            Parse(parser);
        }

        private void Parse(ResponseParser parser)
        {
            string localName = "sequence-ref";
            string uri = Namespace.TEXT;
            // Attributes with other names or other namespaces are ignored. With no attributes the
            // loop is skipped and all fields keep their defaults.
            if (parser.XmlReader.MoveToFirstAttribute())
            {
                do
                {
                    if (parser.XmlReader.LocalName == "ref-name" && parser.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        this.name = parser.XmlReader.Value;
                    }
                    else if (parser.XmlReader.LocalName == "reference-format" && parser.XmlReader.NamespaceURI == Namespace.TEXT)
                    {
                        string attribute = parser.XmlReader.Value;
                        // An empty reference-format leaves format at None, so ToString will omit
                        // the attribute.
                        if (attribute != null && attribute.Length > 0)
                        {
                            this.format = Conversion.ToSequenceReferenceFormat(attribute);
                        }
                    }
                } while (parser.XmlReader.MoveToNextAttribute());

                // Moves the reader from the last attribute back to the element node so that
                // ReadValue starts from the element itself.
                parser.XmlReader.MoveToElement();
            }

            this.value = parser.ReadValue();

            // Advances until the reader sits on </text:sequence-ref> or on a self-closing
            // sequence-ref, so the caller resumes right after this element. If the reader is
            // already there, nothing more is read.
            while (!(parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri && parser.XmlReader.NodeType == XmlNodeType.EndElement) &&
                (!(parser.XmlReader.IsEmptyElement && parser.XmlReader.LocalName == localName && parser.XmlReader.NamespaceURI == uri)))
            {
                parser.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // Returns a new empty list on each call, because a sequence reference has no child
            // content elements.
            return new List<IContentElement>();
        }

        private IContentElement parent;
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Creates a new instance of the sequece reference class that is identical to this instance.
        /// </summary>
        /// <returns>A copy of the sequece refeence.</returns>
        public SequenceReference Clone()
        {
            // Copies the strings by reference and the enum by value. The parent is not copied, so
            // the clone starts unattached.
            return new SequenceReference() { name = this.name, format = this.format, value = this.value };
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of this sequence reference. 
        /// </summary>
        /// <returns>A String representation of this sequence reference</returns>
        public override string ToString()
        {
            string attributes = "";

            // Example: name "Fig", format None and value "3" give <text:sequence-ref
            // text:ref-name="Fig">3</text:sequence-ref>. An open and close pair is always written,
            // even when value is null.
            if (name != null)
            {
                attributes = attributes + " text:ref-name=\"" + StringUtility.Encode(name) + "\"";
            }

            if (format != SequenceReferenceFormat.None)
            {
                attributes = attributes + " text:reference-format=\"" + Conversion.ToString(this.format) + "\"";
            }

            string result = "<text:sequence-ref" + attributes + ">";

            if (value != null)
            {
                result += StringUtility.Encode(value);
            }
                        
            result += "</text:sequence-ref>";                       
            
            return result;
        }
    }
}
