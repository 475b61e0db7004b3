namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextUnderlineType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextUnderlineType
    {
        None,
        Dashed,
        HeavyDashed,
        LongDashed,
        HeavyLongDashed,
        Double,
        DotDash,
        HeavyDotDash,
        DotDotDash,
        HeavyDotDotDash,
        Dotted,
        HeavyDotted,
        Heavy,
        Single,
        Wavy,
        DoubleWavy,
        HeavyWavy,
        Words
    }
}
