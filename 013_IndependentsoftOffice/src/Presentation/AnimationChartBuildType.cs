/*
 * Chart build types; AllAtOnce is 0, SeriesElement is 4 and None is 5.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationChartBuildType
    {
        AllAtOnce,
        Category,
        CategoryElement,
        Series,
        SeriesElement,
        None
    }
}
