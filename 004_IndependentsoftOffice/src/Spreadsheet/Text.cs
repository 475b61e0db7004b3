/*
 * Wraps the string of a t element together with a flag for writing xml:space="preserve", and
 * serializes itself as that element.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class Text
    {
        private string text;
        /// <summary>
        /// Defaults to true, so a Text made by the parameterless constructor writes
        /// xml:space="preserve" unless the property is changed.
        /// </summary>
        private bool preserveSpace = true;

        public Text()
        {
        }

        public Text(string text)
        {
            this.text = text;
            this.preserveSpace = NeedsPreserveSpace(text);
        }

        /// <summary>
        /// Returns true only when the first or last character is XML whitespace. For example, " a"
        /// and "a\t" give true, "a b" gives false, and null or "" give false.
        /// </summary>
        internal static bool NeedsPreserveSpace(string value)
        {
            if (value == null || value.Length == 0)
            {
                return false;
            }

            return IsXmlWhitespace(value[0])
                || IsXmlWhitespace(value[value.Length - 1]);
        }

        private static bool IsXmlWhitespace(char c)
        {
            // XSD whiteSpace: #x20 (space), #x9 (tab), #xA (LF), #xD (CR).
            return c == ' ' || c == '\t' || c == '\n' || c == '\r';
        }

        public Text(string text, bool preserveSpace)
        {
            this.text = text;
            this.preserveSpace = preserveSpace;
        }

        public string Value
        {
            get { return text; }
            set { this.text = value; }
        }

        public bool PreserveSpace
        {
            get { return preserveSpace; }
            set { this.preserveSpace = value; }
        }

        public Text Clone()
        {
            return new Text()
            {
                text = text,
                preserveSpace = preserveSpace
            };
        }

        public override string ToString()
        {
            // A null value serializes as an empty <t/> with no xml:space attribute, even when
            // preserveSpace is true.
            if (text != null)
            {
                string tmpStr = "<t";

                if (preserveSpace)
                {
                    tmpStr += " xml:space=\"preserve\"";
                }

                tmpStr += ">" + Util.EncodeEscapeCharacters(text) + "</t>";

                return tmpStr;
            }
            else
            {
                return "<t/>";
            }
        }
    }
}
