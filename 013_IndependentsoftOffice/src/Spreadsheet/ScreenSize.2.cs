namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of optimized screen resolutions.    
    /// </summary>
    public enum ScreenSize
    {
        /// <summary>
        /// Members are not in size order; 544x376 follows 1920x1200. The default value is
        /// Size1024x768.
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

        None,
    }
}
