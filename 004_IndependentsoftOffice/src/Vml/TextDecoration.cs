namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Text decorations; Underline is zero, so the default is Underline, not None.
	/// </summary>
	public enum TextDecoration
	{
		Underline, Overline, LineThrough, Blink, None  
	}
}
