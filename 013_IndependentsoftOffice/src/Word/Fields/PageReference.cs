/*
 * Converts a PAGEREF field between code text and three fields. The internal constructor parses
 * text into a bookmark name and two switch flags, and ToString rebuilds text from those fields.
 * The properties and Clone read or copy the same fields, and CloneField returns the typed copy to
 * code that holds only a Field.
 */
using System;

namespace Independentsoft.Office.Word.Fields
{
    /// <summary>
    /// Represents page reference field. This field inserts the page number where a specified bookmark starts.
    /// </summary>
    public class PageReference : Field
    {
        private const string name = "PAGEREF";

        private bool hyperlink;
        private bool relativePosition;
        private string bookmarkName;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PageReference()
            : base()
        {
        }

        /// <summary>
        /// Builds the field from existing code text. A null code leaves the name null and both
        /// flags false.
        /// </summary>
        internal PageReference(string code)
            : base()
        {
            ParseFormat(code);
        }

        private void ParseFormat(string code)
        {
            // The body runs at most once, because it always ends in return.
            while (code != null)
            {
                int length = code.Length;

                for (int i = 0; i < length; i++)
                {
                    code = code.Trim();
                }

                //PAGEREF _Toc260305630 \h
                int index1 = code.IndexOf(" ");

                // The bookmark name is the text between the first space and the next one, or the
                // end of the text if there is no next space. For "PAGEREF Bm1 \h", index1 is 7 and
                // index2 is 11, so Substring(7, 4) gives " Bm1", which is trimmed to "Bm1".
                if (index1 > -1)
                {                   
                    int index2 = code.IndexOf(" ", index1 + 1);
                    if (index2 < 0) index2 = code.Length;
                    
                    if (index2 > index1)
                    {
                        bookmarkName = code.Substring(index1, index2 - index1);
                        bookmarkName = bookmarkName.Trim();
                        // Removes surrounding quotes. Doubled quotes then become one quote, and a
                        // backslash-quote becomes an apostrophe.
                        bookmarkName = bookmarkName.Trim(new char[] { '\"' });
                        bookmarkName = bookmarkName.Replace("\"\"", "\"");
                        bookmarkName = bookmarkName.Replace("\\\"", "'");
                    }
                }

                // Each switch is found by searching the whole text, so the order of \h and \p does
                // not matter.
                int index3 = code.IndexOf("\\h");
                int index4 = code.IndexOf("\\p");

                if (index3 > -1)
                {
                    hyperlink = true;
                }

                if (index4 > -1)
                {
                    relativePosition = true;
                }
                
                return;
            }
        }

        /// <summary>
        /// Creates new instance of same object.
        /// </summary>
        /// <returns></returns>
        public PageReference Clone()
        {
            // All three fields are copied, so the copy's ToString gives the same code.
            PageReference pageReference = new PageReference();
            pageReference.hyperlink = hyperlink;
            pageReference.relativePosition = relativePosition;
            pageReference.bookmarkName = bookmarkName;

            return pageReference;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        public override string ToString()
        {
            string code = "PAGEREF";

            // A null name is left out. Name "Bm1" with UseHyperlink set gives "PAGEREF Bm1 \h".
            if (bookmarkName != null)
            {
                code = code + " " + bookmarkName;
            }

            if (hyperlink)
            {
                code = code + " \\h";
            }

            if (relativePosition)
            {
                code = code + " \\p";
            }

            return code;
        }

        public string Value
        {
            get
            {
                return bookmarkName;
            }
            set
            {
                bookmarkName = value;
            }
        }

        public bool UseHyperlink
        {
            get
            {
                return hyperlink;
            }
            set
            {
                hyperlink = value;
            }
        }

        public bool UseRelativePosition
        {
            get
            {
                return relativePosition;
            }
            set
            {
                relativePosition = value;
            }
        }
    }
}
