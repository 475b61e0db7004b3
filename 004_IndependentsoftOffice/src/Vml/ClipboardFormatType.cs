namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Clipboard picture formats; Bitmap is the zero default and None is 5.
	/// </summary>
	public enum ClipboardFormatType
	{
		Bitmap, EnhancedMetafile, WindowsMetafile, PrinterPicture, ScreenPicture, None
	}
}
