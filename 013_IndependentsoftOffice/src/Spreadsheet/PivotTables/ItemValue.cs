namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Item value.
	/// </summary>
	public abstract class ItemValue
	{
		/// <summary>
		/// Gives each subclass a way to clone itself through this base type, returning the concrete
		/// subtype.
		/// </summary>
		internal abstract ItemValue GetClone();
	}
}
