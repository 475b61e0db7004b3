using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// An action, which takes place after the execution of providing specific functionality.
	/// </summary>
    public enum LastVerbExecuted
    {
        /// <summary>
        /// No verb.  
        /// </summary>
        None,
        /// <summary>
        /// The recipient replies to an item. This verb is typically the execution of the reply action in an email item. 
        /// </summary>
        ReplyToSender,
        /// <summary>
        /// The recipient replies to all the people who received the item. This verb is typically the execution of the reply all action in an email item.
        /// </summary>
        ReplyToAll,
        /// <summary>
        /// The recipient forwards an item. This verb is typically the execution of the forward action in an email item.
        /// </summary>
        Forward,
    }

    /// <summary>
    /// Maps the last verb executed to and from its stored numeric code. The three known verbs use
    /// 102 to 104.
    /// </summary>
    internal static class LastVerbExecutedHelper
    {
        internal static LastVerbExecuted GetLastVerbExecuted(uint status)
        {
            // Any code outside 102 to 104, including 0, reads as None, so an unknown verb is not
            // preserved when it is written back.
            switch (status)
            {
                case 102:
                    return LastVerbExecuted.ReplyToSender;
                case 103:
                    return LastVerbExecuted.ReplyToAll;
                case 104:
                    return LastVerbExecuted.Forward;
                default:
                    return LastVerbExecuted.None;
            }
        }

        /// <summary>
        /// None is written as 0, which is not one of the verb codes.
        /// </summary>
        internal static uint Convert(LastVerbExecuted status)
        {
            switch (status)
            {
                case LastVerbExecuted.ReplyToSender:
                    return 102;
                case LastVerbExecuted.ReplyToAll:
                    return 103;
                case LastVerbExecuted.Forward:
                    return 104;
                default:
                    return 0;
            }
        }
    }
}
