namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Represents an interface for group elements.
    /// <para>GroupShape<br />Picture<br />Connector</para>
	/// </summary>
	public interface IGroupElement
	{
        /// <summary>
        /// Clone returns IGroupElement. The concrete type is not kept in the signature.
        /// </summary>
        IGroupElement Clone();
	}
}
