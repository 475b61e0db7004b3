/*
 * Reads an Exchange Web Services GetServerTimeZones reply from a stream into server version
 * details, the response class, code, message, error details and a list of TimeZoneDefinition
 * objects. The internal constructor passes the stream to ParseResponse, so an instance is either
 * fully read or the exception thrown while reading reaches the caller. ParseResponse makes one
 * forward pass. Outside the GetServerTimeZonesResponseMessage element it picks up only
 * ServerVersionInfo. Inside that element a nested loop reads child nodes until the element ends,
 * with a further loop for the TimeZoneDefinitions container.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents response of GetServerTimeZones request.
    /// </summary>
    public class GetServerTimeZonesResponse : Response
    {
        /// <summary>
        /// Text of the ErrorCode element; stays null when the reply has none.
        /// </summary>
        internal string suggestedValue;
        /// <summary>
        /// Raw inner markup of InnerErrorInfo, kept as an XML string and not parsed further.
        /// </summary>
        internal string innerErrorInfo;

        /// <summary>
        /// Created empty up front, so TimeZoneDefinitions is never null when the reply holds no
        /// definitions.
        /// </summary>
        private IList<TimeZoneDefinition> timeZoneDefinitions = new List<TimeZoneDefinition>();

        /// <summary>
        /// Private, so code outside the class can create an instance only through the stream
        /// constructor.
        /// </summary>
        private GetServerTimeZonesResponse()
        {

        }

        internal GetServerTimeZonesResponse(System.IO.Stream streamResponse)
        {
            ParseResponse(streamResponse);
        }

        private void ParseResponse(System.IO.Stream streamResponse)
        {
            // Holds the raw ResponseCode text; the parsed value goes to the shadowed field of the
            // same name through this.
            string responseCode = null;

            XmlTextReader reader = new XmlTextReader(streamResponse);
            // With no resolver, external DTDs and entities referenced by the document are not
            // fetched.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                    }
                    else if (reader.LocalName == "GetServerTimeZonesResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Read while the reader still sits on the start tag, before the inner loop
                        // advances it.
                        string responseClass = reader.GetAttribute("ResponseClass");

                        if (responseClass != null && responseClass.Length > 0)
                        {
                            this.responseClass = Enums.GetResponseClass(responseClass);
                        }

                        // Each pass tests the current node and the Read at the bottom advances one
                        // node. The loop stops on this element's end tag, or at once when the
                        // element is self-closing and has no end tag.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                responseCode = reader.ReadString();
                                this.responseCode = EnumUtil.ParseResponseCode(responseCode);
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                message = reader.ReadString();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "InnerErrorInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // ReadInnerXml returns the child markup as text and moves the
                                // reader past the element.
                                innerErrorInfo = reader.ReadInnerXml();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // ErrorCode fills suggestedValue; the response code comes only from
                                // ResponseCode.
                                suggestedValue = reader.ReadString();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "TimeZoneDefinitions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // Gathers definitions until the container ends. For a self-closing
                                // <TimeZoneDefinitions/>, the first pass fails the EndElement
                                // test, passes the IsEmptyElement test and breaks without a Read.
                                while (true)
                                {
                                    if (reader.IsStartElement() && reader.LocalName == "TimeZoneDefinition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                    {
                                        // Passes the local name just matched along with the shared
                                        // reader; the constructor reads from that same reader, so
                                        // the checks below see the node where it stops.
                                        TimeZoneDefinition timeZoneDefinition = new TimeZoneDefinition(reader, "TimeZoneDefinition");
                                        timeZoneDefinitions.Add(timeZoneDefinition);
                                    }

                                    if (reader.LocalName == "TimeZoneDefinitions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        if (reader.LocalName == "TimeZoneDefinitions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement == true)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }

                            // Both tests are needed: a normal element ends on its EndElement node,
                            // while a self-closing one never produces it and is caught by
                            // IsEmptyElement.
                            if (reader.LocalName == "GetServerTimeZonesResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else
                            {
                                if (reader.LocalName == "GetServerTimeZonesResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement == true)
                                {
                                    break;
                                }
                            }

                            // Advances one node; reaching the end of the message element hands
                            // control back to the outer loop.
                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets list of time zone definitions.
        /// </summary>
        public IList<TimeZoneDefinition> TimeZoneDefinitions
        {
            get
            {
                return timeZoneDefinitions;
            }
        }
    }
}
