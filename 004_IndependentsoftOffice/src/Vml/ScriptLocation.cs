namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Script location, either Head (0), Body (1) or None (2).
	/// </summary>
	public enum ScriptLocation
	{
		Head, Body, None
	}
}
