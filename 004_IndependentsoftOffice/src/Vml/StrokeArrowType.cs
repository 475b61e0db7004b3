namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Arrowhead shapes; Block is the zero default and None is 5.
	/// </summary>
	public enum StrokeArrowType
	{
		 Block, Classic, Diamond, Open, Oval, None
	}
}
