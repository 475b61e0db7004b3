namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Flip directions; XY and YX are distinct values, 2 and 3.
	/// </summary>
	public enum Flip
	{
		X, Y, XY, YX, None
	}
}
