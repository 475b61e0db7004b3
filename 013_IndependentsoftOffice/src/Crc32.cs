/// <summary>
/// CRC-32 (the zip polynomial) of the data given since the last reset.
/// </summary>
internal class Crc32
{
    private static readonly uint[] table = MakeTable();
    private uint crc = 0xFFFFFFFF;

    private static uint[] MakeTable()
    {
        uint[] result = new uint[256];

        for (uint n = 0; n < 256; n++)
        {
            uint c = n;

            for (int k = 0; k < 8; k++)
            {
                c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
            }

            result[n] = c;
        }

        return result;
    }

    internal void Reset()
    {
        crc = 0xFFFFFFFF;
    }

    internal void Update(byte[] buffer)
    {
        foreach (byte b in buffer)
        {
            crc = table[(crc ^ b) & 0xFF] ^ (crc >> 8);
        }
    }

    internal long Value
    {
        get { return crc ^ 0xFFFFFFFF; }
    }
}
