namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of clipboard-format types.    
    /// </summary>
    public enum ClipboardFormatType
    {
        /// <summary>
        /// Bitmap is zero and the default value. None is last.
        /// </summary>
        Bitmap,
        EnhancedMetafile,
        WindowsMetafile,
        PrinterPicture,
        ScreenPicture,

        None,
    }
}
