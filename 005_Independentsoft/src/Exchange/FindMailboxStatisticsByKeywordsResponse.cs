/*
 * Builds a result object from the XML body of a mailbox statistics keyword search reply. The
 * constructor parses the stream in one forward-only pass. Server version details, the status
 * fields held by the base Response and one search result are stored as their elements go by.
 * Result then returns whatever the parse stored.
 */
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FindMailboxStatisticsByKeywordsResponse:Response
    {
        /// <summary>
        /// Stays null unless a SearchResult element in the types namespace appears inside a
        /// ResponseMessage; if several appear, each one overwrites the last, so the final one is
        /// kept.
        /// </summary>
        private MailboxStatisticsSearchResult result;

        /// <summary>
        /// Hidden so an instance can only come from a stream through the internal constructor.
        /// </summary>
        private FindMailboxStatisticsByKeywordsResponse()
        {
        }

        /// <summary>
        /// All parsing happens here, so the object is filled in when construction returns, and an
        /// ill-formed stream throws from the reader before that.
        /// </summary>
        internal FindMailboxStatisticsByKeywordsResponse(Stream stream)
        {
            Parse(stream);
        }

        private void Parse(Stream stream)
        {
            string tempValue = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs named in
            // the document.
            reader.XmlResolver = null;

            // Visits every node; only ServerVersionInfo and ResponseMessage start tags are acted
            // on, and all other nodes are passed over.
            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        this.serverVersionInfo = new ServerVersionInfo(reader);
                        continue;
                    }
                    else if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        string tempResponseClass = reader.GetAttribute("ResponseClass");

                        // A missing or empty ResponseClass attribute leaves responseClass as it
                        // was.
                        if (tempResponseClass != null && tempResponseClass.Length > 0)
                        {
                            this.responseClass = Enum.ParseResponseClass(tempResponseClass);
                        }

                        // Walks the children of ResponseMessage one node at a time, starting on
                        // its own start tag, and exits only at the matching end tag or a
                        // self-closing ResponseMessage.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "MessageText" && reader.NamespaceURI ==  "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.messageText = reader.ReadString();
                                }
                                else if (reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    // ReadString takes the element's text and leaves the reader on
                                    // its end tag, which the Read at the bottom of the loop then
                                    // passes.
                                    tempValue = reader.ReadString();
                                    this.responseCode = Enum.ParseResponseCode(tempValue);
                                }
                                else if (reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.descriptiveLinkKey = reader.ReadString();
                                }
                                else if (reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                {
                                    this.messageXml = reader.ReadInnerXml();
                                }
                                else if (reader.LocalName == "SearchResult" && reader.NamespaceURI ==  "http://schemas.microsoft.com/exchange/services/2006/types")
                                {
                                    result = new MailboxStatisticsSearchResult(reader);
                                }
                            }

                            if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            // A self-closing ResponseMessage has no end tag to wait for, so the
                            // loop ends on the start tag itself instead of reading on into later
                            // content.
                            if (reader.LocalName == "ResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && reader.IsEmptyElement)
                            {
                                break;
                            }
                            reader.Read();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Null when no search result was parsed.
        /// </summary>
        public MailboxStatisticsSearchResult Result
        {
            get
            {
                return result;
            }
        }
    }
}
