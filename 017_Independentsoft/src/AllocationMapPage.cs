/// <summary>
/// Parses a 512-byte page read at a given stream offset into a page type, a block id, a checksum
/// and 3968 flags unpacked from a 496-byte bitmap. The reading constructor moves the reader's
/// stream position, and the parameterless one leaves all flags false.
/// </summary>
internal class AllocationMapPage {
    private ushort pageType;
    private uint blockId;
    private uint checksum;
    private bool[] bits = new bool[3968];

    internal AllocationMapPage() {
    }

    internal AllocationMapPage(System.IO.BinaryReader reader, uint position) {
        Read(reader, position);
    }

    private void Read(System.IO.BinaryReader reader, uint position) {
        reader.BaseStream.Position = position;

        reader.ReadUInt32();
        byte[] map = reader.ReadBytes(496);
        pageType = reader.ReadUInt16();
        reader.ReadUInt16();
        blockId = reader.ReadUInt32();
        checksum = reader.ReadUInt32();

        for (int index = 0; index < 496; index++) {
            int bit = index * 8;
            // Each mask has all bits set but one, so the OR is 255 only when that bit is set;
            // flags go most significant bit first, so byte 0x80 sets just bits[bit].
            bits[bit] = ((map[index] | 127) == 255) ? true : false;
            bits[bit + 1] = ((map[index] | 191) == 255) ? true : false;
            bits[bit + 2] = ((map[index] | 223) == 255) ? true : false;
            bits[bit + 3] = ((map[index] | 239) == 255) ? true : false;
            bits[bit + 4] = ((map[index] | 247) == 255) ? true : false;
            bits[bit + 5] = ((map[index] | 251) == 255) ? true : false;
            bits[bit + 6] = ((map[index] | 253) == 255) ? true : false;
            bits[bit + 7] = ((map[index] | 254) == 255) ? true : false;
        }
    }

    /// <summary>
    /// The setter accepts any array without checking its length.
    /// </summary>
    internal bool[] Bits {
        get { return bits; }
        set { bits = value; }
    }

    internal ushort PageType {
        get { return pageType; }
        set { pageType = value; }
    }

    internal uint BlockId {
        get { return blockId; }
        set { blockId = value; }
    }
}
