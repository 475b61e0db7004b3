namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextAlignmentType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextAlignmentType
    {
        None,
        Center,
        Distributed,
        Justified,
        JustifiedLow,
        Left,
        Right,
        ThaiDistributed
    }
}
