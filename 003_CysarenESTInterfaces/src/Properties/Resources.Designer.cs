using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Cysaren.EST.Interfaces.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up localized strings and other resources.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Gets the cached resource manager used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Cysaren.EST.Interfaces.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Gets or sets the culture used for the resource lookups.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AgentCouldNotStartService => ResourceManager.GetString("AgentCouldNotStartService", resourceCulture);

        public static string ChannelRecreatedCallingProcessMessageAgain => ResourceManager.GetString("ChannelRecreatedCallingProcessMessageAgain", resourceCulture);

        public static string CouldNotStopTheEdgeTransportServiceInPorperTime0Killing => ResourceManager.GetString("CouldNotStopTheEdgeTransportServiceInPorperTime0Killing", resourceCulture);

        public static string EMailHTMLTemplate => ResourceManager.GetString("EMailHTMLTemplate", resourceCulture);

        public static string Error => ResourceManager.GetString("Error", resourceCulture);

        public static string ErrorProcessingMail => ResourceManager.GetString("ErrorProcessingMail", resourceCulture);

        public static string ErrorProcessingMail01ThreadID2ProcessStartTime3 => ResourceManager.GetString("ErrorProcessingMail01ThreadID2ProcessStartTime3", resourceCulture);

        public static string ESTAssemblyLoadingFAILEDFor => ResourceManager.GetString("ESTAssemblyLoadingFAILEDFor", resourceCulture);

        public static string EventSinkCouldNotStartService => ResourceManager.GetString("EventSinkCouldNotStartService", resourceCulture);

        public static Icon ExchangeServerToolbox_Icon => (Icon)ResourceManager.GetObject("ExchangeServerToolbox_Icon", resourceCulture);

        public static string LicenseDocument => ResourceManager.GetString("LicenseDocument", resourceCulture);

        public static string LicenseManagementOrLicenseCorrupted_Error => ResourceManager.GetString("LicenseManagementOrLicenseCorrupted_Error", resourceCulture);

        public static string MailDirectionIncoming => ResourceManager.GetString("MailDirectionIncoming", resourceCulture);

        public static string MailDirectionInternal => ResourceManager.GetString("MailDirectionInternal", resourceCulture);

        public static string MailDirectionOutgoing => ResourceManager.GetString("MailDirectionOutgoing", resourceCulture);

        public static string MessageProcessorProcessMessageCouldNotCreateESTClient => ResourceManager.GetString("MessageProcessorProcessMessageCouldNotCreateESTClient", resourceCulture);

        public static string StartTransportService => ResourceManager.GetString("StartTransportService", resourceCulture);

        public static string StopTransportService => ResourceManager.GetString("StopTransportService", resourceCulture);

        public static string TheESTServiceCouldNotBeStarted => ResourceManager.GetString("TheESTServiceCouldNotBeStarted", resourceCulture);

        public static string TheMessageHasNoContent => ResourceManager.GetString("TheMessageHasNoContent", resourceCulture);

        public static string TheMessageHasNoDateHeaderField => ResourceManager.GetString("TheMessageHasNoDateHeaderField", resourceCulture);

        public static string TheMessageHasNoFromHeaderField => ResourceManager.GetString("TheMessageHasNoFromHeaderField", resourceCulture);

        public static string TheMessageHasNoToHeaderField => ResourceManager.GetString("TheMessageHasNoToHeaderField", resourceCulture);

        public static string WaitingTimeForMessageToGetBackupStatus0Exceeded => ResourceManager.GetString("WaitingTimeForMessageToGetBackupStatus0Exceeded", resourceCulture);

        public static string WcfServiceConnectionOverlayControl_Connecting => ResourceManager.GetString("WcfServiceConnectionOverlayControl_Connecting", resourceCulture);
    }
}
