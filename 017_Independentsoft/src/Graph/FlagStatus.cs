namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents the status for followUp.  Possible values are 'NotFlagged', 'Complete', and 'Flagged'.
    /// </summary>
    public enum FlagStatus
    {
        /// <summary>
        /// Complete.
        /// </summary>
        Complete,

        /// <summary>
        /// Flagged.
        /// </summary>
        Flagged,

        /// <summary>
        /// Not flagged.
        /// </summary>
        NotFlagged
    }
}
