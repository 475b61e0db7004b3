/// <summary>
/// The CRC-32 used by compressed RTF and by the named-property stream ids: the usual
/// reflected polynomial 0xEDB88320, starting from 0 and with no final inversion. Update adds bytes
/// and Value holds the value so far.
/// </summary>
internal class Crc32
{
    private static readonly uint[] table = CreateTable();

    internal uint Value;

    private static uint[] CreateTable()
    {
        uint[] result = new uint[256];

        for (uint i = 0; i < 256; i++)
        {
            uint value = i;

            for (int bit = 0; bit < 8; bit++)
            {
                value = (value & 1) != 0 ? (value >> 1) ^ 0xEDB88320 : value >> 1;
            }

            result[i] = value;
        }

        return result;
    }

    internal void Update(byte[] data, int offset, int count)
    {
        for (int i = offset; i < offset + count; i++)
        {
            Value = table[(Value ^ data[i]) & 0xFF] ^ (Value >> 8);
        }
    }
}
