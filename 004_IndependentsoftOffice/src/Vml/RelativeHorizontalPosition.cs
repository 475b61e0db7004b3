namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Horizontal position bases; Margin is 0, Char is 3 and None is 4.
	/// </summary>
	public enum RelativeHorizontalPosition
	{
		Margin, Page, Text, Char, None
	}
}
