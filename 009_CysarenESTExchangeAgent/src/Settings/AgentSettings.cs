using System;
using System.Configuration;
using System.Globalization;
using System.ServiceModel;
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;

namespace Cysaren.EST.Data.Settings
{
    /// <summary>
    /// What the agents do with a message whose processing is not finished in time.
    /// </summary>
    public enum MailProcessingTimeoutBehavior
    {
        ContinueUnmodified = 0,
        RejectMail = 1
    }

    /// <summary>
    /// The agents' settings, read once from the appSettings of the agent assembly's own config
    /// file (e.g. Cysaren.EST.Exchange.Agent.exe.config beside the assembly). A missing or
    /// unreadable value keeps its default.
    /// </summary>
    public class AgentSettings
    {
        private static readonly Lazy<AgentSettings> cInstance = new Lazy<AgentSettings>(() => new AgentSettings(ReadAgentAppSettings()));

        public static AgentSettings Instance => cInstance.Value;

        /// <summary>Port of the local Redis mail cache; 6379 when not set.</summary>
        public int MailProcessingCacheServiceConnectionPort { get; set; } = 6379;

        /// <summary>How long a message may take to be processed; one minute when not set.</summary>
        public TimeSpan MailProcessingTimeout { get; set; } = TimeSpan.FromMinutes(1);

        public MailProcessingTimeoutBehavior MailProcessingTimeoutBehavior { get; set; } = MailProcessingTimeoutBehavior.ContinueUnmodified;

        /// <summary>Binding to the mail processing controller; named pipe when not set.</summary>
        public WcfBindingType MailProcessorControllerBindingType { get; set; } = WcfBindingType.NamedPipe;

        /// <summary>Port of the controller for the tcp binding.</summary>
        public int MailProcessorControllerPort { get; set; }

        /// <summary>
        /// Security mode of the tcp binding when set; unset keeps the binding's own (transport with
        /// Windows credentials). Mono's WCF only does None.
        /// </summary>
        public SecurityMode? MailProcessorControllerTcpSecurityMode { get; set; }

        public AgentSettings(KeyValueConfigurationCollection pAppSettings)
        {
            string Read(string pKey) => pAppSettings?[pKey]?.Value;

            if (int.TryParse(Read(nameof(MailProcessingCacheServiceConnectionPort)), NumberStyles.Integer, CultureInfo.InvariantCulture, out int lCachePort))
                MailProcessingCacheServiceConnectionPort = lCachePort;
            if (TimeSpan.TryParse(Read(nameof(MailProcessingTimeout)), CultureInfo.InvariantCulture, out TimeSpan lTimeout))
                MailProcessingTimeout = lTimeout;
            if (Enum.TryParse(Read(nameof(MailProcessingTimeoutBehavior)), true, out MailProcessingTimeoutBehavior lBehavior))
                MailProcessingTimeoutBehavior = lBehavior;
            if (Enum.TryParse(Read(nameof(MailProcessorControllerBindingType)), true, out WcfBindingType lBindingType))
                MailProcessorControllerBindingType = lBindingType;
            if (int.TryParse(Read(nameof(MailProcessorControllerPort)), NumberStyles.Integer, CultureInfo.InvariantCulture, out int lControllerPort))
                MailProcessorControllerPort = lControllerPort;
            if (Enum.TryParse(Read(nameof(MailProcessorControllerTcpSecurityMode)), true, out SecurityMode lSecurityMode))
                MailProcessorControllerTcpSecurityMode = lSecurityMode;
        }

        private static KeyValueConfigurationCollection ReadAgentAppSettings()
        {
            try
            {
                return ConfigurationManager.OpenExeConfiguration(typeof(AgentSettings).Assembly.Location).AppSettings.Settings;
            }
            catch (ConfigurationErrorsException)
            {
                return null;
            }
        }
    }
}
