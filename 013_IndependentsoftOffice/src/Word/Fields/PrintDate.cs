/*
 * Converts a PRINTDATE field between code text and three fields: a date format string and two
 * calendar flags. The internal constructor parses text into the fields, and ToString writes them
 * back with escaping that reverses what parsing undoes. Parsing can set both flags, but ToString
 * writes only one calendar switch.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents print date field. This field inserts the date that the document was last printed.
    /// </summary>
    public class PrintDate : Field
    {
        private const string name = "PRINTDATE";

        private string format;
        private bool hijriCalendar;
        private bool sakaEraCalendar;
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PrintDate()
            : base()
        {
        }

        /// <summary>
        /// Builds the field from existing code text. A null code leaves format null and both flags
        /// false.
        /// </summary>
        internal PrintDate(string code)
            : base()
        {
            ParseFormat(code);
        }

        private void ParseFormat(string code)
        {
            // Entered only for non-null code. Every path through the body returns, so it runs at
            // most once.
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
                    // Keeps the text after the \@ switch. The quote index found next is taken from
                    // this shortened text.
                    code = code.Substring(index1 + 2);
                }

                int index2 = code.IndexOf("\"");
                int index3 = code.IndexOf("\\h");
                int index4 = code.IndexOf("\\s");

                // The text is cut just before each switch, so only the quoted format remains. For
                // 'PRINTDATE \@ "d MMMM yyyy" \h', the text after \@ is ' "d MMMM yyyy" \h'. The
                // quote is at 1 and \h is at 15, so the text becomes ' "d MMMM yyyy"'.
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
                    // Skips the quote. For example, with a quote at 10 the format starts at 11.
                    format = code.Substring(index2 + 1);
                    format = format.Trim();
                }
                else
                {
                    // Only a quoted format is read. With no quote, format stays null and only the
                    // flags are set.
                    return;
                }

                // In the example, 'd MMMM yyyy"' loses its closing quote. Doubled quotes then
                // become one, and a backslash-quote becomes an apostrophe.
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
        public PrintDate Clone()
        {
            PrintDate printDate = new PrintDate();
            printDate.format = format;
            printDate.hijriCalendar = hijriCalendar;
            printDate.sakaEraCalendar = sakaEraCalendar;

            return printDate;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string code = "PRINTDATE";

            if (format != null)
            {
                // Escaping mirrors parsing in reverse: quotes are doubled and apostrophes become a
                // backslash-quote.
                string tmp = format;
                tmp = tmp.Replace("\"", "\"\"");
                tmp = tmp.Replace("'", "\\\"");

                if (tmp.IndexOf(" ") > -1)
                {
                    // A format containing a space is wrapped in double quotes so it stays one
                    // argument.
                    tmp = "\"" + tmp + "\"";
                }

                code = code + " \\@ " + tmp;
            }

            // Hijri wins when both flags are set, so \h is written alone. The example format with
            // UseHijriCalendar gives 'PRINTDATE \@ "d MMMM yyyy" \h'.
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
        /// Holds the format unescaped. Quoting and escaping are added only by ToString.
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
