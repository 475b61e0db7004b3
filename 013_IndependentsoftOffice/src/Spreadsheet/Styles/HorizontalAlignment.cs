namespace Independentsoft.Office.Spreadsheet.Styles
{
/// <summary>
/// Alignment of cell contents on the horizontal axis. 
/// </summary>
	public enum HorizontalAlignment
	{
/// <summary>
/// Specifies the general format, no horizontal alignment. 
/// </summary>
		General, 

/// <summary>
/// Left alignment. 
/// </summary>
		Left, 

/// <summary>
/// Center horizontally across one or more cells. 
/// </summary>
		Center,

/// <summary>
/// Right alignment. 
/// </summary>
		Right,

/// <summary>
/// Fills cell with the character contained in the cell. 
/// </summary>
		Fill, 

/// <summary>
/// Justify horizontally. 
/// </summary>
		Justify,

/// <summary>
/// Center horizontally across selection. 
/// </summary>
		CenterContinuous,

/// <summary>
/// Justified distributed. 
/// </summary>
		Distributed,

		/// <summary>
		/// Returned by ParseHorizontalAlignment for unrecognised text. It is declared last, so
		/// default(HorizontalAlignment) is General. A new member added after None would change
		/// None's numeric value.
		/// </summary>
		None
	}
}
