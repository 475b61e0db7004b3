using System;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of relative horizontal positions.       
    /// </summary>
    public enum RelativeHorizontalPosition
    {
        /// <summary>
        /// Margin is zero and the default value.
        /// </summary>
        Margin,
        Page,
        Text,
        Char,
        None,
    }
}
