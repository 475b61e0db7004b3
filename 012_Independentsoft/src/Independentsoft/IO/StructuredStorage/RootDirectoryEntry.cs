namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
    /// Represents a root entry.
    /// </summary>
    public class RootDirectoryEntry : DirectoryEntry
    {
        #region Constructors

        //Initializes new instance of the RootDirectoryEntry class.
        internal RootDirectoryEntry()
        {
            // The root name comes from the string table. Name exposes it read-only, so callers
            // cannot rename the root.
            EntryName = StringTable.aap(34068);
            ObjectType = DirectoryEntryType.ROOT;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the name of a root entry.
        /// </summary>
        public string Name
        {
            get
            {
                return EntryName;
            }
        }

        /// <summary>
        /// Gets a list of root entry children entries.
        /// </summary>
        public DirectoryEntryList DirectoryEntries
        {
            get
            {
                // This is the same Children list, not a copy, so adding or removing entries here
                // changes the tree.
                return Children;
            }
        }

        #endregion

    }
}
