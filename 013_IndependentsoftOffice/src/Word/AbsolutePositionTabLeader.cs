namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of absolute position tab leaders.          
    /// </summary>
    public enum AbsolutePositionTabLeader
    {
        /// <summary>
        /// None is in the middle, so Underscore's ordinal comes after it. Dot is the default.
        /// </summary>
        Dot,
        Hyphen,
        CenteredDot,
        None,
        Underscore,
    }
}
