namespace Independentsoft.Graph
{
    /// <summary>
    /// Contains members with names that are used in json.
    /// </summary>
    public static class FollowupFlagPropertyName
    {
        /// <summary>
        /// Each member name drops "Date" while its JSON key keeps it.
        /// </summary>
        public const string CompletedTime = "completedDateTime";

        public const string DueTime = "dueDateTime";

        public const string StartTime = "startDateTime";

        /// <summary>
        /// Status maps to "flagStatus", not "status".
        /// </summary>
        public const string Status = "flagStatus";
    }
}
