namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Comment printing choices; PrintCommentsAsDisplayed is 0, PrintAtEnd is 1 and None is 2.
    /// </summary>
    public enum CellComment
    {
        PrintCommentsAsDisplayed,
        PrintAtEnd,
        None
    }
}
