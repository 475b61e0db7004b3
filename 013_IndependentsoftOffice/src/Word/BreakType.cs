namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of break types.
    /// </summary>
    public enum BreakType
    {
        /// <summary>
        /// Column is zero and the default, not None.
        /// </summary>
        Column,
        Page,
        Line,
        None
    }
}
