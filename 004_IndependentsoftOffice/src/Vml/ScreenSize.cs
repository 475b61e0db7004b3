namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Target screen sizes; they are not in size order, so Size544x376 is 3.
	/// </summary>
	public enum ScreenSize
	{
		Size1024x768, Size1152x862, Size1152x900, Size544x376, Size640x480, Size720x512, Size800x600, None
	}
}
