/*
 * Top directory entry, always named "Root Entry" with type RootDirectoryEntry. Only this assembly
 * can create it, and it exposes its name and child list read-only.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public class RootDirectoryEntry : DirectoryEntry
    {
        internal RootDirectoryEntry()
        {
            name = "Root Entry";
            type = DirectoryEntryType.RootDirectoryEntry;
        }

        public string Name
        {
            get { return name; }
        }

        public DirectoryEntryList DirectoryEntries
        {
            get { return directoryEntries; }
        }
    }
}
