/*
 * Thirteen label positions in alphabetical order, then None (13); the zero default is
 * AvoidOverlap.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum LabelPosition
    {
        AvoidOverlap,
        Bottom,
        BottomLeft,
        BottomRight,
        Center,
        Inside,
        Left,
        NearOrigin,
        Outside,
        Right,
        Top,
        TopLeft,
        TopRight,
        None
    }
}
