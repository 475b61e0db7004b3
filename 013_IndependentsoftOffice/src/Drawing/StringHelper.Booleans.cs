namespace Independentsoft.Office.Drawing
{
    internal partial class StringHelper
    {
        /// <summary>
        /// "1", "true" and "on" are true; anything else is false.
        /// </summary>
        internal static bool ConvertToBool(string value)
        {
            return Util.ParseBoolean(value);
        }

        /// <summary>
        /// Writes a flag as the markup's "1" or "0".
        /// </summary>
        internal static string ConvertToString(bool value)
        {
            return value ? "1" : "0";
        }
    }
}
