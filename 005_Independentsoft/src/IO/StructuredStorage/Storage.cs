/*
 * Directory entry of type StorageObject that groups child entries. The name comes from a
 * constructor, and children are added through DirectoryEntries.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public class Storage : DirectoryEntry
    {
        public Storage()
        {
            type = DirectoryEntryType.StorageObject;
        }

        public Storage(string name)
            : this()
        {
            this.name = name;
        }

        public DirectoryEntryList DirectoryEntries
        {
            get { return directoryEntries; }
        }
    }
}
