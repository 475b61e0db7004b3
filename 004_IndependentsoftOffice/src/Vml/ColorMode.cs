namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Color mode, either Auto (0), Custom (1) or None (2).
	/// </summary>
	public enum ColorMode
	{
		Auto, Custom, None
	}
}
