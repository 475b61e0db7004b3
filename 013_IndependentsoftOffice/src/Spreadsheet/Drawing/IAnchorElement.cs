namespace Independentsoft.Office.Spreadsheet.Drawing
{
	/// <summary>
	/// Represents interface for anchor elements.
    /// <para>TwoCellAnchor<br />OneCellAnchor</para>
	/// </summary>
	public interface IAnchorElement
	{
        /// <summary>
        /// Clone returns the interface type, so callers get an IAnchorElement, not the concrete
        /// class.
        /// </summary>
        IAnchorElement Clone();
	}
}
