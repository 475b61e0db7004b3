namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Horizontal alignments; Center is 0, so the default is Center, and None is 3.
	/// </summary>
	public enum HorizontalAlignmentType
	{
		Center, Left, Right, None
	}
}
