namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of pivot item types.  
    /// </summary>
    public enum PivotItemType
    {
        /// <summary>
        /// Average is zero, so an unset item type reads as Average. Default is a named member,
        /// distinct from the zero value.
        /// </summary>
        Average,
        Blank,
        Count,
        CountA,
        Data,
        Default,
        GrandTotal,
        Maximum,
        Minimum,
        Product,
        StandardDeviationPopulation,
        StandardDeviation,
        Sum,
        Variance,
        VariancePopulation,

        None,
    }
}
