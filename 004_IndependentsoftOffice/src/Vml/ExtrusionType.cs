namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Extrusion projection kinds: Parallel is 0, Perspective 1 and None 2.
	/// </summary>
	public enum ExtrusionType
	{
		 Parallel, Perspective, None
	}
}
