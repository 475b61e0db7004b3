namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of screen sizes for optimizing Web pages.
    /// </summary>
    public enum ScreenSize
    {
        /// <summary>
        /// This list differs from the spreadsheet ScreenSize; the values are not interchangeable by
        /// number.
        /// </summary>
        Size1024x768,
        Size1152x862,
        Size1152x900,
        Size544x376,
        Size640x480,
        Size720x512,
        Size800x600,
        None,
    }
}
