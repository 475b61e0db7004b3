namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TileFlipMode setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TileFlipMode
    {
        None,
        NotSet,
        Horizontal,
        HorizontalAndVertical,
        Vertical
    }
}
