namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Inset mode, either Auto (0), Custom (1) or None (2).
	/// </summary>
	public enum InsetMode
	{
		Auto, Custom, None 
	}
}
