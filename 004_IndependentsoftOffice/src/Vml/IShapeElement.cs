namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// This Clone hides IGroupElement.Clone, so an implementer must supply both, at least one
	/// through explicit implementation.
	/// </summary>
	public interface IShapeElement : IGroupElement, IContentElement
	{
		IShapeElement Clone();
	}
}
