namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Arrowhead lengths; Long is zero, so the default is Long, not Medium.
	/// </summary>
	public enum StrokeArrowLength
	{
		Long, Medium, Short, None
	}
}
