namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a set of properties and flags that apply to a meeting request or a meeting message.
	/// </summary>
	public class MeetingRequestPropertyPath : MeetingMessagePropertyPath
	{		
		/// <summary>
		/// Specifies the status of a recipient at the time the meeting request is sent. This allows the meeting organizer to show the status of each recipient in the attendees list.
		/// </summary>
		public static readonly UnindexedPropertyPath IntendedFreeBusyStatus = new UnindexedPropertyPath(Exchange.StringConstant.IntendedBusyStatus);

		/// <summary>
		/// Specifies whether a meeting or a meeting message is private.
		/// </summary>
		public static readonly PropertyId IsPrivate = new PropertyId(34054, StandardPropertySet.Common, MapiPropertyType.Boolean);

		/// <summary>
		/// Specifies the attendee's availability for an appointment or meeting: free, tentative, busy or out of office.
		/// </summary>
		public static readonly PropertyId BusyStatus = new PropertyId(33285, StandardPropertySet.Appointment, MapiPropertyType.Integer);

		/// <summary>
		/// Specifies a bitmask of values that represent the status of the meeting. 
		/// </summary>
		public static readonly PropertyId MeetingStatus = new PropertyId(33303, StandardPropertySet.Appointment, MapiPropertyType.Integer);

		/// <summary>
		/// Specifies the latest schedule information response from the attendee.
		/// </summary>
		public static readonly PropertyId ResponseStatus = new PropertyId(33304, StandardPropertySet.Appointment, MapiPropertyType.Integer);

		/// <summary>
		/// Specifies date and time on which the meeting is proposed to start.
		/// </summary>
		public static readonly PropertyId CommonStartTime = new PropertyId(34070, StandardPropertySet.Common, MapiPropertyType.SystemTime);

		/// <summary>
		/// Specifies date and time on which the proposed meeting is proposed to end. The proposed end time must be later than the proposed start time.
		/// </summary>
		public static readonly PropertyId CommonEndTime = new PropertyId(34071, StandardPropertySet.Common, MapiPropertyType.SystemTime);

		/// <summary>
		/// Specifies whether the reminder overrides the default reminder behavior.
		/// </summary>
		public static readonly PropertyId ReminderOverrideDefault = new PropertyId(34076, StandardPropertySet.Common, MapiPropertyType.Boolean);

		/// <summary>
		/// Specifies whther to play a sound as notification when the reminder is triggered.
		/// </summary>
		public static readonly PropertyId ReminderPlaySound = new PropertyId(34078, StandardPropertySet.Common, MapiPropertyType.Boolean);

		/// <summary>
		/// Specifies the path of the sound file that is played when the reminder is triggered.
		/// </summary>
		public static readonly PropertyId ReminderSoundFile = new PropertyId(34079, StandardPropertySet.Common, MapiPropertyType.String);

		/// <summary>
		/// Specifies the color label of an appointment or meeting.
		/// </summary>
		public static readonly PropertyId Label = new PropertyId(33300, StandardPropertySet.Appointment, MapiPropertyType.Integer);

		/// <summary>
		/// Specifies a description of the recurrence pattern of a meeting.
		/// </summary>
		public static readonly PropertyId RecurrencePattern = new PropertyId(33330, StandardPropertySet.Appointment, MapiPropertyType.String);

		/// <summary>
		/// Specifies the start date and time of the recurrence of a meeting.
		/// </summary>
		public static readonly PropertyId RecurrenceStart = new PropertyId(33333, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);

		/// <summary>
		/// Specifies the end date and time of the recurrence of a meeting.
		/// </summary>
		public static readonly PropertyId RecurrenceEnd = new PropertyId(33334, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);

		/// <summary>
		/// Specifies the intended type of an appointment or meeting. All values must be supported for an appointment.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingRequestType = new UnindexedPropertyPath(Exchange.StringConstant.MeetingRequestType);

		/// <summary>
		/// Specifies the changes that are reflected in an updated meeting request.
		/// </summary>
		public static readonly UnindexedPropertyPath ChangeHighlights = new UnindexedPropertyPath(Exchange.StringConstant.ChangeHighlights);

		/// <summary>
		/// Specifies when the next reminder will be displayed.
		/// </summary>
		public static readonly UnindexedPropertyPath ReminderNextTime = new UnindexedPropertyPath(Exchange.StringConstant.ReminderNextTime);

		/// <summary>
		/// Specifies the intended start time of a meeting or a meeting message without regard to time zone information.
		/// </summary>
		public static readonly UnindexedPropertyPath StartWallClock = new UnindexedPropertyPath(Exchange.StringConstant.StartWallClock);

		/// <summary>
		/// Specifies the intended end time of a meeting or a meeting message without regard to time zone information.
		/// </summary>
		public static readonly UnindexedPropertyPath EndWallClock = new UnindexedPropertyPath(Exchange.StringConstant.EndWallClock);

		/// <summary>
		/// Specifies the start time of a meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath StartTime = new UnindexedPropertyPath(Exchange.StringConstant.StartTime);

		/// <summary>
		/// Specifies the end time of a meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath EndTime = new UnindexedPropertyPath(Exchange.StringConstant.EndTime);

		/// <summary>
		/// Specifies the original start time of a recurring meeting or meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath OriginalStartTime = new UnindexedPropertyPath(Exchange.StringConstant.OriginalStartTime);

		/// <summary>
		/// Specifies whether the meeting or meeting message is an all-day event.
		/// </summary>
		public static readonly UnindexedPropertyPath IsAllDayEvent = new UnindexedPropertyPath(Exchange.StringConstant.IsAllDayEvent);

		/// <summary>
		/// Specifies the free/busy status: free, tentative, busy or out of office.
		/// </summary>
		public static readonly UnindexedPropertyPath LegacyFreeBusyStatus = new UnindexedPropertyPath(Exchange.StringConstant.LegacyFreeBusyStatus);

		/// <summary>
		/// Specifies the location of a meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath Location = new UnindexedPropertyPath(Exchange.StringConstant.Location);

		/// <summary>
		/// Specifies the timing and location of a meeting or a meeting message in a user-readable format.
		/// </summary>
		public static readonly UnindexedPropertyPath When = new UnindexedPropertyPath(Exchange.StringConstant.When);

		/// <summary>
		/// Specifies whether the calendar item (appointment, meeting, or meeting message) is a meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath IsMeeting = new UnindexedPropertyPath(Exchange.StringConstant.IsMeeting);

		/// <summary>
		/// Specifies whether a meeting or a meeting message is canceled.
		/// </summary>
		public static readonly UnindexedPropertyPath IsCancelled = new UnindexedPropertyPath(Exchange.StringConstant.IsCancelled);

		/// <summary>
		/// Specifies whether a meeting or a meeting message is an appointment that repeats at regular intervals.
		/// </summary>
		public static readonly UnindexedPropertyPath IsRecurring = new UnindexedPropertyPath(Exchange.StringConstant.IsRecurring);

		/// <summary>
		/// Specifies whether a meeting request was sent for the meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingRequestWasSent = new UnindexedPropertyPath(Exchange.StringConstant.MeetingRequestWasSent);

		/// <summary>
		/// Specifies whether the instance is the primary (seriesMaster), an exception occurrence (exception), or a single item (single).
		/// </summary>
		public static readonly UnindexedPropertyPath InstanceType = new UnindexedPropertyPath(Exchange.StringConstant.InstanceType);

		/// <summary>
		/// Specifies whether an attendee has accepted the meeting, tentatively accepted it , declined it or not yet responded to it.
		/// </summary>
		public static readonly UnindexedPropertyPath MyResponse = new UnindexedPropertyPath(Exchange.StringConstant.MyResponse);

		/// <summary>
		/// Specifies the organizer of the meeting request.
		/// </summary>
		public static readonly UnindexedPropertyPath Organizer = new UnindexedPropertyPath(Exchange.StringConstant.Organizer);

		/// <summary>
		/// Specifies the recipients who has to attend the meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath RequiredAttendees = new UnindexedPropertyPath(Exchange.StringConstant.RequiredAttendees);
		 
		/// <summary>
		/// Specifies the recipients who is optional to attend the meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath OptionalAttendees = new UnindexedPropertyPath(Exchange.StringConstant.OptionalAttendees);

		/// <summary>
		/// Specifies the resource information related to a meeting request.		 
		/// </summary>
		public static readonly UnindexedPropertyPath Resources = new UnindexedPropertyPath(Exchange.StringConstant.Resources);
		 
		/// <summary>
		/// Specifies the total number of meetings that hold a time commitment for the Calendar owner at the same time as the meeting request item containing this property.
		/// </summary>
		public static readonly UnindexedPropertyPath ConflictingMeetingCount = new UnindexedPropertyPath(Exchange.StringConstant.ConflictingMeetingCount);
		 
		/// <summary>
		/// Specifies the total number of meetings held by the Calendar owner on the same day as the meeting request item containing this property.
		/// </summary>
		public static readonly UnindexedPropertyPath AdjacentMeetingCount = new UnindexedPropertyPath(Exchange.StringConstant.AdjacentMeetingCount);
		 
		/// <summary>
		/// Specifies the meetings that hold a time commitment for the Calendar owner at the same time as this meeting request.
		/// </summary>
		public static readonly UnindexedPropertyPath ConflictingMeetings = new UnindexedPropertyPath(Exchange.StringConstant.ConflictingMeetings);
		 
		/// <summary>
		/// Specifies the meetings held by the Calendar owner on the same day as this meeting request.
		/// </summary>
		public static readonly UnindexedPropertyPath AdjacentMeetings = new UnindexedPropertyPath(Exchange.StringConstant.AdjacentMeetings);

		/// <summary>
		/// Specifies the duration of the meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath Duration = new UnindexedPropertyPath(Exchange.StringConstant.Duration);

		/// <summary>
		/// Specifies the time zone for a meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath TimeZone = new UnindexedPropertyPath(Exchange.StringConstant.TimeZone);

		/// <summary>
		/// Specifies the time that an attendee sent a reply related to the meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath ReplyTime = new UnindexedPropertyPath(Exchange.StringConstant.ReplyTime);

		/// <summary>
		/// Specifies the number of times a meeting or meeting message was revised.
		/// </summary>
		public static readonly UnindexedPropertyPath SequenceNumber = new UnindexedPropertyPath(Exchange.StringConstant.SequenceNumber);

		/// <summary>
		/// Specifies the state of a meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath State = new UnindexedPropertyPath(Exchange.StringConstant.State);

		/// <summary>
		/// Specifies the recurrence pattern for a recurring meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath Recurrence = new UnindexedPropertyPath(Exchange.StringConstant.Recurrence);

		/// <summary>
		/// Specifies the first occurrence of a recurring meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath FirstOccurrence = new UnindexedPropertyPath(Exchange.StringConstant.FirstOccurrence);

		/// <summary>
		/// Specifies the last occurrence of a recurring meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath LastOccurrence = new UnindexedPropertyPath(Exchange.StringConstant.LastOccurrence);

		/// <summary>
		/// Specifies the modified occurrences of a meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath ModifiedOccurrences = new UnindexedPropertyPath(Exchange.StringConstant.ModifiedOccurrences);

		/// <summary>
		/// Specifies the deleted occurrences of a recurring meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath DeletedOccurrences = new UnindexedPropertyPath(Exchange.StringConstant.DeletedOccurrences);

		/// <summary>
		/// Specifies the default time zone of a recurring meeting or a meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingTimeZone = new UnindexedPropertyPath(Exchange.StringConstant.MeetingTimeZone);			

		/// <summary>
		/// Specifies the start time zone.
		/// </summary>
		public static readonly UnindexedPropertyPath StartTimeZone = new UnindexedPropertyPath(Exchange.StringConstant.StartTimeZone);

		/// <summary>
		/// Specifies the end time zone.
		/// </summary>
		public static readonly UnindexedPropertyPath EndTimeZone = new UnindexedPropertyPath(Exchange.StringConstant.EndTimeZone);

		/// <summary>
		/// Specifies the type of conferencing services.
		/// </summary>
		public static readonly UnindexedPropertyPath ConferenceType = new UnindexedPropertyPath(Exchange.StringConstant.ConferenceType);

		/// <summary>
		/// Specifies if new time of the meeting can be propsed.
		/// </summary>
		public static readonly UnindexedPropertyPath AllowNewTimeProposal = new UnindexedPropertyPath(Exchange.StringConstant.AllowNewTimeProposal);

		/// <summary>
		/// Specifies if the meeting is an online meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath IsOnlineMeeting = new UnindexedPropertyPath(Exchange.StringConstant.IsOnlineMeeting);

		/// <summary>
		/// Specifies the location of the related Meeting Workspace site for an online meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingWorkspaceUrl = new UnindexedPropertyPath(Exchange.StringConstant.MeetingWorkspaceUrl);

		/// <summary>
		/// Specifies the location of the NetShow server that is used to publish the meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath NetShowUrl = new UnindexedPropertyPath(Exchange.StringConstant.NetShowUrl);

		/// <summary>
		/// Specifies additional location information for the meeting or meeting message.
		/// </summary>
		public static readonly UnindexedPropertyPath EnhancedLocation = new UnindexedPropertyPath(Exchange.StringConstant.EnhancedLocation);

		/// <summary>
		/// Specifies the URL for joining an online meeting.
		/// </summary>
		public static readonly UnindexedPropertyPath JoinOnlineMeetingUrl = new UnindexedPropertyPath(Exchange.StringConstant.JoinOnlineMeetingURL);

		/// <summary>
		/// Specifies the online meeting settings to be used when an organizer sends a meeting request in Microsoft Skype for Business. 
		/// </summary>
		public static readonly UnindexedPropertyPath OnlineMeetingSettings = new UnindexedPropertyPath(Exchange.StringConstant.OnlineMeetingSettings);			

		/// <summary>
		/// Specifies the level of the priority of a meeting or a meeting message.
		/// </summary>
		public static readonly PropertyTag Priority = MapiPropertyTag.PR_PRIORITY;

		/// <summary>
		/// The constructor is internal, so code outside this assembly cannot create an instance.
		/// Every member here is static, so an instance carries no data of its own.
		/// </summary>
		internal MeetingRequestPropertyPath()
		{
		}

		/// <summary>
		/// Gets a list with all property paths.
		/// </summary>
		public static System.Collections.Generic.IList<PropertyPath> AllPropertyPaths
		{
			// A new list is built on every read. A caller may add to it, remove from it or reorder
			// it without affecting later reads or the static fields it was filled from.
			get
			{
				// The list is typed as PropertyPath, so it can hold named paths, extended property
				// ids and property tags side by side.
				System.Collections.Generic.IList<PropertyPath> paths = new System.Collections.Generic.List<PropertyPath>();

				// The inherited meeting-message paths go in first, in the base list's own order.
				// The meeting-request paths follow, so a caller that relies on position sees the
				// shared paths at the front.
				for (int i = 0; i < MeetingMessagePropertyPath.AllPropertyPaths.Count; i++)
				{
					// List.Add does not check for duplicates. A path that also appears in the base
					// list shows up twice in the result.
					paths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);
				}

				// From here on, the paths declared in this class are added one by one. Declaring a
				// new static field does not add it to this list; it has to be added here as well.
				paths.Add(IntendedFreeBusyStatus);
				paths.Add(MeetingRequestType);
				paths.Add(ChangeHighlights);
				// These three reminder paths are members of ItemPropertyPath, not of this class.
				// They are listed so that reminder details come back together with the meeting
				// times.
				paths.Add(ItemPropertyPath.ReminderDueBy);
				paths.Add(ItemPropertyPath.ReminderIsSet);
				paths.Add(ItemPropertyPath.ReminderMinutesBeforeStart);
				paths.Add(StartTime);
				paths.Add(EndTime);
				paths.Add(OriginalStartTime);
				paths.Add(IsAllDayEvent);
				paths.Add(LegacyFreeBusyStatus);
				paths.Add(Location);
				paths.Add(When);
				paths.Add(IsMeeting);
				paths.Add(IsCancelled);
				paths.Add(IsRecurring);
				paths.Add(MeetingRequestWasSent);
				// IsResponseRequested is taken from MessagePropertyPath. It sits among the meeting
				// flags so that every response-related value is requested together.
				paths.Add(MessagePropertyPath.IsResponseRequested);
				paths.Add(InstanceType);
				paths.Add(MyResponse);
				paths.Add(Organizer);
				paths.Add(RequiredAttendees);
				paths.Add(OptionalAttendees);
				paths.Add(Resources);
				paths.Add(ConflictingMeetingCount);
				paths.Add(AdjacentMeetingCount);
				paths.Add(ConflictingMeetings);
				paths.Add(AdjacentMeetings);
				paths.Add(Duration);
				paths.Add(TimeZone);
				paths.Add(ReplyTime);
				paths.Add(SequenceNumber);
				paths.Add(State);
				paths.Add(Recurrence);
				paths.Add(FirstOccurrence);
				paths.Add(LastOccurrence);
				paths.Add(ModifiedOccurrences);
				paths.Add(DeletedOccurrences);
				paths.Add(MeetingTimeZone);
				paths.Add(StartTimeZone);
				paths.Add(EndTimeZone);
				paths.Add(ConferenceType);
				paths.Add(AllowNewTimeProposal);
				paths.Add(IsOnlineMeeting);
				paths.Add(MeetingWorkspaceUrl);
				paths.Add(NetShowUrl);
				// From here on, the entries are extended MAPI properties identified by a numeric
				// id, a property set and a value type, rather than named paths. They compile as
				// list items only because PropertyId derives from PropertyPath.
				paths.Add(IsPrivate);
				paths.Add(BusyStatus);
				paths.Add(MeetingStatus);
				paths.Add(ResponseStatus);
				// These are the proposed start and end times from the common property set. They
				// are separate from the StartTime and EndTime paths added earlier, so both forms
				// are requested.
				paths.Add(CommonStartTime);
				paths.Add(CommonEndTime);
				paths.Add(ReminderOverrideDefault);
				paths.Add(ReminderPlaySound);
				paths.Add(ReminderSoundFile);
				paths.Add(Label);
				paths.Add(RecurrencePattern);
				paths.Add(RecurrenceStart);
				paths.Add(RecurrenceEnd);
				// PR_PRIORITY is a fixed MAPI tag, not a named or extended property. It is added
				// last, so it is always the final entry of the list.
				paths.Add(Priority);

				// The caller gets its own copy of the list; nothing else holds a reference to it.
				return paths;
			}
		}
	}
}
