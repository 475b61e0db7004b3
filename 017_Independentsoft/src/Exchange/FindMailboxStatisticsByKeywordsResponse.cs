/*
 * Parses a FindMailboxStatisticsByKeywords response from a stream into this object. The internal
 * constructor passes the stream to Init, which walks every node in the document. Init picks up the
 * server version header and, on reaching the response message element, reads its status fields and
 * its mailbox statistics result until that element closes. The status values land in fields
 * inherited from Response, and the parsed result is exposed read-only through Result.
 */
namespace Independentsoft.Exchange
{
    using System.Xml;
    using System.IO;
    
    /// <summary>
    /// Represents a FindMailboxStatisticsByKeywords response.
    /// </summary>
    public class FindMailboxStatisticsByKeywordsResponse : Response
    {
        /// <summary>
        /// Holds the MessageXmlCharacterReplacement attribute of the response message; it stays
        /// null when the attribute is missing or empty.
        /// </summary>
        internal string messageXmlEncoding;

        /// <summary>
        /// Null until a MailboxStatisticsSearchResult element is parsed, so Result returns null for
        /// a response without one; if several appear, the last one parsed is kept.
        /// </summary>
        MailboxStatisticsSearchResult result;
        
        /// <summary>
        /// Outside the class, instances can only be built from a response stream through the
        /// internal constructor.
        /// </summary>
        private FindMailboxStatisticsByKeywordsResponse()
        {
        }
     
        internal FindMailboxStatisticsByKeywordsResponse(Stream stream)
        {
            Init(stream);
        }

        private void Init(Stream stream)
        {
            string code = null;

            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs
            // referenced by the response.
            reader.XmlResolver = null;

            // The outer loop runs to the end of the stream, so a second response message element
            // would be parsed again and overwrite the same fields.
            while(reader.Read())
            {
                if(reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == Namespace.Types)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    // Skips the message check for this node, since a ServerVersionInfo element
                    // cannot also be the response message.
                    continue;
                }

                if(reader.IsStartElement() && reader.LocalName == "FindMailboxStatisticsByKeywordsResponseMessage" && reader.NamespaceURI == Namespace.Messages)
                {
                    string messageCode = reader.GetAttribute("MessageXmlCharacterReplacement");
                
                    if(messageCode != null && messageCode.Length > 0)
                    {
                        messageXmlEncoding = messageCode;
                    }

                    // Walks the message's children one node at a time. IsStartElement first moves
                    // past whitespace and comments, and each branch matches a child by local name
                    // and by the Messages or Types namespace.
                    while(true)
                    {
                        if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Namespace.Messages)
                        {
                            code = reader.ReadString();
                            responseCode = EnumUtil.ParseResponseCode(code);
                        }
                        else if(reader.IsStartElement() && reader.LocalName =="MessageText" && reader.NamespaceURI == Namespace.Messages)
                        {
                            message = reader.ReadString();     
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Namespace.Messages)
                        {
                            descriptiveLinkKey = reader.ReadString();
                        }
                        else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Namespace.Messages)
                        {
                            xmlMessage = reader.ReadInnerXml();
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MailboxStatisticsSearchResult" && reader.NamespaceURI == Namespace.Types)
                        {
                            result = new MailboxStatisticsSearchResult(reader);
                        }

                        if (reader.LocalName == "FindMailboxStatisticsByKeywordsResponseMessage" && reader.NamespaceURI == Namespace.Messages)
                        {
                            // Stops on the closing tag, or right away when the message element is
                            // self-closing, so the loop never reads past the end of the message.
                            if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }
                
                        reader.Read();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the result.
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
