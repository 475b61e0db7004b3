/*
 * Ten measurement units; Centimeter is 0, so a default UnitType is Centimeter.
 */
#pragma warning restore 1591

namespace Independentsoft.Office
{
    public enum UnitType
    {
        Centimeter,

  Millimeter,

  Pixel,
        Inch,

  Point,
        Percentage,

  Pica,

  Em,

  Ex,
        EnglishMetricUnit
    }
}
