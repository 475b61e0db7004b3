namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Wrap types; Square is the zero default and None is 4.
	/// </summary>
	public enum WrapType
	{
		Square, Through, Tight, TopAndBottom, None
	}
}
