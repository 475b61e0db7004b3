/*
 * Counts substring occurrences in a string.
 */
using System;


namespace Cysaren.EST.Interfaces.Shared.CysarenUtilsReplacement.ExtensionMethods
{
    public static class StringExtensions
    {
        /// <summary>
        /// Matches are non-overlapping and ordinal, because the search resumes after each match:
        /// "aaaa" with "aa" gives 2. An empty substring returns 0.
        /// </summary>
        public static int SubstringCount(this string pString, string pSubString)
        {
            int lCounter = 0;
            int lIndex = 0;

            if (pSubString != null && pSubString.Length == 0)
            {
                return 0;
            }

            while ((lIndex = pString.IndexOf(pSubString, lIndex, StringComparison.Ordinal)) != -1)
            {
                lIndex += pSubString.Length;
                lCounter++;
            }

            return lCounter;
        }
    }
}
