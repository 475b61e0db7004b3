/*
 * Lists SQL data types with implicit values from Unknown at 0 to None at 39, so Unknown and None
 * are two distinct values.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of SQL data types.   
    /// </summary>
    public enum SqlDataType
    {
        Unknown,
        Char,
        Varchar,
        LongVarchar,
        UnicodeChar,
        UnicodeVarchar,
        UnicodeLongVarchar,
        Decimal,
        Numeric,
        SmallInt,
        Integer,
        Real,
        Float,
        Double,
        Bit,
        TinyInt,
        BigInt,
        Binary,
        VarBinary,
        LongVarBinary,
        Date,
        Time,
        Timestamp,
        /// <summary>
        /// The thirteen interval members run from IntervalMonth at 23 to IntervalMinuteToSecond at
        /// 35.
        /// </summary>
        IntervalMonth,
        IntervalYear,
        IntervalYearToMonth,
        IntervalDay,
        IntervalHour,
        IntervalMinute,
        IntervalSecond,
        IntervalDayToHour,
        IntervalDayToMinute,
        IntervalDayToSecond,
        IntervalHourToMinute,
        IntervalHourToSecond,
        IntervalMinuteToSecond,
        Guid,
        SignedOffset,
        UnsignedOffset,

        None,
    }
}
