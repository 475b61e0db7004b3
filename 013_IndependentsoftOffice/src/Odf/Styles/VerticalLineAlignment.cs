/*
 * Vertical line alignments Top, Middle and Bottom, with None as value 3.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum VerticalLineAlignment
    {
        Top,
        Middle,
        Bottom,
        None
    }
}
