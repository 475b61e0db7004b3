using System;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the list of shadow types.             
    /// </summary>
    public enum ShadowType
    {
        /// <summary>
        /// Single is zero and the default value. None is the last member.
        /// </summary>
        Single,
        Double,
        Perspective,
        ShapeRelative,
        DrawingRelative,
        Emboss,
        None,
    }
}
