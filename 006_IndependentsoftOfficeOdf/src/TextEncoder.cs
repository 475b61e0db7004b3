/*
 * Splits plain text into the paragraph pieces ODF uses for characters that markup would otherwise
 * lose: Text runs for ordinary characters, Tab and LineBreak elements, and Space elements for runs
 * of spaces. Encode walks the string once and collects ordinary characters in a buffer. Flush
 * turns that buffer into a Text element whenever a non-text element must be emitted, and once more
 * at the end. NeedsEncoding answers, without building anything, whether Encode would produce more
 * than a single Text holding the input unchanged, so a caller can keep the plain string in that
 * case.
 */
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Odf
{
    //Turns raw text (possibly containing tabs, newlines, or runs of several spaces) into
    //ODF text markup.
    internal class TextEncoder
    {
        /// <summary>
        /// atStart says the text begins its paragraph, so a leading space cannot be kept as literal
        /// text. Null or empty text yields an empty list.
        /// </summary>
        internal static IList<IParagraphContent> Encode(string text, bool atStart)
        {
            IList<IParagraphContent> content = new List<IParagraphContent>();

            if (text == null)
            {
                return content;
            }

            StringBuilder pending = new StringBuilder();

            int index = 0;

            while (index < text.Length)
            {
                char c = text[index];

                if (c == '\t')
                {
                    Flush(content, pending);
                    content.Add(new Tab());
                    index++;
                }
                else if (c == '\r' || c == '\n')
                {
                    Flush(content, pending);
                    content.Add(new LineBreak());

                    // A CR followed by LF counts as one line break; a lone CR or a lone LF each
                    // gives its own LineBreak.
                    if (c == '\r' && (index + 1) < text.Length && text[index + 1] == '\n')
                    {
                        index++;
                    }

                    index++;
                }
                else if (c == ' ')
                {
                    int runStart = index;

                    while (index < text.Length && text[index] == ' ')
                    {
                        index++;
                    }

                    int runLength = index - runStart;

                    //A lone space after other content can ride as literal text; further spaces in
                    //a row, or spaces at the very start, need a space element.
                    bool mustBeSpaceElement = atStart && content.Count == 0 && pending.Length == 0;

                    if (runLength == 1 && !mustBeSpaceElement)
                    {
                        pending.Append(' ');
                    }
                    else
                    {
                        // Trace "a   b" with atStart false: the three-space run leaves pending as
                        // "a ", which is flushed as a Text, then a Space with Count 2 follows, and
                        // "b" ends as the final Text. With atStart true, " x" gives a Space with
                        // Count 1 and then a Text "x".
                        int count = runLength;

                        if (!mustBeSpaceElement)
                        {
                            pending.Append(' ');
                            count--;
                        }

                        Flush(content, pending);

                        Space space = new Space();
                        space.Count = count;
                        content.Add(space);
                    }
                }
                else
                {
                    pending.Append(c);
                    index++;
                }
            }

            Flush(content, pending);

            return content;
        }

        /// <summary>
        /// Returns true exactly for the inputs Encode would split: a tab, CR or LF anywhere, two
        /// adjacent spaces, or a leading space when atStart is set. Otherwise Encode would return
        /// one Text equal to the input.
        /// </summary>
        internal static bool NeedsEncoding(string text, bool atStart)
        {
            if (text == null || text.Length == 0)
            {
                return false;
            }

            if (atStart && text[0] == ' ')
            {
                return true;
            }

            for (int index = 0; index < text.Length; index++)
            {
                char c = text[index];

                if (c == '\t' || c == '\r' || c == '\n')
                {
                    return true;
                }

                if (c == ' ' && (index + 1) < text.Length && text[index + 1] == ' ')
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Clearing the buffer after each flush keeps text from being emitted twice; an empty
        /// buffer adds nothing, so no empty Text elements appear.
        /// </summary>
        private static void Flush(IList<IParagraphContent> content, StringBuilder pending)
        {
            if (pending.Length > 0)
            {
                content.Add(new Text(pending.ToString()));
                pending.Length = 0;
            }
        }
    }
}
