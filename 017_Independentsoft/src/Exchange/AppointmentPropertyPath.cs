/*
 * Catalogs the property identifiers an appointment request can name: unindexed paths built from
 * prefixed name strings, MAPI named properties given by numeric id, property set and value type,
 * and two MAPI tags taken from MapiPropertyTag. Every identifier is a static instance created once
 * during type initialization. The static constructor builds one private list from the inherited
 * item paths plus a chosen subset of these fields. AllPropertyPaths hands out a fresh copy of that
 * list on each read, so the master list cannot be altered through the getter.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	public class AppointmentPropertyPath : ItemPropertyPath
	{
		/// <summary>
		/// Each unindexed path wraps one fixed prefixed name string. Because the fields are static
		/// readonly, every use of AppointmentPropertyPath.Location and the like refers to the same
		/// instance.
		/// </summary>
		public static readonly UnindexedPropertyPath ReminderNextTime = new UnindexedPropertyPath("Calendar:ReminderNextTime");
		public static readonly UnindexedPropertyPath StartWallClock = new UnindexedPropertyPath("Calendar:StartWallClock");
		public static readonly UnindexedPropertyPath EndWallClock = new UnindexedPropertyPath("Calendar:EndWallClock");
		public static readonly UnindexedPropertyPath Uid = new UnindexedPropertyPath("Calendar:UID");
		public static readonly UnindexedPropertyPath RecurrenceId = new UnindexedPropertyPath("Calendar:RecurrenceID");
		public static readonly UnindexedPropertyPath DateTimeStamp = new UnindexedPropertyPath("Calendar:DateTimeStamp");
		public static readonly UnindexedPropertyPath StartTime = new UnindexedPropertyPath("calendar:Start");
		public static readonly UnindexedPropertyPath EndTime = new UnindexedPropertyPath("calendar:End");
		public static readonly UnindexedPropertyPath OriginalStartTime = new UnindexedPropertyPath("calendar:OriginalStartTime");
		public static readonly UnindexedPropertyPath IsAllDayEvent = new UnindexedPropertyPath("calendar:IsAllDayEvent");
		public static readonly UnindexedPropertyPath LegacyFreeBusyStatus = new UnindexedPropertyPath("calendar:LegacyFreeBusyStatus");
		public static readonly UnindexedPropertyPath Location = new UnindexedPropertyPath("calendar:Location");
		public static readonly UnindexedPropertyPath When = new UnindexedPropertyPath("calendar:When");
		public static readonly UnindexedPropertyPath IsMeeting = new UnindexedPropertyPath("Calendar:IsMeeting");
		public static readonly UnindexedPropertyPath IsCancelled = new UnindexedPropertyPath("Calendar:IsCancelled");
		public static readonly UnindexedPropertyPath IsRecurring = new UnindexedPropertyPath("Calendar:IsRecurring");
		public static readonly UnindexedPropertyPath MeetingRequestWasSent = new UnindexedPropertyPath("Calendar:MeetingRequestWasSent");
		public static readonly UnindexedPropertyPath IsResponseRequested = new UnindexedPropertyPath("calendar:IsResponseRequested");
		public static readonly UnindexedPropertyPath InstanceType = new UnindexedPropertyPath("Calendar:CalendarItemType");
		public static readonly UnindexedPropertyPath MyResponse = new UnindexedPropertyPath("calendar:MyResponseType");
		public static readonly UnindexedPropertyPath Organizer = new UnindexedPropertyPath("Calendar:Organizer");
		public static readonly UnindexedPropertyPath RequiredAttendees = new UnindexedPropertyPath("calendar:RequiredAttendees");
		public static readonly UnindexedPropertyPath OptionalAttendees = new UnindexedPropertyPath("calendar:OptionalAttendees");
		public static readonly UnindexedPropertyPath Resources = new UnindexedPropertyPath("calendar:Resources");
		public static readonly UnindexedPropertyPath ConflictingMeetingCount = new UnindexedPropertyPath("calendar:ConflictingMeetingCount");
		public static readonly UnindexedPropertyPath AdjacentMeetingCount = new UnindexedPropertyPath("calendar:AdjacentMeetingCount");
		public static readonly UnindexedPropertyPath ConflictingMeetings = new UnindexedPropertyPath("calendar:ConflictingMeetings");
		public static readonly UnindexedPropertyPath AdjacentMeetings = new UnindexedPropertyPath("calendar:AdjacentMeetings");
		public static readonly UnindexedPropertyPath Duration = new UnindexedPropertyPath("calendar:Duration");
		public static readonly UnindexedPropertyPath TimeZone = new UnindexedPropertyPath("calendar:TimeZone");
		public static readonly UnindexedPropertyPath ReplyTime = new UnindexedPropertyPath("Calendar:ReplyTime");
		public static readonly UnindexedPropertyPath SequenceNumber = new UnindexedPropertyPath("Calendar:AppointmentSequenceNumber");
		public static readonly UnindexedPropertyPath State = new UnindexedPropertyPath("Calendar:AppointmentState");
		public static readonly UnindexedPropertyPath Recurrence = new UnindexedPropertyPath("calendar:CalendarItemRecurrence");
		public static readonly UnindexedPropertyPath FirstOccurrence = new UnindexedPropertyPath("Calendar:FirstOccurrence");
		public static readonly UnindexedPropertyPath LastOccurrence = new UnindexedPropertyPath("Calendar:LastOccurrence");
		public static readonly UnindexedPropertyPath ModifiedOccurrences = new UnindexedPropertyPath("Calendar:ModifiedOccurrences");
		public static readonly UnindexedPropertyPath DeletedOccurrences = new UnindexedPropertyPath("calendar:DeletedOccurrences");
		public static readonly UnindexedPropertyPath MeetingTimeZone = new UnindexedPropertyPath("calendar:MeetingTimeZone");
		public static readonly UnindexedPropertyPath StartTimeZone = new UnindexedPropertyPath("calendar:StartTimeZone");
		public static readonly UnindexedPropertyPath EndTimeZone = new UnindexedPropertyPath("calendar:EndTimeZone");
		public static readonly UnindexedPropertyPath ConferenceType = new UnindexedPropertyPath("calendar:ConferenceType");
		public static readonly UnindexedPropertyPath AllowNewTimeProposal = new UnindexedPropertyPath("calendar:AllowNewTimeProposal");
		public static readonly UnindexedPropertyPath IsOnlineMeeting = new UnindexedPropertyPath("calendar:IsOnlineMeeting");
		public static readonly UnindexedPropertyPath MeetingWorkspaceUrl = new UnindexedPropertyPath("calendar:MeetingWorkspaceUrl");
		public static readonly UnindexedPropertyPath NetShowUrl = new UnindexedPropertyPath("calendar:NetShowUrl");
		public static readonly UnindexedPropertyPath EnhancedLocation = new UnindexedPropertyPath("calendar:EnhancedLocation");
		public static readonly UnindexedPropertyPath JoinOnlineMeetingUrl = new UnindexedPropertyPath("Calendar:JoinOnlineMeetingUrl");
		public static readonly UnindexedPropertyPath OnlineMeetingSettings = new UnindexedPropertyPath("calendar:OnlineMeetingSettings");
		/// <summary>
		/// Named properties are identified by a numeric id together with a standard property set
		/// and the MAPI value type, and the id only has meaning within its set. For example,
		/// IsPrivate uses the Common set while BusyStatus uses the Appointment set.
		/// </summary>
		public static readonly PropertyId IsPrivate = new PropertyId(34054, StandardPropertySet.Common, MapiPropertyType.Boolean);
		public static readonly PropertyId BusyStatus = new PropertyId(33285, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		public static readonly PropertyId MeetingStatus = new PropertyId(33303, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		public static readonly PropertyId ResponseStatus = new PropertyId(33304, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		public static readonly PropertyId CommonStartTime = new PropertyId(34070, StandardPropertySet.Common, MapiPropertyType.SystemTime);
		public static readonly PropertyId CommonEndTime = new PropertyId(34071, StandardPropertySet.Common, MapiPropertyType.SystemTime);
		public static readonly PropertyId ReminderOverrideDefault = new PropertyId(34076, StandardPropertySet.Common, MapiPropertyType.Boolean);
		public static readonly PropertyId ReminderPlaySound = new PropertyId(34078, StandardPropertySet.Common, MapiPropertyType.Boolean);
		public static readonly PropertyId ReminderSoundFile = new PropertyId(34079, StandardPropertySet.Common, MapiPropertyType.String);
		public static readonly PropertyId Label = new PropertyId(33300, StandardPropertySet.Appointment, MapiPropertyType.Integer);
		public static readonly PropertyId RecurrencePattern = new PropertyId(33330, StandardPropertySet.Appointment, MapiPropertyType.String);
		public static readonly PropertyId RecurrenceStart = new PropertyId(33333, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
		public static readonly PropertyId RecurrenceEnd = new PropertyId(33334, StandardPropertySet.Appointment, MapiPropertyType.SystemTime);
		/// <summary>
		/// These two are taken from MapiPropertyTag rather than built here, and they convert to
		/// PropertyPath, so they can be added to the same list as the other entries.
		/// </summary>
		public static readonly PropertyTag Priority = MapiPropertyTag.PR_PRIORITY;
		public static readonly PropertyTag BodyRtf = MapiPropertyTag.PR_RTF_COMPRESSED;

		/// <summary>
		/// Master list, filled once by the static constructor and read only through the
		/// AllPropertyPaths getter. The order in which entries are inserted is the order the getter
		/// returns them.
		/// </summary>
		private static IList<PropertyPath> allPropertyPaths = new List<PropertyPath>();

		/// <summary>
		/// The static field initializers above run before this body, so every field it adds is
		/// already constructed. Reading ItemPropertyPath.AllPropertyPaths also forces
		/// ItemPropertyPath's own type initialization first. The name is qualified because, inside
		/// this class, the bare name AllPropertyPaths would resolve to this class's own property,
		/// which reads the list being built.
		/// </summary>
		static AppointmentPropertyPath()
		{
			for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
			{
				allPropertyPaths.Add(ItemPropertyPath.AllPropertyPaths[i]);
			}

			// Item-level paths for MIME content and reminders are appended one by one, after the
			// entries copied from the base list.
			allPropertyPaths.Add(ItemPropertyPath.MimeContent);

			allPropertyPaths.Add(ItemPropertyPath.ReminderDueBy);
			allPropertyPaths.Add(ItemPropertyPath.ReminderIsSet);
			allPropertyPaths.Add(ItemPropertyPath.ReminderMinutesBeforeStart);

			// The appointment fields are appended from here on, in a fixed order. Not every field
			// declared above is added: ReminderNextTime, StartWallClock, EndWallClock,
			// EnhancedLocation, JoinOnlineMeetingUrl and OnlineMeetingSettings are absent, so
			// AllPropertyPaths does not return them.
			allPropertyPaths.Add(Uid);
			allPropertyPaths.Add(RecurrenceId);
			allPropertyPaths.Add(DateTimeStamp);

			allPropertyPaths.Add(ConflictingMeetingCount);
			allPropertyPaths.Add(AdjacentMeetingCount);
			allPropertyPaths.Add(ConflictingMeetings);

			allPropertyPaths.Add(StartTimeZone);
			allPropertyPaths.Add(EndTimeZone);
			allPropertyPaths.Add(ConferenceType);

			allPropertyPaths.Add(InstanceType);
			allPropertyPaths.Add(MyResponse);
			allPropertyPaths.Add(Organizer);

			// PropertyId and PropertyTag entries are mixed in with the unindexed paths. The list
			// is typed on the common PropertyPath base, so one list holds all three kinds.
			allPropertyPaths.Add(ReminderSoundFile);
			allPropertyPaths.Add(Label);
			allPropertyPaths.Add(RecurrencePattern);

			allPropertyPaths.Add(IsRecurring);
			allPropertyPaths.Add(MeetingRequestWasSent);
			allPropertyPaths.Add(IsResponseRequested);

			allPropertyPaths.Add(RequiredAttendees);
			allPropertyPaths.Add(OptionalAttendees);
			allPropertyPaths.Add(Resources);

			allPropertyPaths.Add(ReplyTime);
			allPropertyPaths.Add(SequenceNumber);
			allPropertyPaths.Add(State);

			allPropertyPaths.Add(ModifiedOccurrences);
			allPropertyPaths.Add(DeletedOccurrences);
			allPropertyPaths.Add(MeetingTimeZone);

			allPropertyPaths.Add(StartTime);
			allPropertyPaths.Add(EndTime);
			allPropertyPaths.Add(OriginalStartTime);

			allPropertyPaths.Add(NetShowUrl);
			allPropertyPaths.Add(IsPrivate);
			allPropertyPaths.Add(BusyStatus);

			allPropertyPaths.Add(RecurrenceStart);
			allPropertyPaths.Add(RecurrenceEnd);
			allPropertyPaths.Add(Priority);

			allPropertyPaths.Add(When);
			allPropertyPaths.Add(IsMeeting);
			allPropertyPaths.Add(IsCancelled);

			allPropertyPaths.Add(MeetingStatus);
			allPropertyPaths.Add(ResponseStatus);
			allPropertyPaths.Add(CommonStartTime);

			allPropertyPaths.Add(IsAllDayEvent);
			allPropertyPaths.Add(LegacyFreeBusyStatus);
			allPropertyPaths.Add(Location);

			allPropertyPaths.Add(AdjacentMeetings);
			allPropertyPaths.Add(Duration);
			allPropertyPaths.Add(TimeZone);

			allPropertyPaths.Add(CommonEndTime);
			allPropertyPaths.Add(ReminderOverrideDefault);
			allPropertyPaths.Add(ReminderPlaySound);

			allPropertyPaths.Add(AllowNewTimeProposal);
			allPropertyPaths.Add(IsOnlineMeeting);
			allPropertyPaths.Add(MeetingWorkspaceUrl);

			allPropertyPaths.Add(Recurrence);
			allPropertyPaths.Add(FirstOccurrence);
			allPropertyPaths.Add(LastOccurrence);

			// BodyRtf is added last, so every copy returned by AllPropertyPaths ends with this
			// path.
			allPropertyPaths.Add(BodyRtf);
		}

		/// <summary>
		/// The internal constructor keeps code outside the assembly from creating instances, so the
		/// class is used only through its static members.
		/// </summary>
		internal AppointmentPropertyPath()
		{
		}

		/// <summary>
		/// Builds a new List on each call by copying references from the master list in order. A
		/// caller may add or remove entries without affecting later calls, but the PropertyPath
		/// objects inside are still the shared static ones.
		/// </summary>
		public static IList<PropertyPath> AllPropertyPaths
		{
			get
			{
				IList<PropertyPath> list = new List<PropertyPath>();

				for (int i = 0; i < allPropertyPaths.Count; i++)
				{
					list.Add(allPropertyPaths[i]);
				}

				return list;
			}
		}
	}
}
