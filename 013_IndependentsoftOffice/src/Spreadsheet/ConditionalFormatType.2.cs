namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Eighteen conditional format kinds plus None (18). The negated DoesNotContain kinds are 12 to
    /// 14, after IconSet (11), and are not placed next to ContainsBlanks (4), ContainsErrors (5)
    /// and ContainsText (6).
    /// </summary>
    public enum ConditionalFormatType
    {
        AboveOrBelowAverage,
        BeginsWith,
        CellIs,
        ColorScale,
        ContainsBlanks,
        ContainsErrors,
        ContainsText,
        DataBar,
        DuplicateValues,
        EndsWith,
        Expression,
        IconSet,
        DoesNotContainBlanks,
        DoesNotContainErrors,
        DoesNotContainText,
        TimePeriod,
        Top,
        UniqueValues,
        None
    }
}
