/*
 * Measure units: Automatic (0), then nine entries from Millimeter (1) to Mile (9), then None (10).
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum MeasureUnit
    {
        Automatic,
        Millimeter,
        Centimeter,
        Meter,
        Kilometer,
        Point,
        Percentage,
        Inch,
        Foot,
        Mile,
        None
    }
}
