/*
 * Nine fill-image reference positions plus None (9); the zero default is TopLeft, not None.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FillImageReferencePosition
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
        None
    }
}
