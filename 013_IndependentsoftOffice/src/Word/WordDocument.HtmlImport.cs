namespace Independentsoft.Office.Word
{
    public partial class WordDocument
    {
        /// <summary>
        /// The color attribute of an HTML font element in the CSS form that ConvertTextColor reads:
        /// a bare six-digit hex value ("ff0000") gets its '#', names and other forms are kept.
        /// </summary>
        private string ConvertFontColor(string color)
        {
            string text = color.Trim();

            if (text.Length == 6)
            {
                foreach (char character in text)
                {
                    if (!System.Uri.IsHexDigit(character))
                    {
                        return text;
                    }
                }

                return "#" + text;
            }

            return text;
        }
    }
}
