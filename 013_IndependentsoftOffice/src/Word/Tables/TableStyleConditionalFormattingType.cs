/*
 * Conditional formatting regions of a table style; the zero default is BandedRow, and WholeTable
 * comes just before None at ordinal 13.
 */
namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
    /// Conditional table style formatting type.
	/// </summary>
    public enum TableStyleConditionalFormattingType
    {
        BandedRow,
        BandedColumn,
        EvenRowStripe,
        EvenColumnStripe,
        FirstColumn,
        FirstRow,
        LastColumn,
        LastRow,
        TopRightCell,
        TopLeftCell,
        BottomRightCell,
        BottomLeftCell,
        WholeTable,
        None
    }
}
