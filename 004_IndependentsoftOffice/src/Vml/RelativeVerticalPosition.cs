namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Vertical position bases; Margin is 0, Line is 3 and None is 4.
	/// </summary>
	public enum RelativeVerticalPosition
	{
		Margin, Page, Text, Line, None
	}
}
