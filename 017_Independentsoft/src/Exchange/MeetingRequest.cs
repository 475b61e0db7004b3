/*
 * Builds a read-only meeting request from an XML response by walking an XmlTextReader forward from
 * the MeetingRequest start element to its matching end element. The internal constructor hands the
 * reader to Load. Load tests the current node against a long chain of element names in one
 * namespace, fills either fields declared here or inherited message and item fields, then advances
 * one node. Repeating containers such as attendee, recipient and occurrence lists run their own
 * inner loop that stops on the container's end tag or on an empty container. Extended properties
 * are matched by property tag or by named id, copied into typed fields when recognized, and kept
 * in the extendedProperties list. After loading, the public properties return the stored values.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class MeetingRequest : MeetingMessage
	{
		/// <summary>
		/// Set only from the element whose name StringLookup.Get(41463) returns, through
		/// EnumStrings.ParseMeetingRequestType. When that element is absent or empty, the field
		/// keeps the enum's zero value, because it has no initializer.
		/// </summary>
		private MeetingRequestType type;
		private ChangeHighlights changeHighlights;
		/// <summary>
		/// This and the other DateTime fields below are value types with no initializer. When their
		/// element never appears they stay DateTime.MinValue, so callers cannot tell an absent time
		/// from one the parser produced as MinValue.
		/// </summary>
		private DateTime reminderNextTime;
		private DateTime startWallClock;
		private DateTime endWallClock;
		private DateTime startTime;
		private DateTime endTime;
		private DateTime originalStartTime;
		private bool isAllDayEvent;
		private string location;
		private string when;
		private bool isMeeting;
		private bool isCancelled;
		private bool isRecurring;
		private bool meetingRequestWasSent;
		private Mailbox organizer;
		/// <summary>
		/// Parsed from its own count element and never computed from conflictingMeetings.Count. The
		/// two can disagree: a count of 3 with an empty list when the response holds no Appointment
		/// children.
		/// </summary>
		private int conflictingMeetingCount;
		private int adjacentMeetingCount;
		private string duration;
		private string timeZone;
		private DateTime replyTime;
		private int sequenceNumber;
		/// <summary>
		/// Holds the raw integer text of the AppointmentState element after int.Parse; no enum
		/// mapping is applied here, so callers interpret the number themselves.
		/// </summary>
		private int state;
		private Recurrence recurrence;
		private Occurrence firstOccurrence;
		private Occurrence lastOccurrence;
		/// <summary>
		/// This object, the string timeZone and the two TimeZoneDefinition fields come from four
		/// different elements and are never reconciled with each other, so any of them may be null
		/// or empty while another is set.
		/// </summary>
		private TimeZone meetingTimeZone;
		private TimeZoneDefinition startTimeZone;
		private TimeZoneDefinition endTimeZone;
		private int conferenceType;
		private bool allowNewTimeProposal;
		private bool isOnlineMeeting;
		private string meetingWorkspaceUrl;
		private string netShowUrl;
		private EnhancedLocation enhancedLocation;
		private string joinOnlineMeetingUrl;
		private OnlineMeetingSettings onlineMeetingSettings;
		private bool isPrivate;
		private ResponseStatus responseStatus;
		/// <summary>
		/// These fields, through recurrenceEnd, are filled only from ExtendedProperty elements
		/// matched by named id, never from ordinary child elements.
		/// </summary>
		private DateTime commonStartTime;
		private DateTime commonEndTime;
		private bool reminderOverrideDefault;
		private bool reminderPlaySound;
		private string reminderSoundFile;
		private string recurrencePattern;
		private DateTime recurrenceStart;
		private DateTime recurrenceEnd;
		/// <summary>
		/// Enum fields from here on start at an explicit None member, so an element that is missing
		/// or empty leaves None rather than whatever member the zero value happens to be.
		/// </summary>
		private LegacyFreeBusy intendedFreeBusyStatus = LegacyFreeBusy.None;
		private LegacyFreeBusy legacyFreeBusyStatus = LegacyFreeBusy.None;
		private InstanceType instanceType = Independentsoft.Exchange.InstanceType.None;
		private ResponseType myResponse = Independentsoft.Exchange.ResponseType.None;
		/// <summary>
		/// The lists are created once here and never replaced. Load only appends to them, so a
		/// container element that appears twice adds its children a second time instead of
		/// overwriting the first set.
		/// </summary>
		private System.Collections.Generic.IList<Attendee> requiredAttendees = new System.Collections.Generic.List<Attendee>();
		private System.Collections.Generic.IList<Attendee> optionalAttendees = new System.Collections.Generic.List<Attendee>();
		private System.Collections.Generic.IList<Attendee> resources = new System.Collections.Generic.List<Attendee>();
		/// <summary>
		/// Declared as Item, although the only children Load adds are Appointment objects built
		/// from Appointment elements; callers cast an entry to reach appointment members.
		/// </summary>
		private System.Collections.Generic.IList<Item> conflictingMeetings = new System.Collections.Generic.List<Item>();
		private System.Collections.Generic.IList<Item> adjacentMeetings = new System.Collections.Generic.List<Item>();
		private System.Collections.Generic.IList<Occurrence> modifiedOccurrences = new System.Collections.Generic.List<Occurrence>();
		private System.Collections.Generic.IList<DeletedOccurrence> deletedOccurrences = new System.Collections.Generic.List<DeletedOccurrence>();
		private BusyStatus busyStatus = Independentsoft.Exchange.BusyStatus.None;
		private MeetingStatus meetingStatus = Independentsoft.Exchange.MeetingStatus.None;
		/// <summary>
		/// Starts at -1 and changes only when the Appointment-set named property 33300 arrives with
		/// non-empty text. A label of 0 is therefore distinguishable from no label, unless the
		/// parsed value is itself -1.
		/// </summary>
		private int label = -1;
		private Priority priority = Independentsoft.Exchange.Priority.None;

		/// <summary>
		/// Being private, this constructor means the only way to build an instance is the internal
		/// constructor that reads XML.
		/// </summary>
		private MeetingRequest()
		{
		}

		/// <summary>
		/// Precondition: the reader is on, or just before, the MeetingRequest start element. On
		/// return the reader sits on the MeetingRequest end tag, or on the element itself when it
		/// was empty, and has not moved past it, so the caller's next Read continues with the
		/// following sibling.
		/// </summary>
		internal MeetingRequest(XmlTextReader reader)
		{
			// Load does the whole job, and its result is the only state the object ever has,
			// because no property has a setter.
			Load(reader);
		}

		/// <summary>
		/// The new modifier hides an inherited Load, so the constructor above runs this version.
		/// Each iteration tests the current node against one long if/else chain; at most one branch
		/// runs, then the end test below decides whether to stop or Read one node. Scalar elements
		/// overwrite their field, so when an element repeats the last value wins. Any exception
		/// from a parser ends the load and the constructor throws.
		/// </summary>
		private new void Load(XmlTextReader reader)
		{
			// Loop invariant: at the top of each pass the reader is on some node inside, or on,
			// the MeetingRequest element. A branch that consumes a child leaves the reader on that
			// child's end tag or last node.
			while (true)
			{
				// IsStartElement calls MoveToContent first, so whitespace, comments and processing
				// instructions are skipped before any name is compared. Requiring
				// Constants.NamespaceUri makes an element with the same local name in another
				// namespace fall through to the plain Read at the bottom.
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// The element name is passed in because ItemId is also built for other element
					// names further down, such as the appointment and conversation ids.
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					parentId = new FolderId(reader, "ParentFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// ReadString concatenates the element's text and stops at the next markup,
					// usually the element's end tag. An element with no text yields an empty
					// string, which string fields store as is.
					itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					mimeContent = new MimeContent(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27789) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					// This empty check recurs throughout Load. An empty element returns an empty
					// string, and skipping the parse keeps the field's earlier value instead of
					// letting the parser throw. Text that is present but not recognized is still
					// handed to the parser.
					if (value != null && value.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Inner loop for the attachment container. Its first pass is on the
					// Attachments start tag itself, which matches no child, so the only exit then
					// is an empty container. Otherwise it reads node by node, builds an info
					// object for each file or item attachment child, appends it to the inherited
					// attachments list in document order, and steps over every other node.
					while (true)
					{

                        // IsStartElement also moves to content here, so the name tests below never
                        // see whitespace nodes.
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "FileAttachment" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                FileAttachmentInfo fileAttachment = new FileAttachmentInfo(reader);
                                attachments.Add(fileAttachment);
                            }
                            else if (reader.LocalName == "ItemAttachment" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                ItemAttachmentInfo itemAttachment = new ItemAttachmentInfo(reader);
                                attachments.Add(itemAttachment);
                            }
                        }

						// The exit test runs after a child was built as well. A child constructor
						// leaves the reader inside or at the end of that child, which is not named
						// Attachments, so the loop continues with Read.
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							// Leaving on the container's end tag is expected by the outer loop:
							// that node does not match any branch or the MeetingRequest end test,
							// so the outer Read moves past it.
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// int.Parse uses the current culture and throws FormatException on
						// non-numeric text and OverflowException beyond Int32, for example
						// "2147483648"; either aborts the load.
						size = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Each namespaced String child adds one category in document order. Duplicates
					// are kept, and an empty String element adds an empty string because this loop
					// has no empty check.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "String" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                string category = reader.ReadString();
                                categories.Add(category);
                            }
                        }

						if (reader.LocalName == "Categories" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						importance = EnumConverter.ParseImportance(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27682) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					// Date text goes to Util.ParseDateTime with no empty check in this class;
					// whatever it returns for empty or malformed text is stored unchanged.
					receivedTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27666) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// bool.Parse accepts only true or false, ignoring case and surrounding
						// whitespace; any other text, such as 1, throws FormatException and ends
						// the load.
						hasAttachments = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(20889) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					culture = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderDueBy" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					reminderDueBy = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						reminderIsSet = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						reminderMinutesBeforeStart = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44532) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					sentTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44517) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					inReplyTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44527) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isSubmitted = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44499) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isDraft = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44507) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isFromMe = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44492) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isResend = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44469) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isUnmodified = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28482) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Header container loop, same shape as the attachment loop. Each child whose
					// name matches StringLookup.Get(28473) becomes one InternetMessageHeader, and
					// headers with the same name are all kept in order.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == StringLookup.Get(28473) && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                InternetMessageHeader header = new InternetMessageHeader();

                                // The attribute must be read before ReadString, because ReadString
                                // moves the reader off the start tag and its attributes are no
                                // longer current afterwards.
                                header.Name = reader.GetAttribute("HeaderName");
                                header.Value = reader.ReadString();

                                internetMessageHeaders.Add(header);
                            }
                        }

						if (reader.LocalName == StringLookup.Get(28482) && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44474) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					createdTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Each recognized response child becomes its typed object and is appended to
					// the inherited responseItems list in document order. A child with any other
					// name is skipped node by node, so an unknown response type disappears rather
					// than failing the load.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "AcceptItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                AcceptItem acceptItem = new AcceptItem(reader);
                                responseItems.Add(acceptItem);
                            }
                            else if (reader.LocalName == "TentativelyAcceptItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                TentativelyAcceptItem tentativelyAcceptItem = new TentativelyAcceptItem(reader);
                                responseItems.Add(tentativelyAcceptItem);
                            }
                            else if (reader.LocalName == "DeclineItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                DeclineItem declineItem = new DeclineItem(reader);
                                responseItems.Add(declineItem);
                            }
                            else if (reader.LocalName == "ReplyItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                ReplyItem replyItem = new ReplyItem(reader);
                                responseItems.Add(replyItem);
                            }
                            else if (reader.LocalName == "ForwardItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                ForwardItem forwardItem = new ForwardItem(reader);
                                responseItems.Add(forwardItem);
                            }
                            else if (reader.LocalName == "ReplyAllItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                ReplyAllItem replyAllItem = new ReplyAllItem(reader);
                                responseItems.Add(replyAllItem);
                            }
                            else if (reader.LocalName == "CancelItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                CancelItem cancelItem = new CancelItem(reader);
                                responseItems.Add(cancelItem);
                            }
                            else if (reader.LocalName == "RemoveItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                RemoveItem removeItem = new RemoveItem(reader);
                                responseItems.Add(removeItem);
                            }
                            else if (reader.LocalName == "SuppressReadReceipt" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                SuppressReadReceipt suppressReadReceipt = new SuppressReadReceipt(reader);
                                responseItems.Add(suppressReadReceipt);
                            }
                            else if (reader.LocalName == "PostReplyItem" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                PostReplyItem postReplyItem = new PostReplyItem(reader);
                                responseItems.Add(postReplyItem);
                            }
                            else if (reader.LocalName == "AcceptSharingInvitation" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                AcceptSharingInvitation acceptSharingInvitation = new AcceptSharingInvitation(reader);
                                responseItems.Add(acceptSharingInvitation);
                            }
                        }

						if (reader.LocalName == "ResponseObjects" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44447) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					displayCc = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44417) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					displayTo = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(19839) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Mailbox reads its data from the current position, as for From, ReceivedBy
					// and ReceivedRepresenting below.
					sender = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28442) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// The To, Cc, Bcc and reply-to loops share one child name,
					// StringLookup.Get(28431), and differ only in the container name and the
					// target list; each child becomes a Mailbox appended in document order.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == StringLookup.Get(28431) && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Mailbox recipient = new Mailbox(reader);
                                toRecipients.Add(recipient);
                            }
                        }

						if (reader.LocalName == StringLookup.Get(28442) && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(24823) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == StringLookup.Get(28431) && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Mailbox recipient = new Mailbox(reader);
                                ccRecipients.Add(recipient);
                            }
                        }

						if (reader.LocalName == StringLookup.Get(24823) && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(24804) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == StringLookup.Get(28431) && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Mailbox recipient = new Mailbox(reader);
                                bccRecipients.Add(recipient);
                            }
                        }

						if (reader.LocalName == StringLookup.Get(24804) && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReadReceiptRequested" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isReadReceiptRequested = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DeliveryReceiptRequested" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isDeliveryReceiptRequested = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationIndex" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					conversationIndex = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					conversationTopic = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "From" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					from = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "InternetMessageId" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					internetMessageId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsRead" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isRead = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isResponseRequested = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "References" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					references = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44396) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == StringLookup.Get(28431) && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Mailbox mailbox = new Mailbox(reader);
                                replyTo.Add(mailbox);
                            }
                        }

						if (reader.LocalName == StringLookup.Get(44396) && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedBy" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					receivedBy = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReceivedRepresenting" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					receivedRepresenting = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44794) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// The element name is repeated so the ItemId constructor is given the same
					// name as the element the reader is on.
					appointmentId = new ItemId(reader, StringLookup.Get(44794));
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44755) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isDelegated = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44743) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isOutOfDate = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(44747) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						hasBeenProcessed = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(29220) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// The same parser fills myResponse further down from MyResponseType, so
						// the two fields can hold different answers from two different elements.
						responseType = global::EnumStrings.ParseResponseType(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(41463) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						type = global::EnumStrings.ParseMeetingRequestType(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(41442) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// intendedFreeBusyStatus and legacyFreeBusyStatus share
						// EnumUtil.ParseLegacyFreeBusy but come from different elements. Either
						// stays None when its element is missing or empty.
						intendedFreeBusyStatus = EnumUtil.ParseLegacyFreeBusy(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(3198) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					changeHighlights = new ChangeHighlights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25446) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					reminderNextTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25431) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					startWallClock = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25414) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					endWallClock = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(18759) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					uid = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25419) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					recurrenceId = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25400) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					dateTimeStamp = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25390) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					// Start and end times are stored as parsed; nothing here checks that end
					// follows start or relates them to startWallClock and endWallClock.
					startTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25364) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					endTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25360) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					originalStartTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25350) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isAllDayEvent = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25844) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						legacyFreeBusyStatus = EnumUtil.ParseLegacyFreeBusy(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(23332) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Location is kept as plain text; the structured form comes separately from
					// EnhancedLocation, and the two are never compared.
					location = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25825) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					when = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25838) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isMeeting = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25808) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isCancelled = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25796) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isRecurring = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(25800) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						meetingRequestWasSent = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isResponseRequested = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "CalendarItemType" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						instanceType = EnumUtil.ParseInstanceType(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MyResponseType" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						myResponse = global::EnumStrings.ParseResponseType(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Organizer" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Null when no Organizer element appears, since the field has no initializer.
					organizer = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "RequiredAttendees" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Required, optional and resource lists use the same Attendee child name and
					// differ only in the container name. A container can be empty, which breaks on
					// its first pass and leaves the list unchanged.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Attendee" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Attendee requiredAttendee = new Attendee(reader);
                                requiredAttendees.Add(requiredAttendee);
                            }
                        }

						if (reader.LocalName == "RequiredAttendees" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "OptionalAttendees" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Attendee" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Attendee optionalAttendee = new Attendee(reader);
                                optionalAttendees.Add(optionalAttendee);
                            }
                        }

						if (reader.LocalName == "OptionalAttendees" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Resources" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Attendee" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Attendee resource = new Attendee(reader);
                                resources.Add(resource);
                            }
                        }

						if (reader.LocalName == "Resources" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConflictingMeetings" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Each Appointment child is parsed into a complete Appointment, even though
					// the list is typed as Item. Adjacent meetings below follow the same pattern.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Appointment" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Appointment conflictingMeeting = new Appointment(reader);
                                conflictingMeetings.Add(conflictingMeeting);
                            }
                        }

						if (reader.LocalName == "ConflictingMeetings" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AdjacentMeetings" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Appointment" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Appointment adjacentMeeting = new Appointment(reader);
                                adjacentMeetings.Add(adjacentMeeting);
                            }
                        }

						if (reader.LocalName == "AdjacentMeetings" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConflictingMeetingCount" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// The count is parsed independently of the ConflictingMeetings list.
						conflictingMeetingCount = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AdjacentMeetingCount" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						adjacentMeetingCount = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Duration" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Kept as the raw element text; no conversion to TimeSpan takes place, so
					// callers must parse the format themselves.
					duration = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeZone" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					timeZone = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentReplyTime" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					replyTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentSequenceNumber" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						sequenceNumber = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentState" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// A raw integer; the AppointmentState text is parsed but not mapped to any
						// enum.
						state = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Recurrence" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					recurrence = new Recurrence(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "FirstOccurrence" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Occurrence takes the element name, so one type serves FirstOccurrence,
					// LastOccurrence and each Occurrence child of ModifiedOccurrences.
					firstOccurrence = new Occurrence(reader,"FirstOccurrence");
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastOccurrence" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					lastOccurrence = new Occurrence(reader,"LastOccurrence");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ModifiedOccurrences" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Each namespaced Occurrence child is appended in document order; the
					// DeletedOccurrences loop below works the same way with DeletedOccurrence
					// children.
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "Occurrence" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                Occurrence item = new Occurrence(reader,"Occurrence");
                                modifiedOccurrences.Add(item);
                            }
                        }

						if (reader.LocalName == "ModifiedOccurrences" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DeletedOccurrences" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					while (true)
					{

                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == Constants.NamespaceUri)
                            {
                                DeletedOccurrence item = new DeletedOccurrence(reader);
                                deletedOccurrences.Add(item);
                            }
                        }

						if (reader.LocalName == "DeletedOccurrences" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MeetingTimeZone" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// The full name makes clear that the type in this namespace is meant, not
					// System.TimeZone or this class's string property named TimeZone.
					meetingTimeZone = new Independentsoft.Exchange.TimeZone(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "StartTimeZone" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// Start and end zones are separate TimeZoneDefinition objects built from their
					// own element names, so either can be null when only one element is sent.
					startTimeZone = new TimeZoneDefinition(reader,"StartTimeZone");
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndTimeZone" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					endTimeZone = new TimeZoneDefinition(reader,"EndTimeZone");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConferenceType" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// Stored as a raw integer with no mapping to an enum.
						conferenceType = int.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AllowNewTimeProposal" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						allowNewTimeProposal = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsOnlineMeeting" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isOnlineMeeting = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MeetingWorkspaceUrl" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					meetingWorkspaceUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "NetShowUrl" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					netShowUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "EnhancedLocation" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					enhancedLocation = new EnhancedLocation(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "JoinOnlineMeetingUrl" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					joinOnlineMeetingUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "OnlineMeetingSettings" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					onlineMeetingSettings = new OnlineMeetingSettings(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28120) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// From here to the ExtendedProperty branch the targets are inherited
						// fields, filled the same way as the message fields at the top of the
						// chain.
						isAssociated = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28109) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					webClientReadFormQueryString = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28066) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					webClientEditFormQueryString = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28039) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					conversationId = new ItemId(reader, StringLookup.Get(28039));
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28022) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					instanceKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28027) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					uniqueBody = new Body(reader, StringLookup.Get(28027));
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28014) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27998) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					lastModifierName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27983) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					lastModifiedTime = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27960) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					flag = new Flag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27941) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					storeEntryId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27945) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					retentionTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27923) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					archiveTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(27910) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();
					retentionDate = Util.ParseDateTime(value);
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28404) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28412) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// The same parser fills groupingAction just below; the two fields differ
						// only in which element they come from.
						nextPredictedAction = global::EnumUtil.ParsePredictedMessageAction(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28392) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						groupingAction = global::EnumUtil.ParsePredictedMessageAction(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28383) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						isClutter = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28355) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						hasBlockedImages = bool.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28348) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					textBody = new Body(reader, StringLookup.Get(28348));
				}
				else if (reader.IsStartElement() && reader.LocalName == StringLookup.Get(28325) && reader.NamespaceURI == Constants.NamespaceUri)
				{
					string value = reader.ReadString();

					if (value != null && value.Length > 0)
					{
						// Parsed by ExchangeEnumStrings rather than EnumUtil or EnumStrings; each
						// enum here has its own parser class.
						iconIndex = ExchangeEnumStrings.ParseIconIndex(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == Constants.NamespaceUri)
				{
					// The whole ExtendedProperty element is parsed first; only afterwards is its
					// PropertyPath classified to decide whether a typed field is also filled.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

					// A path that is neither a PropertyTag nor a PropertyId fills no typed field,
					// but the property is still appended to extendedProperties below.
					if (extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag propertyTag = (PropertyTag)extendedProperty.PropertyPath;

						// Both the tag number and the property type must match. The same tag with
						// a different type falls through every test and ends up only in the list.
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
							// Order in the stream matters here. If a Body element with HTML type
							// was read earlier, its text is reused and the property value is
							// ignored; if Body arrives later or is not HTML, the property value is
							// decoded instead.
							if (body != null && body.Type == BodyType.HTML)
							{
								bodyHtmlText = body.Text;
							}
							else
							{
								// The property value is base64 text, decoded and read as UTF-8. A
								// null or empty value leaves bodyHtmlText unchanged. Text that is not
								// valid base64 makes Convert.FromBase64String throw
								// FormatException, and that exception ends the whole load.
								string base64Encoded = extendedProperty.Value;

								if (base64Encoded != null && base64Encoded.Length > 0)
								{
									byte[] data = Convert.FromBase64String(base64Encoded);
									bodyHtmlText = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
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
							string action = extendedProperty.Value;

							if (action != null && action.Length > 0)
							{
								// As with the other enum fields, empty text leaves
								// lastVerbExecuted at its earlier value instead of calling the
								// parser.
								lastVerbExecuted = EnumUtil.ParseLastVerbExecuted(action);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_MESSAGE_FLAGS.Tag && propertyTag.Type == MapiPropertyTag.PR_MESSAGE_FLAGS.Type)
						{
							string action = extendedProperty.Value;

							if (action != null && action.Length > 0)
							{
								// uint.Parse rejects a minus sign and values above
								// UInt32.MaxValue, throwing and ending the load. For example, the
								// text 9 becomes 9u and is handed to
								// Enumeration.ParseMessageFlags.
								uint flags = uint.Parse(action);
								messageFlags = Enumeration.ParseMessageFlags(flags);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_IN_REPLY_TO_ID.Tag && propertyTag.Type == MapiPropertyTag.PR_IN_REPLY_TO_ID.Type)
						{
							inReplyToId = extendedProperty.Value;
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_STATUS.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_STATUS.Type)
						{
							string action = extendedProperty.Value;

							if (action != null && action.Length > 0)
							{
								flagStatus = EnumUtil.ParseFlagStatus(action);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_ICON.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_ICON.Type)
						{
							string action = extendedProperty.Value;

							if (action != null && action.Length > 0)
							{
								flagIcon = EnumUtil.ParseFlagIcon(action);
							}
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_FLAG_COMPLETE.Tag && propertyTag.Type == MapiPropertyTag.PR_FLAG_COMPLETE.Type)
						{
							string value = extendedProperty.Value;
							// Completion and deferred times go straight to Util.ParseDateTime with
							// no empty check, like the date elements above.
							flagCompleteTime = Util.ParseDateTime(value);
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_DELIVERY_TIME.Type)
						{
							string value = extendedProperty.Value;
							deferredDeliveryTime = Util.ParseDateTime(value);
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Tag && propertyTag.Type == MapiPropertyTag.PR_DEFERRED_SEND_TIME.Type)
						{
							string value = extendedProperty.Value;
							deferredSendTime = Util.ParseDateTime(value);
						}
						else if (propertyTag.Tag == MapiPropertyTag.PR_PRIORITY.Tag && propertyTag.Type == MapiPropertyTag.PR_PRIORITY.Type)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// Priority comes only from this tagged property; there is no
								// ordinary element for it in the chain.
								priority = EnumUtil.ParsePriority(extendedProperty.Value);
							}
						}
					}
					else if (extendedProperty.PropertyPath is PropertyId)
					{
						// Named properties match on three things together: numeric id, property
						// set and MAPI type. For example, id 34054 in the Common set with Boolean
						// type is parsed into isPrivate; the same id with another type or set is
						// only kept in the list.
						PropertyId propertyId = (PropertyId)extendedProperty.PropertyPath;

						if (propertyId.Id == 34054 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								isPrivate = bool.Parse(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 33285 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.Integer)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								busyStatus = EnumUtil.ParseBusyStatus(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 33304 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.Integer)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								responseStatus = EnumUtil.ParseResponseStatus(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 33303 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.Integer)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								meetingStatus = EnumUtil.ParseMeetingStatus(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 34070 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.SystemTime)
						{
							// Common start and end times use SystemTime-typed named properties and
							// skip the empty check, as the ordinary date elements do.
							commonStartTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (propertyId.Id == 34071 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.SystemTime)
						{
							commonEndTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (propertyId.Id == 34076 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								reminderOverrideDefault = bool.Parse(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 34078 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								reminderPlaySound = bool.Parse(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 34079 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.String)
						{
							reminderSoundFile = extendedProperty.Value;
						}
						else if (propertyId.Id == 33300 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.Integer)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// This is the only place label leaves its -1 default; the text
								// must be an Int32 or the load fails.
								label = int.Parse(extendedProperty.Value);
							}
						}
						else if (propertyId.Id == 33330 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.String)
						{
							// Recurrence pattern, start and end come only from named properties
							// and are not tied to the Recurrence object read from the Recurrence
							// element.
							recurrencePattern = extendedProperty.Value;
						}
						else if (propertyId.Id == 33333 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.SystemTime)
						{
							recurrenceStart = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (propertyId.Id == 33334 && propertyId.Set == StandardPropertySet.Appointment && propertyId.Type == MapiPropertyType.SystemTime)
						{
							recurrenceEnd = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (propertyId.Id == 34096 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.String)
						{
							flagRequest = extendedProperty.Value;
						}
						else if (propertyId.Id == 34068 && propertyId.Set == StandardPropertySet.Common && propertyId.Type == MapiPropertyType.Boolean)
						{
							if (extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								smartNoAttach = bool.Parse(extendedProperty.Value);
							}
						}
					}

					// Every ExtendedProperty element is appended, recognized or not, so a mapped
					// value is available both in its typed field and in the raw list.
					extendedProperties.Add(extendedProperty);
				}

				// The end test runs after every pass, including passes where a branch just
				// consumed a child. For an empty MeetingRequest element the first pass already
				// breaks. After a child branch the reader sits on that child's end tag, whose name
				// differs, so the loop goes on to Read.
				if (reader.LocalName == "MeetingRequest" && reader.NamespaceURI == Constants.NamespaceUri && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Read advances exactly one node; the next pass's IsStartElement then skips any
				// whitespace before the name tests.
				reader.Read();
			}
		}

		/// <summary>
		/// Represents meeting request type.
		/// </summary>
		public MeetingRequestType Type
		{
			get
			{
				// Returns the parsed value, or the enum's zero value when the element was absent
				// or empty.
				return type;
			}
		}
	

		/// <summary>
		/// Represents intended free busy status.
		/// </summary>
		public LegacyFreeBusy IntendedFreeBusyStatus
		{
			get
			{
				return intendedFreeBusyStatus;
			}
		}

		/// <summary>
		/// Represents change highlights between this and another version of the same meeting request message.
		/// </summary>
		public ChangeHighlights ChangeHighlights
		{
			get
			{
				// Null when no change-highlights element was present in the response.
				return changeHighlights;
			}
		}

		/// <summary>
		/// Represents time of the next reminder.
		/// </summary>
		public DateTime ReminderNextTime
		{
			get
			{
				// DateTime.MinValue when the element was absent; there is no separate flag that
				// tells whether it was sent.
				return reminderNextTime;
			}
		}

		/// <summary>
		/// Represents wall clock time of the meeting start time.
		/// </summary>
		public DateTime StartWallClock
		{
			get
			{
				return startWallClock;
			}
		}

		/// <summary>
		/// Represents wall clock time of the meting end time.
		/// </summary>
		public DateTime EndWallClock
		{
			get
			{
				return endWallClock;
			}
		}

		/// <summary>
		/// Represents start time of the meting request.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				// DateTime.MinValue when the element is missing; no fallback to startWallClock or
				// commonStartTime is applied.
				return startTime;
			}
		}

		/// <summary>
		/// Represents end time of the meting request.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
		}

		/// <summary>
		/// Represents original start time of the meeting request instance.
		/// </summary>
		public DateTime OriginalStartTime
		{
			get
			{
				return originalStartTime;
			}
		}
	
		/// <summary>
		/// Represents whether or not meeting request instance is an all-day meeting event.
		/// </summary>
		public bool IsAllDayEvent
		{
			get
			{
				return isAllDayEvent;
			}
		}

		/// <summary>
		/// Represents a busy status value.
		/// </summary>
		public LegacyFreeBusy LegacyFreeBusyStatus
		{
			get
			{
				// None when the element was missing or empty, because of the field initializer.
				return legacyFreeBusyStatus;
			}
		}
	
		/// <summary>
		/// Represents the location of the appointment.
		/// </summary>
		public string Location
		{
			get
			{
				return location;
			}
		}

		/// <summary>
		/// Represents human readable time of the meeting request.
		/// </summary>
		public string When
		{
			get
			{
				return when;
			}
		}

		/// <summary>
		/// Represents whether or not the appointment has attendees.
		/// </summary>
		public bool IsMeeting
		{
			get
			{
				return isMeeting;
			}
		}

		/// <summary>
		/// Represents whether or not the occurrence has been cancelled.
		/// </summary>
		public bool IsCancelled
		{
			get
			{
				return isCancelled;
			}
		}

		/// <summary>
		/// Represents whether or not the appointment is recurring.
		/// </summary>
		public bool IsRecurring
		{
			get
			{
				return isRecurring;
			}
		}

		/// <summary>
		/// Represents true if a meeting request was sent to the organizer of the meeting request, otherwise false.
		/// </summary>
		public bool MeetingRequestWasSent
		{
			get
			{
				return meetingRequestWasSent;
			}
		}
	
		/// <summary>
		/// Represents instance type. 
		/// </summary>
		public InstanceType InstanceType
		{
			get
			{
				// None unless a non-empty CalendarItemType element was parsed by
				// EnumUtil.ParseInstanceType.
				return instanceType;
			}
		}

		/// <summary>
		/// Represents reponse type.
		/// </summary>
		public ResponseType MyResponse
		{
			get
			{
				return myResponse;
			}
		}
	
		/// <summary>
		/// Represents meeting organizer mailbox.
		/// </summary>
		public Mailbox Organizer
		{
			get
			{
				// Null when the response carried no Organizer element.
				return organizer;
			}
		}

		/// <summary>
		/// Represents required attendees.
		/// </summary>
		public System.Collections.Generic.IList<Attendee> RequiredAttendees
		{
			get
			{
				// Returns the live list, not a copy, so an Add or Remove by a caller changes what
				// every later reader of this property sees.
				return requiredAttendees;
			}
		}

		/// <summary>
		/// Represents optional attendees.
		/// </summary>
		public System.Collections.Generic.IList<Attendee> OptionalAttendees
		{
			get
			{
				return optionalAttendees;
			}
		}

		/// <summary>
		/// Represents resources.
		/// </summary>
		public System.Collections.Generic.IList<Attendee> Resources
		{
			get
			{
				return resources;
			}
		}

		/// <summary>
		/// Represents conflicting meeting count.
		/// </summary>
		public int ConflictingMeetingCount
		{
			get
			{
				// The server-reported count, which need not equal ConflictingMeetings.Count.
				return conflictingMeetingCount;
			}
		}

		/// <summary>
		/// Represents adjacent meeting count.
		/// </summary>
		public int AdjacentMeetingCount
		{
			get
			{
				return adjacentMeetingCount;
			}
		}

		/// <summary>
		/// Represents conflicting meetings.
		/// </summary>
		public System.Collections.Generic.IList<Item> ConflictingMeetings
		{
			get
			{
				// Entries are Appointment objects typed as Item; the list is live and never null,
				// though it is empty when the container is absent.
				return conflictingMeetings;
			}
		}

		/// <summary>
		/// Represents adjacent meetings.
		/// </summary>
		public System.Collections.Generic.IList<Item> AdjacentMeetings
		{
			get
			{
				return adjacentMeetings;
			}
		}
	
		/// <summary>
		/// Represents duration of the calendar item.
		/// </summary>
		public string Duration
		{
			get
			{
				// Raw text as sent, or null when the element is absent.
				return duration;
			}
		}

		/// <summary>
		/// Represents time zone.
		/// </summary>
		public string TimeZone
		{
			get
			{
				// The plain string from the TimeZone element; compare MeetingTimeZone,
				// StartTimeZone and EndTimeZone, which are parsed objects from other elements.
				return timeZone;
			}
		}
	
		/// <summary>
		/// Represents the last time an attendee responded.
		/// </summary>
		public DateTime ReplyTime
		{
			get
			{
				return replyTime;
			}
		}

		/// <summary>
		/// Represents counter willing us to keep track of the number of times an organizer has updated the appointment.
		/// </summary>
		public int SequenceNumber
		{
			get
			{
				return sequenceNumber;
			}
		}

		/// <summary>
		/// Represents state.
		/// </summary>
		public int State
		{
			get
			{
				// Raw integer from AppointmentState, 0 when absent.
				return state;
			}
		}

		/// <summary>
		/// Represents recurrence information.
		/// </summary>
		public Recurrence Recurrence
		{
			get
			{
				// Null when no Recurrence element was read, for example in a request for a single
				// meeting.
				return recurrence;
			}
		}

		/// <summary>
		/// Represents the first occurrence of a recurring calendar item.
		/// </summary>
		public Occurrence FirstOccurrence
		{
			get
			{
				return firstOccurrence;
			}
		}

		/// <summary>
		/// Represents the last occurrence of a recurring calendar item.
		/// </summary>
		public Occurrence LastOccurrence
		{
			get
			{
				return lastOccurrence;
			}
		}

		/// <summary>
		/// Represents modified occurrences.
		/// </summary>
		public System.Collections.Generic.IList<Occurrence> ModifiedOccurrences
		{
			get
			{
				return modifiedOccurrences;
			}
		}

		/// <summary>
		/// Represents deleted occurrences.
		/// </summary>
		public System.Collections.Generic.IList<DeletedOccurrence> DeletedOccurrences
		{
			get
			{
				return deletedOccurrences;
			}
		}

		/// <summary>
		/// Represents the meeting time zone.
		/// </summary>
		public TimeZone MeetingTimeZone
		{
			get
			{
				// Null unless a MeetingTimeZone element was present.
				return meetingTimeZone;
			}
		}

		/// <summary>
		/// Represents the start time zone.
		/// </summary>
		public TimeZoneDefinition StartTimeZone
		{
			get
			{
				return startTimeZone;
			}
		}

		/// <summary>
		/// Represents the end time zone.
		/// </summary>
		public TimeZoneDefinition EndTimeZone
		{
			get
			{
				return endTimeZone;
			}
		}

		/// <summary>
		/// Represents the conference type.
		/// </summary>
		public int ConferenceType
		{
			get
			{
				// Raw integer, 0 when the element is absent.
				return conferenceType;
			}
		}

		/// <summary>
		/// Represents whether or not the item allows for a new time proposal.
		/// </summary>
		public bool AllowNewTimeProposal
		{
			get
			{
				return allowNewTimeProposal;
			}
		}
	
		/// <summary>
		/// Represents whether or not the item is an online meeting.
		/// </summary>
		public bool IsOnlineMeeting
		{
			get
			{
				return isOnlineMeeting;
			}
		}
	
		/// <summary>
		/// Represents the website for the online meeting Web site for this appointment. 
		/// </summary>
		public string MeetingWorkspaceUrl
		{
			get
			{
				return meetingWorkspaceUrl;
			}
		}

		/// <summary>
		/// Represents the Web address of the Microsoft NetShow player.
		/// </summary>
		public string NetShowUrl
		{
			get
			{
				return netShowUrl;
			}
		}

		/// <summary>
		/// Represents enhanced location.
		/// </summary>
		public EnhancedLocation EnhancedLocation
		{
			get
			{
				return enhancedLocation;
			}
		}

		/// <summary>
		/// Represents the URL to join an online meeting.
		/// </summary>
		public string JoinOnlineMeetingUrl
		{
			get
			{
				return joinOnlineMeetingUrl;
			}
		}

		/// <summary>
		/// Represents information about URLs to be used with an online meeting.
		/// </summary>
		public OnlineMeetingSettings OnlineMeetingSettings
		{
			get
			{
				return onlineMeetingSettings;
			}
		}

		/// <summary>
		/// Represents the type of free/busy time.
		/// </summary>
		public BusyStatus BusyStatus
		{
			get
			{
				// Filled only from the Appointment-set named property 33285; None otherwise.
				return busyStatus;
			}
		}

		/// <summary>
		/// Represents meeting status.
		/// </summary>
		public MeetingStatus MeetingStatus
		{
			get
			{
				// Filled only from the Appointment-set named property 33303; None otherwise.
				return meetingStatus;
			}
		}

		/// <summary>
		/// Represent calendar item response status.
		/// </summary>
		public ResponseStatus ResponseStatus
		{
			get
			{
				// Filled only from the Appointment-set named property 33304. The field has no
				// initializer, so it holds the enum's zero value when that property is missing.
				return responseStatus;
			}
		}

		/// <summary>
		/// Represents whether or not the meeting request is marked private.
		/// </summary>
		public bool IsPrivate
		{
			get
			{
				// False both when the named property says false and when it was never sent.
				return isPrivate;
			}
		}

		/// <summary>
		/// Represents the common start date and time for the interval.
		/// </summary>
		public DateTime CommonStartTime
		{
			get
			{
				// DateTime.MinValue unless the Common-set named property 34070 was present.
				return commonStartTime;
			}
		}

		/// <summary>
		/// Represents the common end date and time for the interval.
		/// </summary>
		public DateTime CommonEndTime
		{
			get
			{
				return commonEndTime;
			}
		}

		/// <summary>
		/// Represents whether or not you can override the automatic calculation of when the reminder time will be calculated for this exception.
		/// </summary>
		public bool ReminderOverrideDefault
		{
			get
			{
				return reminderOverrideDefault;
			}
		}

		/// <summary>
		/// Represents whether or not a reminder sound is played when a user is reminded about an event.
		/// </summary>
		public bool ReminderPlaySound
		{
			get
			{
				return reminderPlaySound;
			}
		}

		/// <summary>
		/// Represents the file name of a sound file to be played if a user is reminded with sound.
		/// </summary>
		public string ReminderSoundFile
		{
			get
			{
				return reminderSoundFile;
			}
		}

		/// <summary>
		/// Represents the label with which the appointment or meeting is marked.
		/// </summary>
		public int Label
		{
			get
			{
				// -1 means no matching named property was read.
				return label;
			}
		}

		/// <summary>
		/// Represents the recurrence pattern in canonical form ,defined as a string formatted within the Common Property Set.
		/// </summary>
		public string RecurrencePattern
		{
			get
			{
				// Null unless the Appointment-set named property 33330 was present.
				return recurrencePattern;
			}
		}

		/// <summary>
		/// Represents the date starting the recurrence.
		/// </summary>
		public DateTime RecurrenceStart
		{
			get
			{
				return recurrenceStart;
			}
		}

		/// <summary>
		/// Represents the date that the recurrence ends.
		/// </summary>
		public DateTime RecurrenceEnd
		{
			get
			{
				return recurrenceEnd;
			}
		}

		/// <summary>
		/// Represents the priority.
		/// </summary>
		public Priority Priority
		{
			get
			{
				// None unless a non-empty priority tagged property was read;
				// EnumUtil.ParsePriority converts its text.
				return priority;
			}
		}
	}
}
