using System;
using System.Linq;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The state of the appointment response.
	/// </summary>
    public enum ResponseStatus
    {
        /// <summary>
        /// None has no code. It is used for 0 and for codes above 5.
        /// </summary>
        None, 
        /// <summary>
        /// No response is required or has been received from the organizer of the meeting.
        /// </summary>
        Organized,
        /// <summary>
        /// The invitee has tentatively accepted the appointment.
        /// </summary>
        Tentative,
        /// <summary>
        /// The invitee has accepted the appointment.
        /// </summary>
        Accepted,
        /// <summary>
        /// The invitee has declined the appointment.
        /// </summary>
        Declined,
        /// <summary>
        /// The invitee has not responded to the meeting request.
        /// </summary>
        NotResponded
    }

    /// <summary>
    /// Maps the response status to stored codes 1 to 5, in enum order after None.
    /// </summary>
    internal static class ResponseStatusHelper
    {
        internal static ResponseStatus GetResponseStatus(uint status)
        {
            switch (status)
            {
                case 1:
                    return ResponseStatus.Organized;
                case 2:
                    return ResponseStatus.Tentative;
                case 3:
                    return ResponseStatus.Accepted;
                case 4:
                    return ResponseStatus.Declined;
                case 5:
                    return ResponseStatus.NotResponded;
                default:
                    return ResponseStatus.None;
            }
        }

        /// <summary>
        /// None is written as 0, which round-trips with GetResponseStatus.
        /// </summary>
        internal static uint Convert(ResponseStatus status)
        {
            switch (status)
            {
                case ResponseStatus.Organized:
                    return 1;
                case ResponseStatus.Tentative:
                    return 2;
                case ResponseStatus.Accepted:
                    return 3;
                case ResponseStatus.Declined:
                    return 4;
                case ResponseStatus.NotResponded:
                    return 5;
                default:
                    return 0;
            }
        }
    }
}
