/*
 * Builds a conversation result from an XML reader positioned on a ConversationItemResponse
 * element. It first takes the ResponseClass attribute. It then walks forward node by node and
 * fills the status fields inherited from Response: message text, response code, descriptive link
 * key and raw message XML. Inside a Conversations element it also collects the conversation id,
 * the sync state and every ConversationNode. Parsing happens entirely in the constructor, so the
 * reader is consumed up to the element's end before the object is returned, and the properties
 * only expose what was captured.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the conversation list by getting conversation items.
    /// </summary>
    public class ConversationItemResponse : Response
    {
        /// <summary>
        /// If several ConversationId elements appear inside Conversations, each one overwrites the
        /// previous, so the last one read is kept; it stays null when none appears.
        /// </summary>
        private ItemId conversationId;
        private string syncState;
        /// <summary>
        /// Never null; nodes are appended in document order, so it stays empty when the response
        /// has no ConversationNode elements.
        /// </summary>
        private IList<ConversationNode> nodes = new List<ConversationNode>();

        private ConversationItemResponse()
            : base()
        { 
        }

        /// <summary>
        /// The reader must already be on the ConversationItemResponse start element, because the
        /// ResponseClass attribute is read from the current node; on return the reader sits on that
        /// element's end tag, or on the element itself if it was empty.
        /// </summary>
        internal ConversationItemResponse(XmlTextReader reader)
            : base()
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Read before the loop moves the reader off the element that carries the attribute; a
            // missing or empty attribute leaves responseClass at its default.
            string responseClassString = reader.GetAttribute("ResponseClass");

            if (responseClassString != null)
            {
                if (responseClassString.Length > 0)
                {
                    responseClass = Enums.GetResponseClass(responseClassString);
                }
            }
            
            // Each pass tests the current node against every known child in turn, then advances
            // one node. A read inside one test therefore moves the position that the later tests
            // in the same pass see.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "MessageText")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        // These fields belong to Response, which is why this class can fill them
                        // without calling the base parser.
                        message = reader.ReadString();
                    }
                }

                string responseCodeString = null; 
                if (reader.IsStartElement() && reader.LocalName == "ResponseCode")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        responseCodeString = reader.ReadString();
                        responseCode = EnumUtil.ParseResponseCode(responseCodeString);
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        descriptiveLinkKey = reader.ReadString();
                    }
                }

                if (reader.IsStartElement() && reader.LocalName == "MessageXml")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {                      
                        // Kept as the raw inner markup string rather than being parsed further.
                        xmlMessage = reader.ReadInnerXml();
                    }
                }

                // Conversation data is only looked for under this messages-namespace element;
                // ConversationId, SyncState and ConversationNodes must be in the types namespace,
                // and same-named elements in other namespaces are skipped.
                if (reader.IsStartElement() && reader.LocalName == "Conversations")
                {
                    if (reader.NamespaceURI == Constants.MessagesNamespace)
                    {
                        while (true)
                        {
                            if (reader.IsStartElement() && reader.LocalName == "ConversationId")
                            {
                                if (reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    conversationId = new ItemId(reader, "ConversationId");
                                }
                            }

                            if (reader.IsStartElement() && reader.LocalName == "SyncState")
                            {
                                if (reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    syncState = reader.ReadString();
                                }
                            }

                            if (reader.IsStartElement() && reader.LocalName == "ConversationNodes")
                            {
                                if (reader.NamespaceURI == Constants.TypesNamespace)
                                {
                                    while (true)
                                    {
                                        if (reader.IsStartElement() && reader.LocalName == "ConversationNode")
                                        {
                                            if (reader.NamespaceURI == Constants.TypesNamespace)
                                            {
                                                // ConversationNode reads its own content from the
                                                // shared reader, and the next checks continue from
                                                // wherever it leaves the reader. For example, two
                                                // ConversationNode children give a Nodes count of 2.
                                                ConversationNode conversationNode = new ConversationNode(reader);
                                                nodes.Add(conversationNode);
                                            }
                                        }

                                        // Handles both forms of the container: for
                                        // <t:ConversationNodes/> the empty-element test stops the
                                        // loop at once, and otherwise the end tag does. Either
                                        // break leaves only this innermost loop.
                                        if (reader.LocalName == "ConversationNodes" && reader.NamespaceURI == Constants.TypesNamespace)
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
                            
                            // The same two stop tests close the Conversations loop; control then
                            // falls back to the outer loop, which still checks for the response's
                            // own end before reading on.
                            if (reader.LocalName == "Conversations" && reader.NamespaceURI == Constants.MessagesNamespace)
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

                // Ends parsing at the closing ConversationItemResponse tag in the messages
                // namespace, leaving the reader positioned there for the caller.
                if (reader.LocalName == "ConversationItemResponse" && reader.NamespaceURI == Constants.MessagesNamespace && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Covers a self-closing ConversationItemResponse element, which has no end tag to
                // wait for.
                if (reader.LocalName == "ConversationItemResponse" && reader.NamespaceURI == Constants.MessagesNamespace && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the conversation identifier.
        /// </summary>
        public ItemId ConversationId
        {
            get 
            {
                return conversationId;
            }            
        }

        /// <summary>
        /// Gets the sync state.
        /// </summary>
        public string SyncState
        {
            get 
            {
                return syncState;
            }            
        }
        
        /// <summary>
        /// Gets conversation nodes collection.
        /// </summary>
        public IList<ConversationNode> Nodes
        {
            // Returns the list this response holds, not a copy, so changes made through it alter
            // this response's nodes.
            get
            {
                return nodes;
            }
        }
    }
}
