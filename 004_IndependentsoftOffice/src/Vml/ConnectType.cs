namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Connection site kinds; Custom is the zero default and None is 3.
	/// </summary>
	public enum ConnectType
	{
		Custom, Four, EditPoint, None
	}
}
