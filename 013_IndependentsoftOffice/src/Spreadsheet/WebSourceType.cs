using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of web source types.   
    /// </summary>
    public enum WebSourceType
    {
        /// <summary>
        /// AutoFilter is zero and the default value. None is last.
        /// </summary>
        AutoFilter,
        Chart,
        Label,
        PivotTable,
        PrintArea,
        QueryTable,
        Range,
        Sheet,
        None,
    }
}
