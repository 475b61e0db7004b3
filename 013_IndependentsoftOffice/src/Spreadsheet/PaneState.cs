namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of pane states.   
    /// </summary>
    public enum PaneState
    {
        /// <summary>
        /// The zero value is Frozen, so an unset field reads as Frozen.
        /// </summary>
        Frozen,
        FrozenSplit,
        Split,
        None,
    }
}
