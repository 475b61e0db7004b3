using System;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of stroke line styles.    
    /// </summary>
    public enum StrokeLineStyle
    {
        /// <summary>
        /// Single is zero and the default value. None is last.
        /// </summary>
        Single,
        ThickBetweenThin,
        ThickThin,
        ThinThick,
        ThinThin,

        None,
    }
}
