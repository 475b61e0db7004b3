namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents an interface for vml group elements.
    /// <para>shape <br />group</para>
    /// </summary>
    public interface IGroupElement : IContentElement
	{
        /// <summary>
        /// Clone returns IGroupElement. IShapeElement redeclares it with its own return type.
        /// </summary>
        IGroupElement Clone();
	}
}
