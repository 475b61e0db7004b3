/*
 * Builds the catalog of property paths that apply to calendar appointments, extending the
 * item-level catalog in ItemPropertyPath. Each static field is one path: a "calendar:"
 * UnindexedPropertyPath, an extended PropertyId, or a MapiPropertyTag constant. The static
 * constructor runs once per application domain. It copies the item list, then appends item fields
 * that list leaves out, then appends the appointment fields. AllPropertyPaths returns a fresh copy
 * of that cached list, so callers can never change the shared one.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class AppointmentPropertyPath : ItemPropertyPath
    {
        /// <summary>
        /// Each calendar field below wraps one "calendar:"-prefixed string in an
        /// UnindexedPropertyPath. It is created once during class initialization, and every caller
        /// shares that one object.
        /// </summary>
        public static readonly UnindexedPropertyPath ReminderNextTime = new UnindexedPropertyPath("calendar:ReminderNextTime");
        public static readonly UnindexedPropertyPath StartWallClock = new UnindexedPropertyPath("calendar:StartWallClock");
        public static readonly UnindexedPropertyPath EndWallClock = new UnindexedPropertyPath("calendar:EndWallClock");
        public static readonly UnindexedPropertyPath Uid = new UnindexedPropertyPath("calendar:UID");
        public static readonly UnindexedPropertyPath RecurrenceId = new UnindexedPropertyPath("calendar:RecurrenceId");
        public static readonly UnindexedPropertyPath DateTimeStamp = new UnindexedPropertyPath("calendar:DateTimeStamp");
        public static readonly UnindexedPropertyPath StartTime = new UnindexedPropertyPath("calendar:Start");
        public static readonly UnindexedPropertyPath EndTime = new UnindexedPropertyPath("calendar:End");
        public static readonly UnindexedPropertyPath OriginalStartTime = new UnindexedPropertyPath("calendar:OriginalStart");
        public static readonly UnindexedPropertyPath IsAllDayEvent = new UnindexedPropertyPath("calendar:IsAllDayEvent");
        public static readonly UnindexedPropertyPath LegacyFreeBusyStatus = new UnindexedPropertyPath("calendar:LegacyFreeBusyStatus");
        public static readonly UnindexedPropertyPath Location = new UnindexedPropertyPath("calendar:Location");
        public static readonly UnindexedPropertyPath When = new UnindexedPropertyPath("calendar:When");
        public static readonly UnindexedPropertyPath IsMeeting = new UnindexedPropertyPath("calendar:IsMeeting");
        public static readonly UnindexedPropertyPath IsCancelled = new UnindexedPropertyPath("calendar:IsCancelled");
        public static readonly UnindexedPropertyPath IsRecurring = new UnindexedPropertyPath("calendar:IsRecurring");
        public static readonly UnindexedPropertyPath MeetingRequestWasSent = new UnindexedPropertyPath("calendar:MeetingRequestWasSent");
        public static readonly UnindexedPropertyPath IsResponseRequested = new UnindexedPropertyPath("calendar:IsResponseRequested");
        /// <summary>
        /// From here on, some field names differ from their path strings. InstanceType holds
        /// "calendar:CalendarItemType" and MyResponse holds "calendar:MyResponseType". Later,
        /// ReplyTime, SequenceNumber and State hold "AppointmentReplyTime",
        /// "AppointmentSequenceNumber" and "AppointmentState". Match paths by the string, not the
        /// field name.
        /// </summary>
        public static readonly UnindexedPropertyPath InstanceType = new UnindexedPropertyPath("calendar:CalendarItemType");
        public static readonly UnindexedPropertyPath MyResponse = new UnindexedPropertyPath("calendar:MyResponseType");
        public static readonly UnindexedPropertyPath Organizer = new UnindexedPropertyPath("calendar:Organizer");
        public static readonly UnindexedPropertyPath RequiredAttendees = new UnindexedPropertyPath("calendar:RequiredAttendees");
        public static readonly UnindexedPropertyPath OptionalAttendees = new UnindexedPropertyPath("calendar:OptionalAttendees");
        public static readonly UnindexedPropertyPath Resources = new UnindexedPropertyPath("calendar:Resources");
        public static readonly UnindexedPropertyPath ConflictingMeetingCount = new UnindexedPropertyPath("calendar:ConflictingMeetingCount");
        public static readonly UnindexedPropertyPath AdjacentMeetingCount = new UnindexedPropertyPath("calendar:AdjacentMeetingCount");
        public static readonly UnindexedPropertyPath ConflictingMeetings = new UnindexedPropertyPath("calendar:ConflictingMeetings");
        public static readonly UnindexedPropertyPath AdjacentMeetings = new UnindexedPropertyPath("calendar:AdjacentMeetings");
        public static readonly UnindexedPropertyPath Duration = new UnindexedPropertyPath("calendar:Duration");
        public static readonly UnindexedPropertyPath TimeZone = new UnindexedPropertyPath("calendar:TimeZone");
        public static readonly UnindexedPropertyPath ReplyTime = new UnindexedPropertyPath("calendar:AppointmentReplyTime");
        public static readonly UnindexedPropertyPath SequenceNumber = new UnindexedPropertyPath("calendar:AppointmentSequenceNumber");
        public static readonly UnindexedPropertyPath State = new UnindexedPropertyPath("calendar:AppointmentState");
        public static readonly UnindexedPropertyPath Recurrence = new UnindexedPropertyPath("calendar:Recurrence");
        public static readonly UnindexedPropertyPath FirstOccurrence = new UnindexedPropertyPath("calendar:FirstOccurrence");
        public static readonly UnindexedPropertyPath LastOccurrence = new UnindexedPropertyPath("calendar:LastOccurrence");
        public static readonly UnindexedPropertyPath ModifiedOccurrences = new UnindexedPropertyPath("calendar:ModifiedOccurrences");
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
        public static readonly UnindexedPropertyPath JoinOnlineMeetingUrl = new UnindexedPropertyPath("calendar:JoinOnlineMeetingUrl");
        public static readonly UnindexedPropertyPath OnlineMeetingSettings = new UnindexedPropertyPath("calendar:OnlineMeetingSettings");

        /// <summary>
        /// Each PropertyId below pairs a numeric id with a property set and a MapiPropertyType. The
        /// set is Common or Appointment, exactly as written per field.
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
        /// These two reuse existing MapiPropertyTag members rather than constructing new values.
        /// </summary>
        public static readonly PropertyTag Priority = MapiPropertyTag.PR_PRIORITY;
        public static readonly PropertyTag BodyRtf = MapiPropertyTag.PR_RTF_COMPRESSED;

        /// <summary>
        /// Cached appointment list. Only the static constructor below fills it, and
        /// AllPropertyPaths only reads it to make copies.
        /// </summary>
        static IList<PropertyPath> uo;
        /// <summary>
        /// C# runs the static field initializers above, in text order, before this body, so every
        /// field passed to Add is already set. Reading ItemPropertyPath.AllPropertyPaths also
        /// forces ItemPropertyPath's static setup to finish first, so the copied list is complete.
        /// </summary>
        static AppointmentPropertyPath()
        {
            uo = new List<PropertyPath>();

            // Copying the base list first puts the 39 item entries at the front, in their original
            // order. Everything added below comes after them.
            for (int i = 0; i < ItemPropertyPath.AllPropertyPaths.Count; i++)
            {
                uo.Add(ItemPropertyPath.AllPropertyPaths[i]);
            }

            // The item list does not contain these four item fields, so adding them here places
            // them only in the appointment list, with no duplicates. Counting these four, 62
            // entries are appended after the 39 copied ones, making 101 in all.
            uo.Add(ItemPropertyPath.MimeContent);
            uo.Add(ItemPropertyPath.ReminderDueBy);
            uo.Add(ItemPropertyPath.ReminderIsSet);
            uo.Add(ItemPropertyPath.ReminderMinutesBeforeStart);
            uo.Add(Uid);
            uo.Add(RecurrenceId);
            uo.Add(DateTimeStamp);
            uo.Add(StartTime);
            uo.Add(EndTime);
            uo.Add(OriginalStartTime);
            uo.Add(IsAllDayEvent);
            uo.Add(LegacyFreeBusyStatus);
            uo.Add(Location);
            uo.Add(When);
            uo.Add(IsMeeting);
            uo.Add(IsCancelled);
            uo.Add(IsRecurring);
            uo.Add(MeetingRequestWasSent);
            uo.Add(IsResponseRequested);
            uo.Add(InstanceType);
            uo.Add(MyResponse);
            uo.Add(Organizer);
            uo.Add(RequiredAttendees);
            uo.Add(OptionalAttendees);
            uo.Add(Resources);
            uo.Add(ConflictingMeetingCount);
            uo.Add(AdjacentMeetingCount);
            uo.Add(ConflictingMeetings);
            uo.Add(AdjacentMeetings);
            uo.Add(Duration);
            uo.Add(TimeZone);
            uo.Add(ReplyTime);
            uo.Add(SequenceNumber);
            uo.Add(State);
            uo.Add(Recurrence);
            uo.Add(FirstOccurrence);
            uo.Add(LastOccurrence);
            uo.Add(ModifiedOccurrences);
            uo.Add(DeletedOccurrences);
            uo.Add(MeetingTimeZone);
            uo.Add(StartTimeZone);
            uo.Add(EndTimeZone);
            uo.Add(ConferenceType);
            uo.Add(AllowNewTimeProposal);
            uo.Add(IsOnlineMeeting);
            uo.Add(MeetingWorkspaceUrl);
            uo.Add(NetShowUrl);
            // From here the entries are PropertyId and PropertyTag values rather than
            // UnindexedPropertyPath ones, all held in the same IList<PropertyPath>. A field
            // declared in this class appears in AllPropertyPaths only if it has an Add call in
            // this constructor.
            uo.Add(IsPrivate);
            uo.Add(BusyStatus);
            uo.Add(MeetingStatus);
            uo.Add(ResponseStatus);
            uo.Add(CommonStartTime);
            uo.Add(CommonEndTime);
            uo.Add(ReminderOverrideDefault);
            uo.Add(ReminderPlaySound);
            uo.Add(ReminderSoundFile);
            uo.Add(Label);
            uo.Add(RecurrencePattern);
            uo.Add(RecurrenceStart);
            uo.Add(RecurrenceEnd);
            uo.Add(Priority);
            uo.Add(BodyRtf);
        }

        /// <summary>
        /// Being internal, this constructor stops code outside the assembly from creating
        /// instances. The class is meant to be used only through its static members.
        /// </summary>
        internal AppointmentPropertyPath()
        {
        }
      
        /// <summary>
        /// The new modifier hides ItemPropertyPath.AllPropertyPaths instead of overriding it.
        /// Static members bind to the class name written at the call site, so
        /// ItemPropertyPath.AllPropertyPaths still yields only the item list.
        /// </summary>
        public static new IList<PropertyPath> AllPropertyPaths
        {
            get
            {
                // A new list is built on each call, so a caller that adds or removes entries does
                // not alter uo. The elements are the ones stored in uo. Each call copies all 101
                // entries.
                IList<PropertyPath> result = new List<PropertyPath>();

                for (int i = 0; i < uo.Count; i++)
                {
                    result.Add(uo[i]);
                }

                return result;
            }
        }
    }
}
