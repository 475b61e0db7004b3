/*
 * Converts between the numeric recipient kind and RecipientType. 1, 2 and 3 are To, Cc and Bcc,
 * and 268435456 (0x10000000, a single high bit) is P1.
 */
using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A recipient type defines the kind of the recipient.
	/// </summary>
    public enum RecipientType
    {
        None, 
        To,
        Cc,
        Bcc,
        P1
    }

    internal static class RecipientTypeHelper
    {
        internal static RecipientType GetRecipientType(uint status)
        {
            switch (status)
            {
                case 1:
                    return RecipientType.To;
                case 2:
                    return RecipientType.Cc;
                case 3:
                    return RecipientType.Bcc;
                case 268435456:
                    return RecipientType.P1;
                // Zero and every other value return None, including combinations such as
                // 0x10000001, and None writes back 0.
                default:
                    return RecipientType.None;
            }
        }

        /// <summary>
        /// Each listed member writes the exact number it is read from, so those members round-trip.
        /// </summary>
        internal static uint Convert(RecipientType status)
        {
            switch (status)
            {
                case RecipientType.To:
                    return 1;
                case RecipientType.Cc:
                    return 2;
                case RecipientType.Bcc:
                    return 3;
                case RecipientType.P1:
                    return 268435456;
                default:
                    return 0;
            }
        }
    }
}
