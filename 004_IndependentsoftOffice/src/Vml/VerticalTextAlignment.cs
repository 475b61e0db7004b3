namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Vertical text alignments; Top is 0, Distributed is 4 and None is 5.
	/// </summary>
	public enum VerticalTextAlignment
	{
		Top, Justify, Center, Bottom, Distributed, None 
	}
}
