/// <summary>
/// The type of a compound file directory entry, in the order of the type byte stored in the file
/// (0 to 5), so a default ItemKind is Empty.
/// </summary>
enum ItemKind
{
    Empty,
    Storage,
    Stream,
    LockBytes,
    Property,
    RootStorage
}
