/*
 * Decodes CCITT fax bitstreams into packed one-bit-per-pixel rows. Decode runs a row loop in which
 * each row is read either with 1D run-length codes (DecodeRow1D) or with 2D mode codes relative to
 * the previous row (DecodeRow2D). Either way the row comes out as a list of changing positions,
 * which CreateRow paints into bytes. Each decoded row's changes become the reference line for the
 * next row. Run lengths are looked up in dictionaries that EnsureTables builds lazily from the
 * static string tables, and all bits come through the nested BitReader, most significant bit
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

internal static class CcittFaxDecoder
{
    /// <summary>
    /// The non-vertical mode results are kept far outside -3..3 because DecodeRow2D treats any
    /// other value from ReadMode as the vertical offset added to b1.
    /// </summary>
    private const int PassMode = 100;
    private const int HorizontalMode = 200;
    private const int EndOfData = 300;
    private const int VerticalZero = 0;
    /// <summary>
    /// Run-length tables keyed by (code length &lt;&lt; 16) | code bits, so codes with equal bits
    /// but different lengths, such as 01 and 001, do not collide.
    /// </summary>
    private static Dictionary<int, int> whiteCodes;
    private static Dictionary<int, int> blackCodes;
    /// <summary>
    /// Longest code length per table; ReadRunLength gives up on a code after this many bits.
    /// </summary>
    private static int maxWhiteCodeLength;
    private static int maxBlackCodeLength;
    /// <summary>
    /// Raw entries parsed by AddCode; the extended makeup entries go into both colour tables.
    /// </summary>
    private static readonly string[] whiteCodeEntries;
    private static readonly string[] blackCodeEntries;
    private static readonly string[] extendedMakeupEntries;

    /// <summary>
    /// Only fills the raw entry arrays; parsing them into dictionaries waits for EnsureTables.
    /// </summary>
    static CcittFaxDecoder()
    {
        whiteCodeEntries = new string[]
        {
            jv.vtr(54121), jv.vtr(54118), jv.vtr(54141), jv.vtr(54134), jv.vtr(54095), jv.vtr(54080), jv.vtr(54105), jv.vtr(54098),
            jv.vtr(54059), jv.vtr(54051), jv.vtr(54075), jv.vtr(54066), jv.vtr(54025), jv.vtr(54023), jv.vtr(54045), jv.vtr(53483),
            jv.vtr(53473), jv.vtr(53503), jv.vtr(53493), jv.vtr(53442), jv.vtr(53471), jv.vtr(53460), jv.vtr(53409), jv.vtr(53438),
            jv.vtr(53387), jv.vtr(53376), jv.vtr(53405), jv.vtr(53354), jv.vtr(53351), jv.vtr(53372), jv.vtr(53320), jv.vtr(53316),
            jv.vtr(53328), jv.vtr(53292), jv.vtr(53304), jv.vtr(53300), jv.vtr(53248), jv.vtr(53276), jv.vtr(53736), jv.vtr(53732),
            jv.vtr(53744), jv.vtr(53708), jv.vtr(53720), jv.vtr(53716), jv.vtr(53664), jv.vtr(53692), jv.vtr(53640), jv.vtr(53636),
            jv.vtr(53648), jv.vtr(53612), jv.vtr(53624), jv.vtr(53620), jv.vtr(53568), jv.vtr(53596), jv.vtr(53544), jv.vtr(53540),
            jv.vtr(53552), jv.vtr(53516), jv.vtr(53528), jv.vtr(53524), jv.vtr(44768), jv.vtr(44796), jv.vtr(44744), jv.vtr(44740),
            jv.vtr(44752), jv.vtr(44719), jv.vtr(44709), jv.vtr(44722), jv.vtr(44686), jv.vtr(44697), jv.vtr(44692), jv.vtr(44647),
            jv.vtr(44658), jv.vtr(44621), jv.vtr(44632), jv.vtr(44586), jv.vtr(44580), jv.vtr(44598), jv.vtr(44544), jv.vtr(44562),
            jv.vtr(45027), jv.vtr(45052), jv.vtr(45005), jv.vtr(45022), jv.vtr(44975), jv.vtr(44984), jv.vtr(44937), jv.vtr(44954),
            jv.vtr(44907), jv.vtr(44900), jv.vtr(44912)
        };

        blackCodeEntries = new string[]
        {
            jv.vtr(44865), jv.vtr(44892), jv.vtr(44886), jv.vtr(44841), jv.vtr(44844), jv.vtr(44838), jv.vtr(44863), jv.vtr(44848),
            jv.vtr(44808), jv.vtr(44807), jv.vtr(44830), jv.vtr(44267), jv.vtr(44256), jv.vtr(44285), jv.vtr(44233), jv.vtr(44229),
            jv.vtr(44240), jv.vtr(44194), jv.vtr(44220), jv.vtr(44174), jv.vtr(44191), jv.vtr(44136), jv.vtr(44153), jv.vtr(44106),
            jv.vtr(44123), jv.vtr(44116), jv.vtr(44069), jv.vtr(44085), jv.vtr(44037), jv.vtr(44053), jv.vtr(44517), jv.vtr(44533),
            jv.vtr(44485), jv.vtr(44501), jv.vtr(44453), jv.vtr(44469), jv.vtr(44421), jv.vtr(44437), jv.vtr(44389), jv.vtr(44405),
            jv.vtr(44357), jv.vtr(44373), jv.vtr(44325), jv.vtr(44341), jv.vtr(44293), jv.vtr(44309), jv.vtr(43749), jv.vtr(43765),
            jv.vtr(43717), jv.vtr(43733), jv.vtr(43685), jv.vtr(43701), jv.vtr(43653), jv.vtr(43669), jv.vtr(43621), jv.vtr(43637),
            jv.vtr(43589), jv.vtr(43605), jv.vtr(43557), jv.vtr(43573), jv.vtr(43525), jv.vtr(43541), jv.vtr(44005), jv.vtr(44021),
            jv.vtr(43973), jv.vtr(43991), jv.vtr(43942), jv.vtr(43957), jv.vtr(43908), jv.vtr(43883), jv.vtr(43898), jv.vtr(43849),
            jv.vtr(43871), jv.vtr(43821), jv.vtr(43827), jv.vtr(43777), jv.vtr(43799), jv.vtr(43237), jv.vtr(43211), jv.vtr(43225),
            jv.vtr(43182), jv.vtr(43187), jv.vtr(43136), jv.vtr(43157), jv.vtr(43130), jv.vtr(43087), jv.vtr(43100), jv.vtr(43041),
            jv.vtr(43062), jv.vtr(43035), jv.vtr(43496)
        };

        extendedMakeupEntries = new string[]
        {
            jv.vtr(43517), jv.vtr(43468), jv.vtr(43475), jv.vtr(43426), jv.vtr(43440), jv.vtr(43398), jv.vtr(43412), jv.vtr(43386),
            jv.vtr(43336), jv.vtr(43358), jv.vtr(43308), jv.vtr(43314), jv.vtr(43264)
        };
    }

    /// <summary>
    /// Returns the decoded rows concatenated, each rowBytes long, with padding bits past columns
    /// left at the background value. When rows is positive, decoding stops after that many rows. It
    /// also stops when input runs out or at the first row that yields no changes. Rows decoded so
    /// far are kept, so truncated input gives a shorter image rather than an exception.
    /// </summary>
    public static byte[] Decode(byte[] data, int columns, int rows, int k, bool blackIs1, bool encodedByteAlign)
    {
        EnsureTables();

        if (columns <= 0)
        {
            columns = 1728;
        }

        // Rounds up to whole bytes, e.g. 10 columns need 2 bytes.
        int rowBytes = (columns + 7) / 8;
        List<byte[]> decodedRows = new List<byte[]>();
        BitReader reader = new BitReader(data);
        // The first reference line acts as all white: its only changes sit at the row width, so b1
        // and b2 resolve to the width until real rows exist.
        int[] referenceLine = new int[columns + 2];
        referenceLine[0] = columns;
        referenceLine[1] = columns;
        int referenceCount = 2;
        int rowCount = 0;
        int maxRows = rows > 0 ? rows : int.MaxValue;

        while (rowCount < maxRows && !reader.IsAtEnd)
        {
            // A fresh array for each row, because it becomes the next reference line and must not
            // be overwritten while it is still being read; the size columns + 2 leaves room for
            // the extra entry a horizontal mode writes.
            int[] changes = new int[columns + 2];
            int changeCount;
            bool decoded;

            // Negative k selects 2D coding for every row; any other k decodes every row as 1D
            // runs.
            if (k < 0)
            {
                decoded = DecodeRow2D(reader, referenceLine, referenceCount, changes, out changeCount, columns);
            }
            else
            {
                decoded = DecodeRow1D(reader, changes, out changeCount, columns);
            }

            // A row that yields no changes ends the image.
            if (!decoded)
            {
                break;
            }

            decodedRows.Add(CreateRow(changes, changeCount, columns, rowBytes, blackIs1));
            referenceLine = changes;
            referenceCount = changeCount;
            rowCount++;

            if (encodedByteAlign)
            {
                // Discards the leftover bits of the current byte so the next row starts on a byte
                // boundary.
                reader.AlignToByte();
            }

            // Without a row count, stops as soon as the input is used up.
            if (rows <= 0 && reader.IsAtEnd)
            {
                break;
            }
        }

        byte[] result = new byte[decodedRows.Count * rowBytes];
        int index = 0;

        while (index < decodedRows.Count)
        {
            Array.Copy(decodedRows[index], 0, result, index * rowBytes, rowBytes);
            index++;
        }

        return result;
    }

    /// <summary>
    /// Paints a row from its changing positions: the colour starts white and flips at each change,
    /// so only spans that begin at an odd-numbered change are painted black. For width 8 and
    /// changes [2, 5, 8], pixels 2 to 4 become black, giving 0x38 with blackIs1 and 0xC7 otherwise.
    /// </summary>
    private static byte[] CreateRow(int[] changes, int changeCount, int width, int rowBytes, bool blackIs1)
    {
        byte[] row = new byte[rowBytes];

        for (int i = 0; i < rowBytes; i++)
        {
            // Starts every byte at white, which is 0 when blackIs1 and 255 otherwise.
            row[i] = blackIs1 ? (byte)0 : (byte)255;
        }

        int color = 0;
        int position = 0;
        int changeIndex = 0;

        while (changeIndex < changeCount && position < width)
        {
            int change = changes[changeIndex];

            // Clamping keeps a change beyond the width from painting into padding bits or past the
            // row.
            if (change > width)
            {
                change = width;
            }

            if (color == 1)
            {
                for (int pixel = position; pixel < change; pixel++)
                {
                    SetPixel(row, pixel, blackIs1);
                }
            }

            position = change;
            color ^= 1;
            changeIndex++;
        }

        return row;
    }

    /// <summary>
    /// Pixels are packed most significant bit first, so pixel 10 is byte 1, mask 0x20. Black sets
    /// the bit when blackIs1 and clears it otherwise.
    /// </summary>
    private static void SetPixel(byte[] row, int pixel, bool blackIs1)
    {
        int byteIndex = pixel >> 3;
        int bit = 7 - (pixel & 7);

        if (blackIs1)
        {
            row[byteIndex] |= (byte)(1 << bit);
        }
        else
        {
            row[byteIndex] &= (byte)~(1 << bit);
        }
    }

    /// <summary>
    /// Reads alternating runs starting with white and records where each run ends as a change; e.g.
    /// runs of 3 white, 4 black and 1 white on width 8 give [3, 7, 8]. Returns false only when the
    /// first run cannot be read. If a later run fails, the partial row is kept.
    /// </summary>
    private static bool DecodeRow1D(BitReader reader, int[] changes, out int changeCount, int width)
    {
        changeCount = 0;
        int position = 0;
        int color = 0;

        while (position < width)
        {
            int run = ReadRunLength(reader, color);

            if (run < 0)
            {
                return changeCount > 0;
            }

            position += run;

            // Clamping makes an overlong run end exactly at the width, which also ends the loop.
            if (position > width)
            {
                position = width;
            }

            changes[changeCount++] = position;
            color ^= 1;

            // Stops before writing past the end of the changes array.
            if (changeCount >= changes.Length)
            {
                break;
            }
        }

        return true;
    }

    /// <summary>
    /// Decodes one row against the previous row's changes. a0 is the current coding position,
    /// starting at -1 before the first pixel, and color is the colour of the run that begins at a0.
    /// Pass mode moves a0 to b2 without recording a change, and horizontal mode reads two explicit
    /// runs. Vertical modes place a change at b1 plus an offset of -3 to 3 and flip the colour.
    /// Returns true once a0 reaches the width; when codes end or fail, it returns whether any
    /// change was recorded.
    /// </summary>
    private static bool DecodeRow2D(BitReader reader, int[] referenceLine, int referenceCount, int[] changes, out int changeCount, int width)
    {
        changeCount = 0;
        int a0 = -1;
        int color = 0;

        while (a0 < width)
        {
            int mode = ReadMode(reader);

            if (mode == EndOfData)
            {
                return changeCount > 0;
            }

            int b1 = FindB1(referenceLine, referenceCount, a0, color, width);
            // b2 is searched only when b1 lies inside the row; otherwise both sit at the width.
            int b2 = b1 < width ? FindB2(referenceLine, referenceCount, b1, width) : width;

            if (mode == PassMode)
            {
                a0 = b2;
            }
            else if (mode == HorizontalMode)
            {
                // At the start of the row a0 is -1, so the runs are measured from pixel 0.
                int start = a0 < 0 ? 0 : a0;
                int firstRun = ReadRunLength(reader, color);
                // The second run has the opposite colour, so after both runs the colour is back
                // where it was and is not flipped.
                int secondRun = ReadRunLength(reader, color ^ 1);

                if (firstRun < 0 || secondRun < 0)
                {
                    return changeCount > 0;
                }

                int a1 = start + firstRun;
                int a2 = a1 + secondRun;

                if (a1 > width)
                {
                    a1 = width;
                }

                if (a2 > width)
                {
                    a2 = width;
                }

                changes[changeCount++] = a1;
                changes[changeCount++] = a2;
                a0 = a2;
            }
            else
            {
                // Vertical mode: e.g. b1 = 10 and mode -2 put the change at 8, clamped to
                // 0..width.
                int a1 = b1 + mode;

                if (a1 < 0)
                {
                    a1 = 0;
                }

                if (a1 > width)
                {
                    a1 = width;
                }

                changes[changeCount++] = a1;
                a0 = a1;
                color ^= 1;
            }

            // Stops one short of full, because horizontal mode writes two entries at once.
            if (changeCount >= changes.Length - 1)
            {
                break;
            }
        }

        return true;
    }

    /// <summary>
    /// Finds b1, the first reference change after a0 that switches to the colour opposite color.
    /// Reference changes alternate, starting with a switch to black, so even indices start black
    /// runs and odd indices start white runs. When the first entry past a0 has the wrong parity,
    /// the next one is taken. E.g. reference [4, 9, 12], a0 = 5 and white: index 1 (9) starts a
    /// white run, so b1 = 12. Returns the width when nothing is left.
    /// </summary>
    private static int FindB1(int[] referenceLine, int referenceCount, int a0, int color, int width)
    {
        int index = 0;

        while (index < referenceCount && referenceLine[index] <= a0)
        {
            index++;
        }

        if (((index & 1) == 0 ? 1 : 0) == color)
        {
            index++;
        }

        if (index >= referenceCount)
        {
            return width;
        }
        else
        {
            return referenceLine[index];
        }
    }

    /// <summary>
    /// Returns the first reference change strictly after b1, or the width if there is none.
    /// </summary>
    private static int FindB2(int[] referenceLine, int referenceCount, int b1, int width)
    {
        for (int index = 0; index < referenceCount; index++)
        {
            if (referenceLine[index] > b1)
            {
                return referenceLine[index];
            }
        }

        return width;
    }

    /// <summary>
    /// Reads one 2D mode code bit by bit. 1 is V0; 011 and 010 are vertical +1 and -1; 001 is
    /// horizontal; 0001 is pass. 000011 and 000010 are vertical +2 and -2, and 0000011 and 0000010
    /// are vertical +3 and -3. Running out of bits, or six leading zeros, yields EndOfData, which
    /// ends the row.
    /// </summary>
    private static int ReadMode(BitReader reader)
    {
        // A -1 at the end of data is not 1, so it falls through and the next read reports
        // EndOfData.
        if (reader.ReadBit() == 1)
        {
            return VerticalZero;
        }

        int bit = reader.ReadBit();

        if (bit < 0)
        {
            return EndOfData;
        }

        if (bit == 1)
        {
            bit = reader.ReadBit();

            if (bit < 0)
            {
                return EndOfData;
            }

            return bit == 1 ? 1 : -1;
        }

        bit = reader.ReadBit();

        if (bit < 0)
        {
            return EndOfData;
        }
        else if (bit == 1)
        {
            return HorizontalMode;
        }

        bit = reader.ReadBit();

        if (bit < 0)
        {
            return EndOfData;
        }
        else if (bit == 1)
        {
            return PassMode;
        }

        bit = reader.ReadBit();

        if (bit < 0)
        {
            return EndOfData;
        }
        else if (bit == 1)
        {
            bit = reader.ReadBit();

            if (bit < 0)
            {
                return EndOfData;
            }

            return bit == 1 ? 2 : -2;
        }

        bit = reader.ReadBit();

        if (bit < 0 || bit != 1)
        {
            return EndOfData;
        }

        bit = reader.ReadBit();

        if (bit < 0)
        {
            return EndOfData;
        }

        return bit == 1 ? 3 : -3;
    }

    /// <summary>
    /// Reads one run of the given colour (0 white, nonzero black) by extending the code one bit at
    /// a time until a table key matches. A value of 64 or more counts as a makeup code and is
    /// summed with further codes until a value below 64 ends the run; e.g. 128 then 5 gives 133.
    /// Returns -1 when no code matches within the longest length, or when data ends before any
    /// value was read. If data ends after a makeup value, the partial total is returned.
    /// </summary>
    private static int ReadRunLength(BitReader reader, int color)
    {
        EnsureTables();

        Dictionary<int, int> codes;
        int maxLength;

        if (color != 0)
        {
            codes = blackCodes;
            maxLength = maxBlackCodeLength;
        }
        else
        {
            codes = whiteCodes;
            maxLength = maxWhiteCodeLength;
        }

        int total = 0;

        while (true)
        {
            int code = 0;
            int value = -1;

            for (int length = 1; length <= maxLength; length++)
            {
                int bit = reader.ReadBit();

                if (bit < 0)
                {
                    if (total <= 0)
                    {
                        return -1;
                    }
                    else
                    {
                        return total;
                    }
                }

                code = code << 1 | bit;
                // Same key layout that AddCode stores, so the code length takes part in the match.
                int key = length << 16 | code;

                if (codes.TryGetValue(key, out value))
                {
                    break;
                }
                else
                {
                    value = -1;
                }
            }

            if (value < 0)
            {
                return -1;
            }

            total += value;

            if (value < 64)
            {
                return total;
            }
        }
    }

    /// <summary>
    /// Builds both lookup tables once, on first use, and a non-null white table marks them as
    /// built. Each added entry raises the table's maximum code length when it is longer.
    /// </summary>
    private static void EnsureTables()
    {
        if (whiteCodes != null)
        {
            return;
        }

        whiteCodes = new Dictionary<int, int>();
        blackCodes = new Dictionary<int, int>();

        string[] entries = whiteCodeEntries;

        for (int i = 0; i < entries.Length; i++)
        {
            AddCode(whiteCodes, entries[i], ref maxWhiteCodeLength);
        }

        entries = blackCodeEntries;

        for (int i = 0; i < entries.Length; i++)
        {
            AddCode(blackCodes, entries[i], ref maxBlackCodeLength);
        }

        entries = extendedMakeupEntries;

        for (int i = 0; i < entries.Length; i++)
        {
            AddCode(whiteCodes, entries[i], ref maxWhiteCodeLength);
            AddCode(blackCodes, entries[i], ref maxBlackCodeLength);
        }
    }

    /// <summary>
    /// Parses an entry of the form bits:value, where bits is a string of 0 and 1 characters, into
    /// the key (length &lt;&lt; 16) | code; e.g. 101:7 gives code 5 and key 196613. Any character
    /// other than 1 counts as a 0 bit, and a later entry with the same key replaces the earlier
    /// value.
    /// </summary>
    private static void AddCode(Dictionary<int, int> codes, string entry, ref int maxLength)
    {
        int separator = entry.IndexOf(':');
        string bits = entry.Substring(0, separator);
        int value = int.Parse(entry.Substring(separator + 1), CultureInfo.InvariantCulture);
        int code = 0;

        for (int i = 0; i < bits.Length; i++)
        {
            code = code << 1 | (bits[i] == '1' ? 1 : 0);
        }

        codes[bits.Length << 16 | code] = value;

        if (bits.Length > maxLength)
        {
            maxLength = bits.Length;
        }
    }

    /// <summary>
    /// Reads bits most significant first from a byte array, tracking a byte index and a bit offset
    /// from 0 to 7 within that byte.
    /// </summary>
    private sealed class BitReader
    {
        private readonly byte[] data;
        private int bytePosition;
        private int bitPosition;

        public BitReader(byte[] data)
        {
            this.data = data;
        }

        /// <summary>
        /// True only once every byte is consumed; a partly read final byte still counts as not at
        /// end.
        /// </summary>
        public bool IsAtEnd => this.bytePosition >= this.data.Length;

        public int ReadBit()
        {
            if (this.bytePosition >= this.data.Length)
            {
                return -1;
            }

            // By operator precedence this is (byte >> (7 - bitPosition)) & 1.
            int bit = this.data[this.bytePosition] >> 7 - this.bitPosition & 1;
            this.bitPosition++;

            if (this.bitPosition == 8)
            {
                this.bitPosition = 0;
                this.bytePosition++;
            }

            return bit;
        }

        /// <summary>
        /// Returns the next count bits as an integer and then restores the position; bits past the
        /// end read as 0.
        /// </summary>
        public int PeekBits(int count)
        {
            int savedBytePosition = this.bytePosition;
            int savedBitPosition = this.bitPosition;
            int value = 0;
            int index = 0;

            while (index < count)
            {
                int bit = ReadBit();

                if (bit < 0)
                {
                    bit = 0;
                }

                value = value << 1 | bit;
                index++;
            }

            this.bytePosition = savedBytePosition;
            this.bitPosition = savedBitPosition;

            return value;
        }

        /// <summary>
        /// Discards count bits; past the end the position stops advancing, since ReadBit returns -1
        /// there.
        /// </summary>
        public void SkipBits(int count)
        {
            int index = 0;

            while (index < count)
            {
                ReadBit();
                index++;
            }
        }

        /// <summary>
        /// Skips the rest of a partly read byte and leaves an already aligned position unchanged.
        /// </summary>
        public void AlignToByte()
        {
            if (this.bitPosition != 0)
            {
                this.bitPosition = 0;
                this.bytePosition++;
            }
        }
    }
}
