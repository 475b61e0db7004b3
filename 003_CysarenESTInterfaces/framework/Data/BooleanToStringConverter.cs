using System.ComponentModel;

namespace Cysaren.Data
{
    /// <summary>
    /// Converts a boolean property to and from its text in property grids and settings.
    /// </summary>
    public class BooleanToStringConverter : BooleanConverter
    {
    }
}
