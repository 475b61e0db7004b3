namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Callout angles; the four fixed angles take 0 to 3, followed by Any, Auto and None.
	/// </summary>
	public enum CalloutAngle
	{
		ThirtyDegrees, FourtyfiveDegrees, SixtyDegrees, NinetyDegrees, Any, Auto, None 
	}
}
