namespace Independentsoft.Office.Word
{
	/// <summary>
	/// Optimized screen resolution for viewing a web document.
	/// </summary>
    public enum ScreenSize
    {
        /// <summary>
        /// Screen sizes are not in numeric order, and None is last. Default value is Size1024x768.
        /// </summary>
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
