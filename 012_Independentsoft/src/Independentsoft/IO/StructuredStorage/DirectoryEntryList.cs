using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
    /// Represents a list of DirectoryEntry objects.
    /// </summary>
    public class DirectoryEntryList : List<DirectoryEntry>
    {
        /// <summary>
        /// Returns a DirectoryEntry object with a specific name.
        /// </summary>
        /// <param name="name">DirectoryEntry object name.</param>
        /// <returns>DirectoryEntry object if exists; otherwise, null.</returns>
        public DirectoryEntry this[string name]
        {
            get
            {
                DirectoryEntry entry;

                // The scan is linear, so lookups on large lists cost O(n) each.
                for (int i = 0; i < Count; i++)
                {
                    entry = base[i];

                    if (entry.Name == name)
                    {
                        return entry;
                    }
                }

                return null;
            }
        }
    }
}
