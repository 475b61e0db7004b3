namespace Independentsoft.Exchange
{
    /// <summary>
    /// Internet message header additional to or different than the headers in the MIME or legacy message content of an item.
    /// </summary>
    public class InternetMessageHeader
    {
        private string name;
        private string value;

        /// <summary>
        /// Creates new InternetMessageHeader instance.
        /// </summary>
        public InternetMessageHeader()
        {
        }

        /// <summary>
        /// Creates new InternetMessageHeader instance with the specified name and value.
        /// </summary>
        /// <param name="name">The name of the Internet message header.</param>
        /// <param name="value">The value of the Internet message header. Value can be null or empty string.</param>
        public InternetMessageHeader(string name, string value)
        {
            // Neither argument is checked, so both name and value may be null.
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Converts InternetMessageHeader to string.
        /// </summary>
        /// <returns>string with the name and the value of the header</returns>
        public override string ToString()
        {
            // With a null name the result is an empty string even when a value is set.
            string element = "";

            if (name != null)
            {
                element += name + "\"";

                // A null value leaves only the name and separator in the result, and an empty
                // value gives the same output.
                if (value != null)
                {
                    element += value;
                }
            }

            return element;
        }

        /// <summary>
        /// Gets or sets the name of the Internet message header.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of the Internet message header.
        /// </summary>
        public string Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
