namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Screen sizes are ordered as strings, not by pixel count, so Size544x376 is 7 and Size800x600
    /// is 10, and None is 11. Comparing values numerically does not compare screen sizes.
    /// </summary>
    public enum ScreenSize
    {
        Size1024x768,
        Size1152x882,
        Size1152x900,
        Size1280x1024,
        Size1600x1200,
        Size1800x1440,
        Size1920x1200,
        Size544x376,
        Size640x480,
        Size720x512,
        Size800x600,
        None
    }
}
