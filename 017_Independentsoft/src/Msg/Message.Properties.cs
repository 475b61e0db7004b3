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
				if(efm != null)
				{
					return efm;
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
			set{efm = value;}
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
				if(efm != null)
				{
					Encoding encoding = null;

					try
					{
						// The catch leaves encoding null when the code page is not supported, so
						// decoding moves on to the later checks instead of throwing.
						encoding = Encoding.GetEncoding((int)efc);
					}
					catch
					{

					}

					// -1 stands for "not found" in the charset scan below.
					int position = -1;
					int length = -1;

					// A code page of zero or below is never used, even if a lookup for it
					// succeeded.
					if(efc > 0 && encoding != null)
					{
						string body = encoding.GetString(efm, 0, efm.Length);

						return body;
					}
					else if(Utf8Validator.ValidateBytes(efm, efm.Length))
					{
						// This runs only when there is no usable code page and the bytes pass the
						// UTF-8 check.
						return System.Text.Encoding.UTF8.GetString(efm, 0, efm.Length);
					}
					else
					{
						// The bytes are decoded with messageEncoding only to search for the charset
						// declaration. A match at index 0 fails the test below and counts as not
						// found.
						position = messageEncoding.GetString(efm, 0, efm.Length).IndexOf(@"charset=");
											
						if(position > 0)
						{
							// The declared name must end with a double quote. Without a closing
							// quote after the match, length stays -1 and UTF-7 is used.
							length = messageEncoding.GetString(efm, 0, efm.Length).IndexOf("\"", position);
						}

						if(position != -1 && length != -1)
						{
							// Eight is the length of "charset=". For example, if "charset=" starts
							// at index 40 and the quote is at index 60, the name is the 12
							// characters from index 48 to 59, such as windows-1252.
							string codePage = messageEncoding.GetString(efm, 0, efm.Length).Substring(position+8, length-position-8);
						
							// This lookup is not wrapped in try, so an unknown charset name makes
							// the getter throw.
							encoding = Encoding.GetEncoding(codePage);
						}
						else
						{
							// With no declared charset, the bytes are read as UTF-7.
							encoding = Encoding.UTF7;
						}

						string body = encoding.GetString(efm, 0, efm.Length);
					
						return body;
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
					efm = System.Text.Encoding.UTF8.GetBytes(value);
					efc = 65001;
				}
			}
		}

        /// <summary>
        /// Identifies the last action an user has taken on a messages
        /// </summary>
        public LastVerbExecuted LastVerbExecuted
        {
            get { return egr; }
            set { egr = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the sensitivity of messages.
        /// </summary>
        public Sensitivity Sensitivity
		{
			get{return efn;}
			set{efn=value;}
		}

        /// <summary>
        /// Gets or sets the index entry of current conversation.
        /// </summary>
        public byte[] ConversationIndex
        {
            get{return efd;}
            set{efd=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is hidden.
        /// </summary>
        public bool IsHidden
        {
            get{return efe;}
            set{efe=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get{return eff;}
            set{eff=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message is a system message, such as secretarial notification.
        /// </summary>
        public bool IsSystem
        {
            get{return efg;}
            set{efg=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is important to override the timing of a message when the server's responsiveness declines.
        /// </summary>
        public bool DisableFullFidelity
        {
            get{return efh;}
            set{efh=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether this message has attachments.
        /// </summary>
        public bool HasAttachment
        {
            get{return efi;}
            set{efi=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the rich text formant (.rtf) and text formats of a message had identical data.
        /// </summary>
        public bool RtfInSync
        {
            get{return efj;}
            set{efj=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sender of a message requested a read acknowledgment.
        /// </summary>
        public bool ReadReceiptRequested
        {
            get{return efk;}
            set{efk=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the sender of a message requested a delivery report.
        /// </summary>
        public bool DeliveryReportRequested
        {
            get{return efl;}
            set{efl=value;}
        }

        /// <summary>
        /// Gets or sets the importance of the message.
        /// </summary>
        public Importance Importance
        {
            get{return efo;}
            set{efo=value;}
        }

        /// <summary>
        /// Gets or sets the priority of the message
        /// </summary>
        public Priority Priority
        {
            get{return efp;}
            set{efp=value;}
        }

        /// <summary>
        /// Gets or sets the flag for message.
        /// </summary>
        public FlagIcon FlagIcon
        {
            get{return efq;}
            set{efq=value;}
        }

        /// <summary>
        /// Gets or sets the followup status for message.
        /// </summary>
        public FlagStatus FlagStatus
        {
            get{return efr;}
            set{efr=value;}
        }

        /// <summary>
        /// Gets or sets object type.
        /// </summary>
        public ObjectType ObjectType
        {
            get{return efs;}
            set{efs=value;}
        }

        /// <summary>
        /// Gets or sets the email type of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingAddressType
        {
            get{return eft;}
            set{eft=value;}
        }

        /// <summary>
        /// Gets or sets the email address of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingEmailAddress
        {
            get{return efu;}
            set{efu=value;}
        }

        /// <summary>
        /// Gets or sets an object indentifier for the person the message was received on behalf of.
        /// </summary>
        public byte[] ReceivedRepresentingEntryId
        {
            get{return efv;}
            set{efv=value;}
        }

        /// <summary>
        /// Gets or sets the name of the person the message was received on behalf of.
        /// </summary>
        public string ReceivedRepresentingName
        {
            get{return efw;}
            set{efw=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the message delegate key.
        /// </summary>
        public byte[] ReceivedRepresentingSearchKey
        {
            get{return efx;}
            set{efx=value;}
        }

        /// <summary>
        /// Gets or sets the email type of the message deliver.
        /// </summary>
        public string ReceivedByAddressType
        {
            get{return efy;}
            set{efy=value;}
        }

        /// <summary>
        /// Gets or sets the email address of the message recepient.
        /// </summary>
        public string ReceivedByEmailAddress
        {
            get{return efz;}
            set{efz=value;}
        }

        /// <summary>
        /// Gets or sets an object identifier for the message recipient.
        /// </summary>
        public byte[] ReceivedByEntryId
        {
            get{return ega;}
            set{ega=value;}
        }

        /// <summary>
        /// Gets or sets the name of the person to receive a message.
        /// </summary>
        public string ReceivedByName
        {
            get{return egb;}
            set{egb=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key of the message sender.
        /// </summary>
        public byte[] ReceivedBySearchKey
        {
            get{return egc;}
            set{egc=value;}
        }

        /// <summary>
        /// Gets or sets the email address type of the entity that generated a message.
        /// </summary>
        public string SenderAddressType
        {
            get{return egd;}
            set{egd=value;}
        }

        /// <summary>
        /// Gets or sets the email address of a sender.
        /// </summary>
        public string SenderEmailAddress
        {
            get{return ege;}
            set{ege=value;}
        }

        /// <summary>
        /// Gets or sets the SMTP address of a sender.
        /// </summary>
        public string SenderSmtpAddress
        {
            get{return egf;}
            set{egf=value;}
        }

        /// <summary>
        /// Gets or sets the object identifier of a sender.
        /// </summary>
        public byte[] SenderEntryId
        {
            get{return egg;}
            set{egg=value;}
        }

        /// <summary>
        /// Gets or sets the name of a sender.
        /// </summary>
        public string SenderName
        {
            get{return egh;}
            set{egh=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key for a message sender.
        /// </summary>
        public byte[] SenderSearchKey
        {
            get{return egi;}
            set{egi=value;}
        }

        /// <summary>
        /// Gets or sets the email address type of a sender's delegate.
        /// </summary>
        public string SentRepresentingAddressType
        {
            get{return egj;}
            set{egj=value;}
        }

        /// <summary>
        /// Gets or sets the email address of a sender's delegate.
        /// </summary>
        public string SentRepresentingEmailAddress
        {
            get{return egk;}
            set{egk=value;}
        }

        /// <summary>
        /// Gets or sets the SMTP address of a sender's delegate.
        /// </summary>
        public string SentRepresentingSmtpAddress
        {
            get{return egl;}
            set{egl=value;}
        }

        /// <summary>
        /// Gets or sets the object identifier of a sender's delegate.
        /// </summary>
        public byte[] SentRepresentingEntryId
        {
            get{return egm;}
            set{egm=value;}
        }

        /// <summary>
        /// Gets or sets the name of a sender's delegate.
        /// </summary>
        public string SentRepresentingName
        {
            get{return egn;}
            set{egn=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating the delegate key for a sender's delegate.
        /// </summary>
        public byte[] SentRepresentingSearchKey
        {
            get{return ego;}
            set{ego=value;}
        }

        /// <summary>
        /// Gets or sets the headers of a message as they were transported through the mail system.
        /// </summary>
        public string TransportMessageHeaders
        {
            get{return egp;}
            set{egp=value;}
        }

        /// <summary>
        /// Gets message flags.
        /// </summary>
        public IList<MessageFlag> MessageFlags
        {
            // This is a read-only list reference. Callers change its contents, never replace it.
            get { return egs; }
        }

        /// <summary>
        /// Gets store support masks.
        /// </summary>
        public IList<StoreSupportMask> StoreSupportMasks
        {
            get { return egt; }
        }

        /// <summary>
        /// Gets or sets the version of the last Microsoft Outlook client to modify an object.
        /// </summary>
        public string OutlookVersion
        {
            get{return egu;}
            set{egu=value;}
        }

        /// <summary>
        /// Gets or sets the private version of the last Microsoft Outlook client to modify an object.
        /// </summary>
        public long OutlookInternalVersion
        {
            get{return egv;}
            // The value is narrowed to an unsigned 32-bit field, so -1 is stored as 4294967295,
            // and values above that lose their high bits.
            set{egv=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the common start time of a meeting or message recipient.
        /// </summary>
        public DateTime CommonStartTime
        {
            get{return egw;}
            set{egw=value;}
        }

        /// <summary>
        /// Gets or sets the common end time of a meeting or message recipient.
        /// </summary>
        public DateTime CommonEndTime
        {
            get{return egx;}
            set{egx=value;}
        }

        /// <summary>
        /// Gets or sets the date by which a recipient must act on a flag message.
        /// </summary>
        public DateTime FlagDueBy
        {
            get{return egy;}
            set{egy =value;}
        }

        /// <summary>
        /// Gets contact's companies.
        /// </summary>
        public IList<string> Companies
        {
            // The list instance is fixed. Add or remove names through it.
            get{return ehc;}
        }

        /// <summary>
        /// Gets contact's names.
        /// </summary>
        public IList<string> ContactNames
        {
            get{return ehd;}
        }

        /// <summary>
        /// Gets keywords.
        /// </summary>
        public IList<string> Keywords
        {
            get{return ehe;}
        }

        /// <summary>
        /// Gets categories.
        /// </summary>
        public IList<string> Categories
        {
            // Categories and Keywords return the same list, so an entry added through one shows up
            // in the other.
            get{return ehe;}
        }

        /// <summary>
        /// Gets a contact's billing information.
        /// </summary>
        public string BillingInformation
        {
            get{return ehf;}
            set{ehf=value;}
        }

        /// <summary>
        /// Gets distance traveled.
        /// </summary>
        public string Mileage
        {
            get{return ehg;}
            set{ehg=value;}
        }

        /// <summary>
        /// Gets an email account name.
        /// </summary>
        public string InternetAccountName
        {
            get{return ehm;}
            set{ehm=value;}
        }

        /// <summary>
        /// Gets or sets path to reminder sound.
        /// </summary>
        public string ReminderSoundFile
        {
            get{return ehh;}
            set{ehh=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the appointment is marked private,
        /// </summary>
        public bool IsPrivate
        {
            get{return ehi;}
            set{ehi=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an alternate reminder sound is selected.
        /// </summary>
        public bool ReminderOverrideDefault
        {
            get{return ehk;}
            set{ehk=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether to play the alternare reminder,
        /// </summary>
        public bool ReminderPlaySound
        {
            get{return ehl;}
            set{ehl=value;}
        }

        /// <summary>
        /// Gets or sets the appointment start date and time.
        /// </summary>
        public DateTime AppointmentStartTime
        {
            get{return ehn;}
            set{ehn=value;}
        }

        /// <summary>
        /// Gets or sets the appointment end date and time.
        /// </summary>
        public DateTime AppointmentEndTime
        {
            get{return eho;}
            set{eho=value;}
        }

        /// <summary>
        /// Gets or sets the free/busy status of an appointment.
        /// </summary>
        public BusyStatus BusyStatus
        {
            get{return ehr;}
            set{ehr=value;}
        }

        /// <summary>
        /// Gets or sets the location of a appointment.
        /// </summary>
        public string Location
        {
            get{return ehq;}
            set{ehq=value;}
        }

        /// <summary>
        /// Gets or sets the status of a meeting.
        /// </summary>
        public MeetingStatus MeetingStatus
        {
            get{return ehs;}
            set{ehs = value;}
        }

        /// <summary>
        /// Gets or sets response status.
        /// </summary>
        public ResponseStatus ResponseStatus
        {
            get{return eht;}
            set{eht=value;}
        }

        /// <summary>
        /// Gets or sets recurrence type.
        /// </summary>
        public RecurrenceType RecurrenceType
        {
            get{return ehu;}
            set{ehu=value;}
        }

        /// <summary>
        /// Gets or sets appointment message class.
        /// </summary>
        public string AppointmentMessageClass
        {
            get{return ehv;}
            set{ehv=value;}
        }

        /// <summary>
        /// Gets or sets time zone information string.
        /// </summary>
        public string TimeZone
        {
            get{return ehw;}
            set{ehw=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an appointment is recurring.
        /// </summary>
        public bool IsRecurring
        {
            get{return egz;}
            set{egz=value;}
        }

        /// <summary>
        /// Gets or sets a recurrence pattern description.
        /// </summary>
        public string RecurrencePatternDescription
        {
            get{return ehx;}
            set{ehx=value;}
        }

        /// <summary>
        /// Gets recurrence pattern.
        /// </summary>
        public RecurrencePattern RecurrencePattern
        {
            // There is no setter. The pattern object is changed in place.
            get{return ehy;}
        }

        /// <summary>
        /// Gets or sets an object identifier.
        /// </summary>
        public byte[] Guid
        {
            get{return ehz;}
            set{ehz=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether an appointment is an all-day event.
        /// </summary>
        public bool IsAllDayEvent
        {
            get{return ehp;}
            set{ehp=value;}
        }

        /// <summary>
        /// Gets or sets the color associated with an appointment.
        /// </summary>
        public long Label
        {
            get{return eia;}
            // The value is narrowed to a signed 32-bit field, so anything outside the int range
            // wraps. For example, 4294967297 reads back as 1.
            set{eia = (int)value;}
        }

        /// <summary>
        /// Gets or sets the duration (in minutes) of an appointment.
        /// </summary>
        public long Duration
        {
            get{return eib;}
            // The value is stored as unsigned 32-bit, so a negative duration such as -30 reads
            // back as 4294967266 minutes.
            set{eib=(uint)value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a reminder for a message is set.
        /// </summary>
        public bool IsReminderSet
        {
            get{return ehj;}
            set{ehj=value;}
        }

        /// <summary>
        /// Gets or sets a reminder's date and time.
        /// </summary>
        public DateTime ReminderTime
        {
            get{return eha;}
            set{eha=value;}
        }

        /// <summary>
        /// Gets or sets the number of minutes before the start of an appointment that a reminder occurs.
        /// </summary>
        public long ReminderMinutesBeforeStart
        {
            get{return ehb;}
            // The value is stored as unsigned 32-bit, so a negative value reads back as a large
            // positive number of minutes.
            set{ehb=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the start date of a task.
        /// </summary>
        public DateTime TaskStartDate
        {
            get{return eic;}
            set{eic=value;}
        }

        /// <summary>
        /// Gets or sets the due date of a task.
        /// </summary>
        public DateTime TaskDueDate
        {
            get{return eid;}
            set{eid=value;}
        }

        /// <summary>
        /// Gets or sets date and time when a task was completed.
        /// </summary>
        public DateTime DateCompleted
        {
            get{return eil;}
            set{eil=value;}
        }

        /// <summary>
        /// Gets or sets task status.
        /// </summary>
        public TaskStatus TaskStatus
        {
            get{return eim;}
            set{eim=value;}
        }

        /// <summary>
        /// Gets or sets the percentage of task together.
        /// </summary>
        public double PercentComplete
        {
            get{return eig;}
            set{eig=value;}
        }

        /// <summary>
        /// Gets or sets ownership of a task.
        /// </summary>
        public TaskOwnership TaskOwnership
        {
            get{return ein;}
            set{ein=value;}
        }

        /// <summary>
        /// Gets or sets task delegation state.
        /// </summary>
        public TaskDelegationState TaskDelegationState
        {
            get{return eio;}
            set{eio=value;}
        }

        /// <summary>
        /// Gets or sets the task owner.
        /// </summary>
        public string Owner
        {
            get{return eie;}
            set{eie=value;}
        }

        /// <summary>
        /// Gets or sets the task's dlegator.
        /// </summary>
        public string Delegator
        {
            get{return eif;}
            set{eif=value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a task is team task.
        /// </summary>
        public bool IsTeamTask
        {
            get{return eij;}
            set{eij=value;}
        }

        /// <summary>
        /// Gets or sets the actual work time of a task.
        /// </summary>
        public long ActualWork
        {
            get{return eih;}
            // The value is stored as unsigned 32-bit, so negative input wraps to a large positive
            // value.
            set{eih=(uint)value;}
        }

        /// <summary>
        /// Gets or sets the total work time of a task.
        /// </summary>
        public long TotalWork
        {
            get{return eii;}
            // The value is stored as unsigned 32-bit, the same as ActualWork.
            set{eii=(uint)value;}
        }

        /// <summary>
        /// Gets or sets a value indicating whether a specific note is complete.
        /// </summary>
        public bool IsComplete
        {
            get{return eik;}
            set{eik=value;}
        }

        /// <summary>
        /// Gets or sets height of the note window.
        /// </summary>
        public long NoteHeight
        {
            get{return eiq;}
            // Window measurements are stored as unsigned 32-bit, so negative input wraps. This
            // applies to NoteWidth, NoteTop and NoteLeft as well.
            set{eiq=(uint)value;}
        }

        /// <summary>
        /// Gets or sets width of the note window.
        /// </summary>
        public long NoteWidth
        {
            get{return eip;}
            set{eip=(uint)value;}
        }

        /// <summary>
        /// Gets or sets measurement from the top edge of the screen to the top edge of the note window.
        /// </summary>
        public long NoteTop
        {
            get{return eis;}
            // A window above the screen edge cannot be kept as a negative value, because -10 reads
            // back as 4294967286.
            set{eis=(uint)value;}
        }

        /// <summary>
        /// Gets or sets measurement from the left edge of the screen to the left edge of the note window.
        /// </summary>
        public long NoteLeft
        {
            get{return eir;}
            set{eir=(uint)value;}
        }
        
        /// <summary>
        /// Gets or sets the note color.
        /// </summary>
        public NoteColor NoteColor
        {
            get{return eit;}
            set{eit=value;}
        }

        /// <summary>
        /// Gets or sets the journal start time.
        /// </summary>
        public DateTime JournalStartTime
        {
            get{return eiu;}
            set{eiu=value;}
        }

        /// <summary>
        /// Gets or sets the journal end time.
        /// </summary>
        public DateTime JournalEndTime
        {
            get{return eiv;}
            set{eiv=value;}
        }

        /// <summary>
        /// Gets or sets the journal type.
        /// </summary>
        public string JournalType
        {
            get{return eiw;}
            set{eiw=value;}
        }

        /// <summary>
        /// Gets or sets the journal type description.
        /// </summary>
        public string JournalTypeDescription
        {
            get{return eix;}
            set{eix=value;}
        }
        
        /// <summary>
        /// Gets or sets the journal duration in minutes.
        /// </summary>
        public long JournalDuration
        {
            get{return eiy;}
            // The value is stored as unsigned 32-bit, so negative input wraps to a large positive
            // value.
            set{eiy=(uint)value;}
        }

		/// <summary>
		/// Gets or sets contact's birthday.
		/// </summary>
		public DateTime Birthday
		{
			get{return eiz;}
			set{eiz=value;}
		}

		/// <summary>
		/// Gets contact's children names.
		/// </summary>
		public IList<string> ChildrenNames
		{
			get{return eja;}
		}

		/// <summary>
		/// Gets or sets contact's assistent name.
		/// </summary>
		public string AssistentName
		{
			get{return ejb;}
			set{ejb=value;}
		}

		/// <summary>
		/// Gets or sets contact's assistent phone.
		/// </summary>
		public string AssistentPhone
		{
			get{return ejc;}
			set{ejc=value;}
		}

		/// <summary>
		/// Gets or sets contact's business phone.
		/// </summary>
		public string BusinessPhone
		{
			get{return ejd;}
			set{ejd=value;}
		}

		/// <summary>
		/// Gets or sets contact's business phone 2.
		/// </summary>
		public string BusinessPhone2
		{
			get{return eje;}
			set{eje=value;}
		}


		/// <summary>
		/// Gets or sets contact's business fax.
		/// </summary>
		public string BusinessFax
		{
			get{return ejf;}
			set{ejf=value;}
		}

		/// <summary>
		/// Gets or sets contact's business home page.
		/// </summary>
		public string BusinessHomePage
		{
			get{return ejg;}
			set{ejg=value;}
		}

		/// <summary>
		/// Gets or sets contact's callback phone.
		/// </summary>
		public string CallbackPhone
		{
			get{return ejh;}
			set{ejh=value;}
		}

		/// <summary>
		/// Gets or sets contact's car phone.
		/// </summary>
		public string CarPhone
		{
			get{return eji;}
			set{eji=value;}
		}

		/// <summary>
		/// Gets or sets contact's cellular phone.
		/// </summary>
		public string CellularPhone
		{
			get{return ejj;}
			set{ejj=value;}
		}

		/// <summary>
		/// Gets or sets contact's company main phone.
		/// </summary>
		public string CompanyMainPhone
		{
			get{return ejk;}
			set{ejk=value;}
		}

		/// <summary>
		/// Gets or sets contact's company name.
		/// </summary>
		public string CompanyName
		{
			get{return ejl;}
			set{ejl=value;}
		}

		/// <summary>
		/// Gets or sets contact's computer network name.
		/// </summary>
		public string ComputerNetworkName
		{
			get{return ejm;}
			set{ejm=value;}
		}

		/// <summary>
		/// Gets or sets contact's country.
		/// </summary>
		public string BusinessAddressCountry
		{
			get{return eku;}
			set{eku=value;}
		}

		/// <summary>
		/// Gets or sets contact's customer id.
		/// </summary>
		public string CustomerId
		{
			get{return ejn;}
			set{ejn=value;}
		}

		/// <summary>
		/// Gets or sets contact's department name.
		/// </summary>
		public string DepartmentName
		{
			get{return ejo;}
			set{ejo=value;}
		}

		/// <summary>
		/// Gets or sets contact's display name.
		/// </summary>
		public string DisplayName
		{
			get{return ejp;}
			set{ejp=value;}
		}

		/// <summary>
		/// Gets or sets display prefix.
		/// </summary>
		public string DisplayNamePrefix
		{
			get{return ejq;}
			set{ejq=value;}
		}

		/// <summary>
		/// Gets or sets contact's FTP site.
		/// </summary>
		public string FtpSite
		{
			get{return ejr;}
			set{ejr=value;}
		}

		/// <summary>
		/// Gets or sets contact's generation.
		/// </summary>
		public string Generation
		{
			get{return ejs;}
			set{ejs=value;}
		}

		/// <summary>
		/// Gets or sets contact's given name.
		/// </summary>
		public string GivenName
		{
			get{return ejt;}
			set{ejt=value;}
		}

		/// <summary>
		/// Gets or sets contact's government id.
		/// </summary>
		public string GovernmentId
		{
			get{return eju;}
			set{eju=value;}
		}

		/// <summary>
		/// Gets or sets contact's hobbies.
		/// </summary>
		public string Hobbies
		{
			get{return ejv;}
			set{ejv=value;}
		}

		/// <summary>
		/// Gets or sets contact's home phone 2.
		/// </summary>
		public string HomePhone2
		{
			get{return ejw;}
			set{ejw=value;}
		}

		/// <summary>
		/// Gets or sets contact's home city.
		/// </summary>
		public string HomeAddressCity
		{
			get{return ejx;}
			set{ejx=value;}
		}

		/// <summary>
		/// Gets or sets contact's home country.
		/// </summary>
		public string HomeAddressCountry
		{
			get{return ejy;}
			set{ejy=value;}
		}

		/// <summary>
		/// Gets or sets contact's home postal code.
		/// </summary>
		public string HomeAddressPostalCode
		{
			get{return ejz;}
			set{ejz=value;}
		}

		/// <summary>
		/// Gets or sets contact's home post office box.
		/// </summary>
		public string HomeAddressPostOfficeBox
		{
			get{return eka;}
			set{eka=value;}
		}

		/// <summary>
		/// Gets or sets contact's home state.
		/// </summary>
		public string HomeAddressState
		{
			get{return ekb;}
			set{ekb=value;}
		}

		/// <summary>
		/// Gets or sets contact's home street.
		/// </summary>
		public string HomeAddressStreet
		{
			get{return ekc;}
			set{ekc=value;}
		}

		/// <summary>
		/// Gets or sets contact's home fax.
		/// </summary>
		public string HomeFax
		{
			get{return ekd;}
			set{ekd=value;}
		}

		/// <summary>
		/// Gets or sets contact's home phone.
		/// </summary>
		public string HomePhone
		{
			get{return eke;}
			set{eke=value;}
		}

		/// <summary>
		/// Gets or sets contact's initials.
		/// </summary>
		public string Initials
		{
			get{return ekf;}
			set{ekf=value;}
		}

		/// <summary>
		/// Gets or sets contact's ISDN number.
		/// </summary>
		public string Isdn
		{
			get{return ekg;}
			set{ekg=value;}
		}

		/// <summary>
		/// Gets or sets contact's city.
		/// </summary>
		public string BusinessAddressCity
		{
			get{return ekv;}
			set{ekv=value;}
		}

		/// <summary>
		/// Gets or sets contact's maanger name.
		/// </summary>
		public string ManagerName
		{
			get{return ekh;}
			set{ekh=value;}
		}

		/// <summary>
		/// Gets or sets contact's middle name.
		/// </summary>
		public string MiddleName
		{
			get{return eki;}
			set{eki=value;}
		}

		/// <summary>
		/// Gets or sets contact's nickname.
		/// </summary>
		public string Nickname
		{
			get{return ekj;}
			set{ekj=value;}
		}

		/// <summary>
		/// Gets or sets contact's office location.
		/// </summary>
		public string OfficeLocation
		{
			get{return ekk;}
			set{ekk=value;}
		}

		/// <summary>
		/// Gets or sets contact's other city.
		/// </summary>
		public string OtherAddressCity
		{
			get{return ekl;}
			set{ekl=value;}
		}

		/// <summary>
		/// Gets or sets contact's other country.
		/// </summary>
		public string OtherAddressCountry
		{
			get{return ekm;}
			set{ekm=value;}
		}

		/// <summary>
		/// Gets or sets contact's other postal code.
		/// </summary>
		public string OtherAddressPostalCode
		{
			get{return ekn;}
			set{ekn=value;}
		}

		/// <summary>
		/// Gets or sets contact's other state.
		/// </summary>
		public string OtherAddressState
		{
			get{return eko;}
			set{eko=value;}
		}

		/// <summary>
		/// Gets or sets contact's other street.
		/// </summary>
		public string OtherAddressStreet
		{
			get{return ekp;}
			set{ekp=value;}
		}

		/// <summary>
		/// Gets or sets contact's other phone.
		/// </summary>
		public string OtherPhone
		{
			get{return ekq;}
			set{ekq=value;}
		}

		/// <summary>
		/// Gets or sets contact's pager.
		/// </summary>
		public string Pager
		{
			get{return ekr;}
			set{ekr=value;}
		}

		/// <summary>
		/// Gets or sets contact's personal home page.
		/// </summary>
		public string PersonalHomePage
		{
			get{return eks;}
			set{eks=value;}
		}

		/// <summary>
		/// Gets or sets contact's postal address.
		/// </summary>
		public string PostalAddress
		{
			get{return ekt;}
			set{ekt=value;}
		}

		/// <summary>
		/// Gets or sets contact's business postal code.
		/// </summary>
		public string BusinessAddressPostalCode
		{
			get{return ekw;}
			set{ekw=value;}
		}

		/// <summary>
		/// Gets or sets contact's business post office box.
		/// </summary>
		public string BusinessAddressPostOfficeBox
		{
			get{return ekx;}
			set{ekx=value;}
		}

		/// <summary>
		/// Gets or sets contact's business state.
		/// </summary>
		public string BusinessAddressState
		{
			get{return eky;}
			set{eky=value;}
		}

		/// <summary>
		/// Gets or sets contact's business street.
		/// </summary>
		public string BusinessAddressStreet
		{
			get{return ekz;}
			set{ekz=value;}
		}

		/// <summary>
		/// Gets or sets contact's primary fax.
		/// </summary>
		public string PrimaryFax
		{
			get{return ela;}
			set{ela=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's primary phone.
		/// </summary>
		public string PrimaryPhone
		{
			get{return elb;}
			set{elb=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's profession.
		/// </summary>
		public string Profession
		{
			get{return elc;}
			set{elc=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's radio phone.
		/// </summary>
		public string RadioPhone
		{
			get{return eld;}
			set{eld=value;}
		}

		/// <summary>
		/// Gets or sets contact's spouce name.
		/// </summary>
		public string SpouseName
		{
			get{return ele;}
			set{ele=value;}
		}

		/// <summary>
		/// Gets or sets contact's surname.
		/// </summary>
		public string Surname
		{
			get{return elf;}
			set{elf=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's telex.
		/// </summary>
		public string Telex
		{
			get{return elg;}
			set{elg=value;}
		}

		/// <summary>
		/// Gets or sets contact's title.
		/// </summary>
		public string Title
		{
			get{return elh;}
			set{elh=value;}
		}

		/// <summary>
		/// Gets or sets contacts TTY/TDD phone.
		/// </summary>
		public string TtyTddPhone
		{
			get{return eli;}
			set{eli=value;}
		}

		/// <summary>
		/// Gets or sets contact's wedding anniversary.
		/// </summary>
		public DateTime WeddingAnniversary
		{
			get{return elj;}
			set{elj=value;}
		}
		
		/// <summary>
		/// Gets or sets contact's gender.
		/// </summary>
		public Gender Gender
		{
			get{return elk;}
			set{elk=value;}
		}

		/// <summary>
		/// Gets or sets the contact's selected mailing address.
		/// </summary>
		public SelectedMailingAddress SelectedMailingAddress
		{
			get{return ell;}
			set{ell=value;}
		}

		/// <summary>
		/// Gets or sets a value indicating whether a contact has picture.
		/// </summary>
		public bool ContactHasPicture
		{
			get{return elm;}
			set{elm=value;}
		}

		/// <summary>
		/// Gets or sets a contact's file as name.
		/// </summary>
		public string FileAs
		{
			get{return eln;}
			set{eln=value;}
		}

		/// <summary>
		/// Gets or sets the IM address.
		/// </summary>
		public string InstantMessengerAddress
		{
			get{return elo;}
			set{elo=value;}
		}

		/// <summary>
		/// Gets or sets contact's Internet free/busy address.
		/// </summary>
		public string InternetFreeBusyAddress
		{
			get{return elp;}
			set{elp=value;}
		}

		/// <summary>
		/// Gets or sets the contact's business address.
		/// </summary>
		public string BusinessAddress
		{
			get{return elq;}
			set{elq=value;}
		}

		/// <summary>
		/// Gets or sets the contact's home address.
		/// </summary>
		public string HomeAddress
		{
			get{return elr;}
			set{elr=value;}
		}

		/// <summary>
		/// Gets or sets the contact's other address.
		/// </summary>
		public string OtherAddress
		{
			get{return els;}
			set{els=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 address.
		/// </summary>
		public string Email1Address
		{
			get{return elt;}
			set{elt=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 address.
		/// </summary>
		public string Email2Address
		{
			get{return elu;}
			set{elu=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 address.
		/// </summary>
		public string Email3Address
		{
			get{return elv;}
			set{elv=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 display name.
		/// </summary>
		public string Email1DisplayName
		{
			get{return elw;}
			set{elw=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 display name.
		/// </summary>
		public string Email2DisplayName
		{
			get{return elx;}
			set{elx=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 display name.
		/// </summary>
		public string Email3DisplayName
		{
			get{return ely;}
			set{ely=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 display as.
		/// </summary>
		public string Email1DisplayAs
		{
			get{return elz;}
			set{elz=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 display as.
		/// </summary>
		public string Email2DisplayAs
		{
			get{return ema;}
			set{ema=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 display as.
		/// </summary>
		public string Email3DisplayAs
		{
			get{return emb;}
			set{emb=value;}
		}

		/// <summary>
		/// Gets or sets the contact email 1 email type.
		/// </summary>
		public string Email1Type
		{
			get{return emc;}
			set{emc=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 email type.
		/// </summary>
		public string Email2Type
		{
			get{return emd;}
			set{emd=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 email type.
		/// </summary>
		public string Email3Type
		{
			get{return eme;}
			set{eme=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 1 entry id.
		/// </summary>
		public byte[] Email1EntryId
		{
			get{return emf;}
			set{emf=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 2 entry id.
		/// </summary>
		public byte[] Email2EntryId
		{
			get{return emg;}
			set{emg=value;}
		}

		/// <summary>
		/// Gets or sets the contact's email 3 entry id.
		/// </summary>
		public byte[] Email3EntryId
		{
			get{return emh;}
			set{emh=value;}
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
			get{return emj;}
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
