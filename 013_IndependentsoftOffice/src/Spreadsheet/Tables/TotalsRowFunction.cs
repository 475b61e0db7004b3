namespace Independentsoft.Office.Spreadsheet.Tables
{
    /// <summary>
    /// Represents the list of totals row functions.
    /// </summary>
    public enum TotalsRowFunction
    {
        /// <summary>
        /// Average is zero and the default value. CustomFormula sits between the count and
        /// aggregate members.
        /// </summary>
        Average,
        NonEmptyCellCount,
        CountNumbers,
        CustomFormula,
        Maximum,
        Minimum,
        StandardDeviation,
        Sum,
        Variance,
        None,
    }
}
