namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Information for a drop-down list entry in a complex field.
    /// </summary>
    public class DropDownListEntry
    {
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownListEntry"/> class. 
        /// </summary>
        public DropDownListEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownListEntry"/> class. 
        /// </summary>
        /// <param name="value">Drop-down list entry.</param>
        public DropDownListEntry(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Creates a new DropDownListEntry instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new DropDownListEntry instance that is a copy of this instance.</returns>
        public DropDownListEntry Clone()
        {
            return new DropDownListEntry() { value = this.value };
        }

        /// <summary>
        /// Returns a String that represents the current DropDownListEntry.
        /// </summary>
        /// <returns>A String that represents the current DropDownListEntry.</returns>
        public override string ToString()
        {
            if (value != null)
            {
                // The entry value is XML-encoded into the w:val attribute, so quotes and
                // ampersands cannot break the markup.
                return "<w:listEntry w:val=\"" + Office.Util.EncodeXml(value) + "\" />";
            }

            // Returns null rather than an empty string when no value is set.
            return null;
        }

        /// <summary>
        /// Gets or sets the drop-down list entry.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
