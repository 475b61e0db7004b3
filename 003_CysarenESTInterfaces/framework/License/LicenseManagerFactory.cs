using System;
using Cysaren.License.Server;

namespace Cysaren.License.Validation
{
    public static class LicenseManagerFactory
    {
        /// <summary>
        /// Creates the license server client for the product described by the license document.
        /// </summary>
        public static ILicenseManager CreateLicenseManager(string pLicenseDocument)
        {
            if (string.IsNullOrEmpty(pLicenseDocument))
                throw new ArgumentException("The license document is empty.", nameof(pLicenseDocument));

            return new LicenseServerClient(pLicenseDocument);
        }
    }
}
