/*
 * Lists the line vertical alignments, top, middle or bottom; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalLineAlignment
    {
        NotSet,
        Top,
        Middle,
        Bottom,
        None
    }
}
