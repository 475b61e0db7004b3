namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Chart sub-element types; Category is 0 and None is 5.
    /// </summary>
    public enum ChartSubElementType
    {
        Category,
        GridLegend,
        PointInCategory,
        PointInSeries,
        Series,
        None
    }
}
