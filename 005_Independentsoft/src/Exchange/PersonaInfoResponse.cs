/*
 * Reads one persona response element from a SOAP messages reader. It fills the status members
 * inherited from Response and an optional Persona. Parse takes the ResponseClass attribute first.
 * It then scans forward for message text, response code, link key, raw message XML and the
 * persona. It stops on the end or self-closing element whose name the caller passes as tagName, so
 * one parser serves differently named responses.
 */
using System.Xml;

namespace Independentsoft.Exchange
{    
    public class PersonaInfoResponse : Response
    {
        private Persona persona;

        /// <summary>
        /// Private, so instances come only from parsing a response.
        /// </summary>
        private PersonaInfoResponse() 
        {
        }

        internal PersonaInfoResponse(XmlTextReader reader, string tagName)
        {
            Parse(reader, tagName);
        }

        private void Parse(XmlTextReader reader, string tagName)
        {
            // The attribute is read before any Read call, so the reader must start on the response
            // element itself. A missing or empty attribute leaves Class at its default.
            string attributeResponseClass = reader.GetAttribute("ResponseClass");

            string responseClass = attributeResponseClass;

            if (responseClass != null && responseClass.Length > 0)
            {
                Class = EnumUtil.ParseResponseClass(responseClass);
            }

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Soap.MessagesNamespaceUri)
                {
                    MessageText = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Soap.MessagesNamespaceUri)
                {
                    string value = reader.ReadString();

                    // Unlike Class, the code is parsed even when the element's text is empty.
                    ResponseCode = EnumUtil.ParseResponseCode(value);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Soap.MessagesNamespaceUri)
                {
                    DescriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Soap.MessagesNamespaceUri)
                {
                    // ReadInnerXml keeps the child markup as a raw string instead of parsing it.
                    MessageXml = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Persona" && reader.NamespaceURI == Soap.MessagesNamespaceUri)
                {
                    // The messages namespace is passed on, because Persona is matched here in that
                    // namespace rather than in Soap.NamespaceUri.
                    persona = new Persona(reader, Soap.MessagesNamespaceUri);
                }

                if (reader.LocalName == tagName && reader.NamespaceURI == Soap.MessagesNamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        public Persona Persona
        {
            get
            {
                return persona;
            }
        }
    }
}
