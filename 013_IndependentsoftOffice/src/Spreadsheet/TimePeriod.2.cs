namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of time periods.    
    /// </summary>
    public enum TimePeriod
    {
        /// <summary>
        /// LastSevenDays is zero and the default value. None stays last.
        /// </summary>
        LastSevenDays,
        LastMonth,
        LastWeek,
        NextMonth,
        NextWeek,
        ThisMonth,
        ThisWeek,
        Today,
        Tomorrow,
        Yesterday,

        None,
    }
}
