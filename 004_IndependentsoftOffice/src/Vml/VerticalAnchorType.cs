namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Vertical anchor bases; Line is the zero default and None is 4.
	/// </summary>
	public enum VerticalAnchorType
	{
		Line, Margin, Page, Text, None
	}
}
