using System;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Placeholder sizes Full, Half and Quarter, with None as value 3.
    /// </summary>
    public enum PlaceholderSize
    {
        Full,
        Half,
        Quarter,
        None
    }
}
