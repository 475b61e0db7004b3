/*
 * Parses one response message element from a streaming XmlTextReader into a Response that also
 * carries a list of typed items. The internal constructor passes the reader, still on the response
 * element's start tag, to Parse. Parse reads the ResponseClass attribute and the code, text and
 * detail children into inherited Response members. It then walks the Items container, building one
 * object per recognised child element and turning generic items or messages into Note or Journal
 * by their ItemClass. Parsing moves the reader forward until it reaches the end of the element
 * named by localName.
 */
using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Exchange
{
	public class ItemInfoResponse : Response
	{
		/// <summary>
		/// Created with the object, so it is never null; it stays empty when the response has no
		/// Items element or none of its children are recognised.
		/// </summary>
		private IList<Item> items = new List<Item>();

		/// <summary>
		/// Hides the parameterless constructor, so outside code cannot create an instance without
		/// parsing a reader.
		/// </summary>
		private ItemInfoResponse()
		{ 
		}

		/// <summary>
		/// The reader must be on the start tag of the response element, because Parse reads the
		/// ResponseClass attribute from the current node. localName is that element's name and
		/// marks where parsing stops.
		/// </summary>
		internal ItemInfoResponse(XmlTextReader reader, string localName)
		{
			Parse(reader, localName);
		}

		private void Parse(XmlTextReader reader, string localName)
		{
			// GetAttribute returns null when the attribute is absent, so a missing or empty value
			// leaves ResponseClass at whatever Response sets by default.
			string value = reader.GetAttribute("ResponseClass");

			if(value != null && value.Length > 0)
			{
				ResponseClass = EnumUtil.ParseResponseClass(value);
			}

			// Each pass inspects the current node and then advances one node at the bottom. The
			// loop ends at end of input or at the close of the localName element in the messages
			// namespace.
			while(!reader.EOF)
			{
				if(reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
				    // ReadString gathers the element's text content, and the Read at the bottom
				    // then moves past the element.
				    string responseCode = reader.ReadString();

                    ResultCode = EnumUtil.ParseResponseCode(responseCode);
                }
				else if(reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
					Description = reader.ReadString();

				}
				else if(reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
					MessageXml = reader.ReadString();
				}
				else if(reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
					// ReadInnerXml keeps the element's inner markup as a string, unlike the
					// text-only ReadString calls above.
					DescriptiveLinkKey = reader.ReadInnerXml();
				}
				else if(reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
                    // The inner loop stays inside the Items container. Each recognised child
                    // constructor receives the reader on that child's start tag. Children that
                    // match no branch are stepped over one node at a time.
                    while (!reader.EOF)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            // A generic item is parsed first, and its ItemClass then decides
                            // whether it is upgraded to a more specific type.
                            Item item = new Item(reader);

                            // These are exact string comparisons, so an ItemClass such as
                            // "IPM.Note.SMIME" matches neither branch and is kept as a plain Item.
                            if (item.ItemClass == "IPM.Note.Journal")
                            {
                                Journal journal = new Journal(item as Item);
                                items.Add(journal);
                            }
                            else if (item.ItemClass == "IPM.Note")
                            {
                                Note note = new Note(item as Item);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add(item);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            // A Message element gets the same ItemClass mapping as a generic Item.
                            // Anything that is neither a note nor a journal is stored as the
                            // Message itself.
                            Message message = new Message(reader);

                            if (message.ItemClass == "IPM.Note.Journal")
                            {
                                Journal journal = new Journal(message);
                                items.Add(journal);
                            }
                            else if (message.ItemClass == "IPM.Note")
                            {
                                Note note = new Note(message);
                                items.Add(note);
                            }
                            else
                            {
                                items.Add(message);
                            }
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            // Several element names differ from the classes built for them.
                            // CalendarItem becomes Appointment, PostItem becomes Post, ReplyToItem
                            // becomes ReplyItem, ReplyAllToItem becomes ReplyAllItem and
                            // CancelCalendarItem becomes CancelItem.
                            Appointment meetingItem = new Appointment(reader);
                            items.Add(meetingItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            Contact contact = new Contact(reader);
                            items.Add(contact);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DistributionList" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            DistributionList distributionList = new DistributionList(reader);
                            items.Add(distributionList);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            MeetingMessage meetingMessage = new MeetingMessage(reader);
                            items.Add(meetingMessage);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            MeetingRequest meetingRequest = new MeetingRequest(reader);
                            items.Add(meetingRequest);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            MeetingResponse meetingResponse = new MeetingResponse(reader);
                            items.Add(meetingResponse);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            MeetingCancellation meetingcancellation = new MeetingCancellation(reader);
                            items.Add(meetingcancellation);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            Task task = new Task(reader);
                            items.Add(task);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            Post post = new Post(reader);
                            items.Add(post);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyToItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            ReplyItem replyItem = new ReplyItem(reader);
                            items.Add(replyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            ForwardItem forwardItem = new ForwardItem(reader);
                            items.Add(forwardItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                            items.Add(replyAllItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            AcceptItem acceptItem = new AcceptItem(reader);
                            items.Add(acceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                            items.Add(tentativelyAcceptItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            DeclineItem declineItem = new DeclineItem(reader);
                            items.Add(declineItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "CancelCalendarItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            CancelItem cancelItem = new CancelItem(reader);
                            items.Add(cancelItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            RemoveItem removeItem = new RemoveItem(reader);
                            items.Add(removeItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                            items.Add(suppressReadReceipt);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            PostReplyItem postReplyItem = new PostReplyItem(reader);
                            items.Add(postReplyItem);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Message.TYPES_NAMESPACE)
                        {
                            AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                            items.Add(acceptSharingInvitation);
                        }

                        // This check runs after every node, whether or not a child was parsed, so
                        // the inner loop ends as soon as the reader reaches the Items container's
                        // end.
                        if (reader.LocalName == "Items" && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
                        {
                            // For a container with children, the loop ends on the closing Items
                            // tag. The outer loop's Read then moves past it.
                            if (reader.NodeType == XmlNodeType.EndElement)
                            {
                                break;
                            }

                            // A self-closing Items element has no end tag, so the loop must also
                            // stop while it is still on the start tag. Otherwise it would run on
                            // into the following siblings.
                            if (reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }

				// This is the same end test as for Items, applied to the element this response
				// started on. It lets one response be read without consuming the siblings that
				// follow it.
				if(reader.LocalName == localName && reader.NamespaceURI == Message.MESSAGES_NAMESPACE)
				{
					if(reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					// A self-closing response element has no children and no end tag, so parsing
					// stops right after the attribute is read.
					if(reader.IsEmptyElement)
					{
						break;
					}
				}

				// This is the single advance per outer pass. Branches that read content leave the
				// reader on or past their element, and this step moves on to the next node.
				reader.Read();
			}
		}

		/// <summary>
		/// Returns the live list in document order, so changes made by callers affect this
		/// response's contents.
		/// </summary>
		public IList<Item> Items
		{
			get{return items;}
		}
	}
}
