namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Represents bar grouping type. Determines the type of bar grouping related to each category.
    /// </summary>
    public enum BarGrouping { Clustered, PercentStacked, Stacked, Standard, None }
}
