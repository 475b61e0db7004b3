/*
 * Reads a TrueType font, or one face of a TrueType Collection, from raw bytes into the metrics and
 * character-to-glyph map needed to embed and measure text. Parse first rebuilds a collection face
 * as a standalone sfnt with ExtractTtcFace. It then reads the table directory at offset 0 and
 * pulls values from head, maxp, hhea, hmtx, OS/2, post, name and cmap, returning null when a
 * required table is missing or a header read would run past the buffer. ReadIndexInfo is a lighter
 * path that reads only family names and style bits. After parsing, GidForChar, Advance1000 and
 * Scale1000 turn characters and font units into glyph ids and 1000-unit values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Pdf
{
    internal class TrueTypeFont
    {
        /// <summary>
        /// For a collection this holds the extracted standalone face, not the original file bytes.
        /// </summary>
        public byte[] FileData;
        public int NumGlyphs;
        /// <summary>
        /// Indexed by glyph id and held in font units. Glyphs past numberOfHMetrics repeat the last
        /// explicit width.
        /// </summary>
        public int[] AdvanceWidths;
        /// <summary>
        /// Maps character code to glyph id, filled from the single best-scoring cmap subtable.
        /// </summary>
        public Dictionary<int, int> Cmap;
        public int XMin;
        public int YMin;
        public int XMax;
        public int YMax;
        public int ItalicAngle;
        public bool IsFixedPitch;
        /// <summary>
        /// These defaults survive only where a table or field is absent or zero. Parse always
        /// overwrites UnitsPerEm, Ascent and Descent from head and hhea, and OS/2 may then override
        /// Ascent and Descent.
        /// </summary>
        public int UnitsPerEm = 1000;
        public int Ascent = 800;
        public int Descent = -200;
        public int CapHeight = 700;
        public int UsWeightClass = 400;
        public string PostScriptName = "Embedded";

        public TrueTypeFont()
        {
        }

        /// <summary>
        /// sfnt stores integers big-endian. These readers index the array directly, so every caller
        /// bounds-checks before reading.
        /// </summary>
        private static uint ReadU32(byte[] d, int o) { return (uint)((d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3]); }
        private static int ReadU16(byte[] d, int o) { return (d[o] << 8) | d[o + 1]; }
        /// <summary>
        /// Sign-extends the 16-bit value, e.g. bytes FF FE give 65534, which becomes -2.
        /// </summary>
        private static int ReadS16(byte[] d, int o) { int v = (d[o] << 8) | d[o + 1]; return v < 32768 ? v : v - 65536; }

        /// <summary>True if the buffer is a TrueType Collection ("ttcf" tag).</summary>
        private static bool IsTtc(byte[] d)
        {
            return d != null && d.Length >= 12 && ReadU32(d, 0) == 0x74746366u; // "ttcf"
        }

        /// <summary>Number of faces in a TTC, or 1 for a single (ttf) file, or 0 if unusable.</summary>
        public static int GetFaceCount(byte[] d)
        {
            if (IsTtc(d))
            {
                // The face count sits at offset 8 of the collection header. Values outside 1..999
                // are treated as corrupt and yield 0.
                int n = (int)ReadU32(d, 8);
                return (n > 0 && n < 1000) ? n : 0;
            }
            // Any buffer of at least 12 bytes counts as one face here. Whether it is really an
            // sfnt is checked later by ReadTableDirectoryAt.
            return (d != null && d.Length >= 12) ? 1 : 0;
        }

        /// <summary>Offset of face N's table directory inside a TTC (or 0 for a single ttf).</summary>
        private static int FaceDirectoryOffset(byte[] d, int faceIndex)
        {
            if (!IsTtc(d))
            {
                // A plain font has one face whose directory starts at byte 0. Any other index
                // gives -1, which every caller treats as failure.
                return faceIndex == 0 ? 0 : -1;
            }
            int n = (int)ReadU32(d, 8);
            if (faceIndex < 0 || faceIndex >= n) { return -1; }
            // Face offsets follow the 12-byte collection header as 4-byte entries, e.g. face 2's
            // entry sits at 12 + 2*4 = 20.
            int rec = 12 + faceIndex * 4;
            if (rec + 4 > d.Length) { return -1; }
            uint faceOffset = ReadU32(d, rec);
            // Only checks that the offset lies inside the buffer. Room for the 12-byte directory
            // header is checked by the callers.
            return faceOffset <= (uint)d.Length ? (int)faceOffset : -1;
        }

        /// <summary>
        /// Reads the sfnt table directory starting at <paramref name="dirOffset"/> (0 for a single ttf,
        /// or a face's directory offset inside a TTC). Returns null for CFF/OTF.
        /// </summary>
        private static Dictionary<string, int> ReadTableDirectoryAt(byte[] d, int dirOffset)
        {
            if (d == null || dirOffset < 0 || dirOffset + 12 > d.Length) { return null; }
            uint scaler = ReadU32(d, dirOffset);
            if (scaler == 0x4F54544Fu) { return null; }   // "OTTO" = CFF
            if (scaler != 0x00010000u && scaler != 0x74727565u) { return null; } // 1.0 or "true"
            // numTables sits at +4. Each 16-byte record holds a tag, checksum, offset and length,
            // and only the tag and offset are kept here.
            int numTables = ReadU16(d, dirOffset + 4);
            Dictionary<string, int> dir = new Dictionary<string, int>(StringComparer.Ordinal);
            int p = dirOffset + 12;
            for (int i = 0; i < numTables; i++)
            {
                // A directory cut short by the end of the buffer yields the records read so far
                // instead of failing.
                if (p + 16 > d.Length) { break; }
                string tag = Encoding.ASCII.GetString(d, p, 4);
                uint offset = ReadU32(d, p + 8);
                // Only a table's start is validated, so each reader bounds-checks the fields it
                // touches. An out-of-range offset makes the table look missing.
                if (offset <= (uint)d.Length)
                {
                    // A repeated tag overwrites the earlier entry.
                    dir[tag] = (int)offset;
                }
                p += 16;
            }
            return dir;
        }

        /// <summary>
        /// Reads only the family name(s) and bold/italic flags of a TrueType face from the
        /// <c>name</c>/<c>head</c> tables, without the full <see cref="Parse"/>.
        /// For a TTC, <paramref name="faceIndex"/> picks the face; a plain TTF accepts only 0.
        /// </summary>
        public static bool ReadIndexInfo(byte[] d, int faceIndex, out List<string> families, out bool bold, out bool italic)
        {
            families = new List<string>();
            bold = false;
            italic = false;
            // Works on the original bytes because table offsets in a collection are absolute into
            // the whole file, so no face extraction is needed.
            int dirOffset = FaceDirectoryOffset(d, faceIndex);
            if (dirOffset < 0) { return false; }
            Dictionary<string, int> dir = ReadTableDirectoryAt(d, dirOffset);
            // Requiring glyf rejects fonts without TrueType outlines, as Parse does.
            if (dir == null || !dir.ContainsKey("name") || !dir.ContainsKey("glyf")) { return false; }
            if (dir.TryGetValue("head", out int headOffset) && headOffset + 46 <= d.Length)
            {
                // macStyle is at head+44: bit 0 is bold and bit 1 is italic. Without a usable head
                // both stay false.
                int macStyle = ReadU16(d, headOffset + 44);
                bold = (macStyle & 0x0001) != 0;
                italic = (macStyle & 0x0002) != 0;
            }
            ReadFamilyNames(d, dir["name"], families);
            // Succeeds only when at least one family name was decoded.
            return families.Count > 0;
        }

        private static void ReadFamilyNames(byte[] d, int nameOffset, List<string> families)
        {
            if (nameOffset + 6 > d.Length) { return; }
            // The name table header holds the record count at +2 and the string storage offset,
            // relative to the table, at +4. The 12-byte records start at +6.
            int count = ReadU16(d, nameOffset + 2);
            int storageOffset = nameOffset + ReadU16(d, nameOffset + 4);
            for (int i = 0; i < count; i++)
            {
                int p = nameOffset + 6 + i * 12;
                if (p + 12 > d.Length) { break; }
                int platform = ReadU16(d, p);
                int nameId = ReadU16(d, p + 6);
                if (nameId != 1 && nameId != 16) { continue; } // 1 = family, 16 = typographic family
                int length = ReadU16(d, p + 8);
                // Each string offset is relative to the storage area, e.g. storage at name+0x40
                // and a record offset of 10 give name+0x4A.
                int offset = storageOffset + ReadU16(d, p + 10);
                if (offset + length > d.Length || length <= 0) { continue; }
                string name = DecodeNameString(d, offset, length, platform);
                // A name repeated across platforms or languages is added once, in record order.
                if (!string.IsNullOrEmpty(name) && !families.Contains(name))
                {
                    families.Add(name);
                }
            }
        }

        /// <summary>
        /// Like a single-face parse, but for the face at <paramref name="faceIndex"/> when the file is a
        /// TrueType Collection. A TTC holds several faces, each described by its own table directory and
        /// sharing the one physical blob, with table offsets absolute into the blob. The selected face is
        /// carved out into a standalone sfnt — its own 12-byte header and directory, rooted at offset 0 —
        /// and parsed like a single file.
        /// </summary>
        public static TrueTypeFont Parse(byte[] fileBytes, int faceIndex)
        {
            // For a collection the chosen face is rebuilt in a separate buffer, so every later
            // offset is relative to 0, and a bad index returns null. For a plain file faceIndex is
            // ignored.
            byte[] d = IsTtc(fileBytes) ? ExtractTtcFace(fileBytes, faceIndex) : fileBytes;
            if (d == null) { return null; }
            Dictionary<string, int> dir = ReadTableDirectoryAt(d, 0);
            if (dir == null || !dir.ContainsKey("glyf") || !dir.ContainsKey("head") ||
                !dir.ContainsKey("hhea") || !dir.ContainsKey("hmtx") || !dir.ContainsKey("maxp") ||
                !dir.ContainsKey("cmap"))
            {
                return null; // CFF/OTF or incomplete font
            }
            TrueTypeFont f = new TrueTypeFont();
            f.FileData = d;
            // head
            int h = dir["head"];
            // head must reach 44 bytes to cover unitsPerEm at +18 and the bounding box at
            // +36..+43.
            if (h + 44 > d.Length) { return null; }
            f.UnitsPerEm = ReadU16(d, h + 18);
            // A zero value would make Advance1000 and Scale1000 divide by zero, so it falls back
            // to 1000.
            if (f.UnitsPerEm <= 0) { f.UnitsPerEm = 1000; }
            f.XMin = ReadS16(d, h + 36);
            f.YMin = ReadS16(d, h + 38);
            f.XMax = ReadS16(d, h + 40);
            f.YMax = ReadS16(d, h + 42);
            // maxp
            int mp = dir["maxp"];
            if (mp + 6 > d.Length) { return null; }
            // NumGlyphs must be set before ReadHmtx, which sizes AdvanceWidths and bounds its loop
            // from it.
            f.NumGlyphs = ReadU16(d, mp + 4);
            // hhea
            int hh = dir["hhea"];
            if (hh + 36 > d.Length) { return null; }
            // The hhea ascender and descender are a baseline that the OS/2 typo values may replace
            // below.
            f.Ascent = ReadS16(d, hh + 4);
            f.Descent = ReadS16(d, hh + 6);
            // numberOfHMetrics at hhea+34 is the number of glyphs with an explicit hmtx entry.
            int metrics = ReadU16(d, hh + 34);
            // hmtx
            ReadHmtx(f, d, dir["hmtx"], metrics);
            // OS/2 (cap height, weight if present)
            if (dir.ContainsKey("OS/2")) { ReadOS2(f, d, dir["OS/2"]); }
            // post (italic angle, fixed pitch)
            if (dir.ContainsKey("post"))
            {
                int p = dir["post"];
                if (p + 16 <= d.Length)
                {
                    // italicAngle is a 16.16 fixed-point value, and only the high word at +4 is
                    // kept, so -12.5 degrees (0xFFF38000) reads as -13.
                    f.ItalicAngle = ReadS16(d, p + 4);
                    // isFixedPitch is a 32-bit field at +12, and any non-zero value means
                    // monospaced.
                    f.IsFixedPitch = ReadU32(d, p + 12) != 0;
                }
            }
            // PostScript name (name table)
            if (dir.ContainsKey("name"))
            {
                // Yields "Embedded" when no usable PostScript name record exists.
                f.PostScriptName = ReadPostScriptName(d, dir["name"]);
            }
            // cmap
            f.Cmap = ReadCmap(d, dir["cmap"]);
            // A font with no mapped character cannot render text, so parsing fails even though the
            // metrics were read.
            if (f.Cmap == null || f.Cmap.Count == 0) { return null; }
            return f;
        }

        // ------------------------------------------------------------------
        // Outline-free sfnt rebuild (TTC face extraction)
        // ------------------------------------------------------------------

        private static void WriteU32(byte[] d, int o, uint value)
        {
            d[o] = (byte)(value >> 24); d[o + 1] = (byte)(value >> 16); d[o + 2] = (byte)(value >> 8); d[o + 3] = (byte)value;
        }

        private static void WriteU16(byte[] d, int o, int value)
        {
            d[o] = (byte)(value >> 8); d[o + 1] = (byte)value;
        }

        /// <summary>Checksum of a 4-byte-aligned table, as defined by the OpenType spec.</summary>
        private static uint TableChecksum(byte[] d, int offset, int paddedLength)
        {
            uint sum = 0;
            for (int i = 0; i < paddedLength; i += 4) { sum += ReadU32(d, offset + i); }
            return sum;
        }

        /// <summary>
        /// Rebuilds face <paramref name="faceIndex"/> of a TTC as a standalone sfnt blob: its own
        /// 12-byte file header, its own table directory rooted at offset 0, and every table's
        /// data repacked contiguously, 4-byte aligned. The input offsets inside a TTC are absolute into
        /// the shared blob, so the tables are copied out and their offsets recomputed.
        /// Returns null for an invalid face or a malformed directory.
        /// </summary>
        private static byte[] ExtractTtcFace(byte[] d, int faceIndex)
        {
            int start = FaceDirectoryOffset(d, faceIndex);
            if (start < 0 || start + 12 > d.Length) { return null; }
            int count = ReadU16(d, start + 4);
            // A table count of zero or above 200 is treated as a malformed directory.
            if (count <= 0 || count > 200) { return null; }
            string[] tags = new string[count];
            int[] offsets = new int[count];
            int[] lengths = new int[count];
            for (int i = 0; i < count; i++)
            {
                int p = start + 12 + i * 16;
                if (p + 16 > d.Length) { return null; }
                tags[i] = Encoding.ASCII.GetString(d, p, 4);
                offsets[i] = (int)ReadU32(d, p + 8);
                lengths[i] = (int)ReadU32(d, p + 12);
                // The long cast keeps offset + length from overflowing int. An offset above
                // int.MaxValue wraps negative and is caught by the < 0 test.
                if (offsets[i] < 0 || lengths[i] < 0 || (long)offsets[i] + lengths[i] > d.Length) { return null; }
            }
            // sfnt requires the directory in ascending tag order (binary search by tag).
            int[] order = new int[count];
            for (int i = 0; i < count; i++) { order[i] = i; }
            // Sorting an index array, not the data, keeps tags, offsets and lengths aligned with
            // each other.
            Array.Sort(order, (a, b) => string.CompareOrdinal(tags[a], tags[b]));
            // Table data starts right after the header and directory, e.g. 10 tables give 12 + 160
            // = 172.
            int dirEnd = 12 + count * 16;
            int[] newOffsets = new int[count];
            int pos = dirEnd;
            for (int i = 0; i < count; i++)
            {
                newOffsets[order[i]] = pos;
                // Rounds up to a multiple of 4, e.g. a 53-byte table takes 56 bytes. The new array
                // is zero-filled, so padding adds nothing to the checksums.
                pos += (lengths[order[i]] + 3) & ~3; // align to 4 bytes
            }
            byte[] outData = new byte[pos];
            // searchRange/entrySelector/rangeShift (OpenType spec): 16 * largest power of 2 <= count.
            int searchRange = 16, entrySelector = 0;
            // With 10 tables, count*16 = 160: searchRange doubles 16, 32, 64, 128 and stops,
            // giving entrySelector 3 and rangeShift 160 - 128 = 32.
            while (searchRange * 2 <= count * 16)
            {
                searchRange *= 2;
                entrySelector++;
            }
            // The output always carries the 1.0 scaler, whatever tag the face's own header used.
            WriteU32(outData, 0, 0x00010000u); // scaler type
            WriteU16(outData, 4, count);
            WriteU16(outData, 6, searchRange);
            WriteU16(outData, 8, entrySelector);
            WriteU16(outData, 10, (count * 16) - searchRange);
            int dp = 12;
            for (int i = 0; i < count; i++)
            {
                int orig = order[i];
                int newOffset = newOffsets[orig];
                // Moves the table from its absolute offset in the collection to its packed offset
                // in the new buffer.
                Array.Copy(d, offsets[orig], outData, newOffset, lengths[orig]);
                // head.checkSumAdjustment (bytes 8..12, within head's own data) is zeroed before
                // the table checksum is taken.
                if (tags[orig] == "head" && lengths[orig] >= 12)
                {
                    WriteU32(outData, newOffset + 8, 0);
                }
                int paddedLength = (lengths[orig] + 3) & ~3;
                Array.Copy(Encoding.ASCII.GetBytes(tags[orig]), 0, outData, dp, 4);
                // The checksum runs over the padded length, while the recorded length below stays
                // unpadded.
                WriteU32(outData, dp + 4, TableChecksum(outData, newOffset, paddedLength));
                WriteU32(outData, dp + 8, (uint)newOffset);
                WriteU32(outData, dp + 12, (uint)lengths[orig]);
                dp += 16;
            }
            return outData;
        }

        private static void ReadHmtx(TrueTypeFont font, byte[] d, int offset, int numberOfHMetrics)
        {
            // At least one slot exists, so Advance1000 finds an entry even when the font reports
            // zero glyphs.
            font.AdvanceWidths = new int[Math.Max(1, font.NumGlyphs)];
            // Starts at one em, so glyphs before any readable entry measure as UnitsPerEm.
            int last = font.UnitsPerEm;
            for (int i = 0; i < font.NumGlyphs; i++)
            {
                // hmtx stores 4-byte (advance, side bearing) pairs for the first numberOfHMetrics
                // glyphs. Later glyphs reuse the last advance, e.g. with 3 metrics glyph 5 gets
                // glyph 2's width.
                if (i < numberOfHMetrics)
                {
                    int p = offset + i * 4;
                    if (p + 2 <= d.Length) { last = ReadU16(d, p); }
                }
                font.AdvanceWidths[i] = last;
            }
        }

        private static void ReadOS2(TrueTypeFont font, byte[] d, int offset)
        {
            // Requires 96 bytes, so a shorter table is skipped entirely and the hhea values and
            // defaults remain.
            if (offset + 96 > d.Length) { return; }
            int version = ReadU16(d, offset);
            // usWeightClass at +4 is taken as-is, e.g. 700 for a bold face.
            font.UsWeightClass = ReadU16(d, offset + 4);
            int sTypoAscender = ReadS16(d, offset + 68);
            int sTypoDescender = ReadS16(d, offset + 70);
            // A zero typo value is treated as absent, which keeps the hhea value.
            if (sTypoAscender != 0) { font.Ascent = sTypoAscender; }
            if (sTypoDescender != 0) { font.Descent = sTypoDescender; }
            // sCapHeight exists only from version 2 on, at +88.
            if (version >= 2 && offset + 90 <= d.Length)
            {
                int capHeight = ReadS16(d, offset + 88);
                if (capHeight != 0) { font.CapHeight = capHeight; }
            }
        }

        private static string ReadPostScriptName(byte[] d, int nameOffset)
        {
            // Walks the records the same way as ReadFamilyNames but for name id 6. The first
            // record that decodes to a non-empty string wins.
            if (nameOffset + 6 > d.Length) { return "Embedded"; }
            int count = ReadU16(d, nameOffset + 2);
            int storageOffset = nameOffset + ReadU16(d, nameOffset + 4);
            for (int i = 0; i < count; i++)
            {
                int p = nameOffset + 6 + i * 12;
                if (p + 12 > d.Length) { break; }
                int platform = ReadU16(d, p);
                int nameId = ReadU16(d, p + 6);
                if (nameId != 6) { continue; } // 6 = PostScript name
                int length = ReadU16(d, p + 8);
                int offset = storageOffset + ReadU16(d, p + 10);
                if (offset + length > d.Length || length <= 0) { continue; }
                string name = DecodeNameString(d, offset, length, platform);
                if (!string.IsNullOrEmpty(name))
                {
                    // Strip whitespace, control characters and delimiters; PostScript names must not
                    // contain spaces or delimiters.
                    return SanitizePostScriptName(name);
                }
            }
            return "Embedded";
        }

        // platformId: 1 = Mac (8-bit, treat as Latin only); otherwise UTF-16BE
        private static string DecodeNameString(byte[] d, int offset, int length, int platformId)
        {
            // Any decoding exception gives null, which callers treat as no name.
            try
            {
                if (platformId == 1)
                {
                    return Encoding.GetEncoding(28591).GetString(d, offset, length); // ISO-8859-1
                }
                return Encoding.BigEndianUnicode.GetString(d, offset, length);
            }
            catch
            {
                return null;
            }
        }

        private static string SanitizePostScriptName(string name)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                // Keeps printable ASCII above space minus the listed delimiters, e.g. "My Font
                // (A)" becomes "MyFontA".
                if (c > ' ' && c < 127 && "()<>[]{}/%#".IndexOf(c) < 0)
                {
                    sb.Append(c);
                }
            }
            // A name stripped down to nothing falls back to "Embedded".
            return sb.Length > 0 ? sb.ToString() : "Embedded";
        }

        private static Dictionary<int, int> ReadCmap(byte[] d, int cmapOffset)
        {
            if (cmapOffset + 4 > d.Length) { return null; }
            int numTables = ReadU16(d, cmapOffset + 2);
            // Pick the best available subtable: prefer (3,10) then (3,1) then (0,*)
            int bestOffset = -1;
            int bestScore = -1;
            for (int i = 0; i < numTables; i++)
            {
                int p = cmapOffset + 4 + i * 8;
                if (p + 8 > d.Length) { break; }
                int platform = ReadU16(d, p);
                int encoding = ReadU16(d, p + 2);
                // Subtable offsets are relative to the start of the cmap table. A record pointing
                // past the buffer is skipped.
                uint relativeOffset = ReadU32(d, p + 4);
                if (relativeOffset > (uint)(d.Length - cmapOffset)) { continue; }
                int off = cmapOffset + (int)relativeOffset;
                int score = ScoreCmap(platform, encoding);
                // Strict greater-than keeps the first record among equal scores.
                if (score > bestScore)
                {
                    bestScore = score;
                    bestOffset = off;
                }
            }
            if (bestOffset < 0) { return null; }
            return ParseCmapSubtable(d, bestOffset);
        }

        private static int ScoreCmap(int platformId, int encodingId)
        {
            // Any pair not listed scores 0, which still beats the initial -1, so an unknown
            // subtable is used when nothing better exists; ParseCmapSubtable then rejects
            // unsupported formats.
            if (platformId == 3 && encodingId == 10) { return 5; }
            if (platformId == 3 && encodingId == 1) { return 4; }
            if (platformId == 0) { return 3; }
            if (platformId == 3 && encodingId == 0) { return 2; }
            if (platformId == 1 && encodingId == 0) { return 1; }
            return 0;
        }

        private static Dictionary<int, int> ParseCmapSubtable(byte[] d, int offset)
        {
            if (offset + 2 > d.Length) { return null; }
            int format = ReadU16(d, offset);
            Dictionary<int, int> map = new Dictionary<int, int>();
            // Format 0 maps codes 0-255 through a byte array at +6. Unlike format 4, glyph 0
            // entries are stored.
            if (format == 0)
            {
                for (int c = 0; c < 256 && offset + 6 + c < d.Length; c++)
                {
                    map[c] = d[offset + 6 + c];
                }
            }
            else if (format == 4)
            {
                if (offset + 8 > d.Length) { return null; }
                // The format 4 arrays, each segCount words long, follow one another: endCode at
                // +14, a 2-byte pad, startCode, idDelta, idRangeOffset. For example, segCountX2 =
                // 8 puts startCode at +24.
                int segCountX2 = ReadU16(d, offset + 6);
                int segCount = segCountX2 / 2;
                int endCode = offset + 14;
                int startCode = endCode + segCountX2 + 2;
                int idDelta = startCode + segCountX2;
                int idRangeOffset = idDelta + segCountX2;
                if (idRangeOffset + segCountX2 > d.Length) { return null; }
                for (int seg = 0; seg < segCount; seg++)
                {
                    int end = ReadU16(d, endCode + seg * 2);
                    int start = ReadU16(d, startCode + seg * 2);
                    // delta is read unsigned, and masking with 0xFFFF makes the sum wrap modulo
                    // 65536, e.g. delta 0xFFFD (-3) maps code 0x41 to glyph 0x3E.
                    int delta = ReadU16(d, idDelta + seg * 2);
                    int range = ReadU16(d, idRangeOffset + seg * 2);
                    // Skips the terminating segment that starts at 0xFFFF.
                    if (start == 0xFFFF) { continue; }
                    for (int c = start; c <= end; c++)
                    {
                        int gid;
                        if (range == 0)
                        {
                            gid = (c + delta) & 0xFFFF;
                        }
                        else
                        {
                            // idRangeOffset is a byte offset counted from its own slot into the
                            // glyph id array, hence the base of idRangeOffset + seg*2.
                            int p = idRangeOffset + seg * 2 + range + (c - start) * 2;
                            if (p + 2 > d.Length) { continue; }
                            gid = ReadU16(d, p);
                            if (gid != 0) { gid = (gid + delta) & 0xFFFF; }
                        }
                        // A code that maps to glyph 0 is left out, and GidForChar returns 0 for it
                        // anyway.
                        if (gid != 0) { map[c] = gid; }
                    }
                }
            }
            else if (format == 6)
            {
                if (offset + 10 > d.Length) { return null; }
                // Format 6 maps the dense run first..first+count-1 to the listed glyph ids.
                int first = ReadU16(d, offset + 6);
                int count = ReadU16(d, offset + 8);
                for (int i = 0; i < count; i++)
                {
                    int p = offset + 10 + i * 2;
                    if (p + 2 > d.Length) { break; }
                    map[first + i] = ReadU16(d, p);
                }
            }
            else if (format == 12)
            {
                if (offset + 16 > d.Length) { return null; }
                // Format 12 groups map consecutive codes to consecutive glyphs. Codes above 0xFFFF
                // are not stored, since lookups use a char, and that cap also ends the loop for a
                // group running up to 0xFFFFFFFF.
                int numGroups = (int)ReadU32(d, offset + 12);
                for (int g = 0; g < numGroups; g++)
                {
                    int p = offset + 16 + g * 12;
                    if (p + 12 > d.Length) { break; }
                    uint startCharCode = ReadU32(d, p);
                    uint endCharCode = ReadU32(d, p + 4);
                    uint startGid = ReadU32(d, p + 8);
                    for (uint c = startCharCode; c <= endCharCode && c <= 0xFFFF; c++)
                    {
                        // For example, a group 0x41..0x5A starting at glyph 36 maps 0x43 to 38.
                        map[(int)c] = (int)(startGid + (c - startCharCode));
                    }
                }
            }
            else
            {
                // An unsupported format gives a null map, which makes Parse return null.
                return null;
            }
            return map;
        }

        public int GidForChar(char c)
        {
            // A character missing from the map falls back to glyph 0, the notdef glyph.
            if (Cmap.TryGetValue(c, out int gid)) { return gid; }
            return 0;
        }

        public int Advance1000(int gid)
        {
            // 500 is used when no widths were read.
            if (AdvanceWidths == null || AdvanceWidths.Length == 0) { return 500; }
            // An out-of-range id measures as glyph 0.
            if (gid < 0 || gid >= AdvanceWidths.Length) { gid = 0; }
            // Scales font units to a 1000-unit em, e.g. 1229 units at 2048 per em gives
            // round(600.1) = 600. Math.Round rounds exact halves to even.
            return (int)Math.Round(AdvanceWidths[gid] * 1000.0 / UnitsPerEm);
        }

        public int Scale1000(int value)
        {
            // Uses the same scaling for other metrics, e.g. an ascent of 1854 at 2048 per em gives
            // 905.
            return (int)Math.Round(value * 1000.0 / UnitsPerEm);
        }
    }
}
