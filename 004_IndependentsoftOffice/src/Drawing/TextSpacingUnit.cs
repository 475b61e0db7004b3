namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// The unit of a text spacing value: a percentage of the line (a:spcPct) or points (a:spcPts).
    /// </summary>
    public enum TextSpacingUnit
    {
        Percent,
        Point
    }
}
