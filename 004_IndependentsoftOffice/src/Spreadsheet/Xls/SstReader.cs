using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Spreadsheet.Xls
{
    /// <summary>
    /// Reads an SST (Shared String Table) record whose data spans the SST
    /// record itself followed by zero or more CONTINUE records. Per [MS-XLS],
    /// when a Unicode string crosses a record boundary the next
    /// record begins with a fresh option-flags byte — its low bit re-states
    /// the 8/16-bit character size, so the encoding may change mid-string.
    /// This reader stitches all fragments back into logical strings, tracking
    /// the current encoding to apply the correct character width.
    /// </summary>
    internal sealed class SstReader
    {
        private readonly IList<byte[]> blocks; // [0]=SST record data, [1..]=CONTINUEs
        private int blockIndex;
        private int pos;

        public SstReader(IList<byte[]> blocks)
        {
            this.blocks = blocks;
            this.blockIndex = 0;
            this.pos = 0;
        }

        /// <summary>
        /// Reads all strings from the SST record chain.
        /// </summary>
        public IList<SstEntry> Read()
        {
            List<SstEntry> entries = new List<SstEntry>();
            if (blocks.Count == 0) return entries;

            // SST header: total share count (4 bytes) + unique count (4 bytes)
            ReadUInt32(); // cstTotal — total number of string references
            int uniqueCount = ReadInt32();

            for (int i = 0; i < uniqueCount && HasMore(); i++)
            {
                entries.Add(ReadString());
            }

            return entries;
        }

        private bool HasMore()
        {
            MoveToData();
            return blockIndex < blocks.Count;
        }

        /// <summary>
        /// Advances past exhausted blocks to the next block with data.
        /// </summary>
        private void MoveToData()
        {
            // Loops rather than steps once, so zero-length CONTINUE blocks are passed over too.
            while (blockIndex < blocks.Count && pos >= blocks[blockIndex].Length)
            {
                blockIndex++;
                pos = 0;
            }
        }

        private byte ReadByte()
        {
            MoveToData();
            // Past the last block every read yields 0, so a truncated chain gives zeros instead of
            // throwing.
            if (blockIndex >= blocks.Count) return 0;
            return blocks[blockIndex][pos++];
        }

        private int ReadUInt16()
        {
            byte lo = ReadByte();
            byte hi = ReadByte();
            // Little-endian: bytes 0x34, 0x12 give 0x1234.
            return lo | (hi << 8);
        }

        private uint ReadUInt32()
        {
            byte b0 = ReadByte(), b1 = ReadByte(), b2 = ReadByte(), b3 = ReadByte();
            return b0 | ((uint)b1 << 8) | ((uint)b2 << 16) | ((uint)b3 << 24);
        }

        private int ReadInt32()
        {
            return (int)ReadUInt32();
        }

        /// <summary>
        /// Skips forward n bytes, crossing block boundaries as needed.
        /// </summary>
        private void Skip(int n)
        {
            while (n > 0)
            {
                MoveToData();
                // Stops early when blocks run out, leaving the remaining count unskipped.
                if (blockIndex >= blocks.Count) return;
                int avail = blocks[blockIndex].Length - pos;
                int skip = avail < n ? avail : n;
                pos += skip;
                n -= skip;
            }
        }

        /// <summary>
        /// Reads one LongString (XLUnicodeRichExtendedString).
        /// cch (2) + grbit (1) + [cRun (2)] + [cbExtRst (4)] + chars (cch) + runs + extData.
        /// Each chunk carries its own grbit byte; a string split across CONTINUEs
        /// may use CompressedUnicode on the SST chunk and full Unicode on the CONTINUE.
        /// </summary>
        private SstEntry ReadString()
        {
            // Counts characters, not bytes; with the 16-bit flag the text takes 2 * cch bytes.
            int cch = ReadUInt16();
            byte bm = ReadByte();
            bool extFlag = (bm & 0x01) != 0;
            bool has4Byte = (bm & 0x04) != 0;
            bool hasRich = (bm & 0x08) != 0;

            int crun = 0;
            int cbExt = 0;
            if (hasRich) crun = ReadUInt16();
            // Field order matters: the run count precedes the extended-data size when both flags
            // are set.
            if (has4Byte) cbExt = (int)ReadUInt32();

            // Read the string text; it may span CONTINUE boundaries where the
            // first byte of each CONTINUE re-states the 8/16-bit flag.
            StringBuilder sb = new StringBuilder(cch);
            int charsAssembled = 0;

            while (charsAssembled < cch)
            {
                // A chain that ends before cch characters yields a shorter string rather than an
                // error.
                if (blockIndex >= blocks.Count) break;

                // This path runs only when the previous block ended exactly on a character
                // boundary; the flag byte is consumed without counting as a character.
                if (pos >= blocks[blockIndex].Length)
                {
                    blockIndex++;
                    pos = 0;
                    MoveToData();
                    if (blockIndex >= blocks.Count) break;

                    // Every block a Unicode string crosses re-states its
                    // own option-flags byte, so the encoding may switch
                    // mid-string.
                    extFlag = (blocks[blockIndex][pos++] & 0x01) != 0;
                    // Loops back so the new block is re-checked for emptiness before reading a
                    // character.
                    continue;
                }

                byte[] block = blocks[blockIndex];
                if (extFlag)
                {
                    // 16-bit (UTF-16LE) chars. A char split across a CONTINUE
                    // boundary carries the next block's flag byte — see below.
                    if (pos + 1 < block.Length)
                    {
                        // UTF-16LE: bytes 0x41, 0x00 give 'A'.
                        int ch = block[pos] | (block[pos + 1] << 8);
                        sb.Append((char)ch);
                        pos += 2;
                    }
                    else
                    {
                        // Only one byte left in this block.
                        int lowByte = block[pos];
                        // This branch assumes the 16-bit flag, yet the next block's flag byte is
                        // consumed before the high half is read.
                        ++pos;

                        // Advance to the next block for the other half.
                        blockIndex++;
                        pos = 0;
                        MoveToData();
                        if (blockIndex >= blocks.Count)
                        {
                            // With no later block the lone low byte becomes a character with a
                            // zero high half.
                            sb.Append((char)lowByte);
                            ++charsAssembled;
                            break;
                        }

                        byte[] nextBlock = blocks[blockIndex];
                        // The new flag governs the characters after this split one, not the high
                        // byte read next.
                        extFlag = (nextBlock[pos++] & 0x01) != 0;

                        if (pos < nextBlock.Length)
                        {
                            int hi = nextBlock[pos];
                            sb.Append((char)(lowByte | (hi << 8)));
                            ++pos;
                        }
                        else
                        {
                            // Rare edge: nothing left in the next block either.
                            sb.Append((char)lowByte);
                        }
                    }
                }
                else
                {
                    // 8-bit (compressed) char -> upconvert to UTF-16
                    sb.Append((char)block[pos]);
                    ++pos;
                }
                // Reached for both widths and for a split pair, so each loop pass that falls
                // through counts one character.
                ++charsAssembled;
            }

            // Rich text runs
            List<int[]> runs = null;
            // Runs are read with the ordinary readers, which cross block boundaries without
            // expecting a flag byte.
            if (hasRich)
            {
                runs = new List<int[]>(crun);
                for (int i = 0; i < crun; i++)
                {
                    // Each run is 4 bytes, so crun = 3 takes 12 bytes.
                    int charIdx = ReadUInt16();
                    int fontIdx = ReadUInt16();
                    runs.Add(new int[] { charIdx, fontIdx });
                }
            }

            // Skip the extended data block (phonetic text: furigana etc.)
            if (has4Byte) Skip(cbExt);

            // Trailing extended data is skipped so the next read starts at the following string's
            // cch.
            return new SstEntry { Text = sb.ToString(), Runs = runs };
        }
    }
}
