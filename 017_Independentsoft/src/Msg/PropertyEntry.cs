using System;
using Independentsoft.Msg;

/// <summary>
/// One 16-byte entry of a property stream: the tag (Tag, id in the high word, type code in the
/// low word), the flags (IsReadable, IsWritable), and either the value itself (Value, for
/// fixed-size types) or the size of the value held in its own stream (Size).
/// </summary>
internal class PropertyEntry
{
    internal uint Tag;
    internal PropertyType Type;
    internal bool IsReadable;
    internal bool IsWritable;
    internal uint Size;
    internal byte[] Value;

    internal PropertyEntry()
    {
    }

    /// <summary>
    /// Reads an entry. Variable-size types (strings, binary, objects, multi-valued) carry their
    /// size; the others carry their value in the last 8 bytes.
    /// </summary>
    internal PropertyEntry(byte[] data)
    {
        Tag = BitConverter.ToUInt32(data, 0);
        uint flags = BitConverter.ToUInt32(data, 4);
        IsReadable = (flags & 2) != 0;
        IsWritable = (flags & 4) != 0;

        uint code = Tag & 0xFFFF;
        Type = PropertyTypeHelper.GetPropertyType(Tag);

        if ((code & 0x1000) != 0 || code == 0x1E || code == 0x1F || code == 0x102 || code == 0x0D || code == 0x48)
        {
            Size = BitConverter.ToUInt32(data, 8);
        }
        else
        {
            Value = new byte[8];
            Array.Copy(data, 8, Value, 0, 8);
        }
    }

    internal byte[] ToBytes()
    {
        byte[] entry = new byte[16];
        Array.Copy(BitConverter.GetBytes(Tag), 0, entry, 0, 4);
        Array.Copy(BitConverter.GetBytes((IsReadable ? 2u : 0u) | (IsWritable ? 4u : 0u)), 0, entry, 4, 4);

        if (Value != null)
        {
            Array.Copy(Value, 0, entry, 8, Math.Min(8, Value.Length));
        }
        else
        {
            Array.Copy(BitConverter.GetBytes(Size), 0, entry, 8, 4);
        }

        return entry;
    }
}
