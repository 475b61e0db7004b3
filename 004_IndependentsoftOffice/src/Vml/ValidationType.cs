namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Validation kinds; Text is the zero default and None is 5.
	/// </summary>
	public enum ValidationType
	{
		Text, Integer, Number, Reference, Formula, None
	}
}
