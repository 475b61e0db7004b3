namespace Independentsoft.Office.Spreadsheet.Connections
{
    /// <summary>
    /// Represents the list of data types for generated columns.     
    /// </summary>
    public enum TextFieldDataType
    {
        /// <summary>
        /// DayMonthYear is zero and the default value. Skip and Text share this list with the date
        /// orders.
        /// </summary>
        DayMonthYear,
        DayYearMonth,
        EastAsianYearMonthDay,
        General,
        MonthDayYear,
        MonthYearDay,
        Skip,
        Text,
        YearDayMonth,
        YearMonthDay,    
        None,
    }
}
