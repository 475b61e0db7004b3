namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Eleven consolidation functions from Average (0) to VariancePopulation (10), then None (11);
    /// Sum, for example, is 8.
    /// </summary>
    public enum DataConsolidateFunction
    {
        Average,
        Count,
        CountNumbers,
        Maximum,
        Minimum,
        Product,
        StandardDeviation,
        StandardDeviationPopulation,
        Sum,
        Variance,
        VariancePopulation,
        None
    }
}
