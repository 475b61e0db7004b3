/*
 * Holds forty-three calendar-related property names as public static readonly fields of type
 * PropertyName. Callers read them through the class name rather than through an instance. The
 * class has no instance state and no methods beyond an empty constructor.
 */
using System;
namespace Independentsoft.Webdav.Exchange.Properties
{
	public class CalendarProperty
	{
		/// <summary>
		/// Every field here is static readonly, so code outside the class cannot reassign it, and
		/// all callers share the same PropertyName reference for a given field.
		/// </summary>
		public static readonly PropertyName AllDayEvent;
		public static readonly PropertyName AttendeeRole;
		public static readonly PropertyName AttendeeStatus;
		public static readonly PropertyName BusyStatus;
		public static readonly PropertyName Contact;
		public static readonly PropertyName ContactUrl;
		public static readonly PropertyName Created;
		public static readonly PropertyName DescriptionUrl;
		public static readonly PropertyName DateTimeEnd;
		public static readonly PropertyName DateTimeStamp;
		public static readonly PropertyName DateTimeStart;
		public static readonly PropertyName Duration;
		public static readonly PropertyName ExDate;
		public static readonly PropertyName ExRule;
		public static readonly PropertyName FreeBusyUrl;
		public static readonly PropertyName GeoLatitude;
		public static readonly PropertyName GeoLongitude;
		public static readonly PropertyName InstanceType;
		public static readonly PropertyName IsOrganizer;
		/// <summary>
		/// LastModified and LastModifiedTime are two separate fields, not aliases, so code that
		/// reads one does not see the other.
		/// </summary>
		public static readonly PropertyName LastModified;
		public static readonly PropertyName LastModifiedTime;
		public static readonly PropertyName Location;
		public static readonly PropertyName LocationUrl;
		public static readonly PropertyName MeetingStatus;
		public static readonly PropertyName Method;
		public static readonly PropertyName Organizer;
		public static readonly PropertyName ProdID;
		public static readonly PropertyName RDate;
		public static readonly PropertyName RecurrenceID;
		public static readonly PropertyName RecurrenceIDRange;
		public static readonly PropertyName ReminderNextTime;
		public static readonly PropertyName ReminderOffset;
		public static readonly PropertyName ReplyTime;
		public static readonly PropertyName Resources;
		public static readonly PropertyName ResponseRequested;
		public static readonly PropertyName RecurrenceRule;
		public static readonly PropertyName RSVP;
		public static readonly PropertyName Sequence;
		public static readonly PropertyName TimeZone;
		public static readonly PropertyName TimeZoneID;
		public static readonly PropertyName Transparent;
		public static readonly PropertyName UID;
		public static readonly PropertyName Version;
		/// <summary>
		/// The body is empty and an instance carries nothing, so no instance is needed to reach the
		/// fields.
		/// </summary>
		public CalendarProperty()
		{
		}
	}
}
