/*
 * Maps sensitivity numbers 0 to 3 to Sensitivity and back, and the codes equal the enum ordinals.
 */
using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A sensitivity defines the specific information the message contains.
	/// </summary>
    public enum Sensitivity
    {
        /// <summary>
        /// Standard or normal message.
        /// </summary>
        None,
        /// <summary>
        /// Personal message.
        /// </summary>
        Personal,
        /// <summary>
        /// Private message.
        /// </summary>
        Private,
        /// <summary>
        /// Confidential message.
        /// </summary>
        Confidential
    }

    internal static class SensitivityHelper
    {
        internal static Sensitivity GetSensitivity(uint status)
        {
            switch (status)
            {
                // 0 and any value above 3 both return None, so after reading, a stored 0 cannot be
                // told apart from an out-of-range number.
                case 0:
                    return Sensitivity.None;
                case 1:
                    return Sensitivity.Personal;
                case 2:
                    return Sensitivity.Private;
                case 3:
                    return Sensitivity.Confidential;
                default:
                    return Sensitivity.None;
            }
        }

        internal static uint Convert(Sensitivity status)
        {
            switch (status)
            {
                // None is listed explicitly and writes 0, the same as the default branch used for
                // undefined enum values, so all four members round-trip.
                case Sensitivity.None:
                    return 0;
                case Sensitivity.Personal:
                    return 1;
                case Sensitivity.Private:
                    return 2;
                case Sensitivity.Confidential:
                    return 3;
                default:
                    return 0;
            }
        }
    }
}
