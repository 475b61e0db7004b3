namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// OLE update modes; Always is zero, so the default means Always.
	/// </summary>
	public enum OleUpdateMode
	{
		Always, OnCall, None
	}
}
