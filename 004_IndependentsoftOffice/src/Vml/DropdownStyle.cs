namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Drop-down control styles; Combo is the zero default and None is 3.
	/// </summary>
	public enum DropdownStyle
	{
		Combo, ComboEdit, Simple, None	
	}
}
