namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents the list of break clear options.  
    /// </summary>
    public enum BreakClear
    {
        /// <summary>
        /// None is first, so it is zero and the default value.
        /// </summary>
        None,
        Left,
        Right,
        All
    }
}
