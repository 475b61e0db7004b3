namespace Independentsoft.Office.Spreadsheet.Revisions
{
    /// <summary>
    /// Represents the list of revision actions.    
    /// </summary>
    public enum RevisionAction
    {
        /// <summary>
        /// Add is zero and the default value.
        /// </summary>
        Add,
        Delete,
        None,
    }
}
