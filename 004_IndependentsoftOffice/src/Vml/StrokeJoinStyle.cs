namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Line join styles: Bevel is 0, Miter 1, Round 2 and None 3.
	/// </summary>
	public enum StrokeJoinStyle
	{
		 Bevel, Miter, Round, None
	}
}
