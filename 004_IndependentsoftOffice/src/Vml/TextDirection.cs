namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text direction: LeftToRight is 0, RightToLeft 1 and None 2.
	/// </summary>
	public enum TextDirection
	{
		LeftToRight, RightToLeft, None
	}
}
