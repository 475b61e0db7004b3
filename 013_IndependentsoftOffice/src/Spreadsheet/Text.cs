using System;
using Independentsoft.Office;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Specifies the text used in shared string.
    /// </summary>
    public class Text
    {
        private string text;
        /// <summary>
        /// Defaults to true for the parameterless constructor; the string constructor replaces it
        /// with the result of Preserve.
        /// </summary>
        private bool preserveSpace = true;

        /// <summary>
        /// Creates new text.
        /// </summary>
        public Text()
        {

        }

        /// <summary>
        /// Creates new text.
        /// </summary>
        /// <param name="text">The input text.</param>
        public Text(string text)
        {
            this.text = text;
            preserveSpace = Preserve(text);
        }

        /// <summary>
        /// Returns true only when the first or last character is whitespace. For example, " a" and
        /// "a\n" give true, while "a b", an empty string and null give false.
        /// </summary>
        internal static bool Preserve(string text)
        {
            if (text != null && text.Length > 0)
            {
                if (IsSpace(text[0]) || IsSpace(text[text.Length - 1]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only space, tab, CR and LF count here; other Unicode whitespace is not treated as a
        /// space.
        /// </summary>
        private static bool IsSpace(char c)
        {
            switch (c)
            {
                case ' ':
                case '\t':
                case '\r':
                case '\n':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Creates new text.
        /// </summary>
        /// <param name="text">The input text.</param>
        /// <param name="preserveSpace">Determines whether the whitespace characters are preserved.</param>
        public Text(string text, bool preserveSpace)
        {
            this.text = text;
            this.preserveSpace = preserveSpace;
        }

        /// <summary>
        /// Creates a copy of Text.
        /// </summary>
        /// <returns></returns>
        public Text Clone()
        {
            Text clone = new Text();

            clone.text = text;
            clone.preserveSpace = preserveSpace;

            return clone;
        }

        /// <summary>
        /// Returns a System.String that represents the Text.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // A null value writes nothing at all, not even an empty t element.
            if (text != null)
            {
                string value = "<t";

                if (preserveSpace)
                {
                    value += " xml:space=\"preserve\"";
                }

                // The value is escaped before it is placed between the tags, so markup characters
                // in user text cannot break the element.
                value = value + ">" + XmlHelper.AddEscapeCharaters(text) + "</t>";

                return value;
            }

            return "";
        }

        /// <summary>
        /// Gets or sets text.
        /// </summary>
        public string Value
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Gets or sets whether the whitespace characters are preserved.
        /// </summary>
        public bool PreserveSpace
        {
            get { return preserveSpace; }
            set { preserveSpace = value; }
        }
    }
}
