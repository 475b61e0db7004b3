/*
 * Six gradient styles plus None (6); an unset value reads as Linear.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum GradientStyle
    {
        Linear,
        Axial,
        Radial,
        Ellipsoid,
        Square,
        Rectangular,
        None
    }
}
