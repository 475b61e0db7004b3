/*
 * Lists the kinds of directory entry, from Invalid through Root, for the structured storage code.
 */
namespace Independentsoft.IO.StructuredStorage
{
    internal enum DirectoryEntryType
    {
        Invalid,
        Storage,
        Stream,
        LockBytes,
        Property,
        Root
    }
}
