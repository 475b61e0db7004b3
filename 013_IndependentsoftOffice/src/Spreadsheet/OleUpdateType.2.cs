using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the list of OLE (Object Linking and Embedding) update types.       
    /// </summary>
    public enum OleUpdateType
    {
        /// <summary>
        /// The default is Always, because None sits last.
        /// </summary>
        Always,
        OnCall,
        None,
    }
}
