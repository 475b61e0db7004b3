/*
 * Holds one string and writes it as a self-closing w:rsidRPr element.
 */
namespace Independentsoft.Office.Word
{
    public class SessionRevision
    {
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }

        private string val;

        public SessionRevision()
        {
        }

        public SessionRevision Clone()
        {
            return new SessionRevision() { val = this.val };
        }

        /// <summary>
        /// When Value is null the attribute is left out, giving "&lt;w:rsidRPr /&gt;". A non-null
        /// value is escaped before it goes between the quotes.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (this.val != null)
            {
                attributes += " w:val=\"" + Util.EncodeEscapeCharacters(this.val) + "\"";
            }

            return "<w:rsidRPr" + attributes + " />";
        }
    }
}
