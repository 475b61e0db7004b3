/*
 * Reads an XML stream holding the result of a folder-item sync and exposes what it found as a sync
 * state string, a last-item flag and four lists: created items, updated items, deleted item ids
 * and read-flag changes. The stream constructor calls Parse, which walks the reader through nested
 * loops. Each nested loop handles the start tags it recognizes, then checks whether the reader
 * sits on its own container's end tag or on a self-closing form of it, and if not advances one
 * node. Inherited Response fields such as the response class, code, message text and server
 * version info are filled during the same pass.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents sync items operation response.
	/// </summary>
	public class SyncItemsResponse : Response
	{
		/// <summary>
		/// Text of the SyncState element, stored exactly as read. It stays null when the response
		/// has no such element.
		/// </summary>
		private string           state;
		/// <summary>
		/// Stays false unless an IncludesLastItemInRange element holds non-empty text that
		/// Boolean.Parse accepts.
		/// </summary>
		private bool             includesLastItemInRange;
		/// <summary>
		/// All four lists are created with the object, so each property returns an empty list
		/// rather than null when its section is missing from the response.
		/// </summary>
		private IList<Item>      createdItems  = new List<Item>();
		private IList<Item>      updatedItems  = new List<Item>();
		/// <summary>
		/// Holds identifiers only, because the Delete section is parsed for ItemId elements and
		/// nothing else.
		/// </summary>
		private IList<ItemId>    deletedItems  = new List<ItemId>();
		private IList<ReadFlagChange> readFlagChangedItems  = new List<ReadFlagChange>();

		/// <summary>
		/// Private, so instances can only be built through the stream constructor, which fills
		/// every field from the XML.
		/// </summary>
		private SyncItemsResponse()
		{
		}

		/// <summary>
		/// The whole stream is parsed before the constructor returns. Malformed XML or an
		/// unparseable boolean raises an exception from here, and no instance is produced.
		/// </summary>
		internal SyncItemsResponse(Stream stream)
		{
			Parse(stream);
		}

		/// <summary>
		/// Walks the stream once, from start to end. Matching always checks both the local name and
		/// the namespace, so an element with a known name in another namespace is ignored.
		/// </summary>
		private void Parse(Stream stream)
		{
			// The reader is neither closed nor disposed here, so the caller keeps ownership of the
			// stream's lifetime.
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver, the reader cannot fetch external resources such as DTDs or
			// entities that the response refers to.
			reader.XmlResolver = null;

			// Only two elements are acted on at this level, and every other node is passed over.
			// If the stream held several response messages, the scalar fields would keep the last
			// values read and the lists would collect entries from all of them.
			while (reader.Read())
			{
				if (reader.IsStartElement() && (reader.LocalName == Constants.ServerVersionInfoElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
				{
					// The reader is handed over while it sits on the ServerVersionInfo start tag,
					// and the result goes into the field inherited from Response.
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement() && (reader.LocalName == Constants.SyncFolderItemsResponseMessageElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
				{
					// The attribute has to be read now, because attributes are only reachable
					// while the reader is positioned on the start tag.
					string responseClassString = reader.GetAttribute(Constants.ResponseClassAttribute);

					// A missing or empty attribute leaves responseClass at whatever value it
					// already had, instead of passing an empty string to the converter.
					if (responseClassString != null && responseClassString.Length > 0)
					{
						responseClass = Conversion.ToResponseClass(responseClassString);
					}

					// The loop begins on the response message start tag itself, which matches none
					// of the branches. The Read at the bottom therefore steps into its children
					// first.
					while (true)
					{
						if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseMessageTextElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							// ReadString returns the element's text and leaves the reader on its
							// end tag, which the Read at the bottom then moves past.
							messageText = reader.ReadString();
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseResponseCodeElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							string responseCodeString = reader.ReadString();
							// Unlike the response class, this text is not checked for being empty
							// before conversion, so an empty element passes an empty string to
							// ToResponseCode.
							responseCode = Conversion.ToResponseCode(responseCodeString);
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseDescriptiveLinkKeyElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							descriptiveLinkKey = reader.ReadString();
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseMessageXmlElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							// The child markup is kept as a raw string. ReadInnerXml also moves
							// the reader past the element's end tag, onto the node that follows.
							messageXml = reader.ReadInnerXml();
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseSyncStateElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							// The sync state is taken as plain text with no conversion or
							// trimming.
							state = reader.ReadString();
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseIncludesLastItemInRangeElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							string includesLastItemInRangeString = reader.ReadString();

							if (includesLastItemInRangeString != null && includesLastItemInRangeString.Length > 0)
							{
								// Boolean.Parse ignores letter case and surrounding whitespace, so
								// "True" and " false " both parse, while "1" throws a
								// FormatException that escapes the constructor.
								includesLastItemInRange = Boolean.Parse(includesLastItemInRangeString);
							}
						}
						else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseChangesElement) && (reader.NamespaceURI == NamespaceURI.NMessages))
						{
							// Children of Changes are sorted into the four lists by element name.
							// Inside each list, entries keep the order they have in the document.
							while (true)
							{
								// Create, Update, Delete and ReadFlagChange live in the types
								// namespace, while Changes itself is in the messages namespace.
								// Each test uses the namespace of its own element.
								if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseCreateElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
								{
									// Scans every node until the Create end tag. Each recognized
									// element name selects the class that parses it, and the
									// result is appended to createdItems.
									while (true)
									{
										if (reader.IsStartElement() && (reader.LocalName == Constants.ItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// A generic Item is parsed first so that its ItemClass
											// can be inspected. A class equal to JournalItemClass
											// is wrapped in Journal, one equal to NoteItemClass is
											// wrapped in Note, and anything else is kept as a
											// plain Item. The comparison is exact string equality,
											// so a class that differs only in letter case stays a
											// plain Item.
											Item item = new Item(reader);

											if (item.ItemClass == Constants.JournalItemClass)
											{
												Journal journal = new Journal(item);
												createdItems.Add(journal);
											}
											else if (item.ItemClass == Constants.NoteItemClass)
											{
												Note note = new Note(item);
												createdItems.Add(note);
											}
											else
											{
												createdItems.Add(item);
											}
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MessageElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// Message elements get the same journal and note
											// promotion. The Message already parsed is wrapped,
											// and the XML is not read again.
											Message message = new Message(reader);

											if (message.ItemClass == Constants.JournalItemClass)
											{
												Journal journal = new Journal(message);
												createdItems.Add(journal);
											}
											else if (message.ItemClass == Constants.NoteItemClass)
											{
												Note note = new Note(message);
												createdItems.Add(note);
											}
											else
											{
												createdItems.Add(message);
											}
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.CalendarItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// This branch and the rest that follow map one element
											// name to one dedicated type, with no item-class
											// check.
											Appointment appointment = new Appointment(reader);
											createdItems.Add(appointment);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ContactElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Contact contact = new Contact(reader);
											createdItems.Add(contact);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.DistributionListElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											DistributionList distributionList = new DistributionList(reader);
											createdItems.Add(distributionList);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingMessageElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingMessage meetingMessage = new MeetingMessage(reader);
											createdItems.Add(meetingMessage);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingRequestElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingRequest meetingRequest = new MeetingRequest(reader);
											createdItems.Add(meetingRequest);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingResponseElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingResponse meetingResponse = new MeetingResponse(reader);
											createdItems.Add(meetingResponse);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingCancellationElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
											createdItems.Add(meetingCancellation);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.TaskElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Task task = new Task(reader);
											createdItems.Add(task);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.PostItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Post post = new Post(reader);
											createdItems.Add(post);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ReplyToItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ReplyItem replyItem = new ReplyItem(reader);
											createdItems.Add(replyItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ForwardItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ForwardItem forwardItem = new ForwardItem(reader);
											createdItems.Add(forwardItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ReplyAllToItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ReplyAllItem replyAllItem = new ReplyAllItem(reader);
											createdItems.Add(replyAllItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.AcceptItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											AcceptItem acceptItem = new AcceptItem(reader);
											createdItems.Add(acceptItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.TentativelyAcceptItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
											createdItems.Add(tentativelyAcceptItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.DeclineItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											DeclineItem declineItem = new DeclineItem(reader);
											createdItems.Add(declineItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.CancelItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											CancelItem cancelItem = new CancelItem(reader);
											createdItems.Add(cancelItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.RemoveItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											RemoveItem removeItem = new RemoveItem(reader);
											createdItems.Add(removeItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.SuppressReadReceiptElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
											createdItems.Add(suppressReadReceipt);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.PostReplyItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											PostReplyItem postReplyItem = new PostReplyItem(reader);
											createdItems.Add(postReplyItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.AcceptSharingInvitationElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
											createdItems.Add(acceptSharingInvitation);
										}

										// A self-closing Create satisfies IsEmptyElement on its
										// own start tag. For example, an empty Create element ends
										// this loop on the first pass and adds nothing.
										if (reader.LocalName == Constants.ResponseCreateElement && reader.NamespaceURI == NamespaceURI.NTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										// Advances one node at a time. An unrecognized element is
										// stepped into rather than skipped as a whole, so
										// recognized names beneath it are still matched.
										reader.Read();
									}
								}
								else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseUpdateElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
								{
									// Mirrors the Create loop branch for branch but fills
									// updatedItems. Supporting a new element type means adding it
									// to both loops.
									while (true)
									{
										if (reader.IsStartElement() && (reader.LocalName == Constants.ItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// Updated generic items are promoted to Journal or
											// Note by the same ItemClass check as created ones.
											Item item = new Item(reader);

											if (item.ItemClass == Constants.JournalItemClass)
											{
												Journal journal = new Journal(item);
												updatedItems.Add(journal);
											}
											else if (item.ItemClass == Constants.NoteItemClass)
											{
												Note note = new Note(item);
												updatedItems.Add(note);
											}
											else
											{
												updatedItems.Add(item);
											}
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MessageElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// Updated messages use the same journal and note
											// wrapping as created messages.
											Message message = new Message(reader);

											if (message.ItemClass == Constants.JournalItemClass)
											{
												Journal journal = new Journal(message);
												updatedItems.Add(journal);
											}
											else if (message.ItemClass == Constants.NoteItemClass)
											{
												Note note = new Note(message);
												updatedItems.Add(note);
											}
											else
											{
												updatedItems.Add(message);
											}
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.CalendarItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Appointment appointment = new Appointment(reader);
											updatedItems.Add(appointment);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ContactElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Contact contact = new Contact(reader);
											updatedItems.Add(contact);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.DistributionListElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											DistributionList distributionList = new DistributionList(reader);
											updatedItems.Add(distributionList);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingMessageElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingMessage meetingMessage = new MeetingMessage(reader);
											updatedItems.Add(meetingMessage);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingRequestElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingRequest meetingRequest = new MeetingRequest(reader);
											updatedItems.Add(meetingRequest);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingResponseElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingResponse meetingResponse = new MeetingResponse(reader);
											updatedItems.Add(meetingResponse);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.MeetingCancellationElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											MeetingCancellation meetingCancellation = new MeetingCancellation(reader);
											updatedItems.Add(meetingCancellation);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.TaskElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Task task = new Task(reader);
											updatedItems.Add(task);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.PostItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											Post post = new Post(reader);
											updatedItems.Add(post);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ReplyToItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ReplyItem replyItem = new ReplyItem(reader);
											updatedItems.Add(replyItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ForwardItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ForwardItem forwardItem = new ForwardItem(reader);
											updatedItems.Add(forwardItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.ReplyAllToItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											ReplyAllItem replyAllItem = new ReplyAllItem(reader);
											updatedItems.Add(replyAllItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.AcceptItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											AcceptItem acceptItem = new AcceptItem(reader);
											updatedItems.Add(acceptItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.TentativelyAcceptItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
											updatedItems.Add(tentativelyAcceptItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.DeclineItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											DeclineItem declineItem = new DeclineItem(reader);
											updatedItems.Add(declineItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.CancelItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											CancelItem cancelItem = new CancelItem(reader);
											updatedItems.Add(cancelItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.RemoveItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											RemoveItem removeItem = new RemoveItem(reader);
											updatedItems.Add(removeItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.SuppressReadReceiptElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
											updatedItems.Add(suppressReadReceipt);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.PostReplyItemElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											PostReplyItem postReplyItem = new PostReplyItem(reader);
											updatedItems.Add(postReplyItem);
										}
										else if (reader.IsStartElement() && (reader.LocalName == Constants.AcceptSharingInvitationElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
											updatedItems.Add(acceptSharingInvitation);
										}

										// This is the end test for the Update container. It also
										// stops at once when Update is self-closing.
										if (reader.LocalName == Constants.ResponseUpdateElement && reader.NamespaceURI == NamespaceURI.NTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										reader.Read();
									}
								}
								else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseDeleteElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
								{
									while (true)
									{
										// Only ItemId elements are collected, and every other
										// child node of Delete is stepped over.
										if (reader.IsStartElement() && (reader.LocalName == Constants.ItemIdElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
										{
											// The element name is passed along with the reader, so
											// the ItemId constructor knows which element it is
											// reading.
											ItemId itemId = new ItemId(reader, Constants.ItemIdElement);
											deletedItems.Add(itemId);
										}

										// The Delete loop ends on its own end tag or on a
										// self-closing Delete element.
										if (reader.LocalName == Constants.ResponseDeleteElement && reader.NamespaceURI == NamespaceURI.NTypes && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
										{
											break;
										}

										reader.Read();
									}
								}
								else if (reader.IsStartElement() && (reader.LocalName == Constants.ResponseReadFlagChangeElement) && (reader.NamespaceURI == NamespaceURI.NTypes))
								{
									// A read-flag change has no inner loop here. It is parsed
									// straight from the reader and appended, one entry for each
									// ReadFlagChange element.
									ReadFlagChange readFlagChange = new ReadFlagChange(reader);
									readFlagChangedItems.Add(readFlagChange);
								}

								// When Create, Update or Delete finishes, the reader sits on that
								// child's end tag. This check then fails, and the Read below moves
								// on to the next sibling.
								if (reader.LocalName == Constants.ResponseChangesElement && reader.NamespaceURI == NamespaceURI.NMessages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
								{
									break;
								}

								reader.Read();
							}
						}

						// Once the response message closes, control returns to the outer loop,
						// which keeps reading until the stream ends.
						if (reader.LocalName == Constants.SyncFolderItemsResponseMessageElement && reader.NamespaceURI == NamespaceURI.NMessages && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}

		/// <summary>
		/// Get sync state.
		/// </summary>
		public string State
		{
			get
			{
				// Returns null when the response carried no SyncState element.
				return state;
			}
		}

		/// <summary>
		/// Get indicator if last item included in range.
		/// </summary>
		public bool IncludesLastItemInRange
		{
			get
			{
				// Returns false both when the element was absent and when it held empty text.
				return includesLastItemInRange;
			}
		}

		/// <summary>
		/// Get a list containing created items.
		/// </summary>
		public IList<Item> CreatedItems
		{
			get
			{
				// Returns the stored list itself, not a copy, so callers who add or remove entries
				// change this response. Entries may be subclasses such as Journal, Note or
				// Appointment, which callers can test for by type.
				return createdItems;
			}
		}

		/// <summary>
		/// Get a list containing updated items.
		/// </summary>
		public IList<Item> UpdatedItems
		{
			get
			{
				// Returns the same live list that Parse filled, with the same subclass promotion
				// as created items.
				return updatedItems;
			}
		}

		/// <summary>
		/// Get a list containing deleted items.
		/// </summary>
		public IList<ItemId> DeletedItems
		{
			get
			{
				// Returns the live list of identifiers, in the order the ItemId elements appeared.
				return deletedItems;
			}
		}

		/// <summary>
		/// Get a list containing read flag changed items.
		/// </summary>
		public IList<ReadFlagChange> ReadFlagChangedItems
		{
			get
			{
				// Returns the live list, holding one entry per ReadFlagChange element in document
				// order.
				return readFlagChangedItems;
			}
		}
    }
}
