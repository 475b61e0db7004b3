namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the TextAnchoringType setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum TextAnchoringType
    {
        None,
        Bottom,
        Center,
        Distributed,
        Justified,
        Top
    }
}
