// Stand-in for the client of the maker's license server, which is not part of the project and
// cannot be reached. It always refuses: every answer is a license that is not valid.
using System;
using System.Threading.Tasks;

namespace Cysaren.License.Server
{
    internal sealed class LicenseServerClient : ILicenseManager
    {
        private static LicenseInformation cRefusal = new LicenseInformation(LicenseState.Invalid, LicenseType.None, null);

        /// <summary>
        /// The license document names the product; the refusal does not depend on it.
        /// </summary>
        public LicenseServerClient(string pLicenseDocument)
        {
        }

        /// <summary>
        /// The refusal the server gives. Only a test's own call sets it; a valid state is rejected.
        /// </summary>
        internal static void SetRefusal(LicenseState pState, LicenseType pType, DateTime? pExpirationDate)
        {
            if (pState == LicenseState.Valid || pState == LicenseState.PartiallyValid)
                throw new ArgumentException("The license server stand-in only refuses.", nameof(pState));

            cRefusal = new LicenseInformation(pState, pType, pExpirationDate);
        }

        public event EventHandler<LicenseChangedEventArgs> LicenseChanged;

        public Task<ILicenseInformation> GetLicenseInformationAsync()
        {
            return Task.FromResult<ILicenseInformation>(cRefusal);
        }

        public Task<ILicenseInformation> ActivateKeyAsync(string pLicenseKey)
        {
            // The key is refused; the server reports the license unchanged.
            LicenseChanged?.Invoke(this, new LicenseChangedEventArgs(cRefusal));
            return Task.FromResult<ILicenseInformation>(cRefusal);
        }

        private sealed class LicenseInformation : ILicenseInformation
        {
            public LicenseInformation(LicenseState pState, LicenseType pType, DateTime? pExpirationDate)
            {
                State = pState;
                Type = pType;
                ExpirationDate = pExpirationDate;
            }

            public LicenseState State { get; }

            public LicenseType Type { get; }

            public DateTime? ExpirationDate { get; }
        }
    }
}
