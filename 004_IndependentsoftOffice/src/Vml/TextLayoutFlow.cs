namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text layout flows; Horizontal is the zero default and None is 4.
	/// </summary>
	public enum TextLayoutFlow
	{
		Horizontal, Vertical, VerticalIdeographic, HorizontalIdeographic, None
	}
}
