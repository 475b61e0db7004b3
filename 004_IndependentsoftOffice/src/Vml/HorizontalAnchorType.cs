namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Horizontal anchor bases; Character is the zero default and None is 4.
	/// </summary>
	public enum HorizontalAnchorType
	{
		Character, Margin, Page, Text, None
	}
}
