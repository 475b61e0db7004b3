namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// OLE object kind: EmbeddedObject is 0, LinkedObject 1 and None 2.
	/// </summary>
	public enum OleType
	{
		EmbeddedObject, LinkedObject, None
	}
}
