namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Vertical text anchors; Top is the zero default and None is 10.
	/// </summary>
	public enum VerticalTextAnchor
	{
		Top, Middle, Bottom, TopCenter, MiddleCenter, BottomCenter, TopBaseline, BottomBaseline, TopCenterBaseline, BottomCenterBaseline, None
	}
}
