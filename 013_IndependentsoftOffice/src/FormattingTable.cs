using System.Collections.Generic;

/// <summary>
/// Character or paragraph formatting of a .doc file, as DocImporter looks it up: the bin
/// table in the table stream names 512-byte formatting pages in the WordDocument stream, and each
/// page maps ranges of stream positions to a block of formatting codes (for paragraphs preceded by
/// the style index).
/// </summary>
internal sealed class FormattingTable
{
    private const int PageSize = 512;

    private readonly List<FormattingTable.Entry> entries = new List<FormattingTable.Entry>();

    private FormattingTable()
    {
    }

    public static FormattingTable Read(byte[] wordStream, byte[] tableStream, int offset, int length, bool characters)
    {
        FormattingTable table = new FormattingTable();
        if (wordStream == null || tableStream == null || length < 12 || offset < 0 || offset + length > tableStream.Length)
        {
            return table;
        }
        // count + 1 positions, then count 4-byte page numbers (low 22 bits).
        int count = (length - 4) / 8;
        int pageNumbers = offset + (count + 1) * 4;
        for (int i = 0; i < count; i++)
        {
            int page = LittleEndian.ReadInt32(tableStream, pageNumbers + i * 4) & 0x3FFFFF;
            table.ReadPage(wordStream, page * PageSize, characters);
        }
        table.entries.Sort((x, y) => x.Start.CompareTo(y.Start));
        return table;
    }

    private void ReadPage(byte[] data, int page, bool characters)
    {
        if (page < 0 || page + PageSize > data.Length)
        {
            return;
        }
        int runCount = data[page + PageSize - 1];
        int offsets = page + (runCount + 1) * 4;
        for (int i = 0; i < runCount; i++)
        {
            FormattingTable.Entry entry = new FormattingTable.Entry();
            entry.Start = LittleEndian.ReadInt32(data, page + i * 4);
            entry.End = LittleEndian.ReadInt32(data, page + (i + 1) * 4);
            // Characters: one offset byte per run; paragraphs: 13-byte entries starting with it.
            // The byte is a word offset inside the page; 0 means no formatting codes.
            int wordOffset = characters ? data[offsets + i] : data[offsets + i * 13];
            if (wordOffset > 0)
            {
                int position = page + wordOffset * 2;
                int size = data[position];
                if (characters)
                {
                    entry.Offset = position + 1;
                    entry.Length = size;
                }
                else
                {
                    // A zero size byte is followed by a second one that counts words; otherwise the
                    // length is 2 * size - 1 bytes. The block starts with the 2-byte style index.
                    int start = position + 1;
                    int blockLength = size * 2 - 1;
                    if (size == 0)
                    {
                        blockLength = data[position + 1] * 2;
                        start = position + 2;
                    }
                    entry.StyleIndex = LittleEndian.ReadUInt16(data, start);
                    entry.Offset = start + 2;
                    entry.Length = blockLength - 2;
                }
                if (entry.Offset + entry.Length > page + PageSize || entry.Length < 0)
                {
                    entry.Length = 0;
                }
            }
            entries.Add(entry);
        }
    }

    /// <summary>
    /// Finds the formatting of the run that holds stream position <paramref name="position"/>.
    /// Returns false (length 0, style 0) when no run holds it.
    /// </summary>
    public bool FindRun(int position, out int offset, out int length, out int styleIndex)
    {
        offset = 0;
        length = 0;
        styleIndex = 0;
        int low = 0;
        int high = entries.Count - 1;
        while (low <= high)
        {
            int middle = (low + high) / 2;
            FormattingTable.Entry entry = entries[middle];
            if (position < entry.Start)
            {
                high = middle - 1;
            }
            else if (position >= entry.End)
            {
                low = middle + 1;
            }
            else
            {
                offset = entry.Offset;
                length = entry.Length;
                styleIndex = entry.StyleIndex;
                return true;
            }
        }
        return false;
    }

    private sealed class Entry
    {
        public int Start;

        public int End;

        public int Offset;

        public int Length;

        public int StyleIndex;
    }
}
