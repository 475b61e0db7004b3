/*
 * Reads an Exchange Web Services GetSearchableMailboxes reply from a stream into server version
 * details, response class, code, message, error details and a list of SearchableMailbox objects.
 * Parsing is one flat forward pass, so ResponseCode, MessageText and the other fields are matched
 * wherever they appear. The GetSearchableMailboxesResponse element is used only for its
 * ResponseClass attribute. Only the SearchableMailboxes container has its own nested loop, which
 * gathers entries until the container's end tag.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents response of GetSearchableMailboxes request.
    /// </summary>
    public class GetSearchableMailboxesResponse : Response
    {
        /// <summary>
        /// Text of the ErrorCode element; stays null when the reply has none.
        /// </summary>
        internal string suggestedValue;
        /// <summary>
        /// Raw inner markup of InnerErrorInfo, kept as an XML string.
        /// </summary>
        internal string innerErrorInfo;

        /// <summary>
        /// Created empty up front, so SearchableMailboxes is never null when the reply lists no
        /// mailboxes.
        /// </summary>
        private IList<SearchableMailbox> searchableMailboxes = new List<SearchableMailbox>();

        /// <summary>
        /// Private, so outside code can create an instance only from a stream.
        /// </summary>
        private GetSearchableMailboxesResponse()
        {

        }

        internal GetSearchableMailboxesResponse(System.IO.Stream streamResponse)
        {
            ParseResponse(streamResponse);
        }

        private void ParseResponse(System.IO.Stream streamResponse)
        {
            XmlTextReader reader = new XmlTextReader(streamResponse);
            // With no resolver, external DTDs and entities are not fetched while reading.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // IsStartElement moves past whitespace and comments to the next content node
                // before the name checks.
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Because this loop has no nesting, a ResponseCode element anywhere in the
                        // document sets the code.
                        responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
                    }
                    else if (reader.LocalName == "GetSearchableMailboxesResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Only the attribute is taken here; the element's children are reached by
                        // later passes of the outer loop.
                        string responseClass = reader.GetAttribute("ResponseClass");

                        if (responseClass != null && responseClass.Length > 0)
                        {
                            this.responseClass = Enums.GetResponseClass(responseClass);
                        }
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        message = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "InnerErrorInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        innerErrorInfo = reader.ReadInnerXml();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // ErrorCode fills suggestedValue; the response code is set only from ResponseCode.
                        suggestedValue = reader.ReadString();
                    }
                    else if (reader.IsStartElement() && reader.LocalName == "SearchableMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        // Collects SearchableMailbox children. A self-closing
                        // <SearchableMailboxes/> breaks on the first pass through the
                        // IsEmptyElement test, since no end tag follows.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "SearchableMailbox" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                            {
                                // The constructor reads from the shared reader, so the end checks
                                // below see the node where it stops.
                                SearchableMailbox searchableMailbox = new SearchableMailbox(reader);
                                searchableMailboxes.Add(searchableMailbox);
                            }

                            if (reader.LocalName == "SearchableMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }
                            else
                            {
                                if (reader.LocalName == "SearchableMailboxes" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement == true)
                                {
                                    break;
                                }
                            }

                            // After the break, the outer loop's Read carries on from the
                            // container's last node.
                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets searchable mailboxes.
        /// </summary>
        public IList<SearchableMailbox> SearchableMailboxes
        {
            get
            {
                return searchableMailboxes;
            }
        }
    }
}
