/*
 * Finds non-overlapping occurrences of a search string in a text and returns them as TextMatch
 * records from left to right. Match returns an empty list for null or empty input and fills in
 * default options when none are given. When the search is only case-sensitive, it runs an ordinal
 * IndexOf loop. Otherwise it walks the matches of a regex built by CreateRegex. CreateRegex uses
 * the search text raw, translates it through TranslateWildcards, or escapes it, then adds the
 * whole-word and case options.
 */
namespace Independentsoft.Office.Spreadsheet
{
    internal class TextMatcher
    {
        internal static System.Collections.Generic.IList<TextMatch> Match(string text, string searchText, Independentsoft.Office.Spreadsheet.FindOptions options)
        {
            System.Collections.Generic.IList<TextMatch> result = new System.Collections.Generic.List<TextMatch>();

            if (text == null
                || text.Length == 0
                || searchText == null
                || searchText.Length == 0)
            {
                return result;
            }

            if (options == null)
            {
                options = new Independentsoft.Office.Spreadsheet.FindOptions();
            }

            if (IsSimple(options))
            {
                // The bound stops once too few characters are left for a match.
                for (int i = 0;
                    i <= (text.Length - searchText.Length);
                    i++)
                {
                    int index = text.IndexOf(searchText, i, System.StringComparison.Ordinal);

                    if (index < 0)
                    {
                        break;
                    }

                    // A plain search has no Regex match, so null is passed.
                    result.Add(new TextMatch(index, searchText.Length, searchText, null));
                    // The minus one offsets the loop's i++, so the next search starts right after
                    // this match; "aa" in "aaaa" matches at 0 and 2, never at 1.
                    i = index + searchText.Length - 1;
                }

                return result;
            }

            System.Text.RegularExpressions.Regex regex = CreateRegex(searchText, options);
            System.Text.RegularExpressions.Match match = regex.Match(text);

            while (match.Success)
            {
                // Zero-length matches, such as "a*" against "bbb", are skipped and not reported.
                if (match.Length > 0)
                {
                    result.Add(new TextMatch(match.Index, match.Length, match.Value, match));
                }

                // Stepping past an empty match by one character keeps the loop from finding the
                // same empty match forever.
                int nextIndex = match.Index + (match.Length > 0 ? match.Length : 1);

                // Regex.Match throws when the start exceeds the text length, while a start equal
                // to it is still allowed.
                if (nextIndex > text.Length)
                {
                    break;
                }

                match = regex.Match(text, nextIndex);
            }

            return result;
        }

        /// <summary>
        /// Only a case-sensitive literal search with no other option can skip the regex path.
        /// </summary>
        private static bool IsSimple(Independentsoft.Office.Spreadsheet.FindOptions options)
        {
            return options.MatchCase
                && !options.WholeWord
                && !options.UseRegularExpressions
                && !options.UseWildcards;
        }

        internal static System.Text.RegularExpressions.Regex CreateRegex(string searchText, Independentsoft.Office.Spreadsheet.FindOptions options)
        {
            string pattern;

            if (options.UseRegularExpressions)
            {
                pattern = searchText;
            }
            else if (options.UseWildcards)
            {
                pattern = TranslateWildcards(searchText);
            }
            else
            {
                pattern = System.Text.RegularExpressions.Regex.Escape(searchText);
            }

            if (options.WholeWord)
            {
                // The match cannot touch a word character on either side, and the group keeps any
                // alternation in the pattern inside both checks.
                pattern = "(?<!\\w)(?:" + pattern + ")(?!\\w)";
            }

            System.Text.RegularExpressions.RegexOptions regexOptions = System.Text.RegularExpressions.RegexOptions.None;

            if (!options.MatchCase)
            {
                regexOptions = System.Text.RegularExpressions.RegexOptions.IgnoreCase;
            }

            return new System.Text.RegularExpressions.Regex(pattern, regexOptions);
        }

        /// <summary>
        /// For example, "a?[!0-9]*" becomes "a.[^0-9].*".
        /// </summary>
        private static string TranslateWildcards(string searchText)
        {
            string result = "";

            for (int i = 0; i < searchText.Length; i++)
            {
                char c = searchText[i];

                if (c == '*')
                {
                    result += ".*";
                }
                else if (c == '?')
                {
                    result += ".";
                }
                else if (c == '[')
                {
                    int end = searchText.IndexOf(']', i + 1);

                    // A '[' with no closing bracket is matched literally.
                    if (end < 0)
                    {
                        result += System.Text.RegularExpressions.Regex.Escape(c.ToString());
                    }
                    else
                    {
                        string chars = searchText.Substring(i + 1, end - i - 1);

                        if (chars.StartsWith("!"))
                        {
                            chars = "^" + chars.Substring(1);
                        }

                        // Backslashes are doubled so they stay literal inside the class, while
                        // other characters such as '-' keep their class meaning.
                        result += "[" + chars.Replace("\\", "\\\\") + "]";
                        // Resumes after the closing bracket.
                        i = end;
                    }
                }
                else
                {
                    result += System.Text.RegularExpressions.Regex.Escape(c.ToString());
                }
            }

            return result;
        }
    }
}
