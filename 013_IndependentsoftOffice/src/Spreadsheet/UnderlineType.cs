using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of underline types.  
    /// </summary>
    public enum UnderlineType
    {
        /// <summary>
        /// Both None and NotDefined exist; they are distinct values. Double is the default.
        /// </summary>
        Double,
        DoubleAccounting,
        Single,
        SingleAccounting,
        None,
        NotDefined,
    }
}
