namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Shadow kinds; Single is 0 and None is 6.
	/// </summary>
	public enum ShadowType
	{
		 Single, Double, Perspective, ShapeRelative, DrawingRelative, Emboss, None
	}
}
