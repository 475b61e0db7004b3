using System;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Contract for license status queries and the license dialogs, implemented by the process-wide
    /// CysarenLicenseAdapter.
    /// </summary>
    public interface ICysarenLicenseAdapter
    {
        event EventHandler<Cysaren.License.LicenseChangedEventArgs>? KeyChanged;

        bool IsLicenseValid { get; }

        Cysaren.License.LicenseState LicenseState { get; }

        bool IsTrial { get; }

        bool IsTrialExpired { get; }

        DateTime? ExpirationDate { get; }

        /// <summary>
        /// Must be called before the dialog methods or RetrieveLicenseInformation, which throw
        /// otherwise.
        /// </summary>
        void InitializeCysarenLicense();

        Cysaren.License.ILicenseInformation RetrieveLicenseInformation();

        bool OpenLicenseKeyDialog();

        bool OpenTrialExpiredDialog();

        void UpdateLicenseInformation();
    }
}
