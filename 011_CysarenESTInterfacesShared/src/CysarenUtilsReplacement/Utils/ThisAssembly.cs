namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Utils {
    /// <summary>
    /// Shared constants for assembly metadata.
    /// </summary>
    internal static class ThisAssembly {
        public const string CompanyName = "CYSAREN Software";
        public const string Copyright = "© 1996-2026 by CYSAREN Holding GmbH";
    }
}
