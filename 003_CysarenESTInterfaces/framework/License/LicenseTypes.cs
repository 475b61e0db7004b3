using System;

namespace Cysaren.License
{
    /// <summary>
    /// State of a license as reported by the license manager.
    /// </summary>
    public enum LicenseState
    {
        Unknown = 0,
        Valid,
        PartiallyValid,
        Invalid,
        Corrupted
    }

    /// <summary>
    /// Kind of a license.
    /// </summary>
    public enum LicenseType
    {
        None = 0,
        Trial,
        Professional
    }

    /// <summary>
    /// License information as registered with the core object.
    /// </summary>
    public interface ILicenseInformation
    {
        LicenseState State { get; }

        LicenseType Type { get; }

        /// <summary>
        /// UTC expiration date, or null for a license that does not expire.
        /// </summary>
        DateTime? ExpirationDate { get; }
    }

    /// <summary>
    /// Fixed license information for test and add-in builds. It never comes from a license server.
    /// </summary>
    public class DebugLicenseInformation : ILicenseInformation
    {
        public LicenseState State { get; set; } = LicenseState.Valid;

        public LicenseType Type { get; set; } = LicenseType.Professional;

        public DateTime? ExpirationDate { get; set; }

        public int FeatureFlags { get; set; }

        public int NumericalValue { get; set; }
    }

    public class LicenseChangedEventArgs : EventArgs
    {
        public LicenseChangedEventArgs(ILicenseInformation pLicenseInformation)
        {
            LicenseInformation = pLicenseInformation;
        }

        public ILicenseInformation LicenseInformation { get; }
    }
}
