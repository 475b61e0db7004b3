namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Shape rule kinds; Alignment is the zero default and None is 4.
	/// </summary>
	public enum RuleType
	{ 
		Alignment, Arc, Callout, Connector, None
	}
}
