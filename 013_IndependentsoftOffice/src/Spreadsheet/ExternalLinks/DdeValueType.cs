using System;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
    /// <summary>
    /// Represents the list of DDE value types.    
    /// </summary>
    public enum DdeValueType
    {
        /// <summary>
        /// Boolean is zero and the default value. Nil and None are distinct members.
        /// </summary>
        Boolean,
        Error,
        RealNumber,
        Nil,
        String,
        None,
    }
}
