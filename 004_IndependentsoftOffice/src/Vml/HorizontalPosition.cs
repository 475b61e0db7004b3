namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Horizontal positions; Absolute is the zero default and None is 6.
	/// </summary>
	public enum HorizontalPosition
	{
		Absolute, Left, Center, Right, Inside, Outside, None
	}
}
