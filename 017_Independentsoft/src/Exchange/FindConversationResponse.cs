/*
 * Parses a FindConversation reply from a raw stream into conversations, highlight terms and paging
 * counts. The constructor runs Parse once over the whole stream. One XmlTextReader is handed in
 * turn to the ServerVersionInfo, Conversation and HighlightTerm constructors, so each reads from
 * the shared cursor and Parse carries on from wherever they leave it. Response codes and message
 * text go into fields inherited from Response, and error details into the two internal fields.
 * Elements are matched by local name plus namespace URI: the messages namespace for the response
 * parts and the types namespace for the items.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class FindConversationResponse : Response
    {
        /// <summary>
        /// Raw inner XML of a messages-namespace Value element, kept as markup rather than text;
        /// stays null when the reply has none.
        /// </summary>
        internal string errorDetail;
        /// <summary>
        /// Text of the ErrorDescription element; null when the reply has none.
        /// </summary>
        internal string errorDescription;

        /// <summary>
        /// Stays 0 when the element is missing or empty, so 0 here does not by itself mean the
        /// server reported zero conversations.
        /// </summary>
        private int totalConversationsInView;
        /// <summary>
        /// Same defaulting as the total: 0 when IndexedOffset is absent or has no text.
        /// </summary>
        private int indexedOffset; 
        /// <summary>
        /// Created up front so the property never returns null; a reply with no Conversation
        /// elements leaves it empty.
        /// </summary>
        private IList<Conversation> conversations = new List<Conversation>(); 
        /// <summary>
        /// Created up front like the conversation list, so it is empty rather than null when the
        /// reply has no HighlightTerms.
        /// </summary>
        private IList<HighlightTerm> highlightTerms = new List<HighlightTerm>();  
     
        /// <summary>
        /// Because this is private, code outside the class can only get an instance through the
        /// stream constructor, which always parses.
        /// </summary>
        private FindConversationResponse()
        {
        }

        /// <summary>
        /// All parsing happens here. The stream is read forward until the reader reports no more
        /// nodes, and any exception from XmlTextReader or Int32.Parse propagates out of the
        /// constructor.
        /// </summary>
        internal FindConversationResponse(Stream responseStream)
        {
            Parse(responseStream);
        }

        private void Parse(Stream responseStream)
        {            
            XmlTextReader reader = new XmlTextReader(responseStream);
            // With Prohibit, the reader throws on a DOCTYPE instead of processing it, so entity
            // definitions in the reply are never expanded.
            reader.DtdProcessing = DtdProcessing.Prohibit;

            while (reader.Read())
            {
                if (reader.IsStartElement())
                {
                    // The server version is read from a ServerVersionInfo element in the types
                    // namespace. Only the local name and namespace are matched, so a prefix in the
                    // reply does not matter.
                    if (reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                    {
                        serverVersionInfo = new ServerVersionInfo(reader);
                        // This skips the second check below; the outer Read then moves on from
                        // wherever the ServerVersionInfo constructor left the reader.
                        continue;
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "FindConversationResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                    {
                        String responseClass = reader.GetAttribute("ResponseClass");
                        // A missing or empty ResponseClass attribute leaves responseCode as it
                        // was, and a ResponseCode child element read below overwrites it.
                        if (responseClass != null && responseClass.Length > 0)
                        {
                            responseCode = EnumUtil.ParseResponseCode(responseClass);
                        }

                        // Walks the nodes inside FindConversationResponseMessage one Read at a
                        // time, dispatching on each child start element, until the check at the
                        // bottom finds the end tag.
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                message = Utility.UnescapeXml(reader.ReadString());
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "ErrorDescription" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                errorDescription = reader.ReadString();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "Value" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // ReadInnerXml returns the child markup unparsed and moves the
                                // reader past the Value end tag.
                                errorDetail = reader.ReadInnerXml();
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "HighlightTerms" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // Collects every types-namespace HighlightTerm under
                                // HighlightTerms; other children are stepped over by the Read at
                                // the bottom.
                                while (true)
                                {
                                    if (reader.IsStartElement())
                                    {
                                        if (reader.LocalName == "HighlightTerm" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                        {
                                            HighlightTerm highlightHighlightTerms = new HighlightTerm(reader);
                                            highlightTerms.Add(highlightHighlightTerms);
                                        }
                                    }

                                    if (reader.LocalName == "HighlightTerms" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                    {
                                        // The IsEmptyElement test covers <HighlightTerms/>: on the
                                        // first pass the reader still sits on that element, so the
                                        // loop ends with no terms added instead of reading past
                                        // it.
                                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "TotalConversationsInView" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                String valueString = reader.ReadString();
                                if (valueString != null && valueString.Length > 0)
                                {
                                    // Int32.Parse throws FormatException for non-numeric text and
                                    // OverflowException above 2147483647, and either one aborts
                                    // construction.
                                    totalConversationsInView = Int32.Parse(valueString);
                                }
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "IndexedOffset" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                String valueString = reader.ReadString();
                                if (valueString != null && valueString.Length > 0)
                                {
                                    indexedOffset = Int32.Parse(valueString);
                                }
                            }
                            else if (reader.IsStartElement() && reader.LocalName == "Conversations" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                // Same scan pattern as HighlightTerms: each types-namespace
                                // Conversation is built from the shared reader and appended in
                                // document order.
                                while (true)
                                {
                                    if (reader.IsStartElement())
                                    {
                                        if (reader.LocalName == "Conversation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                                        {
                                            Conversation conversation = new Conversation(reader);
                                            conversations.Add(conversation);                                               
                                        }
                                    }

                                    if(reader.LocalName == "Conversations" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                                    {
                                        if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                        {
                                            break;
                                        }
                                    }

                                    reader.Read();
                                }
                            }

                            // Checked after every branch, so the loop stops on the closing
                            // FindConversationResponseMessage tag, or at once for an empty
                            // <FindConversationResponseMessage/>, leaving later siblings to the
                            // outer loop.
                            if (reader.LocalName == "FindConversationResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                            {
                                if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored list itself, not a copy, so changes a caller makes are visible
        /// through this property afterward.
        /// </summary>
        public IList<Conversation> Conversations
        {
            get
            {
                return conversations;
            }
        } 

        public IList<HighlightTerm> HighlightTerms
        {
            get
            {
                return highlightTerms;
            }
        }

        public int TotalConversationsInView
        {
            get
            {
                return totalConversationsInView;
            }
        }

        public int IndexedOffset
        {
            get
            {
                return indexedOffset;
            }
        }
    }
}
