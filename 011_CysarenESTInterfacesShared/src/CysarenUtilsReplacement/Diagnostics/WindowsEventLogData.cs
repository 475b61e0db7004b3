namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.Diagnostics
{
    /// <summary>
    /// Settings for SimpleWindowsEventLog. Name must be set before the first log access, or
    /// initialization throws ArgumentException.
    /// </summary>
    public static class WindowsEventLogData
    {
        public static string AlternativeName { get; set; }

        public static string Name { get; set; }

        /// <summary>
        /// Minimum maximum event log size in kb. This really is a dynamic ring buffer - if you check your Eventlog size in e.g. eventvwr.msc, you see a "current size" going up to the kilobytes assigned as "maximal size". But oldest entries are continuously getting overwritten this way. Defaults to 20 MB.
        /// </summary>
        public static int MinMaximumEventLogSize { get; set; } = 20480;
    }
}
