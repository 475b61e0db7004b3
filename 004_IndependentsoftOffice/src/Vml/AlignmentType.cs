namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// VML alignment values; Bottom is the zero default and None is 6.
	/// </summary>
	public enum AlignmentType
	{
		Bottom, Center, Left, Middle, Right, Top, None
	}
}
