using System;
using System.Linq;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The busy status of the appointment item. It specifies how this appointment is shown in the free/busy time in the Outlook client.
	/// </summary>
    public enum BusyStatus
    {
        /// <summary>
        /// None has no code. It is used only for codes above 3, because 0 means Free.
        /// </summary>
        None, 
        /// <summary>
        /// No time is reserved for this appointment.
        /// </summary>
        Free, 
        /// <summary>
        /// Time is reserved, but the owner's schedule is "soft."
        /// </summary>
        Tentative,
        /// <summary>
        /// Solid reservation of time.
        /// </summary>
        Busy,
        /// <summary>
        /// The owner of the calendar is away from the office.
        /// </summary>
        OutOfOffice
    }

    /// <summary>
    /// Maps busy status to stored codes: 0 is Free, 1 is Tentative, 2 is Busy and 3 is OutOfOffice.
    /// </summary>
    internal static class BusyStatusHelper
    {
        /// <summary>
        /// Codes above 3 read as None.
        /// </summary>
        internal static BusyStatus GetBusyStatus(uint status)
        {
            switch (status)
            {
                case 0:
                    return BusyStatus.Free;
                case 1:
                    return BusyStatus.Tentative;
                case 2:
                    return BusyStatus.Busy;
                case 3:
                    return BusyStatus.OutOfOffice;
                default:
                    return BusyStatus.None;
            }
        }

        internal static uint Convert(BusyStatus status)
        {
            switch (status)
            {
                case BusyStatus.Free:
                    return 0;
                case BusyStatus.Tentative:
                    return 1;
                case BusyStatus.Busy:
                    return 2;
                case BusyStatus.OutOfOffice:
                    return 3;
                // None is written as 0, so a None status reads back as Free.
                default:
                    return 0;
            }
        }
    }
}
