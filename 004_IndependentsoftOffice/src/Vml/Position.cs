namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Positioning schemes; Static is the zero default and None is 3.
	/// </summary>
	public enum Position
	{
		Static, Absolute, Relative, None
	}
}
