/*
 * Validation types; Custom is the zero default, so an unset field reads as Custom rather than None
 * (7).
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public enum DataValidationType
    {
        Custom,
        Date,
        Decimal,
        List,
        TextLength,
        Time,
        WholeNumber,
        None
    }
}
