/*
 * Horizontal positions; seven choices precede None, which therefore has value 7.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum HorizontalPosition
    {
        Left,
        Center,
        Right,
        FromLeft,
        Inside,
        Outside,
        FromInside,
        None
    }
}
