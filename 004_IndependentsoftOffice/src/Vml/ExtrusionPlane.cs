namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Extrusion planes; XY is the zero default and None is 3.
	/// </summary>
	public enum ExtrusionPlane
	{
		XY,  YZ, ZX, None
	}
}
