using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Xls
{
    /// <summary>
    /// One SST record entry: the unicode string text plus the rich-text
    /// formatting runs that may span CONTINUE record boundaries.
    /// </summary>
    internal sealed class SstEntry
    {
        /// <summary>
        /// Null when the string had no rich-text flag; otherwise holds exactly cRun pairs, possibly
        /// zero.
        /// </summary>
        public string Text;
        public List<int[]> Runs; // each int[] = {charIndex, fontIndex}
    }
}
