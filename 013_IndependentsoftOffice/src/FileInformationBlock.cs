/// <summary>
/// The file information block at the start of a .doc file's WordDocument stream, as
/// DocImporter reads it: identifier, flags, text lengths of the stories and the offset/length
/// pairs (fc/lcb) that locate the tables in the table stream.
/// </summary>
internal sealed class FileInformationBlock
{
    private readonly uint[] offsets;

    private readonly uint[] lengths;

    public FileInformationBlock(byte[] data)
    {
        // Fixed part: identifier at 0, flags at 10. Then three counted arrays follow: 16-bit
        // values, 32-bit values (the story lengths) and the fc/lcb pairs.
        Identifier = LittleEndian.ReadUInt16(data, 0);
        int flags = LittleEndian.ReadUInt16(data, 10);
        // Encrypted or obfuscated files cannot be read as plain streams.
        IsUnencrypted = (flags & 0x0100) == 0 && (flags & 0x8000) == 0;
        TableStreamName = (flags & 0x0200) != 0 ? "1Table" : "0Table";
        int position = 32;
        int shortCount = LittleEndian.ReadUInt16(data, position);
        position += 2 + shortCount * 2;
        int longCount = LittleEndian.ReadUInt16(data, position);
        int longs = position + 2;
        // Story lengths: main text, footnotes, headers, (one unused), comments, endnotes, text boxes.
        MainTextLength = longCount > 3 ? LittleEndian.ReadInt32(data, longs + 3 * 4) : 0;
        FootnoteTextLength = longCount > 4 ? LittleEndian.ReadInt32(data, longs + 4 * 4) : 0;
        HeaderTextLength = longCount > 5 ? LittleEndian.ReadInt32(data, longs + 5 * 4) : 0;
        CommentTextLength = longCount > 7 ? LittleEndian.ReadInt32(data, longs + 7 * 4) : 0;
        EndnoteTextLength = longCount > 8 ? LittleEndian.ReadInt32(data, longs + 8 * 4) : 0;
        TextBoxTextLength = longCount > 9 ? LittleEndian.ReadInt32(data, longs + 9 * 4) : 0;
        position = longs + longCount * 4;
        int pairCount = LittleEndian.ReadUInt16(data, position);
        position += 2;
        offsets = new uint[pairCount];
        lengths = new uint[pairCount];
        for (int i = 0; i < pairCount; i++)
        {
            offsets[i] = LittleEndian.ReadUInt32(data, position + i * 8);
            lengths[i] = LittleEndian.ReadUInt32(data, position + i * 8 + 4);
        }
    }

    /// <summary>Identifier; 42476 (0xA5EC) for a Word document.</summary>
    public int Identifier;

    /// <summary>False when the file is encrypted or obfuscated.</summary>
    public bool IsUnencrypted;

    /// <summary>Name of the table stream that the flags select.</summary>
    public string TableStreamName;

    public int MainTextLength;

    public int FootnoteTextLength;

    public int HeaderTextLength;

    public int CommentTextLength;

    public int EndnoteTextLength;

    public int TextBoxTextLength;

    /// <summary>Offset of table <paramref name="index"/>; 0 when the file has no such entry.</summary>
    public uint GetTableOffset(int index)
    {
        return index >= 0 && index < offsets.Length ? offsets[index] : 0u;
    }

    /// <summary>Length of table <paramref name="index"/>; 0 when the file has no such entry.</summary>
    public uint GetTableLength(int index)
    {
        return index >= 0 && index < lengths.Length ? lengths[index] : 0u;
    }
}
