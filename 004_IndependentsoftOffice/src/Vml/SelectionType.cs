namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// List selection modes; Single is the zero default and None is 3.
	/// </summary>
	public enum SelectionType
	{
		Single, Multi, Extend, None 
	}
}
