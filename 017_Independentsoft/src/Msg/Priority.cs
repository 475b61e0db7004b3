/*
 * Maps the stored priority number to Priority and back. 1 is High, 0 is Normal, and uint.MaxValue,
 * the bit pattern of -1 as a signed 32-bit value, is Low.
 */
using System;

namespace Independentsoft.Msg
{
    /// <summary>
	/// The priority of the message.
	/// </summary>
    public enum Priority
    {
        /// <summary>
        /// The enum order Low, High, Normal does not follow the stored numbers, so never cast
        /// between the two.
        /// </summary>
        None,
        /// <summary>
        /// Low priority message.
        /// </summary>
        Low,
        /// <summary>
        /// High priority message.
        /// </summary>
        High,
        /// <summary>
        /// Normal priority message.
        /// </summary>
        Normal
    }

    internal static class PriorityHelper
    {
        internal static Priority GetPriority(uint status)
        {
            uint urgent = 1;
            uint non_urgent = uint.MaxValue;
            uint normal = 0;

            if (status == non_urgent)
            {
                return Priority.Low;
            }

            if (status == urgent)
            {
                return Priority.High;
            }

            if (status == normal)
            {
                return Priority.Normal;
            }

            // Any other number, such as 2, returns None.
            return Priority.None;
        }

        internal static uint Convert(Priority priority)
        {
            switch (priority)
            {
                case Priority.Low:
                    return uint.MaxValue;
                case Priority.Normal:
                    return 0;
                case Priority.High:
                    return 1;
                default:
                    // None writes 0, which reads back as Normal, so None does not survive a round
                    // trip.
                    return 0;
            }
        }
    }
}
