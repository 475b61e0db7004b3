/*
 * Gathers connection identifiers and settable cache passwords. Both connection ids are rebuilt on
 * each read from WcfConnectionPrefix: the service id becomes the prefix, an underscore and
 * "EstService", and the controller id is what WcfMailProcessorControllerClient passes to its
 * channel factory.
 */
using Cysaren.EST.Interfaces.Shared.WCF.Bindings;
using Cysaren.EST.Interfaces.Shared.WCF.WcfMailProcessingManager.Interfaces;

namespace Cysaren.EST.Interfaces.Shared
{
    public static class SharedCommunicationConstants
    {
        public static string ArchiveCommandCachePassword { get; set; } = "<ARCHIVE_COMMAND_CACHE_PASSWORD>";

        public static string WcfConnectionPrefix { get; } =
            Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils.Constants.AppVarExchangeServerToolbox;

        public static string EstServiceId { get; } = "EstService";

        public static string EstServiceConnectionId
        {
            get { return WcfConnectionPrefix + "_" + EstServiceId; }
        }

        public static string MailProcessorControllerConnectionId
        {
            get { return WcfConnectionPrefix + "_MailProcessorProcessController"; }
        }


        public static string MailProcessingCachePassword { get; set; } = "<MAIL_PROCESSING_CACHE_PASSWORD>";
    }
}
