namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Extension handling values; Renderable is 0, so an unset value means Renderable.
	/// </summary>
	public enum ExtensionHandlingBehavior
	{
		Renderable, Editable, NotRenderable, None
	}
}
