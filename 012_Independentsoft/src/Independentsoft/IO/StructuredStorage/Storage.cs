namespace Independentsoft.IO.StructuredStorage
{
    /// <summary>
    /// Represents a storage.
    /// </summary>
    public class Storage : DirectoryEntry
    {
        #region Constructors

        /// <summary>
        /// Initializes new instance of the Storage class.
        /// </summary>
        public Storage()
        {
            // The named constructor chains here, so every Storage gets the STORAGE type. Storage()
            // on its own leaves the name unset.
            this.ObjectType = DirectoryEntryType.STORAGE;
        }

        /// <summary>
        /// Initializes anew instance of the Storage class with the specified name.
        /// </summary>
        /// <param name="name">Storage name.</param>
        public Storage(string name) 
            : this()
        {
            this.EntryName = name;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a list of storage children entries.
        /// </summary>
        public DirectoryEntryList DirectoryEntries
        {
            get
            {
                return Children;
            }
        }

        #endregion
    }
}
