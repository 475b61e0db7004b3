/*
 * Holds a table:error-message element: its title, display flag, message type and the text
 * paragraphs it contains. The internal constructor fills these from an XML reader positioned on
 * the element, and the public one gives an empty instance to build in code. Clone copies each
 * paragraph through Paragraph.Clone. ToString writes back only the attributes that were set,
 * followed by the paragraphs' own XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class ErrorMessage
	{
        private string title;
        /// <summary>
        /// Nullable so that an absent display attribute can be told apart from an explicit false;
        /// ToString writes the attribute only when this has a value.
        /// </summary>
        private bool? displayMessage;
        private MessageType type;
        private IList<Paragraph> paragraphs = new List<Paragraph>();

        public ErrorMessage()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the error-message start element, because Parse reads the
        /// attributes before it makes any Read call.
        /// </summary>
        internal ErrorMessage(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "error-message";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

            // The attributes are read first, while the reader is still on the start element; once
            // the loop below advances, GetAttribute would apply to other nodes.
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string display = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
            string messageType = reader.XmlReader.GetAttribute("message-type", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

            // An absent or empty attribute leaves the field at its default: null for the flag and
            // the enum's default value for the type.
            if (display != null && display.Length > 0)
            {
                displayMessage = Util.ParseBoolean(display);
            }

            if (messageType != null && messageType.Length > 0)
            {
                type = EnumUtil.ParseMessageType(messageType);
            }

            // Steps forward node by node, turning each text:p start element into a Paragraph,
            // until it reaches the matching end tag of this element.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    Paragraph paragraph = new Paragraph(reader);
                    paragraphs.Add(paragraph);
                }

                // The IsEmptyElement test lets a self-closing error-message end the loop on its
                // first pass, before Read moves past it.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Paragraphs are cloned one by one so the copy gets its own list and its own Paragraph
        /// objects.
        /// </summary>
        public ErrorMessage Clone()
        {
            ErrorMessage copy = new ErrorMessage();
            foreach(Paragraph item in paragraphs)
            {
                copy.paragraphs.Add(item.Clone());
            }
            copy.title = this.title;
            copy.displayMessage = this.displayMessage;
            copy.type = this.type;

            return copy;
        }

        /// <summary>
        /// The title is escaped through Util.EncodeEscapeCharacters, the display flag is written as
        /// true or false, and the type is left out when it is NotSet.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            if (title != null)
            {
                xml += " table:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
            }
            if (displayMessage != null)
            {
                xml += " table:display=\"" + (displayMessage.Value ? "true" : "false") + "\"";
            }
            if (type != MessageType.NotSet)
            {
                xml += " table:message-type=\"" + EnumUtil.ParseMessageType(type) + "\"";
            }
            string output = "<table:error-message" + xml + ">";

            for (int i = 0; i < paragraphs.Count; i++)
            {
                output += paragraphs[i].ToString();
            }

            // An explicit end tag is always written, even when there are no paragraphs.
            output += "</table:error-message>";

            return output;
        }

        public IList<Paragraph> Paragraphs
		{
			get { return paragraphs; }
		}

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Reads as false when no display value was parsed or set, so the getter cannot tell absent
        /// from false; any set makes the attribute appear in ToString.
        /// </summary>
        public bool DisplayMessage
        {
            get { return displayMessage != null ? ((bool)displayMessage) : false; }
            set { displayMessage = value; }
        }

        public MessageType Type
        {
            get { return type; }
            set { type = value; }
        }
	}
}
