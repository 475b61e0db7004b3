using System.Globalization;

namespace Independentsoft.Office.Word
{
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// The numeric value of a six-digit hexadecimal RRGGBB colour, as the HTML writer uses it;
        /// text that is not hexadecimal gives -1.
        /// </summary>
        private static int ColorARGB(string color)
        {
            int value;

            if (color != null && int.TryParse(color, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return -1;
        }
    }
}
