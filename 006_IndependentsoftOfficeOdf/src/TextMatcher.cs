using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Independentsoft.Office.Odf
{
    //One occurrence of a search string in text, given by its start index and length.
    internal class TextMatch
    {
        private int start;
        private int length;
        private string value;
        private Match match;

        internal TextMatch(int start, int length, string value, Match match)
        {
            this.start = start;
            this.length = length;
            this.value = value;
            this.match = match;
        }

        //What this occurrence is replaced with: the replacement text itself, or -- for a
        //regular-expression match -- the capture-group expansion of the replacement template.
        internal string GetReplacement(string newText, FindOptions options)
        {
            // A null replacement deletes the matched text.
            if (newText == null)
            {
                return "";
            }

            if (match != null && options != null && options.UseRegularExpressions)
            {
                return match.Result(newText);
            }

            return newText;
        }

        /// <summary>
        /// Start is zero-based. End is inclusive: a match at 3 with length 2 has End 4.
        /// </summary>
        internal int Start
        {
            get { return start; }
        }

        internal int Length
        {
            get { return length; }
        }

        internal int End
        {
            get { return start + length - 1; }
        }

        internal string Value
        {
            get { return value; }
        }
    }

    //Finds every occurrence of a search string in text, using a plain scan or .NET regular
    //expressions depending on the options.
    internal class TextMatcher
    {
        //Every occurrence of searchText within text, in document order. Matches never overlap: the
        //scan resumes after the end of each match, so searching for "aa" finds two matches in
        //"aaaa"
        internal static IList<TextMatch> Match(string text, string searchText, FindOptions options)
        {
            IList<TextMatch> result = new List<TextMatch>();

            if (text == null || text.Length == 0 || searchText == null || searchText.Length == 0)
            {
                return result;
            }

            if (options == null)
            {
                options = new FindOptions();
            }

            //The plain case -- a case-sensitive literal search -- uses a straight scan rather
            //than a regex.
            if (IsSimple(options))
            {
                // The loop condition ends the scan once too few characters remain for another
                // match.
                int position = 0;

                while (position <= text.Length - searchText.Length)
                {
                    int index = text.IndexOf(searchText, position, StringComparison.Ordinal);

                    if (index < 0)
                    {
                        break;
                    }

                    result.Add(new TextMatch(index, searchText.Length, searchText, null));
                    position = index + searchText.Length;
                }

                return result;
            }

            Regex regex = CreateRegex(searchText, options);
            Match found = regex.Match(text);

            while (found.Success)
            {
                //A pattern such as "[0-9]*" can match a zero-length string. Such a match is not
                //reported, and the scan steps one character past it so it cannot repeat forever.
                if (found.Length > 0)
                {
                    result.Add(new TextMatch(found.Index, found.Length, found.Value, found));
                }

                // Resuming at index plus length keeps matches from overlapping. A zero-length
                // match advances by one character instead.
                int next = found.Index + (found.Length > 0 ? found.Length : 1);

                // next may equal text.Length, which still lets a pattern match at the very end.
                if (next > text.Length)
                {
                    break;
                }

                found = regex.Match(text, next);
            }

            return result;
        }

        //True when the options ask for nothing beyond what a plain ordinal IndexOf does -- a
        //case-sensitive, literal search without whole-word matching.
        //
        //Anything else goes through a regex:
        //  - match case off: needs RegexOptions.IgnoreCase
        //  - whole word: needs boundary assertions (for example, "shed" is not a whole word
        //    inside "finished")
        //  - regular expressions: the search string IS a regex
        //  - wildcards: translated to regex by TranslateWildcards
        private static bool IsSimple(FindOptions options)
        {
            return options.MatchCase && !options.WholeWord && !options.UseRegularExpressions && !options.UseWildcards;
        }

        internal static Regex CreateRegex(string searchText, FindOptions options)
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
                pattern = Regex.Escape(searchText);
            }

            //The grouping keeps the assertions below around the whole pattern. A regular
            //expression such as "a|b" would otherwise carry the lookbehind only on its first
            //alternative and the lookahead only on its last.
            if (options.WholeWord)
            {
                //A word character here is a letter, digit or underscore, accented ones included.
                pattern = "(?<!\\w)(?:" + pattern + ")(?!\\w)";
            }

            RegexOptions regexOptions = RegexOptions.None;

            // Case-insensitivity applies to every mode, including user-written regular
            // expressions.
            if (!options.MatchCase)
            {
                regexOptions = RegexOptions.IgnoreCase;
            }

            return new Regex(pattern, regexOptions);
        }

        //Translates wildcards into a regular expression. *, ? follow the usual convention;
        //[...] passes through as a character class, but ! right after the bracket is the
        //negation syntax there, so it becomes ^ for regex. Every other character is escaped.
        private static string TranslateWildcards(string searchText)
        {
            string pattern = "";

            for (int index = 0; index < searchText.Length; index++)
            {
                char c = searchText[index];

                if (c == '*')
                {
                    pattern += ".*";
                }
                else if (c == '?')
                {
                    pattern += ".";
                }
                else if (c == '[')
                {
                    // The class ends at the first ']' after the '['. A ']' cannot be placed inside
                    // a set.
                    int close = searchText.IndexOf(']', index + 1);

                    if (close < 0)
                    {
                        //An unterminated bracket is a literal.
                        pattern += Regex.Escape(c.ToString());
                    }
                    else
                    {
                        string set = searchText.Substring(index + 1, close - index - 1);

                        if (set.StartsWith("!"))
                        {
                            set = "^" + set.Substring(1);
                        }

                        // Backslashes are doubled so they stay literal inside the class and cannot
                        // escape the closing bracket.
                        pattern += "[" + set.Replace("\\", "\\\\") + "]";
                        // Skips past the ']'. The loop's increment then moves to the next
                        // character.
                        index = close;
                    }
                }
                else
                {
                    pattern += Regex.Escape(c.ToString());
                }
            }

            return pattern;
        }
    }
}
