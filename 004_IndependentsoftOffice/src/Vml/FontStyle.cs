namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Font styles: Normal is 0, Italic 1, Oblique 2 and None 3.
	/// </summary>
	public enum FontStyle
	{
		Normal, Italic, Oblique, None
	}
}
