using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A flag icon contains an index into a table of flag icons.
	/// </summary>
    public enum FlagIcon
    {
        /// <summary>
        /// No flag icon.
        /// </summary>
        None,
        /// <summary>
        /// Flag icon color purple.
        /// </summary>
        Purple,
        /// <summary>
        /// Flag icon color orange.
        /// </summary>
        Orange,
        /// <summary>
        /// Flag icon color green.
        /// </summary>
        Green,
        /// <summary>
        /// Flag icon color yellow.
        /// </summary>
        Yellow,
        /// <summary>
        /// Flag icon color blue.
        /// </summary>
        Blue,
        /// <summary>
        /// Flag icon color red.
        /// </summary>
        Red
    }

    /// <summary>
    /// Maps flag icon colours to and from stored index 1 to 6.
    /// </summary>
    internal static class FlagIconHelper
    {
        /// <summary>
        /// Index 0 and anything above 6 read as None.
        /// </summary>
        internal static FlagIcon GetFlagIcon(uint status)
        {
            switch (status)
            {
                case 1:
                    return FlagIcon.Purple;
                case 2:
                    return FlagIcon.Orange;
                case 3:
                    return FlagIcon.Green;
                case 4:
                    return FlagIcon.Yellow;
                case 5:
                    return FlagIcon.Blue;
                case 6:
                    return FlagIcon.Red;
                default:
                    return FlagIcon.None;
            }
        }

        /// <summary>
        /// None and any unlisted value are written as 0. This round-trips with GetFlagIcon, which
        /// reads 0 as None.
        /// </summary>
        internal static uint Convert(FlagIcon status)
        {
            switch (status)
            {
                case FlagIcon.Purple:
                    {
                        return 1;
                    }
                case FlagIcon.Orange:
                    {
                        return 2;
                    }
                case FlagIcon.Green:
                    {
                        return 3;
                    }
                case FlagIcon.Yellow:
                    {
                        return 4;
                    }
                case FlagIcon.Blue:
                    {
                        return 5;
                    }
                case FlagIcon.Red:
                    {
                        return 6;
                    }
                default:
                    {
                        return 0;
                    }
            }
        }
    }
}
