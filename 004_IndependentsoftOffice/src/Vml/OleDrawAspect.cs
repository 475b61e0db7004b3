namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// OLE draw aspect, either Content (0), Icon (1) or None (2).
	/// </summary>
	public enum OleDrawAspect
	{
		Content, Icon, None
	}
}
