namespace Independentsoft.Office
{
    /// <summary>
    /// Represent a unit type.
    /// </summary>
    public enum UnitType { Centimeter, Millimeter, Pixel, Inch, Point, Percentage, Pica, Em, Ex, EnglishMetricUnit }
}
