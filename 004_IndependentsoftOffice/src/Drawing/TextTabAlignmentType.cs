namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextTabAlignmentType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextTabAlignmentType
    {
        None,
        Center,
        Decimal,
        Left,
        Right
    }
}
