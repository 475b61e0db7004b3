namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Information for a custom data in a complex field.
    /// </summary>
    public class CustomFieldData
    {
        private string data;
        /// <summary>
        /// Defaults to true, so data set through the public constructors is written with
        /// xml:space="preserve".
        /// </summary>
        private bool preserveSpace = true;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldData"/> class. 
        /// </summary>
        public CustomFieldData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldData"/> class. 
        /// </summary>
        /// <param name="value">Custom data.</param>
        public CustomFieldData(string value)
        {
            this.data = value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomFieldData"/> class. 
        /// </summary>
        /// <param name="value">Custom data.</param>
        /// <param name="preserveSpace">Whether well-formed blank spaces should be preserved.</param>
        public CustomFieldData(string value, bool preserveSpace)
        {
            this.data = value;
            this.preserveSpace = preserveSpace;
        }

        /// <summary>
        /// Creates a new CustomFieldData instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new CustomFieldData instance that is a copy of this instance.</returns>
        public CustomFieldData Clone()
        {
            // Both members are immutable, so this copy is independent of the original.
            return new CustomFieldData() { preserveSpace = this.preserveSpace, data = this.data };
        }

        /// <summary>
        /// Returns a String that represents the current CustomFieldData.
        /// </summary>
        /// <returns>A String that represents the current CustomFieldData.</returns>
        public override string ToString()
        {
            // Null data produces an empty string, so the owning field writes no fldData element.
            if (data != null)
            {
                string value = "<w:fldData";

                if (preserveSpace)
                {
                    value += " xml:space=\"preserve\"";
                }

                // The data is XML-encoded, so markup characters in it stay text.
                value += ">" + Office.Util.EncodeXml(data) + "</w:fldData>";

                return value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets or sets the custom data.
        /// </summary>
        public string Value
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Gets or sets whether well formed blank spaces until the next non-blank character should be preserved or removed according to XML rules.
        /// </summary>
        public bool PreserveSpace
        {
            get { return preserveSpace; }
            set { preserveSpace = value; }
        }
    }
}
