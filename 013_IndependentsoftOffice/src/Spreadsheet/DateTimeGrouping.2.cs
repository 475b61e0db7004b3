namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Date-time grouping units in alphabetical order from Day (0) to Year (5), with None as value
    /// 6.
    /// </summary>
    public enum DateTimeGrouping
    {
        Day,
        Hour,
        Minute,
        Month,
        Second,
        Year,
        None
    }
}
