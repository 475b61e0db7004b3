/*
 * Turns one response message element of an Exchange Web Services SOAP reply into status fields and
 * a list of typed items. The internal constructor reads the ResponseClass attribute, then walks
 * the reader node by node. It picks out MessageText, ResponseCode, DescriptiveLinkKey and
 * MessageXml, and turns each recognized child of Items into an object of a matching type built
 * from the same reader. The walk stops when it reaches the end tag, or empty tag, of the element
 * named by soapBodyName, and leaves the reader on that node. The caller must therefore position
 * the reader on that element before calling.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	///<summary>
	/// Represents information returned by operations that return item information.
	///</summary>
	public class ItemInfoResponse : Response
	{
    	/// <summary>
    	/// Filled only by the constructor, in document order. It stays empty when the reply has no
    	/// Items element or no recognized children.
    	/// </summary>
    	private IList<Item> items = new List<Item>();
        
		/// <summary>
		/// Private, so outside code cannot create an instance without a reader to parse.
		/// </summary>
		private ItemInfoResponse()
		{
		}

	     /// <summary>
	     /// GetAttribute reads from the current node, so the reader must start on the response
	     /// element itself. soapBodyName is that element's local name in the messages namespace.
	     /// </summary>
	     internal ItemInfoResponse(XmlTextReader reader, string soapBodyName)
		{
		    string responseClassValue = reader.GetAttribute("ResponseClass");

		    // A missing or empty attribute leaves responseClass unchanged, because nothing is
		    // assigned.
		    if (responseClassValue != null && responseClassValue.Length > 0)
		    {
			    responseClass = Enums.GetResponseClass(responseClassValue);
		    }

			    // Each pass checks the current node for a known field, then checks for the closing
			    // tag, and only then moves on by one node. This order lets a field element be read
			    // on the same pass that finds it.
			    while (true)
			    {
					if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						// ReadString takes the element's text content, so the text is stored as it
						// stands.
						message = reader.ReadString();
					}
					else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string responseCodeValue = reader.ReadString();
						// The code string is converted once here, and only the parsed value is
						// kept.
						responseCode = EnumUtil.ParseResponseCode(responseCodeValue);
					}
					else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						descriptiveLinkKey = reader.ReadString();
					}
					else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						// ReadInnerXml returns the child markup as a raw string, and that markup
						// is not parsed any further.
						xmlMessage = reader.ReadInnerXml();
					}
					else if (reader.IsStartElement() && reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						// Inner walk over the children of Items. Each recognized element is handed
						// to its type's constructor while the reader sits on its start tag.
						while (true)
						{
							if (reader.IsStartElement() && reader.LocalName == "Item" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								Item item = new Item(reader);

								// Plain Item elements are sorted again by ItemClass. The
								// comparison is exact and case-sensitive, so "IPM.StickyNote"
								// becomes a Note, while "IPM.StickyNote.X" or "ipm.stickynote"
								// stays a plain Item.
								if (item.ItemClass == "IPM.Activity")
								{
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
							else if (reader.IsStartElement() && reader.LocalName == "Message" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								// This local hides the inherited message field inside this block.
								// Any use of message here refers to the parsed Message, not to the
								// response text.
								Message message = new Message(reader);

								// The same ItemClass sorting as for Item is applied. For example,
								// a Message element whose ItemClass is "IPM.Activity" is added as
								// a Journal that wraps it, and never as a Message.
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
							else if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								// From here on, each element name maps straight to one type, with
								// no ItemClass check. Elements whose names are not listed are
								// passed over without being added.
								Appointment appointment = new Appointment(reader);
                                items.Add(appointment);
							}
							else if (reader.IsStartElement() && reader.LocalName == "Contact" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								Contact contact = new Contact(reader);
                                items.Add(contact);
							}
							else if (reader.IsStartElement() && reader.LocalName == "DistributionList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								DistributionList distributionList = new DistributionList(reader);
                                items.Add(distributionList);
							}
							else if (reader.IsStartElement() && reader.LocalName == "MeetingMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								MeetingMessage meetingMessage = new MeetingMessage(reader);
                                items.Add(meetingMessage);
							}
							else if (reader.IsStartElement() && reader.LocalName == "MeetingRequest" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								MeetingRequest meetingRequest = new MeetingRequest(reader);
                                items.Add(meetingRequest);
							}
							else if (reader.IsStartElement() && reader.LocalName == "MeetingResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								MeetingResponse meetingResponse = new MeetingResponse(reader);
                                items.Add(meetingResponse);
							}
							else if (reader.IsStartElement() && reader.LocalName == "MeetingCancellation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
                                items.Add(meetingCancellation);
							}
							else if (reader.IsStartElement() && reader.LocalName == "Task" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								Task task = new Task(reader);
                                items.Add(task);
							}
							else if (reader.IsStartElement() && reader.LocalName == "PostItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								Post post = new Post(reader);
                                items.Add(post);
							}
							else if (reader.IsStartElement() && reader.LocalName == "ReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								ReplyItem replyItem = new ReplyItem(reader);
                                items.Add(replyItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								ForwardItem forwardItem = new ForwardItem(reader);
                                items.Add(forwardItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                                items.Add(replyAllItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								AcceptItem acceptItem = new AcceptItem(reader);
                                items.Add(acceptItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                                items.Add(tentativelyAcceptItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								DeclineItem declineItem = new DeclineItem(reader);
                                items.Add(declineItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "CancelItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								CancelItem cancelItem = new CancelItem(reader);
                                items.Add(cancelItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								RemoveItem removeItem = new RemoveItem(reader);
                                items.Add(removeItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                                items.Add(suppressReadReceipt);
							}
							else if (reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								PostReplyItem postReplyItem = new PostReplyItem(reader);
                                items.Add(postReplyItem);
							}
							else if (reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
							{
								AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                                items.Add(acceptSharingInvitation);
							}

							// This runs after every node, including right after a child was
							// parsed, so the loop ends wherever a constructor leaves the reader on
							// the Items end tag. An empty Items element also ends it, because
							// IsEmptyElement is true.
							if (reader.LocalName == "Items" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
							{
								break;
							}

							// Move to the next node only when Items has not ended yet.
							reader.Read();
						}
					}

					// This is also reached right after the Items loop breaks. In that case the
					// reader is on the Items end tag, which fails the name test, so the walk goes
					// on past it.
					if (reader.LocalName == soapBodyName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
					{
						break;
					}

					// Each pass ends with one step forward. Every exit from the walk happens
					// through the break above.
					reader.Read();
			    }
	    }
        
		///<summary>
		/// Specifies the stucture that returns each item found in a search.
		///</summary>
		public IList<Item> Items
        {
			// The getter returns the internal list itself, not a copy. Anything a caller adds or
			// removes through it changes this response's items.
			get
			{
			    return items;
			}
		}
	}
}
