/*
 * Holds four fields read from an 8-byte buffer with BitConverter and exposes them unchanged
 * through read-only properties; the parameterless constructor leaves all four at zero.
 */
using System;

internal class bi
{
    private uint tag;
    private ushort dataOffset;
    private byte dataSize;
    private byte bitIndex;

    internal bi()
    {
    }

    internal bi(byte[] buffer)
    {
        Init(buffer);
    }

    /// <summary>
    /// The buffer needs at least 8 bytes: a uint at 0, a ushort at 4, and single bytes at 6 and 7.
    /// </summary>
    private void Init(byte[] buffer)
    {
        tag = BitConverter.ToUInt32(buffer, 0);
        dataOffset = BitConverter.ToUInt16(buffer, 4);
        dataSize = buffer[6];
        bitIndex = buffer[7];
    }

    internal uint hoz
    {
        get
        {
            return tag;
        }
    }

    internal ushort hpa
    {
        get
        {
            return dataOffset;
        }
    }

    internal byte hpb
    {
        get
        {
            return dataSize;
        }
    }

    internal byte hpc
    {
        get
        {
            return bitIndex;
        }
    }
}
