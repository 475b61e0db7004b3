namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the VerticalTextType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum VerticalTextType
    {
        None,
        EastAsianVertical,
        Horizontal,
        MongolianVertical,
        Vertical,
        Vertical270,
        WordArtVertical,
        WordArtVerticalRightToLeft
    }
}
