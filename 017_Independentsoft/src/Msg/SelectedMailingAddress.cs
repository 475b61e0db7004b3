using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A mailing address refers to the address block on the Contact where the user wants to send physical mail.
	/// </summary>
    public enum SelectedMailingAddress
    {
        /// <summary>
        /// Not set.
        /// </summary>
        None,
        /// <summary>
        /// Home mailing address.
        /// </summary>
        Home,
        /// <summary>
        /// Business mailing address.
        /// </summary>
        Business,
        /// <summary>
        /// Other mailing address.
        /// </summary>
        Other
    }

    /// <summary>
    /// Maps the selected mailing address to stored codes 1 to 3, with 0 meaning not set.
    /// </summary>
    internal static class SelectedMailingAddressHelper
    {
        /// <summary>
        /// Any code other than 1 to 3 reads as None, so out-of-range input is not kept when the
        /// item is saved again.
        /// </summary>
        internal static SelectedMailingAddress GetSelectedMailingAddress(uint status)
        {
            switch (status)
            {
                case 1:
                    return SelectedMailingAddress.Home;
                case 2:
                    return SelectedMailingAddress.Business;
                case 3:
                    return SelectedMailingAddress.Other;
                default:
                    return SelectedMailingAddress.None;
            }
        }

        /// <summary>
        /// None is written as 0.
        /// </summary>
        internal static uint Convert(SelectedMailingAddress status)
        {
            switch (status)
            {
                case SelectedMailingAddress.Home:
                    return 1;
                case SelectedMailingAddress.Business:
                    return 2;
                case SelectedMailingAddress.Other:
                    return 3;
                default:
                    return 0;
            }
        }
    }
}
