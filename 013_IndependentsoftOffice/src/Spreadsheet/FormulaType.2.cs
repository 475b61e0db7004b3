using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the type of formula.
    /// </summary>
    public enum FormulaType
    {
        /// <summary>
        /// Positional values start at zero, so the default is Array rather than None.
        /// </summary>
        Array,
        DataTable,
        Normal,
        Shared,
        None,
    }
}
