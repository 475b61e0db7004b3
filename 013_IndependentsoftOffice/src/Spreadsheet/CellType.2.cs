/*
 * Cell value types; Boolean is the zero default and None is 6.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    public enum CellType
    {
        Boolean,
        Error,
        InlineString,
        Number,
        SharedString,
        String,
        None
    }
}
