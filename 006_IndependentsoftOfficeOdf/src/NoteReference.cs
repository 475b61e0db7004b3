/*
 * Models a text:note-ref element in the OpenDocument text namespace. It is a reference to a note
 * that carries the referenced name, an optional reference format and note class, and the text
 * shown for the reference. The internal constructor fills the fields from a reader positioned on
 * the element, and the properties let callers change them. ToString writes the fields back as XML
 * and leaves out attributes that are null or NotSet. Clone copies every field except the parent
 * link, which the containing element sets through IContentElement.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class NoteReference:IParagraphContent
    {
        string name;
        ReferenceFormat format;
        string val;
        NoteClass noteClass;
        /// <summary>
        /// Owning element. It is assigned only through the explicit IContentElement.SetParent, and
        /// Clone never copies it.
        /// </summary>
        IContentElement parent;

        public NoteReference()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the note-ref start element, because Parse reads the
        /// attributes from the current node.
        /// </summary>
        internal NoteReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "note-ref";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            name = reader.XmlReader.GetAttribute("ref-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string referenceFormat = reader.XmlReader.GetAttribute("reference-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attributeNoteClass = reader.XmlReader.GetAttribute("note-class", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // An absent or empty attribute is never passed to EnumUtil and leaves the enum field
            // at its default value.
            if (referenceFormat != null && referenceFormat.Length > 0)
            {
                format = EnumUtil.ParseReferenceFormat(referenceFormat);
            }
            
            if (attributeNoteClass != null && attributeNoteClass.Length > 0)
            {
                noteClass = EnumUtil.ParseNoteClass(attributeNoteClass);
            }


            // The element text is taken before the scan below. The loop then advances until the
            // reader is on the note-ref end tag, or on the element itself if it was written empty,
            // so the caller can continue after this element.
            val = reader.ReadString();

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A note reference holds no child elements, so every call returns a new, empty list.
        /// </summary>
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

        public NoteReference Clone()
        {
            // The clone starts without a parent, so GetParent returns null on it until a container
            // attaches it.
            NoteReference clone = new NoteReference();
            clone.name = name;
            clone.format = format;
            clone.val = val;
            clone.noteClass = noteClass;

            return clone;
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

            if (format != ReferenceFormat.NotSet)
            {
                attributes += " text:reference-format=\"" + EnumUtil.ParseReferenceFormat(format) + "\"";
            }

            if (noteClass != NoteClass.NotSet)
            {
                attributes += " text:note-class=\"" + EnumUtil.ParseNoteClass(noteClass) + "\"";
            }


            // Always writes both a start tag and an end tag, even when val is null, giving
            // <text:note-ref ...></text:note-ref>.
            string xml = "<text:note-ref" + attributes + ">";

            if (val != null)
            {
                xml += Util.EncodeEscapeCharacters(val);
            }

            xml += "</text:note-ref>";

            return xml;
        }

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

        public NoteClass NoteClass
        {
            get
            {
                return noteClass;
            }

            set
            {
                noteClass = value;
            }
        }
    }
}
