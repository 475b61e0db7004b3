/*
 * Lists the dynamic filter kinds with implicit values in declaration order, so AboveAverage is 0
 * and None, the last member, is 34.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of filter dynamic type.   
    /// </summary>
    public enum DynamicFilterType
    {
        AboveAverage,
        BelowAverage,
        LastMonth,
        LastQuarter,
        LastWeek,
        LastYear,
        /// <summary>
        /// Month members are not in calendar order: January is 6, October through December are 7 to
        /// 9, and February is 10.
        /// </summary>
        January,
        October,
        November,
        December,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        NextMonth,
        NextQuarter,
        NextWeek,
        NextYear,
        FirstQuarter,
        SecondQuarter,
        ThirdQuarter,
        FourthQuarter,
        ThisMonth,
        ThisQuarter,
        ThisWeek,
        ThisYear,
        Today,
        Tomorrow,
        YearToDate,
        Yesterday,
        None,
    }
}
