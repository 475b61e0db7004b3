using System;
using System.Net.NetworkInformation;

namespace Cysaren.ActiveDirectory
{
    public static class ADUtils
    {
        /// <summary>
        /// True when the machine belongs to a domain. "(none)" is what Unix reports without one.
        /// </summary>
        public static bool IsMachinePartOfDomain
        {
            get
            {
                string domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                return !string.IsNullOrEmpty(domain) && !domain.Equals("(none)", StringComparison.Ordinal);
            }
        }
    }
}
