namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Embedded chart build types, with the same members in the same order as
    /// AnimationChartBuildType.
    /// </summary>
    public enum EmbeddedChartBuildType
    {
        AllAtOnce,
        Category,
        CategoryElement,
        Series,
        SeriesElement,
        None
    }
}
