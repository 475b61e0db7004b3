namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Value in cell in a Pivot Item.
	/// </summary>
	public abstract class ItemValue
	{
        /// <summary>
        /// Each value subclass returns a copy of its own type, so a mixed list of values can be
        /// copied without knowing the concrete classes.
        /// </summary>
        internal abstract ItemValue CloneItemValue();
	}
}
