namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Twelve conditional format operators plus None (12); the negated forms are placed apart from
    /// their positive forms, as NotBetween (9), DoesNotContain (10) and NotEqual (11).
    /// </summary>
    public enum ConditionalFormatOperator
    {
        BeginsWith,
        Between,
        ContainsText,
        EndsWith,
        Equal,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        NotBetween,
        DoesNotContain,
        NotEqual,
        None
    }
}
