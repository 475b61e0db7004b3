/*
 * Builds one people-search response from an XmlTextReader that the caller has already positioned
 * on a ResponseMessage start tag, rather than from a raw stream. The constructor reads the
 * ResponseClass attribute first. It then walks forward through the message's children, filling the
 * inherited status fields, the total count and a list of Persona objects from the People
 * container. It stops on the ResponseMessage end tag, or on the self-closing start tag, and leaves
 * the reader there for the caller; server version information is not read here.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FindPeopleResponse:Response
    {
        private int totalNumberOfPeopleInView;
        private IList<Persona> personas = new List<Persona>();

        /// <summary>
        /// Private, so instances are built only through the internal reader constructor.
        /// </summary>
        private FindPeopleResponse()
        {

        }

        internal FindPeopleResponse(XmlTextReader reader)
        {
            string tempValue = null;

            // Read before the reader moves, because GetAttribute looks at the current node; this
            // is why the reader must start on the ResponseMessage element.
            string tempResponseClass = reader.GetAttribute("ResponseClass");

            if (tempResponseClass != null && tempResponseClass.Length > 0)
            {
                this.responseClass = Enum.ParseResponseClass(tempResponseClass);
            }

            // The first pass sits on the ResponseMessage start tag, which matches no child branch,
            // so it only tests the exit conditions before advancing.
            while (true)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        this.messageText = reader.ReadString();
                    }
                    else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        tempValue = reader.ReadString();
                        this.responseCode = Enum.ParseResponseCode(tempValue);
                    }
                    else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI ==  "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        this.descriptiveLinkKey = reader.ReadString();
                    }
                    else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        this.messageXml = reader.ReadInnerXml();
                    }
                    else if (reader.LocalName == "TotalNumberOfPeopleInView" && reader.NamespaceURI ==  "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // The count stays 0 when the element is missing or empty. For
                        // <TotalNumberOfPeopleInView>42</TotalNumberOfPeopleInView> it becomes 42,
                        // while non-numeric text or a value beyond the Int32 range makes
                        // Int32.Parse throw, which aborts construction.
                        tempValue = reader.ReadString();

                        if (tempValue != null && tempValue.Length > 0)
                        {
                            totalNumberOfPeopleInView = Int32.Parse(tempValue);
                        }
                    }
                    else if (reader.LocalName == "People" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Starts on the People start tag. Each Persona element in the types
                        // namespace is parsed by the Persona constructor from the shared reader,
                        // which is given the types namespace URI.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Persona" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    Persona persona = new Persona(reader, "http://schemas.microsoft.com/exchange/services/2006/types");
                                    personas.Add(persona);
                                }
                            }

                            // A filled People element ends at its end tag, and a self-closing
                            // <People/> has none, so both cases must break or the loop would read
                            // past the container.
                            if (reader.LocalName == "People" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }
                                else if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                    }
                }

                // Breaks while still on the end tag, so the caller's next Read moves past this
                // message.
                if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Covers a self-closing <ResponseMessage/>, which has no end tag to stop on.
                if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Zero when the reply had no usable TotalNumberOfPeopleInView value.
        /// </summary>
        public int TotalNumberOfPeopleInView
        {
            get
            {
                return totalNumberOfPeopleInView;
            }
        }

        /// <summary>
        /// Returned directly, so callers share this list; it is empty when the reply had no Persona
        /// entries.
        /// </summary>
        public IList<Persona> Personas
        {
            get
            {
                return personas;
            }
        }
    }
}
