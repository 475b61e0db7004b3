using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The state of the meeting.
	/// </summary>
    public enum MeetingStatus
    {
        /// <summary>
        /// None has no code of its own. It is used for 2 and for codes above 5, because 0 means
        /// NonMeeting.
        /// </summary>
        None, 
        /// <summary>
        /// Not a meeting.
        /// </summary>
        NonMeeting, 
        /// <summary>
        /// Specifies that this instance is a meeting item.
        /// </summary>
        Meeting, 
        /// <summary>
        /// Specifies a received meeting item.
        /// </summary>
        Received,
        /// <summary>
        /// Specifies that the meeting was canceled by the organizer.
        /// </summary>
        CanceledOrganizer, 
        /// <summary>
        /// Specifies that the meeting was canceled by a delegate or another attendee.
        /// </summary>
        Canceled
    }

    /// <summary>
    /// Maps the meeting status to stored codes. Code 2 has no member, so reading 2 gives None.
    /// </summary>
    internal static class MeetingStatusHelper
    {
        /// <summary>
        /// 2 reads as None, which is then written as 0, so a value of 2 becomes NonMeeting after a
        /// round trip.
        /// </summary>
        internal static MeetingStatus GetMeetingStatus(uint status)
        {
            switch (status)
            {
                case 0:
                    return MeetingStatus.NonMeeting;
                case 1:
                    return MeetingStatus.Meeting;
                case 3:
                    return MeetingStatus.Received;
                case 4:
                    return MeetingStatus.CanceledOrganizer;
                case 5:
                    return MeetingStatus.Canceled;
                default:
                    return MeetingStatus.None;
            }
        }

        internal static uint Convert(MeetingStatus status)
        {
            switch (status)
            {
                case MeetingStatus.NonMeeting:
                    return 0;
                case MeetingStatus.Meeting:
                    return 1;
                case MeetingStatus.Received:
                    return 3;
                case MeetingStatus.CanceledOrganizer:
                    return 4;
                case MeetingStatus.Canceled:
                    return 5;
                // None is written as 0, so it reads back as NonMeeting.
                default:
                    return 0;
            }
        }
    }
}
