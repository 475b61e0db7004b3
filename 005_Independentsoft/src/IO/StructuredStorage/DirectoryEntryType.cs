/*
 * Kinds of directory entry, numbered 0 to 5 in declared order, so Invalid is 0.
 */
namespace Independentsoft.IO.StructuredStorage
{
    enum DirectoryEntryType
    {
        Invalid,
        Storage,
        Stream,
        LockBytes,
        PropertyStorage,
        RootDirectoryEntry
    }
}
