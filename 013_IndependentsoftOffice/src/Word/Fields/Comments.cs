namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Refers to the comments contained in a remote selection that match the optionally specified reviewer.
    /// </summary>
    public class Comments : Field
    {
        private const string FieldName = "COMMENTS";
        private string name;
        private bool isCaps;
        private bool isFirstCap;
        private bool isLower;
        private bool isUpper;

        /// <summary>
        /// Initializes a new instance of the <see cref="Comments"/> class. 
        /// </summary>
        public Comments()
        {
        }

        /// <summary>
        /// Builds the field from its code text, for example COMMENTS "Jane Doe" \* Upper; null or
        /// empty text leaves every member at its default.
        /// </summary>
        internal Comments(string text)
        {
            Parse(text);
        }

        private void Parse(string text)
        {
            if (text == null || text.Length <= 0)
            {
                return;
            }

            text = text.Trim();
            // The first backslash marks where the switches begin, so the reviewer name is the text
            // between the first space and that backslash.
            int switchField = text.IndexOf("\\");
            if (switchField > -1)
            {
                int fileIndex = text.IndexOf(" ");
                if (fileIndex > -1)
                {
                    // The substring still holds the leading space and any space before the
                    // backslash; both are trimmed below.
                    name = text.Substring(fileIndex, switchField - fileIndex);
                }

                // Splitting on the backslash leaves entries such as "* Caps", so the leading
                // asterisk is removed before the comparisons.
                string[] switches = text.Substring(switchField).Split('\\');

                for (int i = 0; i < switches.Length; ++i)
                {
                    string temp = switches[i];

                    temp = temp.Trim().TrimStart('*').Trim();

                    if (temp.Length > 0)
                    {
                        // Split removes every backslash, so no entry can equal a lone backslash.
                        if (temp != "\\")
                        {
                            if (temp == "Caps")
                            {
                                isCaps = true;
                            }
                            else if (temp == "FirstCap")
                            {
                                isFirstCap = true;
                            }
                            else if (temp == "Lower")
                            {
                                isLower = true;
                            }
                            else if (temp == "Upper")
                            {
                                isUpper = true;
                            }
                        }
                    }
                }
            }
            else
            {
                // With no switches, everything after the first space is the name; a bare
                // "COMMENTS" leaves the name null.
                int fileIndex = text.IndexOf(" ");
                if (fileIndex > -1)
                {
                    name = text.Substring(fileIndex);
                }
            }

            // Surrounding quotes are stripped, and caret-quote and doubled-quote escapes are
            // turned back into single quotes.
            if (name != null && name.Length > 0)
            {
                name = name.Trim();
                name = name.Trim('"');

                name = name.Replace("^\"", "\"");
                name = name.Replace("\"\"", "\"");
            }
        }

        /// <summary>
        /// Creates a new Comments instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Comments instance that is a copy of this instance.</returns>
        public Comments Clone()
        {
            // All members are strings or booleans, so the copy shares nothing that can change.
            return new Comments() { isCaps = this.isCaps, isFirstCap = this.isFirstCap, isLower = this.isLower, isUpper = this.isUpper, name = this.name };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current Comments.
        /// </summary>
        /// <returns>A String that represents the current Comments.</returns>
        public override string ToString()
        {
            // Writes the field code in the order name, then one format switch.
            string value = FieldName;

            if (name != null)
            {
                string tempName = name;

                tempName = tempName.Replace("\"", "^\"");
                tempName = tempName.Replace("\"", "\"\"");

                // A name that holds a space is wrapped in quotes so it stays a single argument.
                if (tempName.IndexOf(" ") > -1)
                {
                    tempName = "\"" + tempName + "\"";
                }

                value = value + " " + tempName;
            }

            // Only one format switch is written, with Caps first, then FirstCap, Lower and Upper;
            // any lower flags set at the same time are dropped.
            if (isCaps)
            {
                value += " \\*Caps";
            }
            else if (isFirstCap)
            {
                value += " \\*FirstCap";
            }
            else if (isLower)
            {
                value += " \\*Lower";
            }
            else if (isUpper)
            {
                value += " \\*Upper";
            }

            return value;
        }

        /// <summary>
        /// Gets or sets the reviewer whose comments are returned.
        /// </summary>
        public string Value
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets whether the author information is displayed in uppercase characters.
        /// </summary>
        public bool IsCaps
        {
            get { return isCaps; }
            set { isCaps = value; }
        }

        /// <summary>
        /// Gets or sets whether the author information is displayed with the first characters in uppercase.
        /// </summary>
        public bool IsFirstCap
        {
            get { return isFirstCap; }
            set { isFirstCap = value; }
        }

        /// <summary>
        /// Gets or sets whether the author information is displayed in lowercase characters.
        /// </summary>
        public bool IsLower
        {
            get { return isLower; }
            set { isLower = value; }
        }

        /// <summary>
        /// Gets or sets whether the author information is displayed in uppercase characters.
        /// </summary>
        public bool IsUpper
        {
            get { return isUpper; }
            set { isUpper = value; }
        }
    }
}
