/*
 * Wraps a single filter value and writes it as a self-closing filter element. The value is
 * escaped, or left out when null, giving <filter/>; Clone copies the value.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class Filter
    {
        private string val;

        public Filter()
        {

        }

        public Filter(string value)
        {
            this.val = value;
        }

        public Filter Clone()
        {
            Filter copy = new Filter();

            copy.val = val;

            return copy;
        }

        public override string ToString()
        {
            string attributes = "";

            if (val != null)
            {
                attributes += " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }

            return "<filter" + attributes + "/>";
        }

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
    }
}
