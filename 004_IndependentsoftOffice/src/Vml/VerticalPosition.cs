namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Vertical positions; Absolute is the zero default and None is 6.
	/// </summary>
	public enum VerticalPosition
	{
		Absolute, Top, Center, Bottom, Inside, Outside, None
	}
}
