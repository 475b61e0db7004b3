using System;





using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Defines the names and characteristics of a meeting request property. 
	/// </summary>
	public class MeetingRequestPropertyPath : MeetingMessagePropertyPath
	{
		/// <summary>
		/// Represents the IntendedFreeBusyStatus property.
		/// </summary>
		public static readonly UnindexedPropertyPath IntendedFreeBusyStatus = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/IntendedFreeBusyStatus");
		
		/// <summary>
		/// Represents the MeetingRequestType property.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingRequestType = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/meetingrequesttype");
		
		/// <summary>
		/// Represents the ChangeHighlights property.
		/// </summary>
		public static readonly UnindexedPropertyPath ChangeHighlights = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/ChangeHighlights");
		
		/// <summary>
		/// Represents the ReminderNextTime property.
		/// </summary>
		public static readonly UnindexedPropertyPath ReminderNextTime = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x851d0040");

        /// <summary>
        /// Represents the StartWallClock property.
        /// </summary>
        public static readonly UnindexedPropertyPath StartWallClock = new UnindexedPropertyPath("schema.urn:schemas:calendar:dtstart");

        /// <summary>
        /// Represents the EndWallClock property.
        /// </summary>
        public static readonly UnindexedPropertyPath EndWallClock = new UnindexedPropertyPath("schema.urn:schemas:calendar:dtend");

        /// <summary>
        /// Represents the StartTime property.
        /// </summary>
        public static readonly UnindexedPropertyPath StartTime = new UnindexedPropertyPath("calendar/urn:schemas:calendar:dtstart");
		
		/// <summary>
		/// Represents the EndTime property.
		/// </summary>
		public static readonly UnindexedPropertyPath EndTime = new UnindexedPropertyPath("calendar/urn:schemas:calendar:dtend");
		
		/// <summary>
		/// Represents the OriginalStart Time property.
		/// </summary>
		public static readonly UnindexedPropertyPath OriginalStartTime = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/recurrence/apptrecurrencebasedate");
		
		/// <summary>
		/// Represents the IsAllDayEvent property.
		/// </summary>
		public static readonly UnindexedPropertyPath IsAllDayEvent = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/allday");
		
		/// <summary>
		/// Represents the LegacyFreeBusyStatus property.
		/// </summary>
		public static readonly UnindexedPropertyPath LegacyFreeBusyStatus = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/timeslotstate");
		
		/// <summary>
		/// Represents the Location property.
		/// </summary>
		public static readonly UnindexedPropertyPath Location = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/location");
		
		/// <summary>
		/// Represents the When property.
		/// </summary>
		public static readonly UnindexedPropertyPath When = new UnindexedPropertyPath("when");
		
		/// <summary>
		/// Represents the IsMeeting PropertyP.
		/// </summary>
		public static readonly UnindexedPropertyPath IsMeeting = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x8217000B");
		
		/// <summary>
		/// Represents the IsCancelled property.
		/// </summary>
		public static readonly UnindexedPropertyPath IsCancelled = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x8216000B");
		
		/// <summary>
		/// Represents the IsRecurring property.
		/// </summary>
		public static readonly UnindexedPropertyPath IsRecurring = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x8223000B");
		
		/// <summary>
		/// Represents the MeetingRequestWasSent property.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingRequestWasSent = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x0061000B");
		
		/// <summary>
		/// Represents the InstanceType property.
		/// </summary>
		public static readonly UnindexedPropertyPath InstanceType = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x8229000B");
		
		/// <summary>
		/// Represents the ResponseType property.
		/// </summary>
		public static readonly UnindexedPropertyPath MyResponse = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/calendar/apptreplystate");
		
		/// <summary>
		/// Represents the Organizer property.
		/// </summary>
		public static readonly UnindexedPropertyPath Organizer = new UnindexedPropertyPath("x102d0003");
		
		/// <summary>
		/// Represents the RequiredAttendees property.
		/// </summary>
		public static readonly UnindexedPropertyPath RequiredAttendees = new UnindexedPropertyPath("requiredattendees");
		
		/// <summary>
		/// Represents the OptionalAttendees property.
		/// </summary>
		public static readonly UnindexedPropertyPath OptionalAttendees = new UnindexedPropertyPath("optionalattendees");
		
		/// <summary>
		/// Represents the Resources property.
		/// </summary>
		public static readonly UnindexedPropertyPath Resources = new UnindexedPropertyPath("resources");
		
		/// <summary>
		/// Represents the ConflictingMeetingCount property.
		/// </summary>
		public static readonly UnindexedPropertyPath ConflictingMeetingCount = new UnindexedPropertyPath("conflictingmeetingcount");
		
		/// <summary>
		/// Represents the AdjacentMeetingCount property.
		/// </summary>
		public static readonly UnindexedPropertyPath AdjacentMeetingCount = new UnindexedPropertyPath("adjacentmeetingcount");
		
		/// <summary>
		/// Represents the ConflictingMeetings property.
		/// </summary>
		public static readonly UnindexedPropertyPath ConflictingMeetings = new UnindexedPropertyPath("conflictingmeetings");
		
		/// <summary>
		/// Represents the AdjacentMeetings property.
		/// </summary>
		public static readonly UnindexedPropertyPath AdjacentMeetings = new UnindexedPropertyPath("adjacentmeetings");
		
		/// <summary>
		/// Represents the Duration property.
		/// </summary>
		public static readonly UnindexedPropertyPath Duration = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x82130003");
		
		/// <summary>
		/// Represents the Priority property.
		/// </summary>
		public static readonly PropertyTag Priority = MapiPropertyTag.PR_PRIORITY;
		
		/// <summary>
		/// Represents the TimeZone property.
		/// </summary>
		public static readonly UnindexedPropertyPath TimeZone = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/timezone");
		
		/// <summary>
		/// Represents the ReplyTime property.
		/// </summary>
		public static readonly UnindexedPropertyPath ReplyTime = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/replytime");
		
		/// <summary>
		/// Represents the SequenceNumber property.
		/// </summary>
		public static readonly UnindexedPropertyPath SequenceNumber = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/sequencenum");
		
		/// <summary>
		/// Represents the State property.
		/// </summary>
		public static readonly UnindexedPropertyPath State = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/apptstateflags");
		
		/// <summary>
		/// Represents the Recurrence property.
		/// </summary>
		public static readonly UnindexedPropertyPath Recurrence = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/proptag/x8231000B");
		
		/// <summary>
		/// Represents the FirstOccurrence property.
		/// </summary>
		public static readonly UnindexedPropertyPath FirstOccurrence = new UnindexedPropertyPath("firstoccurrence");
		
		/// <summary>
		/// Represents the LastOccurrence property.
		/// </summary>
		public static readonly UnindexedPropertyPath LastOccurrence = new UnindexedPropertyPath("lastoccurrence");
		
		/// <summary>
		/// Represents the ModifiedOccurrences property.
		/// </summary>
		public static readonly UnindexedPropertyPath ModifiedOccurrences = new UnindexedPropertyPath("modifiedoccurrences");
		
		/// <summary>
		/// Represents the DeletedOccurrences property.
		/// </summary>
		public static readonly UnindexedPropertyPath DeletedOccurrences = new UnindexedPropertyPath("http://schemas.microsoft.com/mapi/recurrence/deleteditems");
		
		/// <summary>
		/// Represents the MeetingTimeZone property.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingTimeZone = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/0x8234label");
		
		/// <summary>
		/// Represents the StartTimeZone property.
		/// </summary>
		public static readonly UnindexedPropertyPath StartTimeZone = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/0x823C0102");
		
		/// <summary>
		/// Represents the EndTimeZone property.
		/// </summary>
		public static readonly UnindexedPropertyPath EndTimeZone = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/0x823D0102");
		
		/// <summary>
		/// Represents the ConferenceType property.
		/// </summary>
		public static readonly UnindexedPropertyPath ConferenceType = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/conferencetype");
		
		/// <summary>
		/// Represents the AllowNewTimeProposal property.
		/// </summary>
		public static readonly UnindexedPropertyPath AllowNewTimeProposal = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/allownewtimeproposal");
		
		/// <summary>
		/// Represents the IsOnlineMeeting property.
		/// </summary>
		public static readonly UnindexedPropertyPath IsOnlineMeeting = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/isonlinemeeting");
		
		/// <summary>
		/// Represents the MeetingWorkspaceUrl property.
		/// </summary>
		public static readonly UnindexedPropertyPath MeetingWorkspaceUrl = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/meetingworkspaceurl");
		
		/// <summary>
		/// Represents the NetShowUrl property.
		/// </summary>
		public static readonly UnindexedPropertyPath NetShowUrl = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/netshowurl");
		
		/// <summary>
		/// Represents the EnhancedLocation property.
		/// </summary>
		public static readonly UnindexedPropertyPath EnhancedLocation = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/enhancedlocation");
		
		/// <summary>
		/// Represents the JoinOnlineMeetingUrl property.
		/// </summary>
		public static readonly UnindexedPropertyPath JoinOnlineMeetingUrl = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/JoinOnlineMeetingUrl");
		
		/// <summary>
		/// Represents the OnlineMeetingSettings property.
		/// </summary>
		public static readonly UnindexedPropertyPath OnlineMeetingSettings = new UnindexedPropertyPath("http://schemas.microsoft.com/exchange/calendar/onlinemeetingsettings");
		
		/// <summary>
		/// Represents the IsPrivate property.
		/// </summary>
		public static readonly PropertyId IsPrivate = new PropertyId(34054, StandardPropertySet.Common, MapiPropertyType.Boolean);
		
		/// <summary>
		/// Represents the BusyStatus property.
		/// </summary>
		public static readonly PropertyId BusyStatus = new PropertyId(33285, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		
		/// <summary>
		/// Represents the MeetingStatus property.
		/// </summary>
		public static readonly PropertyId MeetingStatus = new PropertyId(33303, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		
		/// <summary>
		/// Represents the ResponseStatus property.
		/// </summary>
		public static readonly PropertyId ResponseStatus = new PropertyId(33304, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		
		/// <summary>
		/// Represents the CommonStartTime property.
		/// </summary>
		public static readonly PropertyId CommonStartTime = new PropertyId(34070, StandardPropertySet.Common, MapiPropertyType.SystemTime);
		
		/// <summary>
		/// Represents the CommonEndTime property.
		/// </summary>
		public static readonly PropertyId CommonEndTime = new PropertyId(34071, StandardPropertySet.Common, MapiPropertyType.SystemTime);
		
		/// <summary>
		/// Represents the ReminderOverrideDefault property.
		/// </summary>
		public static readonly PropertyId ReminderOverrideDefault = new PropertyId(34076, StandardPropertySet.Common, MapiPropertyType.Boolean);
		
		/// <summary>
		/// Represents the ReminderPlaySound property.
		/// </summary>
		public static readonly PropertyId ReminderPlaySound = new PropertyId(34078, StandardPropertySet.Common, MapiPropertyType.Boolean);
		
		/// <summary>
		/// Represents the ReminderSoundFile property.
		/// </summary>
		public static readonly PropertyId ReminderSoundFile = new PropertyId(34079, StandardPropertySet.Common, MapiPropertyType.String);
		
		/// <summary>
		/// Represents the Label property.
		/// </summary>
		public static readonly PropertyId Label = new PropertyId(33300, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		
		/// <summary>
		/// Represents the RecurrencePattern property.
		/// </summary>
		public static readonly PropertyId RecurrencePattern = new PropertyId(33330, StandardPropertySet.Appointment, MapiPropertyType.String);
		
		/// <summary>
		/// Represents the RecurrenceStart property.
		/// </summary>
		public static readonly PropertyId RecurrenceStart = new PropertyId(33333, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
		
		/// <summary>
		/// Represents the RecurrenceEnd property.
		/// </summary>
		public static readonly PropertyId RecurrenceEnd = new PropertyId(33334, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
		
		/// <summary>
		/// Shared backing list, filled once by the static constructor and then only read. Callers
		/// never see it directly; they get a copy from AllPropertyPaths.
		/// </summary>
		private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();
		
		/// <summary>
		/// Internal so that code outside the library cannot create instances. The class is used
		/// only through its static members.
		/// </summary>
		internal MeetingRequestPropertyPath()
		{}
		
		/// <summary>
		/// Gets all meeting request property paths.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths 
		{ 
			// Each call builds a new list, so callers may add, remove or reorder items without
			// changing the shared list or what later callers receive. The cost is one list
			// allocation per call.
			get 
			{ 
				// A fresh list is allocated here rather than returning allPropertyPaths, so the
				// shared list cannot be changed from outside.
				IList<PropertyPath> allPaths = new List<PropertyPath>();
				
				// The copy keeps the same order as the shared list: meeting message paths first,
				// then the meeting request paths in the order the static constructor added them.
				for(int i=0; i < allPropertyPaths.Count; i++)
				{
					// Only the references are copied. The copy holds the same path objects as the
					// shared list.
					allPaths.Add(allPropertyPaths[i]);
				}
				
				// The result always holds every path the static constructor added. An empty result
				// is only possible if both the base list and the additions below were empty.
				return allPaths;
			} 
		}
		
		/// <summary>
		/// The runtime runs this once per application domain before first use of the type, so the
		/// list is complete before any read. All static field initializers above run before this
		/// body, so every field added below is already set and none of them is null.
		/// </summary>
		static MeetingRequestPropertyPath()
		{
			// Reading the base AllPropertyPaths here causes MeetingMessagePropertyPath to be
			// initialized first. Its paths therefore lead the combined list. The count is read
			// again on each pass, and each item is fetched from that property again.
			for(int i = 0; i<MeetingMessagePropertyPath.AllPropertyPaths.Count; i++)
			{
				// Nothing checks for duplicates. If the base list already contains a path that is
				// also added below, it appears twice in AllPropertyPaths.
				allPropertyPaths.Add(MeetingMessagePropertyPath.AllPropertyPaths[i]);
			}
			
			// A field declared in this class shows up in AllPropertyPaths only if it is added
			// here. Declaring it above is not enough. StartWallClock, EndWallClock,
			// ReminderNextTime, EnhancedLocation, JoinOnlineMeetingUrl and OnlineMeetingSettings
			// are declared but not added, so callers that ask for all paths do not get them.
			allPropertyPaths.Add(IntendedFreeBusyStatus);
			allPropertyPaths.Add(MeetingRequestType);
			allPropertyPaths.Add(ChangeHighlights);
			// The three reminder paths come from ItemPropertyPath rather than from this class.
			// They are placed after the meeting request type fields and before the time fields.
			allPropertyPaths.Add(ItemPropertyPath.ReminderDueBy);
			allPropertyPaths.Add(ItemPropertyPath.ReminderIsSet);
			allPropertyPaths.Add(ItemPropertyPath.ReminderMinutesBeforeStart);
            // The calendar start and end paths are added here. The wall clock variants declared
            // above share the same urn suffix but are not added.
            allPropertyPaths.Add(StartTime);
			allPropertyPaths.Add(EndTime);
			allPropertyPaths.Add(OriginalStartTime);
			allPropertyPaths.Add(IsAllDayEvent);
			allPropertyPaths.Add(LegacyFreeBusyStatus);
			allPropertyPaths.Add(Location);
			allPropertyPaths.Add(When);
			allPropertyPaths.Add(IsMeeting);
			allPropertyPaths.Add(IsCancelled);
			allPropertyPaths.Add(IsRecurring);
			allPropertyPaths.Add(MeetingRequestWasSent);
			// IsResponseRequested belongs to MessagePropertyPath. It is added by reference, so the
			// list holds the same object that class exposes.
			allPropertyPaths.Add(MessagePropertyPath.IsResponseRequested);
			allPropertyPaths.Add(InstanceType);
			allPropertyPaths.Add(MyResponse);
			// Organizer, the attendee lists and the meeting count paths use short names rather
			// than full schema URIs. They are still added like any other path.
			allPropertyPaths.Add(Organizer);
			allPropertyPaths.Add(RequiredAttendees);
			allPropertyPaths.Add(OptionalAttendees);
			allPropertyPaths.Add(Resources);
			allPropertyPaths.Add(ConflictingMeetingCount);
			allPropertyPaths.Add(AdjacentMeetingCount);
			allPropertyPaths.Add(ConflictingMeetings);
			allPropertyPaths.Add(AdjacentMeetings);
			allPropertyPaths.Add(Duration);
			// The time zone related paths are added in groups, and their order here sets their
			// order in the returned list.
			allPropertyPaths.Add(TimeZone);
			allPropertyPaths.Add(ReplyTime);
			allPropertyPaths.Add(SequenceNumber);
			allPropertyPaths.Add(State);
			allPropertyPaths.Add(Recurrence);
			allPropertyPaths.Add(FirstOccurrence);
			allPropertyPaths.Add(LastOccurrence);
			allPropertyPaths.Add(ModifiedOccurrences);
			allPropertyPaths.Add(DeletedOccurrences);
			// MeetingTimeZone, StartTimeZone and EndTimeZone are separate paths. Adding one does
			// not bring in the others.
			allPropertyPaths.Add(MeetingTimeZone);
			allPropertyPaths.Add(StartTimeZone);
			allPropertyPaths.Add(EndTimeZone);
			allPropertyPaths.Add(ConferenceType);
			allPropertyPaths.Add(AllowNewTimeProposal);
			allPropertyPaths.Add(IsOnlineMeeting);
			allPropertyPaths.Add(MeetingWorkspaceUrl);
			allPropertyPaths.Add(NetShowUrl);
			// From here on the paths are PropertyId values built from a numeric id, a property set
			// and a type rather than from a string. They can go into the same list only because
			// PropertyId is a PropertyPath.
			allPropertyPaths.Add(IsPrivate);
			allPropertyPaths.Add(BusyStatus);
			allPropertyPaths.Add(MeetingStatus);
			allPropertyPaths.Add(ResponseStatus);
			// CommonStartTime and CommonEndTime use the Common property set. StartTime and EndTime
			// use calendar urn paths. All four are separate entries, so a caller that asks for all
			// paths receives both forms.
			allPropertyPaths.Add(CommonStartTime);
			allPropertyPaths.Add(CommonEndTime);
			allPropertyPaths.Add(ReminderOverrideDefault);
			allPropertyPaths.Add(ReminderPlaySound);
			allPropertyPaths.Add(ReminderSoundFile);
			// Label and the three recurrence ids use the Appointment property set. IsPrivate and
			// the reminder ids above use the Common set.
			allPropertyPaths.Add(Label);
			allPropertyPaths.Add(RecurrencePattern);
			allPropertyPaths.Add(RecurrenceStart);
			allPropertyPaths.Add(RecurrenceEnd);
			// Priority is a PropertyTag taken from MapiPropertyTag. It is added last, so it is the
			// final entry of AllPropertyPaths. Code that depends on list positions must account
			// for this.
			allPropertyPaths.Add(Priority);
		}
	}
}
