namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextVerticalOverflowType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextVerticalOverflowType
    {
        None,
        Clip,
        Ellipsis,
        Overflow
    }
}
