namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils
{
    public static class Constants
    {
        public const string cAppNameExchangeServerToolbox = "Exchange Server Toolbox";
        /// <summary>
        /// SetupRoutineFileLogger.DefaultLogDirectory repeats these two strings literally, so keep
        /// them in sync.
        /// </summary>
        public const string cCompanyName = "CYSAREN Software";

        public const string cCopyright = "© 1996-2026 by CYSAREN Holding GmbH";

        public static string AppVarExchangeServerToolbox { get; set; } = "ExchangeServerToolbox";
    }
}
