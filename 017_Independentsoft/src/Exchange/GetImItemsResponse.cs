/*
 * Reads one instant-messaging items response message from an XmlTextReader that the caller has
 * already positioned, filling the inherited response status fields and lists of IM groups and
 * personas. The constructor hands the reader to Parse. Parse walks forward node by node,
 * dispatches on element name and namespace, and passes each ImGroup and Persona element to that
 * type's own reader-based constructor. Parsing returns on the closing or self-closing
 * ResponseMessage element, so the caller's reader is left on that boundary.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class GetImItemsResponse : Response
    {
        /// <summary>
        /// Raw Bias attribute text taken from the node the reader sits on at construction. It is
        /// kept as a string and stays null when the attribute is missing or empty.
        /// </summary>
        internal string timeZone;

        private IList<ImGroup> groups = new List<ImGroup>();
        private IList<Persona> _personas = new List<Persona>();

        /// <summary>
        /// A private parameterless constructor keeps outside code from creating an instance that
        /// was never parsed.
        /// </summary>
        private GetImItemsResponse()
        {
        }

        internal GetImItemsResponse(XmlTextReader reader)
        {
            Parse(reader);
        }
        
        private void Parse(XmlTextReader reader)
        {
            // Bias is read before any Read call, so it has to be on the element the reader is
            // positioned on when Parse starts.
            string dateTime = reader.GetAttribute("Bias");
            
            if(dateTime != null)
            {
                if(dateTime.Length > 0)
                {
                    timeZone = dateTime;
                }
            }

            while (true)
            {
                // Each pass tests the current node before advancing, so the starting node itself
                // is examined first. The status fields assigned here are inherited from Response.
                if (reader.IsStartElement() && reader.LocalName == "ResponseClass" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    responseClass = Enums.GetResponseClass(reader.ReadString());
                }
                else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    string code = reader.ReadString();

                    responseCode = EnumUtil.ParseResponseCode(code);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    message = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    xmlMessage = reader.ReadInnerXml();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Groups" && reader.NamespaceURI == Constants.TypeNamespace)
                {
                    // The end test runs before each Read. A self-closing Groups element matches no
                    // ImGroup, hits IsEmptyElement on the first pass and exits without reading
                    // past it.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "ImGroup" && reader.NamespaceURI == Constants.TypeNamespace)
                        {
                            ImGroup item = new ImGroup(reader, Constants.TypeNamespace);
                            groups.Add(item);
                        }

                        if (reader.LocalName == "Groups" && reader.NamespaceURI == Constants.TypeNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Personas" && reader.NamespaceURI == Constants.TypeNamespace)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Persona" && reader.NamespaceURI == Constants.TypeNamespace)
                        {
                            Persona item = new Persona(reader, Constants.TypeNamespace);
                            _personas.Add(item);
                        }

                        // This is the same exit rule as for Groups, split into two tests: a
                        // closing tag or a self-closing Personas element ends the loop.
                        if (reader.LocalName == "Personas" && reader.NamespaceURI == Constants.TypeNamespace )
                        {
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else if (reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

                // Returning here instead of reading on leaves the reader on the ResponseMessage
                // boundary. Both an end tag and a self-closing ResponseMessage count as finished.
                if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == Constants.MessageNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        return;
                    }
                    else if (reader.IsEmptyElement == true)
                    {
                        return;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Returns the live list, which is empty when no ImGroup element was seen. Changes a caller
        /// makes to it change this response.
        /// </summary>
        public IList<ImGroup> Groups
        {
            get
            {
                return groups;
            }
        }

        public IList<Persona> Personas
        {
            get
            {
                return _personas;
            }
        }
    }
}
