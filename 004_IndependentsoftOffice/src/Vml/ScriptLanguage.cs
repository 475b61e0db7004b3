namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Script languages; Java is 0, Other is 3 and None is 4.
	/// </summary>
	public enum ScriptLanguage
	{
		Java, VisualBasic, Asp, Other, None
	}
}
