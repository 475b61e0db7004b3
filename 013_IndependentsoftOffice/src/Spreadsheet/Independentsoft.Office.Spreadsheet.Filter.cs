namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a filter.
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// A null value means no value is set, and it is left out of the text output.
        /// </summary>
        private string value;

        public Filter()
        {
        }

        public Filter(string value)
        {
            this.value = value;
        }

        public Filter Clone()
        {
            Filter filter = new Filter();

            if (value != null)
            {
                filter.value = value;
            }

            return filter;
        }

        public override string ToString()
        {
            string attributes = "";

            if (value != null)
            {
                // Escaping keeps quotes and angle brackets in the value from breaking the
                // element-like text, for example "a<b" becomes "a&lt;b".
                attributes = attributes + " Val=" + "\"" + Utils.EncodeXml(value) + "\"";
            }
            
            return "<Filter" + attributes + " />";
        }

        /// <summary>
        /// Gets or sets the filter string.
        /// </summary>
        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
