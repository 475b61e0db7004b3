namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Horizontal text alignments; Left is 0 and None is 5.
	/// </summary>
	public enum HorizontalTextAlignment
	{
		Left, Justify, Center, Right, Distributed, None 
	}
}
