/*
 * Lets callers take a sheet by name: the indexer scans the list in order, returns the first exact,
 * case-sensitive match, and returns null if none matches.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public class SheetList : List<Sheet>
    {
        public Sheet this[string name]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].Name == name)
                    {
                        return this[i];
                    }
                }

                return null;
            }
        }
    }
}
