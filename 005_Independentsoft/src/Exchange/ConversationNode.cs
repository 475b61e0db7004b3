/*
 * Builds a read-only view of one conversation node from an XML stream: two message-id strings and
 * a list of typed items. The internal constructor hands the reader to ParseResponse, which walks
 * the XML forward one node at a time. It stops when the reader reaches the closing or self-closing
 * ConversationNode element. Inside an Items element, a nested loop turns each recognised child
 * element into the matching item object, in document order. After construction the three
 * properties only expose what was parsed.
 */
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a search node in a conversation.
	/// </summary>
	public class ConversationNode
	{        
        /// <summary>
        /// Stays null when no InternetMessageId element comes before the node's end; the same holds
        /// for parentInternetMessageId.
        /// </summary>
        private string internetMessageId;
        private string parentInternetMessageId;
        /// <summary>
        /// Starts as an empty list, so Items is never null, even for a node with no Items element.
        /// </summary>
        private IList<Item> items = new List<Item>();
        
        /// <summary>
        /// Being private, this leaves the reader-based constructor as the only way to create a
        /// node, so every instance is filled by ParseResponse.
        /// </summary>
        private ConversationNode()
		{
		}
        
        /// <summary>
        /// The reader is expected to sit on the ConversationNode start element. When this returns,
        /// it sits on that element's end, or on the same element if it was self-closing.
        /// </summary>
        internal ConversationNode(XmlTextReader reader)
		{
			ParseResponse(reader);
		}
        
        private void ParseResponse(XmlTextReader reader)
		{
		    // Each pass tests the current node and then calls Read once. Elements with other names
		    // are not parsed as values; the loop walks through them node by node.
		    while(true)
			{
				// Element names are matched on local name plus the types namespace URI, so a
				// same-named element in any other namespace is ignored.
				if(reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					internetMessageId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "ParentInternetMessageId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentInternetMessageId = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Runs until the reader is on the Items end element, or on a self-closing
					// Items element. A self-closing Items adds nothing and leaves the list empty.
					while(true)
	                {
						if(reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
		                {
							// The ItemClass comparisons below are exact string matches. For
							// example, "IPM.Note" becomes a Note wrapping this item, while
							// "IPM.Note.SMIME" matches neither branch and is added as a plain
							// Item.
							Item item = new Item(reader);
							
							if(item.ItemClass == "IPM.Activity")
							{
								Journal journal = new Journal(item);
								items.Add(journal);
							}
							else if(item.ItemClass == "IPM.Note")
							{
								Note note = new Note(item);
								items.Add(note);
							}
							else
							{
								items.Add(item);
							}
		                }	
						else if(reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
		                {
							// Message elements are reclassified like Item elements: activity and
							// note classes are wrapped as Journal or Note, and any other class is
							// stored as a Message.
							Message message = new Message(reader);
							
							if(message.ItemClass == "IPM.Activity")
							{
								Journal journal = new Journal(message);
								items.Add(journal);
							}
							else if(message.ItemClass == "IPM.Note")
							{
								Note note = new Note(message);
								items.Add(note);
							}
							else
							{
								items.Add(message);
							}
		                }
						else if(reader.IsStartElement() && reader.LocalName == "Appointment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// From here on, each element name maps to exactly one type with no
							// ItemClass check. The list's runtime types therefore follow the
							// element names in the response.
							Appointment appointment = new Appointment(reader);
							items.Add(appointment);
						}
						else if(reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Contact contact = new Contact(reader);
							items.Add(contact);
						}
						else if(reader.IsStartElement() && reader.LocalName == "DistributionList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							DistributionList distributionList = new DistributionList(reader);
							items.Add(distributionList);
						}
						else if(reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							MeetingMessage meetingMessage = new MeetingMessage(reader);
							items.Add(meetingMessage);
						}
						else if(reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							MeetingRequest meetingRequest = new MeetingRequest(reader);
							items.Add(meetingRequest);
						}
						else if(reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							MeetingResponse meetingResponse = new MeetingResponse(reader);
							items.Add(meetingResponse);
						}
						else if(reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
							items.Add(meetingCancellation);
						}
						else if(reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Task task = new Task(reader);
							items.Add(task);
						}
						else if(reader.IsStartElement() && reader.LocalName == "Post" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Post post = new Post(reader);
							items.Add(post);
						}
						else if(reader.IsStartElement() && reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ReplyItem replyItem = new ReplyItem(reader);
							items.Add(replyItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ForwardItem forwardItem = new ForwardItem(reader);
							items.Add(forwardItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ReplyAllItem replayAllItem = new ReplyAllItem(reader);
							items.Add(replayAllItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							AcceptItem acceptItem = new AcceptItem(reader);
							items.Add(acceptItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
							items.Add(tentativelyAcceptItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							DeclineItem declineItem = new DeclineItem(reader);
							items.Add(declineItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							CancelItem cancelItem = new CancelItem(reader);
							items.Add(cancelItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							RemoveItem removeItem = new RemoveItem(reader);
							items.Add(removeItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
							items.Add(suppressReadReceipt);
						}
						else if(reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							PostReplyItem postReplyItem = new PostReplyItem(reader);
							items.Add(postReplyItem);
						}
						else if(reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
							items.Add(acceptSharingInvitation);
						}
						
						// The exit test runs after the dispatch on every pass, including the
						// first. An empty Items element is therefore caught immediately, without
						// reading past it.
						if(reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
		                {
							if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
							{
		                    	break;
							}
		                }
		                
		                // Advances exactly one node. Without this the loop would test the same
		                // node forever.
		                reader.Read();
	                }
				}
	                          	
               	// After the Items loop breaks, the reader is on the Items end element. That does
               	// not match here, so the outer loop reads on rather than stopping early.
               	if(reader.LocalName == "ConversationNode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
					if(reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
                    	break;
					}
                }
                
                // Moves to the next node. A self-closing ConversationNode start breaks out above
                // before this runs, so such a node keeps null ids and an empty list.
                reader.Read();
			}
		}
		
		
		/// <summary>
		/// Gets the key of the email that is part of the conversation node.
		/// </summary>
		public string InternetMessageId
		{
			get {return internetMessageId;}
		}

		/// <summary>
		/// Gets the key of the email that this email is in reply to, if there is one, in the <see cref="Conversation"/> node.
		/// </summary>
		public string ParentInternetMessageId
		{
			get {return parentInternetMessageId;}
		}

		/// <summary>
		/// Gets a list of email items that are part of a conversation node. The collection is returned in reverse chronological order.
		/// </summary>
		public IList<Item> Items
		{
			// Returns the field itself rather than a copy, so items added or removed by a caller
			// change this node's contents.
			get {return items;}
		}
	}
}
