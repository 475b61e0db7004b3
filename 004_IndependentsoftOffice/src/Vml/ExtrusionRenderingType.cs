namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Extrusion rendering modes; BoundingCube is 0 and None is 3.
	/// </summary>
	public enum ExtrusionRenderingType
	{
		BoundingCube, Solid, WireFrame, None
	}
}
