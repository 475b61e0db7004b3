namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text spacing modes: Tightening is 0, Tracking 1 and None 2.
	/// </summary>
	public enum TextSpacingMode
	{
		Tightening, Tracking, None
	}
}
