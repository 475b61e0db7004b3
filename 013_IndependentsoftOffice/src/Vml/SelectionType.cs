using System;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the selection direction for scrollbar.    
    /// </summary>
    public enum SelectionType
    {
        /// <summary>
        /// Single is zero and the default value.
        /// </summary>
        Single,
        Multi,
        Extend,
        None,
    }
}
