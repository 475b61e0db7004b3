namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Alternate text direction: Context or None, with values 0 and 1.
	/// </summary>
	public enum AlternateTextDirection
	{
		Context,  None
	}
}
