namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents an interface for shape elements.
    /// <para>shape
    /// <br />group
    /// <br />shapetype
    /// </para>
    /// </summary>
    public interface IShapeElement : IGroupElement, IContentElement
    {
        /// <summary>
        /// This Clone hides the inherited IGroupElement.Clone, so implementers must supply both
        /// signatures.
        /// </summary>
        IShapeElement Clone();
    }
}
