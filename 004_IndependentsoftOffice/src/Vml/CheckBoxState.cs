namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Check box states; Unchecked is 0 and the default, and None is 3.
	/// </summary>
	public enum CheckBoxState
	{
		Unchecked, Checked, MixedSelection, None	
	}
}
