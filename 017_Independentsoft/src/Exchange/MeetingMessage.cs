/*
 * Turns an XML stream of Exchange item elements into a read-only meeting message. A constructor
 * hands the reader, placed on the item's start tag, to Parse. Parse walks forward one node at a
 * time, matches each start element in the types namespace by local name, and stores its text or a
 * nested object in fields inherited from Message or declared here. Container elements such as
 * Attachments, To or ResponseObjects get inner loops that collect their children into lists until
 * the container closes. Parsing ends on the end tag of the element name it was given, or at once
 * if that element is empty, and the getters at the bottom then return the stored values.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Adds meeting-specific state to Message. Instances come only from the internal constructors,
	/// so outside code sees them through the read-only getters at the end.
	/// </summary>
	public class MeetingMessage : Message
	{
		/// <summary>
		/// Stays false unless an IsArchived element carries non-empty text.
		/// </summary>
		internal bool isArchived;
		/// <summary>
		/// Only assigned when the element text is non-empty, so an empty
		/// CreatedByOfflineClientAddress leaves it null; createdByOfflineClientType, by contrast,
		/// takes whatever text ReadString returns.
		/// </summary>
		internal string createdByOfflineClientAddress;

		/// <summary>
		/// Filled from an ExtendedProperty matched by numeric id, Common set and Boolean type, not
		/// from a named element.
		/// </summary>
		internal bool smartNoAttach;
		internal bool hasBeenSubmitted;
		internal string createdByOfflineClientType;
		/// <summary>
		/// Kept as the raw element text; unlike the other times here it is not passed through
		/// Util.ParseDateTime.
		/// </summary>
		internal string replyTime;

		/// <summary>
		/// Read from the AppointmentId element with the same ItemId reader used for ItemId and
		/// ConversationId.
		/// </summary>
		internal ItemId appointmentId;
		internal bool isDelegated;
		internal bool isOutOfDate;
		internal bool hasBeenProcessed;
		/// <summary>
		/// Holds the enum default until a non-empty ResponseType element is parsed.
		/// </summary>
		internal ResponseType responseType;
		internal string uid;
		internal DateTime recurrenceId;
		internal DateTime dateTimeStamp;

		/// <summary>
		/// Leaves every field at its default and reads nothing.
		/// </summary>
		internal MeetingMessage()
		{
		}

		/// <summary>
		/// Fixes the terminating element name to MeetingMessage, so parsing stops at that end tag.
		/// </summary>
		internal MeetingMessage(XmlTextReader reader) : this(reader, "MeetingMessage")
		{
		}

		/// <summary>
		/// Reads a meeting message whose element has another name (MeetingResponse).
		/// </summary>
		internal MeetingMessage(XmlTextReader reader, string elementName)
		{
			// The reader must already sit on the start tag of elementName. Parse returns with the
			// reader on that element's end tag, or on its start tag if the element is empty.
			Parse(reader, elementName);
		}

		/// <summary>
		/// Single forward pass over the element's subtree. Each start element is tested against
		/// every known name in turn; the first match consumes it. Elements not listed are passed
		/// over one node at a time by the Read at the bottom. Nested readers such as ItemId, Body
		/// or Mailbox advance the same reader, so fields are filled in document order and a later
		/// duplicate element overwrites an earlier one.
		/// </summary>
		private void Parse(XmlTextReader reader, string elementName)
		{
			// Exits only through the end-tag check after the dispatch chain.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The tag name is passed along so the same ItemId reader can serve ItemId,
					// AppointmentId and ConversationId.
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					parentId = new FolderId(reader, "ParentFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// ReadString moves the reader off the start tag to the element's end tag. That
					// end tag never matches elementName, so the Read at the bottom steps past it.
					itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					mimeContent = new MimeContent(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Empty text is skipped so the field keeps its previous value instead of being
					// handed to the parser.
					string text = reader.ReadString();
					if (text != null && text.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(text);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Collects file and item attachments in document order; other child elements
					// inside Attachments are ignored.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							FileAttachmentInfo item = new FileAttachmentInfo(reader);
							attachments.Add(item);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ItemAttachmentInfo item2 = new ItemAttachmentInfo(reader);
							attachments.Add(item2);
						}
						// Stops on </Attachments>, or right away on an empty <Attachments/>,
						// because IsEmptyElement is true only on that start tag. The reader is
						// left on the container, and the outer loop's Read moves past it.
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						// Advances one node; this also steps into and past any unrecognised child.
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text2 = reader.ReadString();
					if (text2 != null && text2.Length > 0)
					{
						// int.Parse rejects non-numeric or out-of-range text: "42" gives 42, while
						// "4.2" or "2147483648" throws instead of being skipped.
						size = int.Parse(text2);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							// Each String child adds one category; duplicates are kept.
							string category = reader.ReadString();
							categories.Add(category);
						}
						if (reader.LocalName == "Categories" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text3 = reader.ReadString();
					if (text3 != null && text3.Length > 0)
					{
						importance = EnumConverter.ParseImportance(text3);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value = reader.ReadString();
					// Unlike the boolean and numeric fields, date elements have no empty-text
					// guard; the text goes straight to Util.ParseDateTime.
					createdTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text4 = reader.ReadString();
					if (text4 != null && text4.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case; other text such
						// as "1" throws a FormatException.
						hasAttachments = bool.Parse(text4);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					culture = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value2 = reader.ReadString();
					reminderDueBy = Util.ParseDateTime(value2);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value19 = reader.ReadString();
					if (value19 != null && value19.Length > 0)
					{
						reminderIsSet = bool.Parse(value19);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text12 = reader.ReadString();
					if (text12 != null && text12.Length > 0)
					{
						reminderMinutesBeforeStart = int.Parse(text12);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeReceived" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value3 = reader.ReadString();
					receivedTime = Util.ParseDateTime(value3);
				}
				else if (reader.IsStartElement() && reader.LocalName == "InReplyTo" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					inReplyTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsSubmitted" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text5 = reader.ReadString();
					if (text5 != null && text5.Length > 0)
					{
						isSubmitted = bool.Parse(text5);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsDraft" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text6 = reader.ReadString();
					if (text6 != null && text6.Length > 0)
					{
						isDraft = bool.Parse(text6);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsFromMe" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text7 = reader.ReadString();
					if (text7 != null && text7.Length > 0)
					{
						isFromMe = bool.Parse(text7);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsResend" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text8 = reader.ReadString();
					if (text8 != null && text8.Length > 0)
					{
						isResend = bool.Parse(text8);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsUnmodified" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value23 = reader.ReadString();
					if (value23 != null && value23.Length > 0)
					{
						isUnmodified = bool.Parse(value23);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "InternetMessageHeader" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							InternetMessageHeader header = new InternetMessageHeader();
							// The HeaderName attribute must be read before ReadString, because
							// ReadString moves the reader off the start tag where the attributes
							// are.
							header.Name = reader.GetAttribute("HeaderName");
							header.Value = reader.ReadString();
							internetMessageHeaders.Add(header);
						}
						if (reader.LocalName == "InternetMessageHeaders" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value4 = reader.ReadString();
					sentTime = Util.ParseDateTime(value4);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Each recognised response element becomes its own typed object in
					// responseItems, in document order; unknown children are passed over.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "AcceptItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							AcceptItem item3 = new AcceptItem(reader);
							responseItems.Add(item3);
						}
						else if (reader.IsStartElement() && reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							TentativelyAcceptItem item4 = new TentativelyAcceptItem(reader);
							responseItems.Add(item4);
						}
						else if (reader.IsStartElement() && reader.LocalName == "DeclineItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							DeclineItem item5 = new DeclineItem(reader);
							responseItems.Add(item5);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ReplyToItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							// The element name and the class differ here: ReplyToItem becomes
							// ReplyItem, and ReplyAllToItem further down becomes ReplyAllItem.
							ReplyItem item6 = new ReplyItem(reader);
							responseItems.Add(item6);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ForwardItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ForwardItem item7 = new ForwardItem(reader);
							responseItems.Add(item7);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ReplyAllToItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ReplyAllItem item8 = new ReplyAllItem(reader);
							responseItems.Add(item8);
						}
						else if (reader.IsStartElement() && reader.LocalName == "CancelCalendarItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							// CancelCalendarItem is stored as CancelItem.
							CancelItem item9 = new CancelItem(reader);
							responseItems.Add(item9);
						}
						else if (reader.IsStartElement() && reader.LocalName == "RemoveItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							RemoveItem item10 = new RemoveItem(reader);
							responseItems.Add(item10);
						}
						else if (reader.IsStartElement() && reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							SuppressReadReceipt item11 = new SuppressReadReceipt(reader);
							responseItems.Add(item11);
						}
						else if (reader.IsStartElement() && reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							PostReplyItem item12 = new PostReplyItem(reader);
							responseItems.Add(item12);
						}
						else if (reader.IsStartElement() && reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							AcceptSharingInvitation item13 = new AcceptSharingInvitation(reader);
							responseItems.Add(item13);
						}
						// Same exit rule as the other containers: the end tag or an empty
						// ResponseObjects start tag ends the inner loop.
						if (reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DisplayCc" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					displayCc = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DisplayTo" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					displayTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sender" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Sender, From, ReceivedBy and ReceivedRepresenting each hold a single
					// Mailbox, and a repeated element replaces the earlier one.
					sender = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The To, Cc, Bcc and ReplyTo loops share one shape and differ only in
					// container name and target list; only Mailbox children are collected.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							Mailbox mailbox = new Mailbox(reader);
							toRecipients.Add(mailbox);
						}
						if (reader.LocalName == "To" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Cc" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							Mailbox mailbox2 = new Mailbox(reader);
							ccRecipients.Add(mailbox2);
						}
						if (reader.LocalName == "Cc" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Bcc" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							Mailbox mailbox3 = new Mailbox(reader);
							bccRecipients.Add(mailbox3);
						}
						if (reader.LocalName == "Bcc" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsReadReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text9 = reader.ReadString();
					if (text9 != null && text9.Length > 0)
					{
						isReadReceiptRequested = bool.Parse(text9);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsDeliveryReceiptRequested" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text10 = reader.ReadString();
					if (text10 != null && text10.Length > 0)
					{
						isDeliveryReceiptRequested = bool.Parse(text10);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationIndex" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					conversationIndex = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					conversationTopic = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					from = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					internetMessageId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string text11 = reader.ReadString();
					if (text11 != null && text11.Length > 0)
					{
						isRead = bool.Parse(text11);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value32 = reader.ReadString();
					if (value32 != null && value32.Length > 0)
					{
						isResponseRequested = bool.Parse(value32);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "References" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					references = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReplyTo" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Mailbox" && reader.NamespaceURI == Constants.TypesNamespace)
						{
							Mailbox item14 = new Mailbox(reader);
							replyTo.Add(item14);
						}
						if (reader.LocalName == "ReplyTo" && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					receivedBy = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedRepresenting" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					receivedRepresenting = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Tagged with its own element name, so the ItemId reader stops at
					// </AppointmentId>.
					appointmentId = new ItemId(reader, "AppointmentId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsDelegated" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value15 = reader.ReadString();
					if (value15 != null && value15.Length > 0)
					{
						isDelegated = bool.Parse(value15);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsOutOfDate" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value16 = reader.ReadString();
					if (value16 != null && value16.Length > 0)
					{
						isOutOfDate = bool.Parse(value16);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasBeenProcessed" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value17 = reader.ReadString();
					if (value17 != null && value17.Length > 0)
					{
						hasBeenProcessed = bool.Parse(value17);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseType" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value18 = reader.ReadString();
					if (value18 != null && value18.Length > 0)
					{
						// Uses global::EnumStrings, a different converter from the EnumConverter
						// used for Sensitivity and Importance.
						responseType = global::EnumStrings.ParseResponseType(value18);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsAssociated" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value20 = reader.ReadString();
					if (value20 != null && value20.Length > 0)
					{
						isAssociated = bool.Parse(value20);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					webClientReadFormQueryString = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					webClientEditFormQueryString = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					conversationId = new ItemId(reader, "ConversationId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "StoreEntryId" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					storeEntryId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Body is reused for UniqueBody and TextBody, with the element name telling it
					// where to stop.
					uniqueBody = new Body(reader, "UniqueBody");
				}
				else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// The element LastModifiedName is stored in lastModifierName.
					lastModifierName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value5 = reader.ReadString();
					lastModifiedTime = Util.ParseDateTime(value5);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					flag = new Flag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReplyTime" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Stored as text, with no date parsing.
					replyTime = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RetentionTag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// RetentionTag and PolicyTag both write retentionTag, so whichever of the two
					// appears later in the stream is the one kept.
					retentionTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "PolicyTag" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					retentionTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value6 = reader.ReadString();
					retentionDate = Util.ParseDateTime(value6);
				}
				else if (reader.IsStartElement() && reader.LocalName == "CreatedByOfflineClientType" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					createdByOfflineClientType = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "CreatedByOfflineClientAddress" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value12 = reader.ReadString();
					if (value12 != null && value12.Length > 0)
					{
						// Assigned only when non-empty, so an empty element leaves the field as it
						// was.
						createdByOfflineClientAddress = value12;
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsArchived" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value13 = reader.ReadString();
					if (value13 != null && value13.Length > 0)
					{
						isArchived = bool.Parse(value13);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasBeenSubmitted" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value21 = reader.ReadString();
					if (value21 != null && value21.Length > 0)
					{
						hasBeenSubmitted = bool.Parse(value21);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsClutter" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value22 = reader.ReadString();
					if (value22 != null && value22.Length > 0)
					{
						isClutter = bool.Parse(value22);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					textBody = new Body(reader, "TextBody");
				}
				else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					string value24 = reader.ReadString();
					if (value24 != null && value24.Length > 0)
					{
						// Uses a third converter, ExchangeEnumStrings, for the icon index.
						iconIndex = ExchangeEnumStrings.ParseIconIndex(value24);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Each extended property is fully parsed first, then routed by the kind of its
					// PropertyPath: a PropertyTag is matched on tag and type, a PropertyId on id,
					// set and type.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);
					if (extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;
						// A match needs both the tag and the MAPI type, so the same tag with
						// another type falls through to being stored only in extendedProperties.
						if (propertyTag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && propertyTag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
						{
							displayName = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && propertyTag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && propertyTag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_HTML.Tag && propertyTag.Type == MapiPropertyTag.PR_HTML.Type)
						{
							// Depends on element order: if an HTML Body was parsed earlier, its
							// text is used and the property value is ignored. If Body comes later
							// or is not HTML, the value is decoded instead.
							if (this.body != null && this.body.Type == BodyType.HTML)
							{
								bodyHtmlText = this.body.Text;
							}
							else
							{
								string value3 = extendedProperty.Value;
								if (value3 != null && value3.Length > 0)
								{
									// The value is treated as base64-encoded UTF-8. Text that is
									// not valid base64 makes Convert.FromBase64String throw.
									byte[] bytes = Convert.FromBase64String(value3);
									bodyHtmlText = System.Text.Encoding.UTF8.GetString(bytes, 0, bytes.Length);
								}
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_BODY.Tag && propertyTag.Type == MapiPropertyTag.PR_BODY.Type)
						{
							bodyPlainText = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_COMMENT.Tag && propertyTag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Tag && propertyTag.Type == MapiPropertyTag.PR_LAST_VERB_EXECUTED.Type)
						{
							string value4 = extendedProperty.Value;
							if (value4 != null && value4.Length > 0)
							{
								lastVerbExecuted = global::EnumStrings.GetLastVerbExecuted(value4);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_FLAGS.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_FLAGS.Type)
						{
							string value5 = extendedProperty.Value;
							if (value5 != null && value5.Length > 0)
							{
								// The flags arrive as decimal text and are parsed as unsigned.
								// Negative or non-numeric text throws before ParseMessageFlags is
								// reached.
								uint num = uint.Parse(value5);
								messageFlags = Enumeration.ParseMessageFlags(num);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_IN_REPLY_TO_ID.Tag && propertyTag.Type == MapiPropertyTag.PR_IN_REPLY_TO_ID.Type)
						{
							inReplyToId = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_STATUS.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_STATUS.Type)
						{
							string value6 = extendedProperty.Value;
							if (value6 != null && value6.Length > 0)
							{
								flagStatus = global::EnumStrings.ParseFlagStatusCode(value6);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_ICON.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_ICON.Type)
						{
							string value7 = extendedProperty.Value;
							if (value7 != null && value7.Length > 0)
							{
								flagIcon = global::EnumStrings.ParseFlagIcon(value7);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_COMPLETE.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_COMPLETE.Type)
						{
							string value8 = extendedProperty.Value;
							// The three date-valued tags pass their text to Util.ParseDateTime
							// without the empty check used for the enum-valued tags above.
							flagCompleteTime = Util.ParseDateTime(value8);
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Type)
						{
							string value9 = extendedProperty.Value;
							deferredDeliveryTime = Util.ParseDateTime(value9);
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Type)
						{
							string value10 = extendedProperty.Value;
							deferredSendTime = Util.ParseDateTime(value10);
						}
					}
					else if (extendedProperty.PropertyPath is PropertyId)
					{
						PropertyId propertyId = (PropertyId)extendedProperty.PropertyPath;
						// Named properties are identified by id plus the Common set plus the type;
						// all three must agree, and other named properties are only kept in the
						// list.
						if (propertyId.Id == 34096 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.String)
						{
							flagRequest = extendedProperty.Value;
						}
						else if (propertyId.Id == 34068 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// Same rule as the boolean elements: empty text is skipped, and
								// anything other than true or false throws.
								smartNoAttach = bool.Parse(extendedProperty.Value);
							}
						}
					}
					// Every extended property is appended, including those already copied into a
					// dedicated field, so the list holds the full set as read.
					extendedProperties.Add(extendedProperty);
				}
				// Ends the walk only on the element this call was started for. For elementName
				// MeetingResponse, an empty <t:MeetingResponse/> breaks on the first pass with
				// nothing read. With
				// <t:MeetingResponse><t:Subject>Hi</t:Subject></t:MeetingResponse>, pass one reads
				// past the start tag, pass two sets subject to Hi and leaves the reader on
				// </t:Subject>, and pass three breaks on </t:MeetingResponse>.
				if (reader.LocalName == elementName && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				// Advances exactly one node after each dispatch, so a nested reader that leaves
				// the reader on its own end tag is stepped past here.
				reader.Read();
			}
		}

		/// <summary>
		/// Null unless an AppointmentId element was parsed.
		/// </summary>
		public ItemId AppointmentId => appointmentId;

		/// <summary>
		/// The boolean getters return false when their element was absent or had empty text.
		/// </summary>
		public bool IsDelegated => isDelegated;

		public bool IsOutOfDate => isOutOfDate;

		public bool HasBeenProcessed => hasBeenProcessed;

		/// <summary>
		/// Holds the enum default when no ResponseType element was present.
		/// </summary>
		public ResponseType ResponseType => responseType;

		public string Uid => uid;

		public DateTime RecurrenceId => recurrenceId;

		public DateTime DateTimeStamp => dateTimeStamp;
	}
}
