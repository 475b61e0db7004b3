namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Arrowhead widths: Medium is 0, Narrow 1, Wide 2 and None 3.
	/// </summary>
	public enum StrokeArrowWidth
	{
		 Medium, Narrow, Wide, None
	}
}
