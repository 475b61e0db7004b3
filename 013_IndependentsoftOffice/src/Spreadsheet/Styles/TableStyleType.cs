/*
 * Lists table style element kinds with implicit values in declaration order, from BlankRow at 0 to
 * WholeTable at 27, with None last at 28.
 */
namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Represents the list of table style types.    
    /// </summary>
    public enum TableStyleType
    {
        BlankRow,
        FirstColumn,
        FirstColumnStripe,
        FirstColumnSubheading,
        FirstHeaderRow,
        FirstRowStripe,
        FirstRowSubheading,
        FirstSubtotalColumn,
        FirstSubtotalRow,
        FirstTotalRow,
        HeaderRow,
        LastColumn,
        LastHeader,
        LastTotalRow,
        PageFieldLabels,
        PageFieldValues,
        /// <summary>
        /// The Second and Third members follow the First ones in alphabetical order rather than
        /// sitting next to them, so FirstRowStripe is 5 and SecondRowStripe is 18.
        /// </summary>
        SecondColumnStripe,
        SecondColumnSubheading,
        SecondRowStripe,
        SecondRowSubheading,
        SecondSubtotalColumn,
        SecondSubtotalRow,
        ThirdColumnSubheading,
        ThirdRowSubheading,
        ThirdSubtotalColumn,
        ThirdSubtotalRow,
        TotalRow,
        WholeTable,
        None,
    }
}
