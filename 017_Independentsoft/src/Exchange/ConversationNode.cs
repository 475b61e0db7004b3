/*
 * Builds a conversation node from an XML stream that is on or just before a ConversationNode
 * element in the Exchange types namespace. The internal constructor passes the reader to Parse,
 * which moves forward one node at a time. Parse keeps the two message identifiers as text. Inside
 * Items it builds one typed item object for each recognized child element, in document order.
 * Parsing stops on the ConversationNode end tag or on an empty ConversationNode element, and
 * leaves the reader there. The three getters then return the captured values, and the items list
 * is handed out as is.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents MS-OXWSCONV ConversationNode complex type.
    /// </summary>
	public class ConversationNode
	{
        /// <summary>
        /// Stays null when no InternetMessageId element in the types namespace is met before the
        /// node closes.
        /// </summary>
        private string internetMessageId;
        private string parentInternetMessageId;
        /// <summary>
        /// Created at declaration, so Items is never null. It stays empty when the Items element is
        /// missing or holds no recognized children.
        /// </summary>
        private IList<Item> items = new List<Item>();

        /// <summary>
        /// Private, so only the reader-taking constructor can create an instance, and each node's
        /// fields come from parsed XML.
        /// </summary>
        private ConversationNode()
        {
        }

		/// <summary>
		/// Moves the caller's reader forward in place. On return it sits on the closing
		/// ConversationNode tag, or on the empty element, so a caller walking several nodes can
		/// carry on from there.
		/// </summary>
		internal ConversationNode(XmlTextReader reader)
		{
            Parse(reader);
		}

        private void Parse(XmlTextReader reader)
        {
            // Each pass looks at the current node and then reads one more. The only exits are the
            // two breaks on a ConversationNode end tag or empty element. Elements with other names
            // are not skipped as a subtree: the reader steps through their descendants one node at
            // a time.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == Namespace.NS_TYPE)
                {
                    // ReadString joins the element's text and leaves the reader on its end tag,
                    // and the Read at the bottom of the loop then moves past that tag. An empty
                    // element gives an empty string, not null.
                    internetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "ParentInternetMessageId" && reader.NamespaceURI == Namespace.NS_TYPE)
                {
                    // Captured the same way as InternetMessageId, and null when the element is
                    // absent.
                    parentInternetMessageId = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == Namespace.NS_TYPE)
                {
                    // The first pass of this loop runs with the reader still on the Items start
                    // tag. That tag matches no item name, so control goes straight to the exit
                    // check below.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            // Each item constructor reads its own element from the shared reader.
                            // Dispatch then carries on from wherever that constructor leaves the
                            // reader.
                            Item item = new Item(reader);
                            // A generic Item whose ItemClass is "IPM.Activity" or "IPM.StickyNote" is
                            // rewrapped as Journal or Note, so callers can test the runtime type
                            // instead of the class string. Any other class, or a missing one,
                            // keeps the plain Item.
                            if (item.ItemClass == "IPM.Activity")
                            {
                                // The Journal is built from the already parsed Item, not from the
                                // reader, so no XML is read a second time.
                                Journal journal = new Journal(item);
                                items.Add(journal);
                            }
                            else if (item.ItemClass == "IPM.StickyNote")
                            {
                                Note note = new Note(item);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add(item);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            Message message = new Message(reader);
                            // The same ItemClass rewrapping applies to Message elements. For
                            // example, a Message whose ItemClass is "IPM.StickyNote" ends up in
                            // Items as a Note, not as a Message.
                            if (message.ItemClass == "IPM.Activity")
                            {
                                Journal journal = new Journal(message);
                                items.Add(journal);
                            }
                            else if (message.ItemClass == "IPM.StickyNote")
                            {
                                Note note = new Note(message);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add(message);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Appointment" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            // From here on, each element type is added as it was parsed, with no
                            // ItemClass check.
                            Appointment appointment = new Appointment(reader);
                            items.Add(appointment);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            Contact contact = new Contact(reader);
                            items.Add(contact);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DistributionList" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            DistributionList distributionList = new DistributionList(reader);
                            items.Add(distributionList);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            MeetingMessage meetingMessage = new MeetingMessage(reader);
                            items.Add(meetingMessage);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            MeetingRequest meetingRequest = new MeetingRequest(reader);
                            items.Add(meetingRequest);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            MeetingResponse meetingResponse = new MeetingResponse(reader);
                            items.Add(meetingResponse);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
                            items.Add(meetingCancellation);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            Task task = new Task(reader);
                            items.Add(task);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            // The element name and the class differ here: PostItem becomes Post.
                            // ReplyToItem and ReplyAllToItem below map to ReplyItem and
                            // ReplyAllItem in the same way.
                            Post post = new Post(reader);
                            items.Add(post);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyToItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            ReplyItem replyToItem = new ReplyItem(reader);
                            items.Add(replyToItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            ForwardItem forwardItem = new ForwardItem(reader);
                            items.Add(forwardItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            ReplyAllItem replyAllToItem = new ReplyAllItem(reader);
                            items.Add(replyAllToItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            AcceptItem acceptItem = new AcceptItem(reader);
                            items.Add(acceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                            items.Add(tentativelyAcceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            DeclineItem declineItem = new DeclineItem(reader);
                            items.Add(declineItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "CancelItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            CancelItem cancelItem = new CancelItem(reader);
                            items.Add(cancelItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            RemoveItem removeItem = new RemoveItem(reader);
                            items.Add(removeItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                            items.Add(suppressReadReceipt);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            PostReplyItem postReplyItem = new PostReplyItem(reader);
                            items.Add(postReplyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Namespace.NS_TYPE)
                        {
                            // A child element whose name matches none of these branches adds
                            // nothing, and the reader steps through it like any other node.
                            AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                            items.Add(acceptSharingInvitation);
                        }

                        // This check runs after the dispatch on every pass, including the first.
                        // An empty Items element therefore ends the inner loop at once, and a
                        // non-empty one ends it at its closing tag.
                        if (reader.LocalName == "Items" && reader.NamespaceURI == Namespace.NS_TYPE)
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

                        // Moves to the next node inside Items, which may be a child element,
                        // whitespace, text or the closing Items tag.
                        reader.Read();
                    }
                }

                // After the Items loop the reader sits on the Items tag, so this check fails and
                // the Read below moves past it. If the constructor is entered on an empty
                // ConversationNode element, the first pass breaks here with every field at its
                // default.
                if (reader.LocalName == "ConversationNode" && reader.NamespaceURI == Namespace.NS_TYPE)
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

                // Moves to the next node. This includes stepping off the closing tag left by
                // ReadString after either identifier.
                reader.Read();
            }
        }

        /// <summary>
        /// Gets the Internet message unique identifier assigned to the conversation node.
        /// </summary>
        public string InternetMessageId
        {
            get
            {
                return internetMessageId;
            }
        }

        /// <summary>
        /// Gets the Internet message unique identifier assigned to the parent of the conversation node.
        /// </summary>
        public string ParentInternetMessageId
        {
            get
            {
                return parentInternetMessageId;
            }
        }

        /// <summary>
        /// Get the list of items associated with the conversation node.
        /// </summary>
        public IList<Item> Items
        {
            get
            {
                // Returns the node's own list, not a copy, so adding or removing entries through
                // this property changes this node's items.
                return items;
            }
        }
	}
}
