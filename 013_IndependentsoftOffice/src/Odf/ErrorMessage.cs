/*
 * Holds an error message's title, display flag, message type and paragraph list. The internal
 * constructor fills it from the current element of a reader and stops at that element's end. Clone
 * makes a deep copy of the paragraphs, and ToString writes the same data back out as markup.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class ErrorMessage
    {
        private string title;
        private bool displayMessage;
        /// <summary>
        /// Created with the instance, so it is never null. The Paragraphs getter returns this same
        /// list, so callers add to or remove from it directly.
        /// </summary>
        private IList<Paragraph> paragraphs = new List<Paragraph>();
        /// <summary>
        /// None marks an unset type, and ToString then leaves the type attribute out.
        /// </summary>
        private MessageType type = MessageType.None;

        public ErrorMessage()
        {
        }

        /// <summary>
        /// The reader must be on this element's start tag, because Read takes the attributes from
        /// the current node before it moves on.
        /// </summary>
        internal ErrorMessage(ii reader)
        {
            Read(reader);
        }

        private void Read(ii reader)
        {
            // This name and namespace mark the node that ends the loop below.
            string localName = jv.vtr(177879);
            string namespaceUri = jv.vtr(172258);

            title = reader.wmn.GetAttribute(jv.vtr(26743), jv.vtr(172258));
            string val = reader.wmn.GetAttribute(jv.vtr(36357), jv.vtr(172258));

            // A missing or empty attribute leaves displayMessage at its default of false.
            if (val != null && val.Length > 0)
            {
                displayMessage = jb.qyn(val);
            }

            val = reader.wmn.GetAttribute(jv.vtr(167219), jv.vtr(172258));

            if (val != null && val.Length > 0)
            {
                type = ih.prg(val);
            }

            // Each child start tag that matches the paragraph name and namespace becomes a
            // Paragraph built from the reader. All other nodes are passed over.
            while (true)
            {
                if (reader.wmn.IsStartElement())
                {
                    if (reader.wmn.LocalName == jv.vtr(31245) && reader.wmn.NamespaceURI == jv.vtr(174000))
                    {
                        Paragraph paragraph = new Paragraph(reader);
                        paragraphs.Add(paragraph);
                    }
                }

                if (reader.wmn.LocalName == localName && reader.wmn.NamespaceURI == namespaceUri && reader.wmn.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.wmn.LocalName == localName && reader.wmn.NamespaceURI == namespaceUri && reader.wmn.IsEmptyElement)
                {
                    break;
                }

                // The reader advances only after the current node has been checked, so the first
                // node is examined too.
                reader.wmn.Read();
            }
        }

        public ErrorMessage Clone()
        {
            ErrorMessage copy = new ErrorMessage();

            foreach (Paragraph paragraph in paragraphs)
            {
                // Each paragraph is cloned, so edits to the copy's paragraphs leave the original
                // unchanged.
                copy.paragraphs.Add(paragraph.Clone());
            }

            copy.title = title;
            copy.displayMessage = displayMessage;
            copy.type = type;

            return copy;
        }

        public override string ToString()
        {
            string parameters = "";

            // Each attribute is written only when it is set. A default instance therefore writes
            // just the element and its paragraphs.
            if (title != null)
            {
                parameters = parameters + jv.vtr(167182) + jb.qyh(title) + jv.vtr(24950);
            }

            if (displayMessage)
            {
                parameters = parameters + jv.vtr(167199);
            }

            if (type != MessageType.None)
            {
                parameters = parameters + jv.vtr(166625) + ih.prh(type) + jv.vtr(24950);
            }

            string xml = jv.vtr(166603) + parameters + jv.vtr(32431);

            int i = 0;

            // Paragraphs are written in list order, each by its own ToString.
            for (i = 0; i < paragraphs.Count; i++)
            {
                xml += paragraphs[i].ToString();
            }

            xml += jv.vtr(166622);

            return xml;
        }

        /// <summary>
        /// Specifies a collection of Paragraph objects.
        /// </summary>
        public IList<Paragraph> Paragraphs
        {
            get
            {
                return paragraphs;
            }
        }

        /// <summary>
        /// Gets or sets the title of the error message.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the error message is displayed.
        /// </summary>
        public bool DisplayMessage
        {
            get
            {
                return displayMessage;
            }
            set
            {
                displayMessage = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of error messages. 
        /// </summary>
        public MessageType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }

}
