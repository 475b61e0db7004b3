/*
 * Stroke line joins; Inherit (4) is a member separate from None (5).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StrokeLineJoin
    {
        Miter,
        Round,
        Bevel,
        Middle,
        Inherit,
        None
    }
}
