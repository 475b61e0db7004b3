namespace Independentsoft.Office.Vml
{ 
	/// <summary>
	/// Visibility values; Hidden is zero, so the default is Hidden, not Inherit or None.
	/// </summary>
	public enum Visibility
	{
		Hidden, Inherit, Visible, None
	}
}
