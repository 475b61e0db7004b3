using System;
using System.Threading.Tasks;

namespace Cysaren.License
{
    /// <summary>
    /// Client of the license server: asks the server for the license of the product described by
    /// the license document.
    /// </summary>
    public interface ILicenseManager
    {
        /// <summary>
        /// Raised when the server reports a changed license.
        /// </summary>
        event EventHandler<LicenseChangedEventArgs> LicenseChanged;

        Task<ILicenseInformation> GetLicenseInformationAsync();

        /// <summary>
        /// Sends a license key to the server. Returns the license the server reports afterwards.
        /// </summary>
        Task<ILicenseInformation> ActivateKeyAsync(string pLicenseKey);
    }
}
