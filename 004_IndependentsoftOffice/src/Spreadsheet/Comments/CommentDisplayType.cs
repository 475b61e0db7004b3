namespace Independentsoft.Office.Spreadsheet.Comments
{
    /// <summary>
    /// Values of the CommentDisplayType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum CommentDisplayType
    {
        None,
        IndicatorAndComment,
        Indicator,
        NoComments
    }
}
