using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The state of the message flag reminder.
	/// </summary>
    public enum FlagStatus
    {
        /// <summary>
        /// No message flag.
        /// </summary>
        None,
        /// <summary>
        /// A recipient has completed the follow-up action for the message.
        /// </summary>
        Complete,
        /// <summary>
        /// A reminder has been added for the message.
        /// </summary>
        Marked
    }

    /// <summary>
    /// Maps the flag status to stored codes: 1 is Complete and 2 is Marked.
    /// </summary>
    internal static class FlagStatusHelper
    {
        /// <summary>
        /// 0 and any other code read as None.
        /// </summary>
        internal static FlagStatus GetFlagStatus(uint status)
        {
            switch (status)
            {
                case 1:
                    return FlagStatus.Complete;
                case 2:
                    return FlagStatus.Marked;
                default:
                    return FlagStatus.None;
            }
        }

        /// <summary>
        /// None is written as 0, which round-trips with GetFlagStatus.
        /// </summary>
        internal static uint Convert(FlagStatus status)
        {
            switch (status)
            {
                case FlagStatus.Complete:
                    return 1;
                case FlagStatus.Marked:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
