/*
 * Vertical positions; FromTop is 3, Below is 4 and None is 5.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalPosition
    {
        Top,
        Middle,
        Bottom,
        FromTop,
        Below,
        None
    }
}
