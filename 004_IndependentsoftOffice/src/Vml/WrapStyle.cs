namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Wrap style, either Square (0) or None (1).
	/// </summary>
	public enum WrapStyle
	{
		Square, None
	}
}
