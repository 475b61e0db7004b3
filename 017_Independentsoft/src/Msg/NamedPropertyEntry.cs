/// <summary>
/// One entry of the named-property map: a numeric id (Id) or a name (Name), the property set
/// it belongs to (PropertySet, a 16-byte GUID) and which of the two identifies it (Type).
/// </summary>
internal class NamedPropertyEntry
{
    internal uint Id;
    internal string Name;
    internal byte[] PropertySet;
    internal NamedPropertyType Type;
}

/// <summary>
/// How a named property is identified: by numeric id or by name.
/// </summary>
internal enum NamedPropertyType
{
    HasIdentifier,
    HasKeyName
}
