namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Compound line styles; Single is the zero default and None is 5.
	/// </summary>
	public enum StrokeLineStyle
	{
		 Single, ThickBetweenThin, ThickThin, ThinThick, ThinThin, None
	}
}
