namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Displays the specified document variable.
    /// </summary>
    public class DocVariable : Field
    {
        private const string FieldName = "DOCVARIABLE";
        private string name;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocVariable"/> class. 
        /// </summary>
        public DocVariable()
        {
        }

        /// <summary>
        /// Builds the field from code text such as DOCVARIABLE "My Var".
        /// </summary>
        internal DocVariable(string text)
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
            // With switches present, the name lies between the first space and the first
            // backslash; with none, it runs to the end of the text.
            int switchField = text.IndexOf("\\");
            if (switchField > -1)
            {
                int fileIndex = text.IndexOf(" ");
                if (fileIndex > -1)
                {
                    name = text.Substring(fileIndex, switchField - fileIndex);
                }
            }
            else
            {
                int fileIndex = text.IndexOf(" ");
                if (fileIndex > -1)
                {
                    // A bare DOCVARIABLE has no space and leaves the name null.
                    name = text.Substring(fileIndex);
                }
            }
            // Trimming and unescaping run only on a non-empty name, so a missing name stays null
            // rather than empty.
            if (name != null && name.Length > 0)
            {
                name = name.Trim();
                name = name.Trim('"');
                name = name.Replace("^\"", "\"");
                name = name.Replace("\"\"", "\"");
            }
        }

        /// <summary>
        /// Creates a new DocVariable instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new DocVariable instance that is a copy of this instance.</returns>
        public DocVariable Clone()
        {
            return new DocVariable() { name = this.name };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current DocVariable.
        /// </summary>
        /// <returns>A String that represents the current DocVariable.</returns>
        public override string ToString()
        {
            string value = FieldName;

            if (name != null)
            {
                string tempName = name;

                tempName = tempName.Replace("\"", "^\"");
                tempName = tempName.Replace("\"", "\"\"");

                // A name that holds a space is quoted so the field code parses it back as one
                // argument.
                if (tempName.IndexOf(" ") > -1)
                {
                    tempName = "\"" + tempName + "\"";
                }

                value += " " + tempName;
            }

            return value;
        }

        /// <summary>
        /// Gets or sets the name of document variable to display.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
