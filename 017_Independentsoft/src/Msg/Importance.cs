using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The importance of the message.
	/// </summary>
    public enum Importance
    {
        /// <summary>
        /// None has no code. It is used only for codes above 2, because 0 means Low.
        /// </summary>
        None,
        /// <summary>
        /// Message with low importance.
        /// </summary>
        Low,
        /// <summary>
        /// Message with normal importance.
        /// </summary>
        Normal,
        /// <summary>
        /// Message with high importance.
        /// </summary>
        High
    }

    /// <summary>
    /// Maps importance to stored codes 0 to 2: 0 is Low, 1 is Normal and 2 is High.
    /// </summary>
    internal static class ImportanceHelper
    {
        internal static Importance GetImportance(uint status)
        {
            switch (status)
            {
                case 1:
                    return Importance.Normal;
                case 2:
                    return Importance.High;
                case 0:
                    return Importance.Low;
                default:
                    return Importance.None;
            }
        }

        internal static uint Convert(Importance status)
        {
            switch (status)
            {
                case Importance.Normal:
                    return 1;
                case Importance.High:
                    return 2;
                case Importance.Low:
                    return 0;
                // None and unknown values are written as 1, which means Normal, not 0, which would
                // mean Low.
                default:
                    return 1;                    
            }
        }
    }
}
