using System;
using Cysaren.License;

namespace Cysaren
{
    /// <summary>
    /// Process-wide core of the product: product data and the registered license.
    /// </summary>
    public static class CysarenUtilsCore
    {
        public static CoreObject CoreObject { get; } = new CoreObject();

        public static bool IsService { get; set; }

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Needs the product data to be set first.
        /// </summary>
        public static void Initialize()
        {
            if (string.IsNullOrEmpty(CoreObject.Product) || string.IsNullOrEmpty(CoreObject.ProductVarName) || CoreObject.Version == null)
                throw new InvalidOperationException("The product data of the core object is not set.");

            IsInitialized = true;
        }
    }

    public class CoreObject
    {
        public int ArticleGroupId { get; set; }

        public int ArticleNumber { get; set; }

        public string ExtendedVersionInfo { get; set; }

        public string Product { get; set; }

        public string ProductVarName { get; set; }

        public Version Version { get; set; }

        /// <summary>
        /// Major.Minor.Build of Version.
        /// </summary>
        public Version VersionShort => Version == null ? null : new Version(Version.Major, Version.Minor, Math.Max(Version.Build, 0));

        public string ProductMailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Null until InitializeCysarenLicense registers the license.
        /// </summary>
        public ILicenseInformation LicenseInformation { get; private set; }

        public void InitializeCysarenLicense(ILicenseInformation pLicenseInformation)
        {
            if (pLicenseInformation == null)
                throw new ArgumentNullException(nameof(pLicenseInformation));

            LicenseInformation = pLicenseInformation;
        }

        public void UpdateCysarenLicense(ILicenseInformation pLicenseInformation)
        {
            if (LicenseInformation == null)
                throw new InvalidOperationException("No license is registered yet.");

            InitializeCysarenLicense(pLicenseInformation);
        }
    }
}
