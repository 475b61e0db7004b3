namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Values of the SchemeColorValue setting. Each value is mapped to and from its markup token by the
    /// enum helpers of this namespace.
    /// </summary>
    public enum SchemeColorValue
    {
        None,
        Accent1,
        Accent2,
        Accent3,
        Accent4,
        Accent5,
        Accent6,
        Background1,
        Background2,
        Dark1,
        Dark2,
        FollowedHyperlink,
        Hyperlink,
        Light1,
        Light2,
        Style,
        Text1,
        Text2
    }
}
