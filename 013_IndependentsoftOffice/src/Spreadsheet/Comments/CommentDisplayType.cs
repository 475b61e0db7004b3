namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Represents the list of comment display types.    
    /// </summary>
    public enum CommentDisplayType
    {
        /// <summary>
        /// IndicatorAndComment is zero and the default value.
        /// </summary>
        IndicatorAndComment,
        Indicator,
        NoComments,

        None,
    }
}
