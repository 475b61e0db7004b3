/// <summary>
/// Little-endian readers for the binary .doc streams (DocImporter and its tables call
/// them). Readers past the buffer's end return 0, so a truncated structure reads as empty.
/// </summary>
internal static class LittleEndian
{
    public static ushort ReadUInt16(byte[] data, int offset)
    {
        if (data == null || offset < 0 || offset + 2 > data.Length)
        {
            return 0;
        }
        return (ushort)(data[offset] | data[offset + 1] << 8);
    }

    public static int ReadInt16(byte[] data, int offset)
    {
        return (short)ReadUInt16(data, offset);
    }

    public static uint ReadUInt32(byte[] data, int offset)
    {
        if (data == null || offset < 0 || offset + 4 > data.Length)
        {
            return 0;
        }
        return (uint)(data[offset] | data[offset + 1] << 8 | data[offset + 2] << 16 | data[offset + 3] << 24);
    }

    public static int ReadInt32(byte[] data, int offset)
    {
        return (int)ReadUInt32(data, offset);
    }

    /// <summary>
    /// An 8-bit text byte as a character (Windows-1252): 0x80-0x9F map to the code page's
    /// characters, every other byte to the same code.
    /// </summary>
    public static char ToWindows1252Char(byte value)
    {
        if (value >= 0x80 && value <= 0x9F)
        {
            return HighControlRange[value - 0x80];
        }
        return (char)value;
    }

    private static readonly char[] HighControlRange = new char[]
    {
        '\u20AC', '\u0081', '\u201A', '\u0192', '\u201E', '\u2026', '\u2020', '\u2021', '\u02C6', '\u2030', '\u0160', '\u2039', '\u0152', '\u008D', '\u017D', '\u008F',
        '\u0090', '\u2018', '\u2019', '\u201C', '\u201D', '\u2022', '\u2013', '\u2014', '\u02DC', '\u2122', '\u0161', '\u203A', '\u0153', '\u009D', '\u017E', '\u0178'
    };
}
