/*
 * Converts a SAVEDATE field between code text and three fields: a date format string and two
 * calendar flags. The internal constructor parses code into these fields, and ToString rebuilds
 * code with escaping that undoes what the parser unescapes. Both flags may end up set after
 * parsing, yet ToString emits at most one calendar switch.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents save date field. This field inserts the date that the document was last saved.
    /// </summary>
    public class SaveDate : Field
    {
        private const string name = "SAVEDATE";

        private string format;
        private bool hijriCalendar;
        private bool sakaEraCalendar;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public SaveDate()
            : base()
        {
        }

        /// <summary>
        /// Creates the field from existing code text. A null code keeps format null and both flags
        /// false.
        /// </summary>
        internal SaveDate(string code)
            : base()
        {
            ParseFormat(code);
        }

        private void ParseFormat(string code)
        {
            // Only non-null code enters the loop. Each path inside returns, so the body runs once
            // at most.
            while (code != null)
            {
                int length = code.Length;

                for (int i = 0; i < length; i++)
                {
                    code = code.Trim();
                }

                int index1 = code.IndexOf("\\@");

                if (index1 > -1)
                {
                    // Keeps only the text after \@; the quote search below then runs on this
                    // shorter text.
                    code = code.Substring(index1 + 2);
                }

                int index2 = code.IndexOf("\"");
                int index3 = code.IndexOf("\\h");
                int index4 = code.IndexOf("\\s");

                // Each found switch cuts the text just before itself, leaving the quoted format.
                // For 'SAVEDATE \@ "yyyy MM" \h', the part after \@ is ' "yyyy MM" \h'. The quote
                // is at 1 and \h is at 11, so ' "yyyy MM"' remains.
                if (index3 > -1)
                {
                    hijriCalendar = true;
                    code = code.Substring(0, index3 - 1);
                }

                if (index4 > -1)
                {
                    sakaEraCalendar = true;
                    code = code.Substring(0, System.Math.Min(index4 - 1, code.Length));
                }

                if (index2 > -1)
                {
                    // Skips the quote. For example, a quote at 10 makes the format start at 11.
                    format = code.Substring(index2 + 1);
                    format = format.Trim();
                }
                else
                {
                    // A format without a quote is not taken. Format stays null, and only the flags
                    // are kept.
                    return;
                }

                // In the example, 'yyyy MM"' drops the trailing quote. Doubled quotes then turn
                // into one, and a backslash-quote turns into an apostrophe.
                format = format.Trim(new char[] { '\"' });
                format = format.Replace("\"\"", "\"");
                format = format.Replace("\\\"", "'");

                return;
            }
        }

        /// <summary>
        /// Creates new instance of same object.
        /// </summary>
        /// <returns></returns>
        public SaveDate Clone()
        {
            SaveDate saveDate = new SaveDate();
            saveDate.format = format;
            saveDate.hijriCalendar = hijriCalendar;
            saveDate.sakaEraCalendar = sakaEraCalendar;

            return saveDate;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string code = "SAVEDATE";

            if (format != null)
            {
                // This is the reverse of the parse escaping: quotes are doubled, and apostrophes
                // become a backslash-quote.
                string tmp = format;
                tmp = tmp.Replace("\"", "\"\"");
                tmp = tmp.Replace("'", "\\\"");

                if (tmp.IndexOf(" ") > -1)
                {
                    // Formats containing spaces are wrapped in double quotes to stay a single
                    // switch argument.
                    tmp = "\"" + tmp + "\"";
                }

                code = code + " \\@ " + tmp;
            }

            // If both flags are true, only \h appears. The example format with UseHijriCalendar
            // yields 'SAVEDATE \@ "yyyy MM" \h'.
            if (hijriCalendar)
            {
                code = code + " \\h";
            }
            else if (sakaEraCalendar)
            {
                code = code + " \\s";
            }

            return code;
        }

        /// <summary>
        /// Stores the format without escaping. ToString alone adds quotes and escapes.
        /// </summary>
        public string Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        public bool UseHijriCalendar
        {
            get
            {
                return hijriCalendar;
            }
            set
            {
                hijriCalendar = value;
            }
        }

        public bool UseSakaEraCalendar
        {
            get
            {
                return sakaEraCalendar;
            }
            set
            {
                sakaEraCalendar = value;
            }
        }
    }
}
