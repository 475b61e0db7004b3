namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Eight validation operators from Between (0) to NotEqual (7), then None (8).
    /// </summary>
    public enum DataValidationOperator
    {
        Between,
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        NotBetween,
        NotEqual,
        None
    }
}
