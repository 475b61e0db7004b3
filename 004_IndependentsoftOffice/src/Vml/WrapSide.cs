namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Wrap sides; Both is the zero default and None is 4.
	/// </summary>
	public enum WrapSide
	{
		Both, Largest, Left, Right, None
	}
}
