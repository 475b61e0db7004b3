using System;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    /// <summary>
    /// Represents the list of display formats.  
    /// </summary>
    public enum DisplayFormat
    {
        /// <summary>
        /// Difference is zero, so the default is Difference rather than Normal.
        /// </summary>
        Difference,
        Index,
        Normal,
        Percentage,
        PercentageDifference,
        PercentageOfColumn,
        PercentageOfRow,
        PercentageOfTotal,
        RunningTotal,

        None,
    }
}
