namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Callout box shapes; Rectangle is the zero default and None is 4.
	/// </summary>
	public enum CalloutType
	{
		Rectangle, RoundedRectangle, Oval, Cloud, None
	}
}
