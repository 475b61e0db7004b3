namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Line end caps; Flat is the zero default and None is 3.
	/// </summary>
	public enum StrokeEndCapType
	{
		 Flat, Round, Square, None
	}
}
