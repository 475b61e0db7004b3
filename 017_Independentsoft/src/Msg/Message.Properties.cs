using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace Independentsoft.Msg
{
    /// <summary>
    /// Represents a mail message.
    /// </summary>
    public partial class Message
	{
		/// <summary>
		/// Gets or sets the message body in HTML Format.
		/// </summary>
		public byte[] BodyHtml
		{
			// The stored HTML bytes come first. If there are none, the RTF body is parsed and
			// converted on every call, and each call returns a new array.
			get
			{
				// A stored array that is non-null but empty is still returned as it is, so an
				// empty HTML body hides any RTF body.
				if(bodyHtml != null)
				{
					return bodyHtml;
				}

				// RTF is only tried when it holds at least one byte. A null or empty RTF body
				// gives null.
				if(BodyRtf != null && BodyRtf.Length > 0)
				{
					RTFConverter rtfConvertor = MessageUtil.DecodeMimeBody(BodyRtf);
					if(rtfConvertor != null && rtfConvertor.HtmlBody != null)
					{
						// Converted HTML is always encoded as UTF-8, whatever code page is stored
						// for the body.
						return System.Text.Encoding.UTF8.GetBytes(rtfConvertor.HtmlBody);
					}
				}

				// Null means the message has neither stored HTML nor RTF that converts to HTML.
				return null;
			}
			// The array is kept as given, not copied. Setting null makes the getter fall back to
			// converting the RTF body.
			set{bodyHtml = value;}
		}

		/// <summary>
		/// Gets or sets the message body in HTML format as text.
		/// </summary>
		public string BodyHtmlText
		{
			// The stored bytes are decoded by trying these in order: the stored code page, a UTF-8
			// check, a charset declared inside the HTML, and finally UTF-7. If no bytes are
			// stored, the HTML converted from RTF is returned.
			get
			{
				if(bodyHtml != null)
				{
					Encoding encoding = null;

					try
					{
						// The catch leaves encoding null when the code page is not supported, so
						// decoding moves on to the later checks instead of throwing.
						encoding = Encoding.GetEncoding((int)internetCodePage);
					}
					catch
					{

					}

					// -1 stands for "not found" in the charset scan below.
					int position = -1;
					int length = -1;

					// A code page of zero or below is never used, even if a lookup for it
					// succeeded.
					if(internetCodePage > 0 && encoding != null)
					{
						return encoding.GetString(bodyHtml, 0, bodyHtml.Length);
					}
					else if(Utf8Validator.ValidateBytes(bodyHtml, bodyHtml.Length))
					{
						// This runs only when there is no usable code page and the bytes pass the
						// UTF-8 check.
						return System.Text.Encoding.UTF8.GetString(bodyHtml, 0, bodyHtml.Length);
					}
					else
					{
						// The bytes are decoded with messageEncoding only to search for the charset
						// declaration. A match at index 0 fails the test below and counts as not
						// found.
						position = messageEncoding.GetString(bodyHtml, 0, bodyHtml.Length).IndexOf(@"charset=");
											
						if(position > 0)
						{
							// The declared name must end with a double quote. Without a closing
							// quote after the match, length stays -1 and UTF-7 is used.
							length = messageEncoding.GetString(bodyHtml, 0, bodyHtml.Length).IndexOf("\"", position);
						}

						if(position != -1 && length != -1)
						{
							// Eight is the length of "charset=". For example, if "charset=" starts
							// at index 40 and the quote is at index 60, the name is the 12
							// characters from index 48 to 59, such as windows-1252.
							string codePage = messageEncoding.GetString(bodyHtml, 0, bodyHtml.Length).Substring(position+8, length-position-8);
						
							// This lookup is not wrapped in try, so an unknown charset name makes
							// the getter throw.
							encoding = Encoding.GetEncoding(codePage);
						}
						else
						{
							// With no declared charset, the bytes are read as UTF-7.
							encoding = Encoding.UTF7;
						}

						return encoding.GetString(bodyHtml, 0, bodyHtml.Length);
					}
				}

				// Unlike BodyHtml, the converted HTML is returned as a string here, with no UTF-8
				// round trip.
				if(BodyRtf != null)
				{
					if(BodyRtf.Length > 0)
					{
						RTFConverter rtfConvertor = MessageUtil.DecodeMimeBody(BodyRtf);

						if(rtfConvertor != null && rtfConvertor.HtmlBody != null)
						{
							return rtfConvertor.HtmlBody;
						}
					}
				}
				
				return null;
			}
			// Text is always stored as UTF-8 bytes, and the stored code page is set to UTF-8 (65001)
			// so the getter decodes these bytes as UTF-8.
			set
			{
				// Null is ignored and the previous body stays. Only BodyHtml = null clears it.
				if(value != null)
				{
					bodyHtml = System.Text.Encoding.UTF8.GetBytes(value);
					internetCodePage = 65001;
				}
			}
		}

        /// <summary>
        /// Identifies the last action an user has taken on a messages
        /// </summary>
        public LastVerbExecuted LastVerbExecuted
        {
            get { return lastVerbExecuted; }
            set { lastVerbExecuted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the sensitivity of messages.
        /// </summary>
        public Sensitivity Sensitivity
		{
			get{return sensitivity;}
			set{sensitivity=value;}
		}

        /// <summary>
        /// Gets or sets the index entry of current conversation.
        /// </summary>
        public byte[] ConversationIndex
        {
            get{return conversationIndex;}
            set{conversationIndex=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is hidden.
        /// </summary>
        public bool IsHidden
        {
            get{return isHidden;}
            set{isHidden=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get{return isReadOnly;}
            set{isReadOnly=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is a system message, such as secretarial notification.
        /// </summary>
        public bool IsSystem
        {
            get{return isSystem;}
            set{isSystem=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is important to override the timing of a message when the server's responsiveness declines.
        /// </summary>
        public bool DisableFullFidelity
        {
            get{return disableFullFidelity;}
            set{disableFullFidelity=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message has attachments.
        /// </summary>
        public bool HasAttachment
        {
            get{return hasAttachment;}
            set{hasAttachment=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rich text formant (.rtf) and text formats of a message had identical data.
        /// </summary>
        public bool RtfInSync
        {
            get{return rtfInSync;}
            set{rtfInSync=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sender of a message requested a read acknowledgment.
        /// </summary>
        public bool ReadReceiptRequested
        {
            get{return readReceiptRequested;}
            set{readReceiptRequested=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sender of a message requested a delivery report.
        /// </summary>
        public bool DeliveryReportRequested
        {
            get{return deliveryReportRequested;}
            set{deliveryReportRequested=value;}
        }

        /// <summary>
        /// Gets or sets the importance of the message.
        /// </summary>
        public Importance Importance
        {
            get{return importance;}
            set{importance=value;}
        }

        /// <summary>
        /// Gets or sets the priority of the message
        /// </summary>
        public Priority Priority
        {
            get{return priority;}
            set{priority=value;}
        }

        /// <summary>
        /// Gets or sets the flag for message.
        /// </summary>
        public FlagIcon FlagIcon
        {
            get{return flagIcon;}
            set{flagIcon=value;}
        }

        /// <summary>
        /// Gets or sets the followup status for message.
        /// </summary>
        public FlagStatus FlagStatus
        {
            get{return flagStatus;}
            set{flagStatus=value;}
        }

        /// <summary>
        /// Gets or sets object type.
        /// </summary>
        public ObjectType ObjectType
        {
            get{return objectType;}
            set{objectType=value;}
        }

        /// <summary>
        /// Gets or sets the email type of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingAddressType
        {
            get{return receivedRepresentingAddressType;}
            set{receivedRepresentingAddressType=value;}
        }

        /// <summary>
        /// Gets or sets the email address of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingEmailAddress
        {
            get{return receivedRepresentingEmailAddress;}
            set{receivedRepresentingEmailAddress=value;}
        }

        /// <summary>
        /// Gets or sets an object indentifier for the person the message was received on behalf of.
        /// </summary>
        public byte[] ReceivedRepresentingEntryId
        {
            get{return receivedRepresentingEntryId;}
            set{receivedRepresentingEntryId=value;}
        }

        /// <summary>
        /// Gets or sets the name of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingName
        {
            get{return receivedRepresentingName;}
            set{receivedRepresentingName=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the message delegate key.
        /// </summary>
        public byte[] ReceivedRepresentingSearchKey
        {
            get{return receivedRepresentingSearchKey;}
            set{receivedRepresentingSearchKey=value;}
        }

        /// <summary>
        /// Gets or sets the email type of the message deliver.
        /// </summary>
        public string ReceivedByAddressType
        {
            get{return receivedByAddressType;}
            set{receivedByAddressType=value;}
        }

        /// <summary>
        /// Gets or sets the email address of the message recepient.
        /// </summary>
        public string ReceivedByEmailAddress
        {
            get{return receivedByEmailAddress;}
            set{receivedByEmailAddress=value;}
        }

        /// <summary>
        /// Gets or sets an object identifier for the message recipient.
        /// </summary>
        public byte[] ReceivedByEntryId
        {
            get{return receivedByEntryId;}
            set{receivedByEntryId=value;}
        }

        /// <summary>
        /// Gets or sets the name of the person to receive a message.
        /// </summary>
        public string ReceivedByName
        {
            get{return receivedByName;}
            set{receivedByName=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key of the message sender.
        /// </summary>
        public byte[] ReceivedBySearchKey
        {
            get{return receivedBySearchKey;}
            set{receivedBySearchKey=value;}
        }

        /// <summary>
        /// Gets or sets the email address type of the entity that generated a message.
        /// </summary>
        public string SenderAddressType
        {
            get{return senderAddressType;}
            set{senderAddressType=value;}
        }

        /// <summary>
        /// Gets or sets the email address of a sender.
        /// </summary>
        public string SenderEmailAddress
        {
            get{return senderEmailAddress;}
            set{senderEmailAddress=value;}
        }

        /// <summary>
        /// Gets or sets the SMTP address of a sender.
        /// </summary>
        public string SenderSmtpAddress
        {
            get{return senderSmtpAddress;}
            set{senderSmtpAddress=value;}
        }

        /// <summary>
        /// Gets or sets the object identifier of a sender.
        /// </summary>
        public byte[] SenderEntryId
        {
            get{return senderEntryId;}
            set{senderEntryId=value;}
        }

        /// <summary>
        /// Gets or sets the name of a sender.
        /// </summary>
        public string SenderName
        {
            get{return senderName;}
            set{senderName=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key for a message sender.
        /// </summary>
        public byte[] SenderSearchKey
        {
            get{return senderSearchKey;}
            set{senderSearchKey=value;}
        }

        /// <summary>
        /// Gets or sets the email address type of a sender's delegate.
        /// </summary>
        public string SentRepresentingAddressType
        {
            get{return sentRepresentingAddressType;}
            set{sentRepresentingAddressType=value;}
        }

        /// <summary>
        /// Gets or sets the email address of a sender's delegate.
        /// </summary>
        public string SentRepresentingEmailAddress
        {
            get{return sentRepresentingEmailAddress;}
            set{sentRepresentingEmailAddress=value;}
        }

        /// <summary>
        /// Gets or sets the SMTP address of a sender's delegate.
        /// </summary>
        public string SentRepresentingSmtpAddress
        {
            get{return sentRepresentingSmtpAddress;}
            set{sentRepresentingSmtpAddress=value;}
        }

        /// <summary>
        /// Gets or sets the object identifier of a sender's delegate.
        /// </summary>
        public byte[] SentRepresentingEntryId
        {
            get{return sentRepresentingEntryId;}
            set{sentRepresentingEntryId=value;}
        }

        /// <summary>
        /// Gets or sets the name of a sender's delegate.
        /// </summary>
        public string SentRepresentingName
        {
            get{return sentRepresentingName;}
            set{sentRepresentingName=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key for a sender's delegate.
        /// </summary>
        public byte[] SentRepresentingSearchKey
        {
            get{return sentRepresentingSearchKey;}
            set{sentRepresentingSearchKey=value;}
        }

        /// <summary>
        /// Gets or sets the headers of a message as they were transported through the mail system.
        /// </summary>
        public string TransportMessageHeaders
        {
            get{return transportMessageHeaders;}
            set{transportMessageHeaders=value;}
        }

        /// <summary>
        /// Gets message flags.
        /// </summary>
        public IList<MessageFlag> MessageFlags
        {
            // This is a read-only list reference. Callers change its contents, never replace it.
            get { return messageFlags; }
        }

        /// <summary>
        /// Gets store support masks.
        /// </summary>
        public IList<StoreSupportMask> StoreSupportMasks
        {
            get { return storeSupportMasks; }
        }

        /// <summary>
        /// Gets or sets the version of the last Microsoft Outlook client to modify an object.
        /// </summary>
        public string OutlookVersion
        {
            get{return outlookVersion;}
            set{outlookVersion=value;}
        }

        /// <summary>
        /// Gets or sets the private version of the last Microsoft Outlook client to modify an object.
        /// </summary>
        public long OutlookInternalVersion
        {
            get{return outlookInternalVersion;}
            // The value is narrowed to an unsigned 32-bit field, so -1 is stored as 4294967295,
            // and values above that lose their high bits.
            set{outlookInternalVersion=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the common start time of a meeting or message recipient.
        /// </summary>
        public DateTime CommonStartTime
        {
            get{return commonStartTime;}
            set{commonStartTime=value;}
        }

        /// <summary>
        /// Gets or sets the common end time of a meeting or message recipient.
        /// </summary>
        public DateTime CommonEndTime
        {
            get{return commonEndTime;}
            set{commonEndTime=value;}
        }

        /// <summary>
        /// Gets or sets the date by which a recipient must act on a flag message.
        /// </summary>
        public DateTime FlagDueBy
        {
            get{return flagDueBy;}
            set{flagDueBy =value;}
        }

        /// <summary>
        /// Gets contact's companies.
        /// </summary>
        public IList<string> Companies
        {
            // The list instance is fixed. Add or remove names through it.
            get{return companies;}
        }

        /// <summary>
        /// Gets contact's names.
        /// </summary>
        public IList<string> ContactNames
        {
            get{return contactNames;}
        }

        /// <summary>
        /// Gets keywords.
        /// </summary>
        public IList<string> Keywords
        {
            get{return keywords;}
        }

        /// <summary>
        /// Gets categories.
        /// </summary>
        public IList<string> Categories
        {
            // Categories and Keywords return the same list, so an entry added through one shows up
            // in the other.
            get{return keywords;}
        }

        /// <summary>
        /// Gets a contact's billing information.
        /// </summary>
        public string BillingInformation
        {
            get{return billingInformation;}
            set{billingInformation=value;}
        }

        /// <summary>
        /// Gets distance traveled.
        /// </summary>
        public string Mileage
        {
            get{return mileage;}
            set{mileage=value;}
        }

        /// <summary>
        /// Gets an email account name.
        /// </summary>
        public string InternetAccountName
        {
            get{return internetAccountName;}
            set{internetAccountName=value;}
        }

        /// <summary>
        /// Gets or sets path to reminder sound.
        /// </summary>
        public string ReminderSoundFile
        {
            get{return reminderSoundFile;}
            set{reminderSoundFile=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the appointment is marked private,
        /// </summary>
        public bool IsPrivate
        {
            get{return isPrivate;}
            set{isPrivate=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an alternate reminder sound is selected.
        /// </summary>
        public bool ReminderOverrideDefault
        {
            get{return reminderOverrideDefault;}
            set{reminderOverrideDefault=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether to play the alternare reminder,
        /// </summary>
        public bool ReminderPlaySound
        {
            get{return reminderPlaySound;}
            set{reminderPlaySound=value;}
        }

        /// <summary>
        /// Gets or sets the appointment start date and time.
        /// </summary>
        public DateTime AppointmentStartTime
        {
            get{return appointmentStartTime;}
            set{appointmentStartTime=value;}
        }

        /// <summary>
        /// Gets or sets the appointment end date and time.
        /// </summary>
        public DateTime AppointmentEndTime
        {
            get{return appointmentEndTime;}
            set{appointmentEndTime=value;}
        }

        /// <summary>
        /// Gets or sets the free/busy status of an appointment.
        /// </summary>
        public BusyStatus BusyStatus
        {
            get{return busyStatus;}
            set{busyStatus=value;}
        }

        /// <summary>
        /// Gets or sets the location of a appointment.
        /// </summary>
        public string Location
        {
            get{return location;}
            set{location=value;}
        }

        /// <summary>
        /// Gets or sets the status of a meeting.
        /// </summary>
        public MeetingStatus MeetingStatus
        {
            get{return meetingStatus;}
            set{meetingStatus = value;}
        }

        /// <summary>
        /// Gets or sets response status.
        /// </summary>
        public ResponseStatus ResponseStatus
        {
            get{return responseStatus;}
            set{responseStatus=value;}
        }

        /// <summary>
        /// Gets or sets recurrence type.
        /// </summary>
        public RecurrenceType RecurrenceType
        {
            get{return recurrenceType;}
            set{recurrenceType=value;}
        }

        /// <summary>
        /// Gets or sets appointment message class.
        /// </summary>
        public string AppointmentMessageClass
        {
            get{return appointmentMessageClass;}
            set{appointmentMessageClass=value;}
        }

        /// <summary>
        /// Gets or sets time zone information string.
        /// </summary>
        public string TimeZone
        {
            get{return timeZone;}
            set{timeZone=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an appointment is recurring.
        /// </summary>
        public bool IsRecurring
        {
            get{return isRecurring;}
            set{isRecurring=value;}
        }

        /// <summary>
        /// Gets or sets a recurrence pattern description.
        /// </summary>
        public string RecurrencePatternDescription
        {
            get{return recurrencePatternDescription;}
            set{recurrencePatternDescription=value;}
        }

        /// <summary>
        /// Gets recurrence pattern.
        /// </summary>
        public RecurrencePattern RecurrencePattern
        {
            // There is no setter. The pattern object is changed in place.
            get{return recurrencePattern;}
        }

        /// <summary>
        /// Gets or sets an object identifier.
        /// </summary>
        public byte[] Guid
        {
            get{return guid;}
            set{guid=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an appointment is an all-day event.
        /// </summary>
        public bool IsAllDayEvent
        {
            get{return isAllDayEvent;}
            set{isAllDayEvent=value;}
        }

        /// <summary>
        /// Gets or sets the color associated with an appointment.
        /// </summary>
        public long Label
        {
            get{return label;}
            // The value is narrowed to a signed 32-bit field, so anything outside the int range
            // wraps. For example, 4294967297 reads back as 1.
            set{label = (int)value;}
        }

        /// <summary>
        /// Gets or sets the duration (in minutes) of an appointment.
        /// </summary>
        public long Duration
        {
            get{return duration;}
            // The value is stored as unsigned 32-bit, so a negative duration such as -30 reads
            // back as 4294967266 minutes.
            set{duration=(uint)value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a reminder for a message is set.
        /// </summary>
        public bool IsReminderSet
        {
            get{return isReminderSet;}
            set{isReminderSet=value;}
        }

        /// <summary>
        /// Gets or sets a reminder's date and time.
        /// </summary>
        public DateTime ReminderTime
        {
            get{return reminderTime;}
            set{reminderTime=value;}
        }

        /// <summary>
        /// Gets or sets the number of minutes before the start of an appointment that a reminder occurs.
        /// </summary>
        public long ReminderMinutesBeforeStart
        {
            get{return reminderMinutesBeforeStart;}
            // The value is stored as unsigned 32-bit, so a negative value reads back as a large
            // positive number of minutes.
            set{reminderMinutesBeforeStart=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the start date of a task.
        /// </summary>
        public DateTime TaskStartDate
        {
            get{return taskStartDate;}
            set{taskStartDate=value;}
        }

        /// <summary>
        /// Gets or sets the due date of a task.
        /// </summary>
        public DateTime TaskDueDate
        {
            get{return taskDueDate;}
            set{taskDueDate=value;}
        }

        /// <summary>
        /// Gets or sets date and time when a task was completed.
        /// </summary>
        public DateTime DateCompleted
        {
            get{return dateCompleted;}
            set{dateCompleted=value;}
        }

        /// <summary>
        /// Gets or sets task status.
        /// </summary>
        public TaskStatus TaskStatus
        {
            get{return taskStatus;}
            set{taskStatus=value;}
        }

        /// <summary>
        /// Gets or sets the percentage of task together.
        /// </summary>
        public double PercentComplete
        {
            get{return percentComplete;}
            set{percentComplete=value;}
        }

        /// <summary>
        /// Gets or sets ownership of a task.
        /// </summary>
        public TaskOwnership TaskOwnership
        {
            get{return taskOwnership;}
            set{taskOwnership=value;}
        }

        /// <summary>
        /// Gets or sets task delegation state.
        /// </summary>
        public TaskDelegationState TaskDelegationState
        {
            get{return taskDelegationState;}
            set{taskDelegationState=value;}
        }

        /// <summary>
        /// Gets or sets the task owner.
        /// </summary>
        public string Owner
        {
            get{return owner;}
            set{owner=value;}
        }

        /// <summary>
        /// Gets or sets the task's dlegator.
        /// </summary>
        public string Delegator
        {
            get{return delegator;}
            set{delegator=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a task is team task.
        /// </summary>
        public bool IsTeamTask
        {
            get{return isTeamTask;}
            set{isTeamTask=value;}
        }

        /// <summary>
        /// Gets or sets the actual work time of a task.
        /// </summary>
        public long ActualWork
        {
            get{return actualWork;}
            // The value is stored as unsigned 32-bit, so negative input wraps to a large positive
            // value.
            set{actualWork=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the total work time of a task.
        /// </summary>
        public long TotalWork
        {
            get{return totalWork;}
            // The value is stored as unsigned 32-bit, the same as ActualWork.
            set{totalWork=(uint)value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a specific note is complete.
        /// </summary>
        public bool IsComplete
        {
            get{return isComplete;}
            set{isComplete=value;}
        }

        /// <summary>
        /// Gets or sets height of the note window.
        /// </summary>
        public long NoteHeight
        {
            get{return noteHeight;}
            // Window measurements are stored as unsigned 32-bit, so negative input wraps. This
            // applies to NoteWidth, NoteTop and NoteLeft as well.
            set{noteHeight=(uint)value;}
        }

        /// <summary>
        /// Gets or sets width of the note window.
        /// </summary>
        public long NoteWidth
        {
            get{return noteWidth;}
            set{noteWidth=(uint)value;}
        }

        /// <summary>
        /// Gets or sets measurement from the top edge of the screen to the top edge of the note window.
        /// </summary>
        public long NoteTop
        {
            get{return noteTop;}
            // A window above the screen edge cannot be kept as a negative value, because -10 reads
            // back as 4294967286.
            set{noteTop=(uint)value;}
        }

        /// <summary>
        /// Gets or sets measurement from the left edge of the screen to the left edge of the note window.
        /// </summary>
        public long NoteLeft
        {
            get{return noteLeft;}
            set{noteLeft=(uint)value;}
        }
        
        /// <summary>
        /// Gets or sets the note color.
        /// </summary>
        public NoteColor NoteColor
        {
            get{return noteColor;}
            set{noteColor=value;}
        }

        /// <summary>
        /// Gets or sets the journal start time.
        /// </summary>
        public DateTime JournalStartTime
        {
            get{return journalStartTime;}
            set{journalStartTime=value;}
        }

        /// <summary>
        /// Gets or sets the journal end time.
        /// </summary>
        public DateTime JournalEndTime
        {
            get{return journalEndTime;}
            set{journalEndTime=value;}
        }

        /// <summary>
        /// Gets or sets the journal type.
        /// </summary>
        public string JournalType
        {
            get{return journalType;}
            set{journalType=value;}
        }

        /// <summary>
        /// Gets or sets the journal type description.
        /// </summary>
        public string JournalTypeDescription
        {
            get{return journalTypeDescription;}
            set{journalTypeDescription=value;}
        }
        
        /// <summary>
        /// Gets or sets the journal duration in minutes.
        /// </summary>
        public long JournalDuration
        {
            get{return journalDuration;}
            // The value is stored as unsigned 32-bit, so negative input wraps to a large positive
            // value.
            set{journalDuration=(uint)value;}
        }

		/// <summary>
		/// Gets or sets contact's birthday.
		/// </summary>
		public DateTime Birthday
		{
			get{return birthday;}
			set{birthday=value;}
		}

		/// <summary>
		/// Gets contact's children names.
		/// </summary>
		public IList<string> ChildrenNames
		{
			get{return childrenNames;}
		}

		/// <summary>
		/// Gets or sets contact's assistent name.
		/// </summary>
		public string AssistentName
		{
			get{return assistentName;}
			set{assistentName=value;}
		}

		/// <summary>
		/// Gets or sets contact's assistent phone.
		/// </summary>
		public string AssistentPhone
		{
			get{return assistentPhone;}
			set{assistentPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's business phone.
		/// </summary>
		public string BusinessPhone
		{
			get{return businessPhone;}
			set{businessPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's business phone 2.
		/// </summary>
		public string BusinessPhone2
		{
			get{return businessPhone2;}
			set{businessPhone2=value;}
		}


		/// <summary>
		/// Gets or sets contact's business fax.
		/// </summary>
		public string BusinessFax
		{
			get{return businessFax;}
			set{businessFax=value;}
		}

		/// <summary>
		/// Gets or sets contact's business home page.
		/// </summary>
		public string BusinessHomePage
		{
			get{return businessHomePage;}
			set{businessHomePage=value;}
		}

		/// <summary>
		/// Gets or sets contact's callback phone.
		/// </summary>
		public string CallbackPhone
		{
			get{return callbackPhone;}
			set{callbackPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's car phone.
		/// </summary>
		public string CarPhone
		{
			get{return carPhone;}
			set{carPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's cellular phone.
		/// </summary>
		public string CellularPhone
		{
			get{return cellularPhone;}
			set{cellularPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's company main phone.
		/// </summary>
		public string CompanyMainPhone
		{
			get{return companyMainPhone;}
			set{companyMainPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's company name.
		/// </summary>
		public string CompanyName
		{
			get{return companyName;}
			set{companyName=value;}
		}

		/// <summary>
		/// Gets or sets contact's computer network name.
		/// </summary>
		public string ComputerNetworkName
		{
			get{return computerNetworkName;}
			set{computerNetworkName=value;}
		}

		/// <summary>
		/// Gets or sets contact's country.
		/// </summary>
		public string BusinessAddressCountry
		{
			get{return businessAddressCountry;}
			set{businessAddressCountry=value;}
		}

		/// <summary>
		/// Gets or sets contact's customer id.
		/// </summary>
		public string CustomerId
		{
			get{return customerId;}
			set{customerId=value;}
		}

		/// <summary>
		/// Gets or sets contact's department name.
		/// </summary>
		public string DepartmentName
		{
			get{return departmentName;}
			set{departmentName=value;}
		}

		/// <summary>
		/// Gets or sets contact's display name.
		/// </summary>
		public string DisplayName
		{
			get{return displayName;}
			set{displayName=value;}
		}

		/// <summary>
		/// Gets or sets display prefix.
		/// </summary>
		public string DisplayNamePrefix
		{
			get{return displayNamePrefix;}
			set{displayNamePrefix=value;}
		}

		/// <summary>
		/// Gets or sets contact's FTP site.
		/// </summary>
		public string FtpSite
		{
			get{return ftpSite;}
			set{ftpSite=value;}
		}

		/// <summary>
		/// Gets or sets contact's generation.
		/// </summary>
		public string Generation
		{
			get{return generation;}
			set{generation=value;}
		}

		/// <summary>
		/// Gets or sets contact's given name.
		/// </summary>
		public string GivenName
		{
			get{return givenName;}
			set{givenName=value;}
		}

		/// <summary>
		/// Gets or sets contact's government id.
		/// </summary>
		public string GovernmentId
		{
			get{return governmentId;}
			set{governmentId=value;}
		}

		/// <summary>
		/// Gets or sets contact's hobbies.
		/// </summary>
		public string Hobbies
		{
			get{return hobbies;}
			set{hobbies=value;}
		}

		/// <summary>
		/// Gets or sets contact's home phone 2.
		/// </summary>
		public string HomePhone2
		{
			get{return homePhone2;}
			set{homePhone2=value;}
		}

		/// <summary>
		/// Gets or sets contact's home city.
		/// </summary>
		public string HomeAddressCity
		{
			get{return homeAddressCity;}
			set{homeAddressCity=value;}
		}

		/// <summary>
		/// Gets or sets contact's home country.
		/// </summary>
		public string HomeAddressCountry
		{
			get{return homeAddressCountry;}
			set{homeAddressCountry=value;}
		}

		/// <summary>
		/// Gets or sets contact's home postal code.
		/// </summary>
		public string HomeAddressPostalCode
		{
			get{return homeAddressPostalCode;}
			set{homeAddressPostalCode=value;}
		}

		/// <summary>
		/// Gets or sets contact's home post office box.
		/// </summary>
		public string HomeAddressPostOfficeBox
		{
			get{return homeAddressPostOfficeBox;}
			set{homeAddressPostOfficeBox=value;}
		}

		/// <summary>
		/// Gets or sets contact's home state.
		/// </summary>
		public string HomeAddressState
		{
			get{return homeAddressState;}
			set{homeAddressState=value;}
		}

		/// <summary>
		/// Gets or sets contact's home street.
		/// </summary>
		public string HomeAddressStreet
		{
			get{return homeAddressStreet;}
			set{homeAddressStreet=value;}
		}

		/// <summary>
		/// Gets or sets contact's home fax.
		/// </summary>
		public string HomeFax
		{
			get{return homeFax;}
			set{homeFax=value;}
		}

		/// <summary>
		/// Gets or sets contact's home phone.
		/// </summary>
		public string HomePhone
		{
			get{return homePhone;}
			set{homePhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's initials.
		/// </summary>
		public string Initials
		{
			get{return initials;}
			set{initials=value;}
		}

		/// <summary>
		/// Gets or sets contact's ISDN number.
		/// </summary>
		public string Isdn
		{
			get{return isdn;}
			set{isdn=value;}
		}

		/// <summary>
		/// Gets or sets contact's city.
		/// </summary>
		public string BusinessAddressCity
		{
			get{return businessAddressCity;}
			set{businessAddressCity=value;}
		}

		/// <summary>
		/// Gets or sets contact's maanger name.
		/// </summary>
		public string ManagerName
		{
			get{return managerName;}
			set{managerName=value;}
		}

		/// <summary>
		/// Gets or sets contact's middle name.
		/// </summary>
		public string MiddleName
		{
			get{return middleName;}
			set{middleName=value;}
		}

		/// <summary>
		/// Gets or sets contact's nickname.
		/// </summary>
		public string Nickname
		{
			get{return nickname;}
			set{nickname=value;}
		}

		/// <summary>
		/// Gets or sets contact's office location.
		/// </summary>
		public string OfficeLocation
		{
			get{return officeLocation;}
			set{officeLocation=value;}
		}

		/// <summary>
		/// Gets or sets contact's other city.
		/// </summary>
		public string OtherAddressCity
		{
			get{return otherAddressCity;}
			set{otherAddressCity=value;}
		}

		/// <summary>
		/// Gets or sets contact's other country.
		/// </summary>
		public string OtherAddressCountry
		{
			get{return otherAddressCountry;}
			set{otherAddressCountry=value;}
		}

		/// <summary>
		/// Gets or sets contact's other postal code.
		/// </summary>
		public string OtherAddressPostalCode
		{
			get{return otherAddressPostalCode;}
			set{otherAddressPostalCode=value;}
		}

		/// <summary>
		/// Gets or sets contact's other state.
		/// </summary>
		public string OtherAddressState
		{
			get{return otherAddressState;}
			set{otherAddressState=value;}
		}

		/// <summary>
		/// Gets or sets contact's other street.
		/// </summary>
		public string OtherAddressStreet
		{
			get{return otherAddressStreet;}
			set{otherAddressStreet=value;}
		}

		/// <summary>
		/// Gets or sets contact's other phone.
		/// </summary>
		public string OtherPhone
		{
			get{return otherPhone;}
			set{otherPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's pager.
		/// </summary>
		public string Pager
		{
			get{return pager;}
			set{pager=value;}
		}

		/// <summary>
		/// Gets or sets contact's personal home page.
		/// </summary>
		public string PersonalHomePage
		{
			get{return personalHomePage;}
			set{personalHomePage=value;}
		}

		/// <summary>
		/// Gets or sets contact's postal address.
		/// </summary>
		public string PostalAddress
		{
			get{return postalAddress;}
			set{postalAddress=value;}
		}

		/// <summary>
		/// Gets or sets contact's business postal code.
		/// </summary>
		public string BusinessAddressPostalCode
		{
			get{return businessAddressPostalCode;}
			set{businessAddressPostalCode=value;}
		}

		/// <summary>
		/// Gets or sets contact's business post office box.
		/// </summary>
		public string BusinessAddressPostOfficeBox
		{
			get{return businessAddressPostOfficeBox;}
			set{businessAddressPostOfficeBox=value;}
		}

		/// <summary>
		/// Gets or sets contact's business state.
		/// </summary>
		public string BusinessAddressState
		{
			get{return businessAddressState;}
			set{businessAddressState=value;}
		}

		/// <summary>
		/// Gets or sets contact's business street.
		/// </summary>
		public string BusinessAddressStreet
		{
			get{return businessAddressStreet;}
			set{businessAddressStreet=value;}
		}

		/// <summary>
		/// Gets or sets contact's primary fax.
		/// </summary>
		public string PrimaryFax
		{
			get{return primaryFax;}
			set{primaryFax=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's primary phone.
		/// </summary>
		public string PrimaryPhone
		{
			get{return primaryPhone;}
			set{primaryPhone=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's profession.
		/// </summary>
		public string Profession
		{
			get{return profession;}
			set{profession=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's radio phone.
		/// </summary>
		public string RadioPhone
		{
			get{return radioPhone;}
			set{radioPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's spouce name.
		/// </summary>
		public string SpouseName
		{
			get{return spouseName;}
			set{spouseName=value;}
		}

		/// <summary>
		/// Gets or sets contact's surname.
		/// </summary>
		public string Surname
		{
			get{return surname;}
			set{surname=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's telex.
		/// </summary>
		public string Telex
		{
			get{return telex;}
			set{telex=value;}
		}

		/// <summary>
		/// Gets or sets contact's title.
		/// </summary>
		public string Title
		{
			get{return title;}
			set{title=value;}
		}

		/// <summary>
		/// Gets or sets contacts TTY/TDD phone.
		/// </summary>
		public string TtyTddPhone
		{
			get{return ttyTddPhone;}
			set{ttyTddPhone=value;}
		}

		/// <summary>
		/// Gets or sets contact's wedding anniversary.
		/// </summary>
		public DateTime WeddingAnniversary
		{
			get{return weddingAnniversary;}
			set{weddingAnniversary=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's gender.
		/// </summary>
		public Gender Gender
		{
			get{return gender;}
			set{gender=value;}
		}

		/// <summary>
		/// Gets or sets the contact's selected mailing address.
		/// </summary>
		public SelectedMailingAddress SelectedMailingAddress
		{
			get{return selectedMailingAddress;}
			set{selectedMailingAddress=value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a contact has picture.
		/// </summary>
		public bool ContactHasPicture
		{
			get{return contactHasPicture;}
			set{contactHasPicture=value;}
		}

		/// <summary>
		/// Gets or sets a contact's file as name.
		/// </summary>
		public string FileAs
		{
			get{return fileAs;}
			set{fileAs=value;}
		}

		/// <summary>
		/// Gets or sets the IM address.
		/// </summary>
		public string InstantMessengerAddress
		{
			get{return instantMessengerAddress;}
			set{instantMessengerAddress=value;}
		}

		/// <summary>
		/// Gets or sets contact's Internet free/busy address.
		/// </summary>
		public string InternetFreeBusyAddress
		{
			get{return internetFreeBusyAddress;}
			set{internetFreeBusyAddress=value;}
		}

		/// <summary>
		/// Gets or sets the contact's business address.
		/// </summary>
		public string BusinessAddress
		{
			get{return businessAddress;}
			set{businessAddress=value;}
		}

		/// <summary>
		/// Gets or sets the contact's home address.
		/// </summary>
		public string HomeAddress
		{
			get{return homeAddress;}
			set{homeAddress=value;}
		}

		/// <summary>
		/// Gets or sets the contact's other address.
		/// </summary>
		public string OtherAddress
		{
			get{return otherAddress;}
			set{otherAddress=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 address.
		/// </summary>
		public string Email1Address
		{
			get{return email1Address;}
			set{email1Address=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 address.
		/// </summary>
		public string Email2Address
		{
			get{return email2Address;}
			set{email2Address=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 address.
		/// </summary>
		public string Email3Address
		{
			get{return email3Address;}
			set{email3Address=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 display name.
		/// </summary>
		public string Email1DisplayName
		{
			get{return email1DisplayName;}
			set{email1DisplayName=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 display name.
		/// </summary>
		public string Email2DisplayName
		{
			get{return email2DisplayName;}
			set{email2DisplayName=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 display name.
		/// </summary>
		public string Email3DisplayName
		{
			get{return email3DisplayName;}
			set{email3DisplayName=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 display as.
		/// </summary>
		public string Email1DisplayAs
		{
			get{return email1DisplayAs;}
			set{email1DisplayAs=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 display as.
		/// </summary>
		public string Email2DisplayAs
		{
			get{return email2DisplayAs;}
			set{email2DisplayAs=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 display as.
		/// </summary>
		public string Email3DisplayAs
		{
			get{return email3DisplayAs;}
			set{email3DisplayAs=value;}
		}

		/// <summary>
		/// Gets or sets the contact email 1 email type.
		/// </summary>
		public string Email1Type
		{
			get{return email1Type;}
			set{email1Type=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 email type.
		/// </summary>
		public string Email2Type
		{
			get{return email2Type;}
			set{email2Type=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 email type.
		/// </summary>
		public string Email3Type
		{
			get{return email3Type;}
			set{email3Type=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 entry id.
		/// </summary>
		public byte[] Email1EntryId
		{
			get{return email1EntryId;}
			set{email1EntryId=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 entry id.
		/// </summary>
		public byte[] Email2EntryId
		{
			get{return email2EntryId;}
			set{email2EntryId=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 entry id.
		/// </summary>
		public byte[] Email3EntryId
		{
			get{return email3EntryId;}
			set{email3EntryId=value;}
		}

		/// <summary>
		/// Gets the recipients of the message.
		/// </summary>
		public IList<Recipient> Recipients
		{
			// Recipients are changed through this list, since the property has no setter.
			get{return recipients;}
		}

		/// <summary>
		/// Gets the attachments of the message.
		/// </summary>
		public IList<Attachment> Attachments
		{
			// Attachments are changed through this list, since the property has no setter.
			get{return attachments;}
		}

		/// <summary>
		/// Gets the extended properties of the message.
		/// </summary>
		public ExtendedPropertyList ExtendedProperties
		{
			get{return extendedProperties;}
		}

		/// <summary>
		/// This exposes the raw property entries of the message, for use only inside the assembly.
		/// </summary>
		internal IList<NamedPropertyEntry> Properties
		{
			get{return namedPropertyEntries;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the message is embedded in another message.
		/// </summary>
		public bool IsEmbedded
		{
			get{return isEmbedded;}
			set{isEmbedded=value;}
		}

	}
}
