namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Chart build steps; AllPoints is the zero default, Series is 5 and None is 6.
    /// </summary>
    public enum ChartAnimationBuildStep
    {
        AllPoints,
        Category,
        GridLegend,
        CategoryPoints,
        SeriesPoints,
        Series,
        None
    }
}
