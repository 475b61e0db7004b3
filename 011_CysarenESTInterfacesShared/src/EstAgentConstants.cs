/*
 * Holds settable display names for the routing and SMTP receive agents and the identity names of
 * two agents; each property starts with its literal text and can be replaced at run time.
 */
namespace Cysaren.EST.Interfaces.Shared
{
    public static class EstAgentConstants
    {
        public static string MailProcessingRoutingAgentName { get; set; } =
            "Exchange Server Toolbox Processing Routing Agent";

        public static string MailProcessingSmtpReceiveAgentName { get; set; } =
            "Exchange Server Toolbox Processing Smtp Agent";

        public static string LegacyEstBackupAgentIdentityName { get; set; } =
            "ExchangeServerToolboxBackupAgent"; 
        
        public static string LegacyEstProcessAgentIdentityName { get; set; } =
            "ExchangeServerToolboxProcessAgent";

    }
}
