namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// OLE link image kinds; BitmapImage is the zero default and None is 3.
	/// </summary>
	public enum OleLinkType
	{
		BitmapImage, EnhancedMetafileImage, OtherImage, None
	}
}
