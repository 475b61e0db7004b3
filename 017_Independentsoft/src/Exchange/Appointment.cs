/*
 * Maps an Exchange calendar item between objects and XML in the Exchange types namespace, in both
 * directions. The internal reader constructor hands an XmlTextReader to Parse. Parse walks the
 * CalendarItem element node by node, fills the inherited Item fields and the calendar fields
 * declared here, turns selected MAPI extended properties into typed fields, and stops at the
 * matching CalendarItem end. ToXml goes the other way and builds a t:CalendarItem string from the
 * fields that are set. It treats DateTime.MinValue, None, null and -1 as "not set" markers, so
 * unset values are left out. Public properties expose the fields, and those without setters get
 * values only from Parse.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Appointment : Item
	{
		/// <summary>
		/// These six internal fields are filled only by Parse. Of them, ToXml writes back only
		/// expiryDate, and only when it is later than DateTime.MinValue.
		/// </summary>
		internal string predictedInferenceClassification;
		/// <summary>
		/// Stays null when the InferenceClassification element is missing or has no text, because
		/// Parse assigns it only for non-empty text.
		/// </summary>
		internal string inferenceClassification;
		/// <summary>
		/// Always written as UTC with a trailing Z, whether or not a meeting time zone is set,
		/// unlike Start and End.
		/// </summary>
		internal System.DateTime expiryDate;
		internal bool mentionedMe;
		internal bool isClutter;
		internal System.DateTime dateTimeSent;

		/// <summary>
		/// Written by ToXml as UTC only when later than DateTime.MinValue, so the default value
		/// sends nothing.
		/// </summary>
		private DateTime reminderNextTime;
		/// <summary>
		/// The start and end wall-clock values have no setters, so they hold data only when the
		/// object came from Parse.
		/// </summary>
		private DateTime startWallClock;
		private DateTime endWallClock;
		/// <summary>
		/// Escaped with Util.EscapeXml when written, and omitted while null.
		/// </summary>
		private string uid;
		private DateTime recurrenceId;
		private DateTime dateTimeStamp;
		/// <summary>
		/// DateTime.MinValue marks "no start". ToXml emits Start only for a later value, and that
		/// value's form depends on whether meetingTimeZone is set.
		/// </summary>
		private DateTime startTime = DateTime.MinValue;
		/// <summary>
		/// Same "not set" rule as startTime, applied to the End element.
		/// </summary>
		private DateTime endTime = DateTime.MinValue;
		/// <summary>
		/// Filled only from the OriginalStart element; ToXml never writes it.
		/// </summary>
		private DateTime originalStartTime;
		private bool isAllDayEvent;
		/// <summary>
		/// None means "leave out". Parse replaces it only when the LegacyFreeBusyStatus element has
		/// text.
		/// </summary>
		private LegacyFreeBusy legacyFreeBusyStatus = LegacyFreeBusy.None;
		private string location;
		private string when;
		private bool isMeeting;
		private bool isCancelled;
		private bool isRecurring;
		private bool meetingRequestWasSent;
		private bool isResponseRequested;
		/// <summary>
		/// Stays None until Parse reads an InstanceType element with text; it has no setter and is
		/// not written.
		/// </summary>
		private InstanceType instanceType = Exchange.InstanceType.None;
		/// <summary>
		/// Holds None unless Parse reads a non-empty MyResponseType element.
		/// </summary>
		private ResponseType myResponse = ResponseType.None;
		private Mailbox organizer;
		/// <summary>
		/// The three attendee lists start empty rather than null, so callers can add to them
		/// directly. ToXml writes each wrapper element only when its list has at least one entry.
		/// </summary>
		private IList<Attendee> requiredAttendees = new List<Attendee>();
		private IList<Attendee> optionalAttendees = new List<Attendee>();
		private IList<Attendee> resources = new List<Attendee>();
		/// <summary>
		/// The two counts come from their own elements and are not derived from the conflicting or
		/// adjacent lists, so the counts and the list lengths can differ.
		/// </summary>
		private int conflictingMeetingCount;
		private int adjacentMeetingCount;
		/// <summary>
		/// Typed as Item lists, but Parse fills them with Appointment objects built from nested
		/// CalendarItem elements.
		/// </summary>
		private IList<Item> conflictingMeetings = new List<Item>();
		private IList<Item> adjacentMeetings = new List<Item>();
		/// <summary>
		/// Kept as the raw element text with no conversion to TimeSpan; both this and timeZone are
		/// read-only and never written.
		/// </summary>
		private string duration;
		private string timeZone;
		private DateTime replyTime;
		private int sequenceNumber;
		/// <summary>
		/// The raw integer from AppointmentState, stored as parsed with no enum mapping.
		/// </summary>
		private int state;
		private Recurrence recurrence;
		private Occurrence firstOccurrence;
		private Occurrence lastOccurrence;
		private IList<Occurrence> modifiedOccurrences = new List<Occurrence>();
		private IList<DeletedOccurrence> deletedOccurrences = new List<DeletedOccurrence>();
		/// <summary>
		/// When non-null, ToXml writes Start, End and DateTimeCreated as wall-clock times without a
		/// Z. When null, it converts them to UTC with a Z.
		/// </summary>
		private TimeZone meetingTimeZone;
		private TimeZoneDefinition startTimeZone;
		private TimeZoneDefinition endTimeZone;
		/// <summary>
		/// Zero, the default, means "not set"; ToXml writes ConferenceType only for values greater
		/// than zero.
		/// </summary>
		private int conferenceType;
		private bool allowNewTimeProposal;
		private bool isOnlineMeeting;
		private string meetingWorkspaceUrl;
		private string netShowUrl;
		/// <summary>
		/// Filled by Parse and the setter; ToXml doesn't emit an EnhancedLocation element.
		/// </summary>
		private EnhancedLocation enhancedLocation;
		private string joinOnlineMeetingUrl;
		private OnlineMeetingSettings onlineMeetingSettings;
		/// <summary>
		/// busyStatus and meetingStatus are sent as extended properties, and only when they differ
		/// from None.
		/// </summary>
		private BusyStatus busyStatus = BusyStatus.None;
		private MeetingStatus meetingStatus = MeetingStatus.None;
		/// <summary>
		/// Has no initializer. ToXml writes it only when it differs from ResponseStatus.None.
		/// </summary>
		private ResponseStatus responseStatus;
		private bool isPrivate;
		/// <summary>
		/// The common start and end times travel as extended properties. DateTime.MinValue means
		/// "not set", so the default is never sent.
		/// </summary>
		private DateTime commonStartTime;
		private DateTime commonEndTime;
		private bool reminderOverrideDefault;
		private bool reminderPlaySound;
		private string reminderSoundFile;
		/// <summary>
		/// -1 marks "no label". Parse overwrites it from the matching extended property, and ToXml
		/// writes it only when it is 0 or greater.
		/// </summary>
		private int label = -1;
		/// <summary>
		/// The recurrence pattern, start and end are separate from the Recurrence object. They are
		/// written as extended properties only when non-null or later than DateTime.MinValue.
		/// </summary>
		private string recurrencePattern;
		private DateTime recurrenceStart;
		private DateTime recurrenceEnd;
		/// <summary>
		/// Filled by Parse from the PR_PRIORITY tag property, or by the setter. ToXml does not emit
		/// it.
		/// </summary>
		private Priority priority = Exchange.Priority.None;

		/// <summary>
		/// Every field keeps its initializer. ToXml then writes only elements whose markers say
		/// "set", plus ReminderIsSet and IsResponseRequested, which are always written.
		/// </summary>
		public Appointment()
		{

		}

		/// <summary>
		/// Stores the subject in the inherited field. ToString also returns it.
		/// </summary>
		public Appointment(string subject)
		{
			this.subject = subject;
		}

		/// <summary>
		/// The MIME content is written as the first child inside t:CalendarItem by ToXml.
		/// </summary>
		public Appointment(MimeContent mimeContent)
		{
			this.mimeContent = mimeContent;
		}

		/// <summary>
		/// Expects the reader on a CalendarItem element. Parse returns with the reader on that
		/// element's end node, or on the element itself when it is empty. The ConflictingMeetings
		/// and AdjacentMeetings loops below depend on that position.
		/// </summary>
		internal Appointment(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Loops one node at a time. Each step checks the current node against the known element
		/// names, where every branch also requires the types namespace. It then tests for the
		/// CalendarItem end, and otherwise calls Read once. Unknown elements and their children
		/// match no branch, so they are skipped node by node. A later duplicate element overwrites
		/// scalar fields but appends to list fields.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				// Sub-objects such as ItemId receive the reader itself and read their own element.
				// Parsing then continues from wherever they leave the reader.
				if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					itemId = new ItemId(reader, "ItemId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ParentFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					parentId = new FolderId(reader, "ParentFolderId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClass" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					itemClass = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Subject" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					subject = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "MimeContent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					mimeContent = new MimeContent(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// An empty element yields an empty string, and the length guard then leaves
					// sensitivity at its current value instead of handing empty text to the
					// parser. The same guard is repeated for most enum, int and bool elements
					// below.
					string sensitivityString = reader.ReadString();
					if (sensitivityString != null && sensitivityString.Length > 0)
					{
						sensitivity = EnumConverter.ParseSensitivity(sensitivityString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Body" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					body = new Body(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Reads child nodes until the Attachments end node. FileAttachment and
					// ItemAttachment children are appended in document order, and any other child
					// is passed over.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "FileAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							FileAttachmentInfo info = new FileAttachmentInfo(reader);
							attachments.Add(info);
						}
						else if (reader.IsStartElement() && reader.LocalName == "ItemAttachment" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemAttachmentInfo info = new ItemAttachmentInfo(reader);
							attachments.Add(info);
						}
						
						// The IsEmptyElement arm covers a self-closing Attachments element. On the
						// first pass the reader is still on the container, so the loop exits
						// without reading into the next sibling.
						if (reader.LocalName == "Attachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{

					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						// int.Parse throws FormatException for non-numeric text and
						// OverflowException for values outside the Int32 range; only empty text is
						// guarded.
						size = int.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						// Each String child is appended as a category in document order. No
						// duplicate check is made, so repeated names are kept.
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string item = reader.ReadString();
							categories.Add(item);
						}

						if (reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						importance = EnumConverter.ParseImportance(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					dateTimeSent = Util.ParseDateTime(valueString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{

					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case and throws
						// FormatException on any other text, including "1" and "0".
						hasAttachments = bool.Parse(valueString);
					} 
				}
				else if (reader.IsStartElement() && reader.LocalName == "Culture" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					culture = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeCreated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					createdTime = Util.ParseDateTime(valueString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderIsSet" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						reminderIsSet = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderMinutesBeforeStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						reminderMinutesBeforeStart = int.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "EffectiveRights" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					effectiveRights = new EffectiveRights(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					lastModifierName = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					lastModifiedTime = Util.ParseDateTime(valueString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsAssociated" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						isAssociated = bool.Parse(valueString);
					} 
				}
				else if (reader.IsStartElement() && reader.LocalName == "WebClientReadFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					webClientReadFormQueryString =reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "WebClientEditFormQueryString" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					webClientEditFormQueryString =reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					conversationId = new ItemId(reader, "ConversationId");
				}
				else if (reader.IsStartElement() && reader.LocalName == "StoreEntryId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					storeEntryId = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// UniqueBody and TextBody reuse the Body type, and the tag name passed in
					// tells it which element it is reading.
					uniqueBody = new Body(reader, "UniqueBody");
				}
				else if (reader.IsStartElement() && reader.LocalName == "Flag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					flag = new Flag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "InstanceKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					instanceKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RetentionDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					retentionDate = Util.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == "ArchiveTag" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					archiveTag = new RetentionTag(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExpiryDate" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					expiryDate = Util.ParseDateTime(valueString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "InferenceClassification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						inferenceClassification = valueString;
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "PredictedInferenceClassification" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						predictedInferenceClassification = valueString;
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsClutter" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						isClutter = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MentionedMe" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						mentionedMe = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "TextBody" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					textBody = new Body(reader, "TextBody");
				}
				else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						iconIndex = ExchangeEnumStrings.ParseIconIndex(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "EntityExtractionResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					entityExtractionResult = new EntityExtractionResult(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ExtendedProperty" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Each ExtendedProperty is read first and then inspected by path kind. A
					// PropertyTag path is matched against known MAPI tags, and a PropertyId path
					// is matched against named properties.
					ExtendedProperty extendedProperty = new ExtendedProperty(reader);

					if (extendedProperty.PropertyPath is PropertyTag)
					{
						PropertyTag tag = (PropertyTag)extendedProperty.PropertyPath;

						// A tag counts only when both its tag number and its MAPI type equal the
						// reference tag. The same tag number with another type is not mapped to a
						// field.
						if(tag.Tag == MapiPropertyTag.PR_DISPLAY_NAME.Tag && tag.Type == MapiPropertyTag.PR_DISPLAY_NAME.Type)
						{
							displayName = extendedProperty.Value;
						}else if(tag.Tag == MapiPropertyTag.PR_ENTRYID.Tag && tag.Type == MapiPropertyTag.PR_ENTRYID.Type)
						{
							entryId = extendedProperty.Value;
						}else if(tag.Tag == MapiPropertyTag.PR_SEARCH_KEY.Tag && tag.Type == MapiPropertyTag.PR_SEARCH_KEY.Type)
						{
							searchKey = extendedProperty.Value;
						}else if(tag.Tag == MapiPropertyTag.PR_HTML.Tag && tag.Type == MapiPropertyTag.PR_HTML.Type)
						{
							// Depends on document order. If a Body element with a non-Text type
							// was parsed before this property, its text is used as the HTML body.
							// Otherwise the property value is decoded from base64 as UTF-8.
							if(this.body!=null && this.body.Type != BodyType.Text)
							{
								bodyHtmlText = this.body.Text;
							}else
							{
								string encodedString = extendedProperty.Value;
								if(encodedString!=null && encodedString.Length > 0)
								{
									// Convert.FromBase64String throws FormatException when the
									// value is not valid base64.
									byte[] decoded = Convert.FromBase64String(encodedString);
									bodyHtmlText = Encoding.UTF8.GetString(decoded, 0, decoded.Length);
								}
							}
						}
						else if(tag.Tag == MapiPropertyTag.PR_BODY.Tag && tag.Type == MapiPropertyTag.PR_BODY.Type)
						{
							bodyPlainText = extendedProperty.Value;
						}
						else if(tag.Tag == MapiPropertyTag.PR_COMMENT.Tag && tag.Type == MapiPropertyTag.PR_COMMENT.Type)
						{
							comment = extendedProperty.Value;
						}else if(tag.Tag == MapiPropertyTag.PR_PRIORITY.Tag && tag.Type == MapiPropertyTag.PR_PRIORITY.Type)
						{
							if(extendedProperty.Value!=null && extendedProperty.Value.Length > 0)
							{
								priority = EnumUtil.ParsePriority(extendedProperty.Value);
							}
						}else if(tag.Tag == MapiPropertyTag.PR_RTF_COMPRESSED.Tag && tag.Type == MapiPropertyTag.PR_RTF_COMPRESSED.Type)
						{
							string encodedString = extendedProperty.Value;
							if(encodedString!=null && encodedString.Length > 0)
							{
								// Kept as raw bytes. ToXml encodes them to base64 again when the
								// array is non-empty.
								rtfCompressed = Convert.FromBase64String(encodedString);
							}
						}	
					}else if (extendedProperty.PropertyPath is PropertyId)
					{
						PropertyId id = (PropertyId)extendedProperty.PropertyPath;
						
						// Each named property is chosen by its id, property set and MAPI type
						// together. A property that matches on id alone is not mapped and is only
						// kept in the list below.
						if (id.Id == 0x8506 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// bool.Parse is used here too, so the value must be "true" or
								// "false" in any letter case.
								isPrivate = bool.Parse(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x8205 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.Integer)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								busyStatus = EnumUtil.ParseBusyStatus(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x8218 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.Integer)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								responseStatus = EnumUtil.ParseResponseStatus(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x8217 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.Integer)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								meetingStatus = EnumUtil.ParseMeetingStatus(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x8516 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
						{
							// Unlike most fields here, this assignment has no emptiness guard; the
							// value goes straight to Util.ParseDateTime.
							commonStartTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (id.Id == 0x8517 && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.SystemTime)
						{
							commonEndTime = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (id.Id == 0x851C && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								reminderOverrideDefault = bool.Parse(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x851E && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.Boolean)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								reminderPlaySound = bool.Parse(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x851F && id.Set == StandardPropertySet.Common && id.Type == MapiPropertyType.String)
						{
							reminderSoundFile = extendedProperty.Value;
						}
						else if (id.Id == 0x8214 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.Integer)
						{
							if(extendedProperty.Value != null && extendedProperty.Value.Length > 0)
							{
								// A parsed value replaces the -1 "no label" marker. From then on
								// ToXml writes it back whenever it is 0 or greater.
								label = int.Parse(extendedProperty.Value);
							}
						}
						else if (id.Id == 0x8232 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.String)
						{
							recurrencePattern = extendedProperty.Value;
						}
						else if (id.Id == 0x8235 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.SystemTime)
						{
							recurrenceStart = Util.ParseDateTime(extendedProperty.Value);
						}
						else if (id.Id == 0x8236 && id.Set == StandardPropertySet.Appointment && id.Type == MapiPropertyType.SystemTime)
						{
							recurrenceEnd = Util.ParseDateTime(extendedProperty.Value);
						}
					}

					// Every extended property is kept in the list, including those just copied
					// into typed fields. ToXml writes this list again after the field-based
					// properties.
					extendedProperties.Add(extendedProperty);
				}
				else if (reader.IsStartElement() && reader.LocalName == "ReminderNextTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string reminderNextTimeString = reader.ReadString();
					reminderNextTime = Util.ParseDateTime(reminderNextTimeString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "StartWallClock" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string startWallClockString = reader.ReadString();
					startWallClock = Util.ParseDateTime(startWallClockString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndWallClock" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string endWallClockString = reader.ReadString();
					endWallClock = Util.ParseDateTime(endWallClockString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "UID" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					uid = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "RecurrenceId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string recurrenceIdString = reader.ReadString();
					recurrenceId = Util.ParseDateTime(recurrenceIdString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTimeStamp" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string dateTimeStampString = reader.ReadString();
					dateTimeStamp = Util.ParseDateTime(dateTimeStampString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Start" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Replaces the DateTime.MinValue default. From then on ToXml writes Start
					// back, since it only needs a value later than DateTime.MinValue.
					string startString = reader.ReadString();
					startTime = Util.ParseDateTime(startString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "End" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string endString = reader.ReadString();
					endTime = Util.ParseDateTime(endString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "OriginalStart" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string originalStartString = reader.ReadString();
					originalStartTime = Util.ParseDateTime(originalStartString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsAllDayEvent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string isAllDayString = reader.ReadString();
					if (isAllDayString != null && isAllDayString.Length > 0)
					{
						// Only non-empty text reaches bool.Parse; an empty IsAllDayEvent element
						// leaves the flag false.
						isAllDayEvent = bool.Parse(isAllDayString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LegacyFreeBusyStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string legacyFreeBusyString = reader.ReadString();
					if (legacyFreeBusyString != null && legacyFreeBusyString.Length > 0)
					{
						legacyFreeBusyStatus = EnumUtil.ParseLegacyFreeBusy(legacyFreeBusyString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Location" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					location = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "When" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					when = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsMeeting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string isMeetingString = reader.ReadString();
					if (isMeetingString != null && isMeetingString.Length > 0)
					{
						isMeeting = bool.Parse(isMeetingString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsCancelled" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string isCancelledString = reader.ReadString();
					if (isCancelledString != null && isCancelledString.Length > 0)
					{
						isCancelled = bool.Parse(isCancelledString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsRecurring" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string isRecurringString = reader.ReadString();
					if (isRecurringString != null && isRecurringString.Length > 0)
					{
						isRecurring = bool.Parse(isRecurringString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MeetingRequestWasSent" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string meetingRequestWasSentString = reader.ReadString();
					if (meetingRequestWasSentString != null && meetingRequestWasSentString.Length > 0)
					{
						meetingRequestWasSent = bool.Parse(meetingRequestWasSentString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsResponseRequested" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						isResponseRequested = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InstanceType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						instanceType = EnumUtil.ParseInstanceType(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MyResponseType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string myResponseTypeString = reader.ReadString();
					if (myResponseTypeString != null && myResponseTypeString.Length > 0)
					{
						myResponse = global::EnumStrings.ParseResponseType(myResponseTypeString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Organizer" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The organizer is read into a Mailbox. It has no setter and is not written by
					// ToXml.
					organizer = new Mailbox(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "RequiredAttendees" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same child-walking pattern as Attachments. Each Attendee child becomes an
					// Attendee in document order, and the loop ends on the RequiredAttendees end
					// node or when the container is empty.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Attendee" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Attendee attendee = new Attendee(reader);
							requiredAttendees.Add(attendee);
						}

						if (reader.LocalName == "RequiredAttendees" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "OptionalAttendees" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Mirrors the RequiredAttendees loop but fills optionalAttendees.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Attendee" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Attendee attendee = new Attendee(reader);
							optionalAttendees.Add(attendee);
						}

						if (reader.LocalName == "OptionalAttendees" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Resources" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Resources are read as Attendee objects as well and are stored in their own
					// list.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Attendee" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							Attendee attendee = new Attendee(reader);
							resources.Add(attendee);
						}

						if (reader.LocalName == "Resources" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConflictingMeetings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// The nested Appointment constructor runs Parse on the inner
							// CalendarItem and stops at that item's end node. That end node is
							// never seen by the outer CalendarItem check, which sits outside this
							// inner loop, so it doesn't end the parse of this appointment.
							Appointment meeting = new Appointment(reader);
							conflictingMeetings.Add(meeting);
						}

						if (reader.LocalName == "ConflictingMeetings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AdjacentMeetings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// Same recursion as for conflicting meetings. Each nested CalendarItem
							// becomes its own Appointment.
							Appointment meeting = new Appointment(reader);
							adjacentMeetings.Add(meeting);
						}

						if (reader.LocalName == "AdjacentMeetings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConflictingMeetingCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string conflictingMeetingCountString = reader.ReadString();
					if (conflictingMeetingCountString != null && conflictingMeetingCountString.Length > 0)
					{
						// The count is taken from this element as written; it is not recomputed
						// from conflictingMeetings.
						conflictingMeetingCount = int.Parse(conflictingMeetingCountString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AdjacentMeetingCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string adjaccentMeetingCount = reader.ReadString();
					if (adjaccentMeetingCount != null && adjaccentMeetingCount.Length > 0)
					{
						adjacentMeetingCount = int.Parse(adjaccentMeetingCount);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Duration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Stored as the element's raw text with no conversion or validation.
					duration = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "TimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					timeZone = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentReplyTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string replyTimeString = reader.ReadString();
					replyTime = Util.ParseDateTime(replyTimeString);
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentSequenceNumber" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						sequenceNumber = int.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AppointmentState" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();
					if (valueString != null && valueString.Length > 0)
					{
						// Stored as a plain integer, and parsed with the same int.Parse rules as
						// Size.
						state = int.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Recurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// The Recurrence type reads its own element. The object is also written back
					// by ToXml through its ToString.
					recurrence = new Recurrence(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "FirstOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Occurrence is shared by three element names, so the tag name tells it which
					// end node to stop at.
					firstOccurrence = new Occurrence(reader, "FirstOccurrence");
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					lastOccurrence = new Occurrence(reader, "LastOccurrence");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ModifiedOccurrences" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "Occurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// Modified occurrences are appended in document order. ToXml doesn't
							// write them back.
							Occurrence occurrence = new Occurrence(reader, "Occurrence");
							modifiedOccurrences.Add(occurrence);
						}

						if (reader.LocalName == "ModifiedOccurrences" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DeletedOccurrences" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "DeletedOccurrence" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// Deleted occurrences are collected the same way and are likewise only
							// read.
							DeletedOccurrence occurrence = new DeletedOccurrence(reader);
							deletedOccurrences.Add(occurrence);
						}

						if (reader.LocalName == "DeletedOccurrences" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MeetingTimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Setting meetingTimeZone here also switches how ToXml formats Start, End and
					// DateTimeCreated if this object is later serialized.
					meetingTimeZone = new TimeZone(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "StartTimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// StartTimeZone and EndTimeZone share TimeZoneDefinition, with the element
					// name passed in.
					startTimeZone = new TimeZoneDefinition(reader, "StartTimeZone");
				}
				else if (reader.IsStartElement() && reader.LocalName == "EndTimeZone" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					endTimeZone = new TimeZoneDefinition(reader, "EndTimeZone");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConferenceType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string conferenceTypeString = reader.ReadString();
					if (conferenceTypeString != null && conferenceTypeString.Length > 0)
					{
						// ConferenceType is stored as a plain integer using int.Parse rules. A
						// parsed 0 is indistinguishable from "not set" when writing.
						conferenceType = int.Parse(conferenceTypeString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "AllowNewTimeProposal" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();

					if (valueString != null && valueString.Length > 0)
					{
						allowNewTimeProposal = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IsOnlineMeeting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string valueString = reader.ReadString();

					if (valueString != null && valueString.Length > 0)
					{
						isOnlineMeeting = bool.Parse(valueString);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MeetingWorkspaceUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					meetingWorkspaceUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "NetShowUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					netShowUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "EnhancedLocation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					enhancedLocation = new EnhancedLocation(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == "JoinOnlineMeetingUrl" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					joinOnlineMeetingUrl = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "OnlineMeetingSettings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					onlineMeetingSettings = new OnlineMeetingSettings(reader);
				}

				// Checked after every branch, including branches that leave the reader on an end
				// node. Only a CalendarItem end, or a self-closing CalendarItem, at this level
				// stops the loop.
				if (reader.LocalName == "CalendarItem" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// The single Read per pass moves past whatever node the branch or check left the
				// reader on.
				reader.Read();
			}
		}

		/// <summary>
		/// Builds the element by string concatenation in a fixed order: inherited item fields, then
		/// extended properties, then calendar fields. New elements should go at the matching place
		/// in that sequence. The fragment uses the t: prefix without declaring it, so it must be
		/// embedded in XML that binds t to the types namespace.
		/// </summary>
		internal override string ToXml()
		{
			string xml = "<t:CalendarItem>";

			if (mimeContent != null)
			{
				// MimeContent.ToString produces its complete element, so nothing is wrapped around
				// it here.
				xml += mimeContent.ToString();
			}

			if (itemClass != null)
			{
				// Free-text values go through Util.EscapeXml because they are concatenated into
				// markup, not written through an XmlWriter.
				xml += "<t:ItemClass>" + Util.EscapeXml(itemClass) + "</t:ItemClass>";
			}

			if (subject != null)
			{
				xml += "<t:Subject>" + Util.EscapeXml(subject) + "</t:Subject>";
			}

			// Enum fields set to None are left out. FormatSensitivity turns the enum into the
			// element text.
			if (sensitivity != Exchange.Sensitivity.None)
			{
				xml += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
			}

			if (body != null)
			{
				xml += body.ToString();
			}

			if (categories.Count > 0)
			{
				xml += "<t:Categories>";

				// Null category entries are skipped. A list holding only nulls still produces an
				// empty Categories wrapper.
				for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
					}
				}

				xml += "</t:Categories>";
			}

			if (importance != Exchange.Importance.None)
			{
				xml += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
			}

			// Written only when later than DateTime.MinValue, and formatted by the same time-zone
			// rule as Start and End.
			if (createdTime.CompareTo(DateTime.MinValue) > 0)
			{
				if (meetingTimeZone == null)
				{
					// ToUniversalTime treats Local and Unspecified kinds as local time. For
					// example, 09:30:00 local on a machine at UTC+2 is written as 07:30:00.000Z
					// after the date part.
					xml += "<t:DateTimeCreated>" + createdTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff'Z'", CultureInfo.InvariantCulture) + "</t:DateTimeCreated>";
				}
				else
				{
					// With a meeting time zone set, the value is written as-is, without a Z and
					// without converting its Kind.
					xml += "<t:DateTimeCreated>" + createdTime.ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff", CultureInfo.InvariantCulture) + "</t:DateTimeCreated>";
				}
			}

			// ReminderIsSet is always written, so a new item sends an explicit false when no
			// reminder was requested.
			if (reminderIsSet)
			{
				xml += "<t:ReminderIsSet>true</t:ReminderIsSet>";
			}
			else
			{
				xml += "<t:ReminderIsSet>false</t:ReminderIsSet>";
			}

			// -1 or lower means "leave out". Zero is written, giving a reminder at the start time.
			if (reminderMinutesBeforeStart > -1)
			{
				xml += "<t:ReminderMinutesBeforeStart>" + reminderMinutesBeforeStart + "</t:ReminderMinutesBeforeStart>";
			}

			if (isPrivate)
			{
				// IsPrivate is written only when true, so a false value never appears in this XML.
				ExtendedProperty extendedPropery = new ExtendedProperty(AppointmentPropertyPath.IsPrivate, "True");
				xml += extendedPropery.ToString();
			}

			if (busyStatus != BusyStatus.None)
			{
				// Named properties are sent as ExtendedProperty elements built from
				// AppointmentPropertyPath entries, not as schema elements.
				ExtendedProperty busyStatusProperty = new ExtendedProperty(AppointmentPropertyPath.BusyStatus, EnumConverter.FormatBusyStatus(busyStatus));
				xml += busyStatusProperty.ToString();
			}

			if (meetingStatus != MeetingStatus.None)
			{
				ExtendedProperty meetingStatusProperty = new ExtendedProperty(AppointmentPropertyPath.MeetingStatus, EnumConverter.FormatMeetingStatus(meetingStatus));
				xml += meetingStatusProperty.ToString();
			}

			if (responseStatus != Exchange.ResponseStatus.None)
			{
				ExtendedProperty responseStatusProperty = new ExtendedProperty(AppointmentPropertyPath.ResponseStatus, EnumUtil.ParseResponseStatus(responseStatus));
				xml += responseStatusProperty.ToString();
			}
			
			if (commonStartTime.CompareTo(DateTime.MinValue) > 0)
			{
				// The DateTime is handed to ExtendedProperty unformatted, so its text form is
				// decided there rather than by the meetingTimeZone rule.
				ExtendedProperty commonStartTimeProperty = new ExtendedProperty(AppointmentPropertyPath.CommonStartTime, commonStartTime);
				xml += commonStartTimeProperty.ToString();
			}

			if (commonEndTime.CompareTo(DateTime.MinValue) > 0)
			{
				ExtendedProperty commonEndTimeProperty = new ExtendedProperty(AppointmentPropertyPath.CommonEndTime, commonEndTime);
				xml += commonEndTimeProperty.ToString();
			}

			if (reminderOverrideDefault)
			{
				ExtendedProperty reminderOverrideDefaultProperty = new ExtendedProperty(AppointmentPropertyPath.ReminderOverrideDefault, "True");
				xml += reminderOverrideDefaultProperty.ToString();
			}

			if (reminderPlaySound)
			{
				ExtendedProperty reminderPlaySoundProperty = new ExtendedProperty(AppointmentPropertyPath.ReminderPlaySound, "True");
				xml += reminderPlaySoundProperty.ToString();
			}

			if (reminderSoundFile != null)
			{
				ExtendedProperty reminderSoundFileProperty = new ExtendedProperty(AppointmentPropertyPath.ReminderSoundFile, Util.EscapeXml(reminderSoundFile));
				xml += reminderSoundFileProperty.ToString();
			}
			
			if (label > -1)	
			{
				// The label goes in as an integer, so ExtendedProperty converts it to text.
				ExtendedProperty labelProperty = new ExtendedProperty(AppointmentPropertyPath.Label, label);
				xml += labelProperty.ToString();
			}

			if (recurrencePattern != null)
			{
				ExtendedProperty recurrencePatternProperty = new ExtendedProperty(AppointmentPropertyPath.RecurrencePattern, Util.EscapeXml(recurrencePattern));
				xml += recurrencePatternProperty.ToString();
			}

			if (recurrenceStart.CompareTo(DateTime.MinValue) > 0)
			{
				ExtendedProperty recurrenceStartProperty = new ExtendedProperty(AppointmentPropertyPath.RecurrenceStart, recurrenceStart);
				xml += recurrenceStartProperty.ToString();
			}

			if (recurrenceEnd.CompareTo(DateTime.MinValue) > 0)
			{
				ExtendedProperty recurrenceEndProperty = new ExtendedProperty(AppointmentPropertyPath.RecurrenceEnd, recurrenceEnd);
				xml += recurrenceEndProperty.ToString();
			}

			// The display name and comment come from inherited fields and are written as MAPI tag
			// properties. The later list loop skips the copies it finds for them.
			if (displayName != null)
			{
				ExtendedProperty displayNameProperty = new ExtendedProperty(MapiPropertyTag.PR_DISPLAY_NAME, displayName);
				xml += displayNameProperty.ToString();
			}

			if (comment != null)
			{
				ExtendedProperty commentProperty = new ExtendedProperty(MapiPropertyTag.PR_COMMENT, comment);
				xml += commentProperty.ToString();
			}

			if (rtfCompressed != null && rtfCompressed.Length > 0)
			{
				// The base64 text produced here is what Parse decodes back to bytes from the same
				// tag.
				string encodedString = Convert.ToBase64String(rtfCompressed, 0, rtfCompressed.Length);
				ExtendedProperty rtfBodyProperty = new ExtendedProperty(MapiPropertyTag.PR_RTF_COMPRESSED, encodedString);
				xml += rtfBodyProperty.ToString();
			}

			// User-added extended properties and any properties kept from a parse are all appended
			// after the ones built from fields above.
			// The display name and comment properties are skipped when they were written above.
			for (int i = 0; i < extendedProperties.Count; i++)
			{
				if (WrittenAbove(extendedProperties[i], displayName, comment))
				{
					continue;
				}

				xml += extendedProperties[i].ToString();
			}

			if (flag != null)
			{
				xml += flag.ToString();
			}
			
			if (retentionDate != null)
			{
				xml += "<t:RetentionDate>" + retentionDate.ToUniversalTime().ToString(Constants.DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) + "</t:RetentionDate>";
			}

			if (archiveTag != null)
			{
				// The retention tag writes its own element under the name passed in.
				xml += archiveTag.ToXml("ArchiveTag");
			}

			// Always converted to UTC with a Z, regardless of meetingTimeZone.
			if (expiryDate.CompareTo(DateTime.MinValue) > 0)
			{
				xml += "<t:ExpiryDate>" + expiryDate.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff'Z'", CultureInfo.InvariantCulture) + "</t:ExpiryDate>";
			}

			if (uid != null)
			{
				xml += "<t:UID>" + Util.EscapeXml(uid) + "</t:UID>";
			}

			// The next reminder time is likewise always written as UTC.
			if (reminderNextTime.CompareTo(DateTime.MinValue) > 0)
			{
				xml += "<t:ReminderNextTime>" + reminderNextTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff'Z'", CultureInfo.InvariantCulture) + "</t:ReminderNextTime>";
			}
			
			// Start is emitted only when later than DateTime.MinValue. A caller that never sets
			// StartTime sends no Start element.
			if (startTime.CompareTo(DateTime.MinValue) > 0)
			{
				if (meetingTimeZone == null)
				{
					// With no meeting time zone, the instant is sent in UTC. For example, a local
					// 14:00 at UTC-5 becomes 19:00:00.000Z.
					xml += "<t:Start>" + startTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff'Z'", CultureInfo.InvariantCulture) + "</t:Start>";
				}
				else
				{
					// With a meeting time zone, the digits of startTime are sent unchanged with no
					// zone designator. For example, 09:30 is written as 09:30:00.000, to be read
					// against the MeetingTimeZone element written further down.
					xml += "<t:Start>" + startTime.ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff", CultureInfo.InvariantCulture) + "</t:Start>";
				}
			}

			if (endTime.CompareTo(DateTime.MinValue) > 0)
			{
				if (meetingTimeZone == null)
				{
					// End follows the same two formats as Start, so keep both branches in step
					// when changing one.
					xml += "<t:End>" + endTime.ToUniversalTime().ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff'Z'", CultureInfo.InvariantCulture) + "</t:End>";
				}
				else
				{
					xml += "<t:End>" + endTime.ToString("yyyy-MM-dd'T'HH':'mm':'ss.fff", CultureInfo.InvariantCulture) + "</t:End>";
				}
			}

			// Only true is written, so a false IsAllDayEvent never appears in this XML.
			if (isAllDayEvent)
			{
				xml += "<t:IsAllDayEvent>true</t:IsAllDayEvent>";
			}

			if (legacyFreeBusyStatus != LegacyFreeBusy.None)
			{
				// Left out while None. The element text comes from the EnumUtil helper.
				xml += "<t:LegacyFreeBusyStatus>" + EnumUtil.ParseLegacyFreeBusy(legacyFreeBusyStatus) + "</t:LegacyFreeBusyStatus>";
			}

			if (location != null)
			{
				xml += "<t:Location>" + Util.EscapeXml(location) + "</t:Location>";
			}

			if (when != null)
			{
				xml += "<t:When>" + Util.EscapeXml(when) + "</t:When>";
			}

			// IsResponseRequested is always written, as true or false.
			if (isResponseRequested)
			{
				xml += "<t:IsResponseRequested>true</t:IsResponseRequested>";
			}
			else
			{
				xml += "<t:IsResponseRequested>false</t:IsResponseRequested>";
			}

			if (requiredAttendees.Count > 0)
			{
				xml += "<t:RequiredAttendees>";

				for (int i = 0; i < requiredAttendees.Count; i++)
				{
					// Each Attendee produces its own element markup through ToString.
					xml += requiredAttendees[i].ToString();
				}

				xml += "</t:RequiredAttendees>";
			}

			if (optionalAttendees.Count > 0)
			{
				xml += "<t:OptionalAttendees>";

				for (int i = 0; i < optionalAttendees.Count; i++)
				{
					xml += optionalAttendees[i].ToString();
				}

				xml += "</t:OptionalAttendees>";
			}

			if (resources.Count > 0)
			{
				xml += "<t:Resources>";

				for (int i = 0; i < resources.Count; i++)
				{
					xml += resources[i].ToString();
				}

				xml += "</t:Resources>";
			}

			// The Recurrence object serializes itself.
			if (recurrence != null)
			{
				xml += recurrence.ToString();
			}

			if (meetingTimeZone != null)
			{
				// Written after Start and End, although its presence already decided their format
				// above.
				xml += meetingTimeZone.ToString();
			}

			if (startTimeZone != null)
			{
				// Start and end time-zone definitions write their elements under the names given
				// here.
				xml += startTimeZone.ToXml("StartTimeZone");	
			}

			if (endTimeZone != null)
			{
				xml += endTimeZone.ToXml("EndTimeZone");
			}
			
			// Values of zero or less are treated as unset.
			if (conferenceType > 0)
			{
				xml += "<t:ConferenceType xmlns=\"\">" + conferenceType + "</t:ConferenceType>";
			}

			// AllowNewTimeProposal and IsOnlineMeeting are written only when true.
			if (allowNewTimeProposal)
			{
				xml += "<t:AllowNewTimeProposal xmlns=\"\">true</t:AllowNewTimeProposal>";
			}

			if (isOnlineMeeting)
			{
				xml += "<t:IsOnlineMeeting xmlns=\"\">true</t:IsOnlineMeeting>";
			}

			if (meetingWorkspaceUrl != null)
			{
				// The URL strings are escaped because they are concatenated into markup.
				xml += "<t:MeetingWorkspaceUrl xmlns=\"\">" + Util.EscapeXml(meetingWorkspaceUrl) + "</t:MeetingWorkspaceUrl>";
			}

			if (netShowUrl != null)
			{
				xml += "<t:NetShowUrl xmlns=\"\">" + Util.EscapeXml(netShowUrl) + "</t:NetShowUrl>";
			}

			if (joinOnlineMeetingUrl != null)
			{
				xml += "<t:JoinOnlineMeetingUrl xmlns=\"\">" + Util.EscapeXml(joinOnlineMeetingUrl) + "</t:JoinOnlineMeetingUrl>";
			}

			if (onlineMeetingSettings != null)
			{
				xml += onlineMeetingSettings.ToString();
			}

			// Closes the element opened at the top. Every branch above appends complete elements,
			// so the result is one balanced fragment.
			xml += "</t:CalendarItem>";

			return xml;
		}

		/// <summary>
		/// Returns the subject when one is set, so list displays show it. Otherwise it falls back
		/// to the inherited ToString.
		/// </summary>
		public override string ToString()
		{
			if (subject != null)
			{
				return subject;
			}

			return base.ToString();
		}

		/// <summary>
		/// Settable. ToXml sends it as UTC whenever it is later than DateTime.MinValue.
		/// </summary>
		public DateTime ReminderNextTime
		{
			get
			{
				return reminderNextTime;
			}
			set
			{
				reminderNextTime = value;
			}
		}

		/// <summary>
		/// Read-only. It holds a value only when the object was built by Parse from a
		/// StartWallClock element.
		/// </summary>
		public DateTime StartWallClock
		{
			get
			{
				return startWallClock;
			}
		}

		public DateTime EndWallClock
		{
			get
			{
				return endWallClock;
			}
		}

		/// <summary>
		/// The UID is written by ToXml when non-null and round-trips through Parse.
		/// </summary>
		public string Uid
		{
			get
			{
				return uid;
			}
			set
			{
				uid = value;
			}
		}

		/// <summary>
		/// RecurrenceId and DateTimeStamp have no setters and come only from parsed XML.
		/// </summary>
		public DateTime RecurrenceId
		{
			get
			{
				return recurrenceId;
			}
		}

		public DateTime DateTimeStamp
		{
			get
			{
				return dateTimeStamp;
			}
		}

		/// <summary>
		/// Set a value later than DateTime.MinValue to send a Start element. Whether it goes out as
		/// UTC or as wall-clock text depends on MeetingTimeZone.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}

		/// <summary>
		/// Follows the same rules as StartTime; leaving it at DateTime.MinValue omits End.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
			set
			{
				endTime = value;
			}
		}

		/// <summary>
		/// Filled only from OriginalStart in parsed XML; it has no setter.
		/// </summary>
		public DateTime OriginalStartTime
		{
			get
			{
				return originalStartTime;
			}
		}

		/// <summary>
		/// Setting this to false sends nothing, because ToXml writes the element only when it is
		/// true.
		/// </summary>
		public bool IsAllDayEvent
		{
			get
			{
				return isAllDayEvent;
			}
			set
			{
				isAllDayEvent = value;
			}
		}

		/// <summary>
		/// Set to None to leave LegacyFreeBusyStatus out of the request.
		/// </summary>
		public LegacyFreeBusy LegacyFreeBusyStatus
		{
			get
			{
				return legacyFreeBusyStatus;
			}
			set
			{
				legacyFreeBusyStatus = value;
			}
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string When
		{
			get
			{
				return when;
			}
			set
			{
				when = value;
			}
		}

		/// <summary>
		/// IsMeeting, IsCancelled, IsRecurring and MeetingRequestWasSent are read-only values taken
		/// from parsed XML.
		/// </summary>
		public bool IsMeeting
		{
			get
			{
				return isMeeting;
			}
		}


		public bool IsCancelled
		{
			get
			{
				return isCancelled;
			}
		}


		public bool IsRecurring
		{
			get
			{
				return isRecurring;
			}
		}


		public bool MeetingRequestWasSent
		{
			get
			{
				return meetingRequestWasSent;
			}
		}


		/// <summary>
		/// ToXml always writes this value, defaulting to false.
		/// </summary>
		public bool IsResponseRequested
		{
			get
			{
				return isResponseRequested;
			}
			set
			{
				isResponseRequested = value;
			}
		}

		/// <summary>
		/// Stays None unless the parsed XML carried an InstanceType element with text.
		/// </summary>
		public InstanceType InstanceType
		{
			get
			{
				return instanceType;
			}
		}

		/// <summary>
		/// Holds None unless Parse read a non-empty MyResponseType element.
		/// </summary>
		public ResponseType MyResponse
		{
			get
			{
				return myResponse;
			}
		}


		/// <summary>
		/// Filled only from an Organizer element; there is no setter and it is not written.
		/// </summary>
		public Mailbox Organizer
		{
			get
			{
				return organizer;
			}
		}


		/// <summary>
		/// Returns the live list, so adding attendees here is how they reach ToXml.
		/// </summary>
		public IList<Attendee> RequiredAttendees
		{
			get
			{
				return requiredAttendees;
			}
		}


		/// <summary>
		/// Also the live list; entries added here are written under OptionalAttendees.
		/// </summary>
		public IList<Attendee> OptionalAttendees
		{
			get
			{
				return optionalAttendees;
			}
		}


		/// <summary>
		/// Resources are Attendee objects written under their own wrapper when the list is not
		/// empty.
		/// </summary>
		public IList<Attendee> Resources
		{
			get
			{
				return resources;
			}
		}


		/// <summary>
		/// The count comes from its own element and may differ from ConflictingMeetings.Count.
		/// </summary>
		public int ConflictingMeetingCount
		{
			get
			{
				return conflictingMeetingCount;
			}
		}


		public int AdjacentMeetingCount
		{
			get
			{
				return adjacentMeetingCount;
			}
		}


		/// <summary>
		/// The entries are Appointment instances parsed from nested CalendarItem elements, exposed
		/// through the Item type.
		/// </summary>
		public IList<Item> ConflictingMeetings
		{
			get
			{
				return conflictingMeetings;
			}
		}


		public IList<Item> AdjacentMeetings
		{
			get
			{
				return adjacentMeetings;
			}
		}


		/// <summary>
		/// Holds the Duration element's raw text, unconverted.
		/// </summary>
		public string Duration
		{
			get
			{
				return duration;
			}
		}

		/// <summary>
		/// Holds the TimeZone element's text. It is separate from the MeetingTimeZone object that
		/// affects serialization.
		/// </summary>
		public string TimeZone
		{
			get
			{
				return timeZone;
			}
		}

		/// <summary>
		/// ReplyTime, SequenceNumber and State are populated only by Parse.
		/// </summary>
		public DateTime ReplyTime
		{
			get
			{
				return replyTime;
			}
		}


		public int SequenceNumber
		{
			get
			{
				return sequenceNumber;
			}
		}


		public int State
		{
			get
			{
				return state;
			}
		}


		/// <summary>
		/// ToXml writes the assigned Recurrence object through its ToString when non-null.
		/// </summary>
		public Recurrence Recurrence
		{
			get
			{
				return recurrence;
			}
			set
			{
				recurrence = value;
			}
		}


		/// <summary>
		/// FirstOccurrence and LastOccurrence come only from parsed XML.
		/// </summary>
		public Occurrence FirstOccurrence
		{
			get
			{
				return firstOccurrence;
			}
		}


		public Occurrence LastOccurrence
		{
			get
			{
				return lastOccurrence;
			}
		}


		/// <summary>
		/// Modified and deleted occurrence lists are filled by Parse and are not included in ToXml.
		/// </summary>
		public IList<Occurrence> ModifiedOccurrences
		{
			get
			{
				return modifiedOccurrences;
			}
		}


		public IList<DeletedOccurrence> DeletedOccurrences
		{
			get
			{
				return deletedOccurrences;
			}
		}


		
		/// <summary>
		/// Assigning a non-null zone makes ToXml send Start, End and DateTimeCreated as unconverted
		/// wall-clock text. Null switches them back to UTC.
		/// </summary>
		public TimeZone MeetingTimeZone
		{
			get
			{
				return meetingTimeZone;
			}
			set
			{
				meetingTimeZone = value;
			}
		}

		/// <summary>
		/// Written as a StartTimeZone element when non-null.
		/// </summary>
		public TimeZoneDefinition StartTimeZone
		{
			get
			{
				return startTimeZone;
			}
			set
			{
				startTimeZone = value;
			}
		}

		/// <summary>
		/// Written as an EndTimeZone element when non-null.
		/// </summary>
		public TimeZoneDefinition EndTimeZone
		{
			get
			{
				return endTimeZone;
			}
			set
			{
				endTimeZone = value;
			}
		}

		/// <summary>
		/// Values of zero or less are not written.
		/// </summary>
		public int ConferenceType
		{
			get
			{
				return conferenceType;
			}
			set
			{
				conferenceType = value;
			}
		}

		/// <summary>
		/// Only true is sent; false leaves the element out.
		/// </summary>
		public bool AllowNewTimeProposal
		{
			get
			{
				return allowNewTimeProposal;
			}
			set
			{
				allowNewTimeProposal = value;
			}
		}

		/// <summary>
		/// Same rule as AllowNewTimeProposal: only true reaches the XML.
		/// </summary>
		public bool IsOnlineMeeting
		{
			get
			{
				return isOnlineMeeting;
			}
			set
			{
				isOnlineMeeting = value;
			}
		}

		/// <summary>
		/// Written escaped when non-null, as are NetShowUrl and JoinOnlineMeetingUrl.
		/// </summary>
		public string MeetingWorkspaceUrl
		{
			get
			{
				return meetingWorkspaceUrl;
			}
			set
			{
				meetingWorkspaceUrl = value;
			}
		}

		public string NetShowUrl
		{
			get
			{
				return netShowUrl;
			}
			set
			{
				netShowUrl = value;
			}
		}

		/// <summary>
		/// Held for reading and setting; ToXml does not emit it.
		/// </summary>
		public EnhancedLocation EnhancedLocation
		{
			get
			{
				return enhancedLocation;
			}
			set
			{
				enhancedLocation = value;
			}
		}

		public string JoinOnlineMeetingUrl
		{
			get
			{
				return joinOnlineMeetingUrl;
			}
			set
			{
				joinOnlineMeetingUrl = value;
			}
		}

		/// <summary>
		/// Written through its own ToString when non-null.
		/// </summary>
		public OnlineMeetingSettings OnlineMeetingSettings
		{
			get
			{
				return onlineMeetingSettings;
			}
			set
			{
				onlineMeetingSettings = value;
			}
		}

		/// <summary>
		/// Sent as an extended property when not None. Parse fills it from the matching named
		/// property.
		/// </summary>
		public BusyStatus BusyStatus
		{
			get
			{
				return busyStatus;
			}
			set
			{
				busyStatus = value;
			}
		}

		/// <summary>
		/// Sent as an extended property when not None, the same way as BusyStatus.
		/// </summary>
		public MeetingStatus MeetingStatus
		{
			get
			{
				return meetingStatus;
			}
			set
			{
				meetingStatus = value;
			}
		}

		/// <summary>
		/// Sent as an extended property when it differs from ResponseStatus.None.
		/// </summary>
		public ResponseStatus ResponseStatus
		{
			get
			{
				return responseStatus;
			}
			set
			{
				responseStatus = value;
			}
		}

		/// <summary>
		/// Only true is sent, as an extended property with the value "True".
		/// </summary>
		public bool IsPrivate
		{
			get
			{
				return isPrivate;
			}
			set
			{
				isPrivate = value;
			}
		}

		/// <summary>
		/// Sent as an extended property when later than DateTime.MinValue; CommonEndTime follows
		/// the same rule.
		/// </summary>
		public DateTime CommonStartTime
		{
			get
			{
				return commonStartTime;
			}
			set
			{
				commonStartTime = value;
			}
		}

		public DateTime CommonEndTime
		{
			get
			{
				return commonEndTime;
			}
			set
			{
				commonEndTime = value;
			}
		}

		/// <summary>
		/// ReminderOverrideDefault and ReminderPlaySound are sent only when true.
		/// </summary>
		public bool ReminderOverrideDefault
		{
			get
			{
				return reminderOverrideDefault;
			}
			set
			{
				reminderOverrideDefault = value;
			}
		}

		public bool ReminderPlaySound
		{
			get
			{
				return reminderPlaySound;
			}
			set
			{
				reminderPlaySound = value;
			}
		}

		/// <summary>
		/// Sent escaped as an extended property when non-null.
		/// </summary>
		public string ReminderSoundFile
		{
			get
			{
				return reminderSoundFile;
			}
			set
			{
				reminderSoundFile = value;
			}
		}

		/// <summary>
		/// -1 means "no label". Any value of 0 or more is sent as an extended property.
		/// </summary>
		public int Label
		{
			get
			{
				return label;
			}
			set
			{
				label = value;
			}
		}

		/// <summary>
		/// Sent escaped as an extended property when non-null.
		/// </summary>
		public string RecurrencePattern
		{
			get
			{
				return recurrencePattern;
			}
			set
			{
				recurrencePattern = value;
			}
		}

		/// <summary>
		/// RecurrenceStart and RecurrenceEnd are sent as extended properties when later than
		/// DateTime.MinValue.
		/// </summary>
		public DateTime RecurrenceStart
		{
			get
			{
				return recurrenceStart;
			}
			set
			{
				recurrenceStart = value;
			}
		}

		public DateTime RecurrenceEnd
		{
			get
			{
				return recurrenceEnd;
			}
			set
			{
				recurrenceEnd = value;
			}
		}

		/// <summary>
		/// Filled from the priority tag property during Parse or by this setter. ToXml does not
		/// write it.
		/// </summary>
		public Priority Priority
        {
			get
			{
				return priority;
			}
			set
			{
				priority = value;
			}
		}
	}
}
