/// <summary>
/// One entry of the named-property map: a numeric id (hlr) or a name (hls), the property set
/// it belongs to (hlt, a 16-byte GUID) and which of the two identifies it (hlu).
/// </summary>
internal class NamedPropertyEntry
{
    internal uint hlr;
    internal string hls;
    internal byte[] hlt;
    internal NamedPropertyType hlu;
}

/// <summary>
/// How a named property is identified: by numeric id or by name.
/// </summary>
internal enum NamedPropertyType
{
    HasIdentifier,
    HasKeyName
}
