namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextStrikeType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextStrikeType
    {
        None,
        DoubleStrike,
        NoStrike,
        SingleStrike
    }
}
