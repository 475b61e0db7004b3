using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// The gender of the user.
	/// </summary>
    public enum Gender
    {
        /// <summary>
        ///  The user's gender has not been specified.
        /// </summary>
        None,
        /// <summary>
        /// Indicates that the user's gender is male.
        /// </summary>
        Male,
        /// <summary>
        ///  Indicates that the user's gender is female.
        /// </summary>
        Female,
    }

    /// <summary>
    /// Maps between the Gender enum and the stored short code. Any code other than 1 or 2 reads as
    /// None, and None is written back as 0.
    /// </summary>
    internal static class GenderHelper
    {
        /// <summary>
        /// The codes do not follow enum order: 1 is Female and 2 is Male.
        /// </summary>
        internal static Gender GetGender(short status)
        {
            switch (status)
            {
                case 1:
                    return Gender.Female;
                case 2:
                    return Gender.Male;
                default:
                    return Gender.None;
            }
        }

        internal static short Convert(Gender status)
        {
            switch (status)
            {
                case Gender.Female:
                    return 1;
                case Gender.Male:
                    return 2;
                default:
                    return 0;
            }
        }
    }
}
