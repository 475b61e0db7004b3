namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the RectangleAlignment setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum RectangleAlignment
    {
        None,
        Bottom,
        BottomLeft,
        BottomRight,
        Center,
        Left,
        Right,
        Top,
        TopLeft,
        TopRight
    }
}
