namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Available dynamic filter types
    /// </summary>
    public enum DynamicFilterType
    {
        /// <summary>
        /// Values that are above average
        /// </summary>
        AboveAverage,
        /// <summary>
        /// Values that are below average
        /// </summary>
        BelowAverage,
        /// <summary>
        /// Last month
        /// </summary>
        LastMonth,
        /// <summary>
        /// Last quarter
        /// </summary>
        LastQuarter,
        /// <summary>
        /// Last week
        /// </summary>
        LastWeek,
        /// <summary>
        /// Last year
        /// </summary>
        LastYear,
        /// <summary>
        /// Month of January
        /// </summary>
        January,
        /// <summary>
        /// Month of February
        /// </summary>
        February,
        /// <summary>
        /// Month of March
        /// </summary>
        March,
        /// <summary>
        /// Month of April
        /// </summary>
        April,
        /// <summary>
        /// Month of May
        /// </summary>
        May,
        /// <summary>
        /// Month of June
        /// </summary>
        June,
        /// <summary>
        /// Month of July
        /// </summary>
        July,
        /// <summary>
        /// Month of August
        /// </summary>
        August,
        /// <summary>
        /// Month of September
        /// </summary>
        September,
        /// <summary>
        /// Month of October
        /// </summary>
        October,
        /// <summary>
        /// Month of November
        /// </summary>
        November,
        /// <summary>
        /// Month of December
        /// </summary>
        December,
        /// <summary>
        /// Next month
        /// </summary>
        NextMonth,
        /// <summary>
        ///  Next quarter
        /// </summary>
        NextQuarter,
        /// <summary>
        /// Next week
        /// </summary>
        NextWeek,
        /// <summary>
        /// Next year
        /// </summary>
        NextYear,
        /// <summary>
        /// First quarter
        /// </summary>
        FirstQuarter,
        /// <summary>
        /// Second quarter
        /// </summary>
        SecondQuarter,
        /// <summary>
        /// Third quarter
        /// </summary>
        ThirdQuarter,
        /// <summary>
        /// Fourth quarter
        /// </summary>
        FourthQuarter,
        /// <summary>
        /// This month
        /// </summary>
        ThisMonth,
        /// <summary>
        /// This quarter
        /// </summary>
        ThisQuarter,
        /// <summary>
        /// This week
        /// </summary>
        ThisWeek,
        /// <summary>
        /// This year
        /// </summary>
        ThisYear,
        /// <summary>
        /// Today
        /// </summary>
        Today,
        /// <summary>
        /// Tomorrow
        /// </summary>
        Tomorrow,
        /// <summary>
        /// Year to date
        /// </summary>
        YearToDate,
        /// <summary>
        /// Yesterday
        /// </summary>
        Yesterday,
        /// <summary>
        /// Not defined
        /// </summary>
        None
    }
}
