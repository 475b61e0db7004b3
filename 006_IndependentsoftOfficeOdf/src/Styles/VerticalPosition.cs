/*
 * Lists the vertical positions; NotSet is zero and the default value.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalPosition
    {
        NotSet,
        Top,
        Middle,
        Bottom,
        FromTop,
        Below,
        None
    }
}
