namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Refers to the current date.
    /// </summary>
    public class Date : Field
    {
        private const string FieldName = "DATE";
        private string format;
        private bool isHijri;
        private bool isSakaEra;

        /// <summary>
        /// Initializes a new instance of the <see cref="Date"/> class. 
        /// </summary>
        public Date()
        {
        }

        /// <summary>
        /// Builds the field from code text such as DATE \@ "dd/MM/yyyy" \s.
        /// </summary>
        internal Date(string text)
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

            // The text is kept from one character before the first backslash; text that starts with a
            // backslash throws here.
            int switchIndex = text.IndexOf("\\");

            if (switchIndex > -1)
            {
                text = text.Substring(switchIndex - 1);
            }

            // These searches run on the text after the cut, so each one finds a switch only if it
            // survived that cut.
            int formatIndex = text.IndexOf("\\@");
            int hijriIndex = text.IndexOf("\\h");
            int sakaIndex = text.IndexOf("\\s");

            if (hijriIndex > -1)
            {
                isHijri = true;
                text = text.Substring(0, hijriIndex > formatIndex ? hijriIndex - 1 : text.Length);
            }

            if (sakaIndex > -1)
            {
                isSakaEra = true;
                text = text.Substring(0, sakaIndex > formatIndex ? System.Math.Min(sakaIndex - 1, text.Length) : text.Length);
            }

            if (formatIndex <= -1)
            {
                return;
            }

            // Skips the two characters of \@, then strips quotes and unescapes them; \@ "d MMM"
            // gives d MMM.
            format = text.Substring(formatIndex + 2);
            format = format.Trim();
            format = format.Trim('"');
            format = format.Replace("^\"", "\"");
            format = format.Replace("\"\"", "\"");
        }

        /// <summary>
        /// Creates a new Date instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Date instance that is a copy of this instance.</returns>
        public Date Clone()
        {
            return new Date() { format = this.format, isHijri = this.isHijri, isSakaEra = this.isSakaEra };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current Date.
        /// </summary>
        /// <returns>A String that represents the current Date.</returns>
        public override string ToString()
        {
            string value = FieldName;

            // The format is escaped for quotes and quoted as a whole when it holds a space, so it
            // reads back as one argument.
            if (format != null)
            {
                string tempFormat = format;

                tempFormat = tempFormat.Replace("\"", "^\"");
                tempFormat = tempFormat.Replace("\"", "\"\"");

                if (tempFormat.IndexOf(" ") > -1)
                {
                    tempFormat = "\"" + tempFormat + "\"";
                }

                value += " \\@ " + tempFormat;
            }

            // When both calendars are set, only the Hijri switch is written.
            if (isHijri)
            {
                value += " \\h";
            }
            else if (isSakaEra)
            {
                value += " \\s";
            }

            return value;
        }

        /// <summary>
        /// Gets or sets the Locale-sensitive format for the date(e.g. "MMMM d, yyyy").
        /// </summary>
        public string Format
        {
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// Gets or sets whether to use the Hijri calendar (Islamic lunar calendar).
        /// </summary>
        public bool UseHijriCalendar
        {
            get { return isHijri; }
            set { isHijri = value; }
        }

        /// <summary>
        /// Gets or sets whether to use the Saka Era calendar (Indian calendar).
        /// </summary>
        public bool UseSakaEraCalendar
        {
            get { return isSakaEra; }
            set { isSakaEra = value; }
        }
    }
}
