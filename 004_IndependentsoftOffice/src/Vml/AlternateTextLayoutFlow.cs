namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Alternate layout flow, either BottomToTop (0) or None (1).
	/// </summary>
	public enum AlternateTextLayoutFlow
	{
		BottomToTop,  None
	}
}
