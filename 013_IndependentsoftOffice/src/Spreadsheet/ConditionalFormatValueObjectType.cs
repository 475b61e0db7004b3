namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Value object types; Formula is the zero default and None is 6.
    /// </summary>
    public enum ConditionalFormatValueObjectType
    {
        Formula,
        Maximum,
        Minimum,
        Number,
        Percent,
        Percentile,
        None
    }
}
