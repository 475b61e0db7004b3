/*
 * Serves license status and the license dialogs from one shared, lazily created instance. The
 * status properties read the license information held by CysarenUtilsCore.CoreObject, so they show
 * whatever InitializeCysarenLicense or UpdateLicenseInformation last stored there. Outside the
 * add-in, initialization builds a license manager and dialog factory and then registers license
 * information chosen by build type. Every later change goes through
 * UpdateLicenseInformation(ILicenseInformation), which stores the information and raises
 * KeyChanged. That includes changes after a dialog closes with OK and changes pushed by the
 * license manager's LicenseChanged event.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cysaren.EST.Interfaces.License
{
    /// <summary>
    /// Process-wide license adapter. InitializeCysarenLicense must run before the dialogs or before
    /// RetrieveLicenseInformation can succeed; the status properties fall back to Unknown or false
    /// until then.
    /// </summary>
    public class CysarenLicenseAdapter : ICysarenLicenseAdapter
    {
        /// <summary>
        /// Lazy uses its default thread-safe mode here, so concurrent first reads of Instance still
        /// create only one adapter.
        /// </summary>
        private static readonly Lazy<CysarenLicenseAdapter> cLazyInstance = new Lazy<CysarenLicenseAdapter>(() => new CysarenLicenseAdapter());

        /// <summary>
        /// Both fields stay null in the add-in and before initialization; while the dialog factory
        /// is null, both dialog methods throw.
        /// </summary>
        private Cysaren.License.ILicenseManager? m_LicenseManager;
        private Cysaren.License.Validation.UI.DialogFactory? m_LicenseDialogFactory;

        public static ICysarenLicenseAdapter Instance => cLazyInstance.Value;

        public Cysaren.License.LicenseState LicenseState => Cysaren.CysarenUtilsCore.CoreObject.LicenseInformation?.State ?? Cysaren.License.LicenseState.Unknown;

        /// <summary>
        /// PartiallyValid also counts as valid, so only Valid or PartiallyValid give true.
        /// </summary>
        public bool IsLicenseValid => Cysaren.CysarenUtilsCore.CoreObject.LicenseInformation?.State is Cysaren.License.LicenseState.Valid or Cysaren.License.LicenseState.PartiallyValid;

        public bool IsTrial => Cysaren.CysarenUtilsCore.CoreObject.LicenseInformation?.Type == Cysaren.License.LicenseType.Trial;

        /// <summary>
        /// Needs a trial license whose expiration date is strictly earlier than the current UTC
        /// time; a trial with no expiration date is never reported as expired.
        /// </summary>
        public bool IsTrialExpired => IsTrial && (Cysaren.CysarenUtilsCore.CoreObject.LicenseInformation?.ExpirationDate is { } expirationDate && expirationDate < DateTime.UtcNow);

        public DateTime? ExpirationDate => Cysaren.CysarenUtilsCore.CoreObject.LicenseInformation?.ExpirationDate;

        public event EventHandler<Cysaren.License.LicenseChangedEventArgs>? KeyChanged;

        public void InitializeCysarenLicense()
        {
            // The add-in never gets a manager or dialog factory, so its dialogs throw and
            // CreateLicenseInformation gives it fixed Professional debug information.
            if (!ESTAssembly.IsAddIn)
            {
                var licenseDocument = Properties.Resources.LicenseDocument;
                m_LicenseManager = Cysaren.License.Validation.LicenseManagerFactory.CreateLicenseManager(licenseDocument);
                // With this subscription, changes found by the manager reach CoreObject and
                // KeyChanged without a separate call.
                m_LicenseManager.LicenseChanged += LicenseManager_OnLicenseChanged;
                m_LicenseDialogFactory = new Cysaren.License.Validation.UI.DialogFactory(licenseDocument, m_LicenseManager);
            }

            // Must come after the manager is assigned, because Commercial builds read
            // m_LicenseManager inside CreateLicenseInformation.
            var licenseInformation = CreateLicenseInformation();

            // Corrupted information is rejected before it reaches CoreObject, so nothing is
            // registered and RetrieveLicenseInformation keeps throwing.
            if (licenseInformation.State == Cysaren.License.LicenseState.Corrupted)
                throw new LicenseCorruptedException();

            CysarenUtilsCore.CoreObject.InitializeCysarenLicense(licenseInformation);
        }

        /// <summary>
        /// Throws rather than returning null when InitializeCysarenLicense has not registered any
        /// license information yet.
        /// </summary>
        public Cysaren.License.ILicenseInformation RetrieveLicenseInformation()
        {
            if (CysarenUtilsCore.CoreObject.LicenseInformation == null)
                throw new InvalidOperationException("No License information are registered.");

            return CysarenUtilsCore.CoreObject.LicenseInformation;
        }

        public void UpdateLicenseInformation()
        {
            // Rebuilds the information the same way as initialization, so in Commercial builds
            // this blocks until the manager answers.
            UpdateLicenseInformation(CreateLicenseInformation());
        }

        public void UpdateLicenseInformation(Cysaren.License.ILicenseInformation pLicenseInformation)
        {
            // Stores before raising KeyChanged, so handlers that read the status properties
            // already see the new values.
            CysarenUtilsCore.CoreObject.UpdateCysarenLicense(pLicenseInformation);

            KeyChanged?.Invoke(this, new Cysaren.License.LicenseChangedEventArgs(pLicenseInformation));
        }

        public bool OpenLicenseKeyDialog()
        {
            if (m_LicenseDialogFactory == null)
                throw new InvalidOperationException("LicenseDialogFactory is not initialized, please call InitializeCysarenLicense before using this method.");

            var licenseInformation = RetrieveLicenseInformation();

            // Any result other than OK returns false and leaves the stored information unchanged.
            if (m_LicenseDialogFactory.OpenLicenseKeyDialog(licenseInformation, true) != DialogResult.OK)
                return false;

            UpdateLicenseInformation();

            return true;
        }

        public bool OpenTrialExpiredDialog()
        {
            if (m_LicenseDialogFactory == null)
                throw new InvalidOperationException("LicenseDialogFactory is not initialized, please call InitializeCysarenLicense before using this method.");

            var licenseInformation = RetrieveLicenseInformation();

            // User want's to buy or have entered a license key
            if (m_LicenseDialogFactory.OpenTrialExpiredDialog(licenseInformation, EstCommonUtils.ArticleNumber) != DialogResult.OK)
                return false;

            UpdateLicenseInformation(); // reload configuration to see the new settings, or if the trial is prolongated

            return true;
        }

        // Tries to create the license information from the defined build or from some defined value
        private Cysaren.License.ILicenseInformation CreateLicenseInformation()
        {
            // In the add-in, the Professional type is returned whatever the build type.
            if (ESTAssembly.IsAddIn)
                return new Cysaren.License.DebugLicenseInformation { Type = Cysaren.License.LicenseType.Professional };

            // OpenSource counts as a misdetected build and throws; OpenTest and OpenTestShowAll
            // return fixed debug values. Commercial queries the manager through
            // Task.Run(...).Result, which blocks the caller on a thread-pool task. A failure in
            // that query surfaces as an AggregateException.
            return ESTAssembly.BuildType switch
            {
                BuildType.OpenSource => throw new InvalidOperationException("Build Type was not detected correctly, license information can't be created."),
                BuildType.OpenTest => new Cysaren.License.DebugLicenseInformation
                {
                    // Various product values for debug tests
                    FeatureFlags = Shared.GeneralConstants.FeatureFlagProviderLicense,
                    NumericalValue = 250
                },
                BuildType.Commercial => m_LicenseManager == null ? throw new InvalidOperationException("LicenseManager is not initialized, please call InitializeCysarenLicense before using this method.") : Task.Run(() => m_LicenseManager.GetLicenseInformationAsync()).Result,
                BuildType.OpenTestShowAll => new Cysaren.License.DebugLicenseInformation
                {
                    // Show all buttons and features for trial, debugging purposes.
                    NumericalValue = 65535
                },
                _ => throw new InvalidOperationException($"Failed to recognize build type {ESTAssembly.BuildType}")
            };
        }

        private void LicenseManager_OnLicenseChanged(object? pSender, Cysaren.License.LicenseChangedEventArgs pE)
        {
            // Uses the information carried by the event as is, without querying the manager again.
            UpdateLicenseInformation(pE.LicenseInformation);
        }
    }
}
