using System;
using Independentsoft.Msg;

/// <summary>
/// One 16-byte entry of a property stream: the tag (hlv, id in the high word, type code in the
/// low word), the flags (hly readable, hlz writable), and either the value itself (hmb, for
/// fixed-size types) or the size of the value held in its own stream (hma).
/// </summary>
internal class PropertyEntry
{
    internal uint hlv;
    internal PropertyType hlw;
    internal bool hly;
    internal bool hlz;
    internal uint hma;
    internal byte[] hmb;

    internal PropertyEntry()
    {
    }

    /// <summary>
    /// Reads an entry. Variable-size types (strings, binary, objects, multi-valued) carry their
    /// size; the others carry their value in the last 8 bytes.
    /// </summary>
    internal PropertyEntry(byte[] data)
    {
        hlv = BitConverter.ToUInt32(data, 0);
        uint flags = BitConverter.ToUInt32(data, 4);
        hly = (flags & 2) != 0;
        hlz = (flags & 4) != 0;

        uint code = hlv & 0xFFFF;
        hlw = PropertyTypeHelper.GetPropertyType(hlv);

        if ((code & 0x1000) != 0 || code == 0x1E || code == 0x1F || code == 0x102 || code == 0x0D || code == 0x48)
        {
            hma = BitConverter.ToUInt32(data, 8);
        }
        else
        {
            hmb = new byte[8];
            Array.Copy(data, 8, hmb, 0, 8);
        }
    }

    internal byte[] ToBytes()
    {
        byte[] entry = new byte[16];
        Array.Copy(BitConverter.GetBytes(hlv), 0, entry, 0, 4);
        Array.Copy(BitConverter.GetBytes((hly ? 2u : 0u) | (hlz ? 4u : 0u)), 0, entry, 4, 4);

        if (hmb != null)
        {
            Array.Copy(hmb, 0, entry, 8, Math.Min(8, hmb.Length));
        }
        else
        {
            Array.Copy(BitConverter.GetBytes(hma), 0, entry, 8, 4);
        }

        return entry;
    }
}
