namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of absolute position tab alignments.         
    /// </summary>
    public enum AbsolutePositionTabAlignment
    {
        /// <summary>
        /// There is no None member, so the default value is Center.
        /// </summary>
        Center,
        Left,
        Right,

    }
}
