/*
 * Reads a FindPeople response message from an XmlTextReader owned by the caller. The reader must
 * already sit on the FindPeopleResponseMessage start element, because its attribute is read first.
 * The constructor then consumes the element's children, filling the status fields, the total count
 * and the persona list, and returns with the reader on the element's end tag. For a self-closing
 * element, the reader is left on that element itself.
 */
namespace Independentsoft.Exchange
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    /// <summary>
    /// Represents a FindPeople response.
    /// </summary>
    public class FindPeopleResponse : Response
    {
        /// <summary>
        /// Holds the MessageXmlCharacterReplacement attribute; it stays null when the attribute is
        /// absent or empty.
        /// </summary>
        internal string messageXmlEncoding;

        /// <summary>
        /// Stays 0 when the element is missing or its text is empty.
        /// </summary>
        int totalNumberOfPeopleInView = 0;
        /// <summary>
        /// Created empty and filled in document order, one Persona per matching element.
        /// </summary>
        IList<Persona> personas = new List<Persona>();

        /// <summary>
        /// Outside the class, instances are only built from a positioned reader through the
        /// internal constructor.
        /// </summary>
        private FindPeopleResponse()
        {
        }

        internal FindPeopleResponse(XmlTextReader reader)
        {
            string code = null;

            // GetAttribute reads from the current node, which is why the reader has to be on the
            // message start element on entry.
            string messageCode = reader.GetAttribute("MessageXmlCharacterReplacement");
            if (messageCode != null && messageCode.Length > 0)
            {
                messageXmlEncoding = messageCode;
            }

            // Steps through the children one node at a time; IsStartElement moves past whitespace
            // and comments before each test.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Namespace.Messages)
                {
                    message = reader.ReadString();
                }

                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Namespace.Messages)
                {
                    code = reader.ReadString();
                    responseCode = EnumUtil.ParseResponseCode(code);
                }
                else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Namespace.Messages)
                {
                    descriptiveLinkKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Namespace.Messages)
                {
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "TotalNumberOfPeopleInView" && reader.NamespaceURI == Namespace.Messages)             
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // Text such as "42" becomes 42; text that is not a valid Int32 makes
                        // Int32.Parse throw, which ends construction.
                        totalNumberOfPeopleInView = Int32.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "People" && reader.NamespaceURI == Namespace.Messages)
                {
                    // Reads Persona entries until the People container closes, and ignores
                    // elements with other names or namespaces.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Persona" && reader.NamespaceURI == Namespace.Types)
                            {
                                // Persona is handed the shared reader and the Types namespace and
                                // reads its own element from it.
                                Persona persona = new Persona(reader, Namespace.Types);
                                personas.Add(persona);
                            }
                        }

                        if (reader.LocalName == "People" && reader.NamespaceURI == Namespace.Messages)
                        {
                            // A self-closing People element ends this loop on its first pass and
                            // adds no personas.
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                if (reader.LocalName == "FindPeopleResponseMessage" && reader.NamespaceURI == Namespace.Messages)
                {
                    // Stops on the message's end tag, or at once for a self-closing message,
                    // leaving the reader there for the caller.
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                    {
                        break;
                    }
                }
             
                reader.Read();
            }
        }

        /// <summary>
        /// Gets the total number of people on view.
        /// </summary>
        public int TotalNumberOfPeopleInView
        {
            get
            {
                return totalNumberOfPeopleInView;
            }
        }

        /// <summary>
        /// Gets the persona collection.
        /// </summary>
        public IList<Persona> Personas
        {
            get
            {
                // Returns the list itself, so changes made by the caller affect this response.
                return personas;
            }
        }
    }
}
