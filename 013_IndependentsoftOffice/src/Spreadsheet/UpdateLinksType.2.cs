namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of external link update types.    
    /// </summary>
    public enum UpdateLinksType
    {
        /// <summary>
        /// Always is zero, so an unset value means Always.
        /// </summary>
        Always,
        Never,
        UserSet,
        None,
    }
}
