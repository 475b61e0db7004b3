/*
 * Area fill kinds; an unset field defaults to Solid (0), not None (4).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum FillStyle
    {
        Solid,
        Bitmap,
        Gradient,
        Hatch,
        None
    }
}
