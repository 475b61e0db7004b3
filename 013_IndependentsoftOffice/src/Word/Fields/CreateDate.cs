namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Refers to the date the document that is the subject of a save preview has been created.
    /// </summary>
    public class CreateDate : Field
    {
        private const string FieldName = "CREATEDATE";
        private string format;
        private bool isHijri;
        private bool isSakaEra;

        /// <summary>
        /// Initializes a new instance of the <see cref="CreateDate"/> class. 
        /// </summary>
        public CreateDate()
        {
        }

        /// <summary>
        /// Builds the field from code text such as CREATEDATE \@ "MMMM d, yyyy" \h.
        /// </summary>
        internal CreateDate(string text)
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

            // The first backslash starts the switches, so the text is cut to begin there, and the
            // switch checks below see only the switches.
            int switchIndex = text.IndexOf("\\");

            if (switchIndex > -1)
            {
                // The cut keeps the backslash and everything after it.
                text = text.Substring(switchIndex);
            }

            int formatIndex = text.IndexOf("\\@");
            int hijriIndex = text.IndexOf("\\h");
            int sakaIndex = text.IndexOf("\\s");

            if (hijriIndex > -1)
            {
                isHijri = true;
                text = text.Substring(0, hijriIndex > formatIndex ? hijriIndex : text.Length);
            }

            if (sakaIndex > -1)
            {
                isSakaEra = true;
                text = text.Substring(0, sakaIndex > formatIndex ? System.Math.Min(sakaIndex, text.Length) : text.Length);
            }

            if (formatIndex <= -1)
            {
                return;
            }

            // The format is everything after the two characters of \@, with quotes and escapes
            // removed; for \@ "d MMM", this gives d MMM.
            format = text.Substring(formatIndex + 2);
            format = format.Trim();
            format = format.Trim('"');
            format = format.Replace("^\"", "\"");
            format = format.Replace("\"\"", "\"");
        }

        /// <summary>
        /// Creates a new CreateDate instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new CreateDate instance that is a copy of this instance.</returns>
        public CreateDate Clone()
        {
            return new CreateDate() { format = this.format, isHijri = this.isHijri, isSakaEra = this.isSakaEra };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String that represents the current CreateDate.
        /// </summary>
        /// <returns>A String that represents the current CreateDate.</returns>
        public override string ToString()
        {
            string value = FieldName;

            // Inside the format, quotes are escaped and the whole format is quoted when it holds a
            // space.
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

            // Only one calendar switch is written, and Hijri takes precedence over Saka Era.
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
