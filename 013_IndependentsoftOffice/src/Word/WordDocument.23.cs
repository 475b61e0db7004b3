/*
 * Reads font file bytes laid out as a TrueType/OpenType sfnt and keeps what text layout needs:
 * character-to-glyph lookup, advance widths scaled to 1000 units per em, ascender, descender, cap
 * height, weight and a sanitized name. It can also copy one font's tables into a new standalone
 * font file. bt turns a family/bold/italic request into a font file location through bp.cba, loads
 * the file once and caches every result, including failures. It hands out bs objects that each
 * carry a generated name. bs turns CR, LF and tab into spaces and records each glyph it hands out
 * against its character.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents Wordprocessingml document
    /// </summary>
	public partial class WordDocument : OfficeDocument
	{


        private partial class bq
        {
            /// <summary>
            /// Font units per em. ccs and cct multiply by 1000 and divide by this, so the default
            /// of 1000 leaves values unchanged.
            /// </summary>
            public int cbg = 1000;

            /// <summary>
            /// Default ascender. ccl replaces it only when the value at offset 68 of the table it
            /// parses is nonzero.
            /// </summary>
            public int cbo = 800;

            /// <summary>
            /// Default descender, negative because it lies below the baseline. ccl replaces it only
            /// with a nonzero value from offset 70.
            /// </summary>
            public int cbp = -200;

            /// <summary>
            /// Default cap height. ccl replaces it only for table version 2 or later, and only with
            /// a nonzero value.
            /// </summary>
            public int cbq = 700;

            /// <summary>
            /// Weight value read by ccl from offset 4 of its table, 400 when nothing is read.
            /// </summary>
            public int cbs = 400;

            /// <summary>
            /// Default name. It is the same string that ccm and ccn return when no usable name is
            /// found.
            /// </summary>
            public string cbu = jv.vtr(52742);

            /// <summary>
            /// Characters missing from cbj map to glyph 0, which sfnt fonts reserve for the
            /// missing-glyph shape, so callers always get a usable index.
            /// </summary>
            public int ccr(char character)
            {
                int glyph;
                return (!cbj.TryGetValue(character, out glyph) ? 0 : glyph);
            }

            /// <summary>
            /// Example: with cbg = 2048 and a stored width of 1229, the result is Round(1229 * 1000
            /// / 2048) = 600. When no widths were loaded, the result is a flat 500. An out-of-range
            /// glyph falls back to glyph 0's width.
            /// </summary>
            public int ccs(int glyph)
            {
                if (cbi == null || cbi.Length == 0)
                    return 500;

                if (glyph < 0 || glyph >= cbi.Length)
                    glyph = 0;
                return (int)System.Math.Round(cbi[glyph] * 1000.0 / cbg);
            }

            /// <summary>
            /// Converts any font-unit measure, such as an ascender, to the same 1000-per-em scale
            /// that ccs uses.
            /// </summary>
            public int cct(int value)
            {
                return (int)System.Math.Round(value * 1000.0 / cbg);
            }

            /// <summary>
            /// Adds up the 32-bit values read at each 4-byte step in unchecked uint arithmetic, so
            /// the sum wraps on overflow. Callers pass lengths already padded to a multiple of 4.
            /// </summary>
            private static uint cci(byte[] data, int offset, int length)
            {
                uint sum = 0;
                for (int position = 0; position < length; position += 4)
                {
                    sum += cbv(data, offset + position);
                }

                return sum;
            }

            /// <summary>
            /// Extracts the font selected by index into a standalone sfnt. It reads the table
            /// directory found by cca, copies each table, sorts the directory by tag, pads each
            /// table to 4 bytes and recomputes every checksum. It returns null on a bad directory,
            /// more than 200 tables, or a table that runs past the data.
            /// </summary>
            private static byte[] ccj(byte[] data, int index)
            {
                int directory = cca(data, index);
                if (directory < 0)
                    return null;
                if (directory + 12 > data.Length)
                    return null;
                int tableCount = cbw(data, directory + 4);
                if (tableCount <= 0 || tableCount > 200)
                    return null;
                string[] tags = new string[tableCount];
                int[] sourceOffsets = new int[tableCount];
                int[] lengths = new int[tableCount];
                for (int table = 0; table < tableCount; table++)
                {
                    // Directory entries are 16 bytes long and follow a 12-byte header: tag,
                    // checksum, offset, then length. The source checksum is not kept, because it
                    // is recomputed below.
                    int entry = directory + 12 + table * 16;
                    if (entry + 16 > data.Length)
                        return null;
                    tags[table] = Encoding.ASCII.GetString(data, entry, 4);
                    sourceOffsets[table] = (int)cbv(data, entry + 8);
                    lengths[table] = (int)cbv(data, entry + 12);
                    if (sourceOffsets[table] < 0 || sourceOffsets[table] + lengths[table] > data.Length)
                        return null;
                }
                int[] order = new int[tableCount];
                for (int table = 0; table < tableCount; table++)
                    order[table] = table;
                // The directory must be sorted by tag in ordinal order. Sorting an index array
                // keeps tags, offsets and lengths aligned.
                Array.Sort<int>(order, (first, second) => string.CompareOrdinal(tags[first], tags[second]));
                int headerSize = 12 + tableCount * 16;
                int[] targetOffsets = new int[tableCount];
                int size = headerSize;
                for (int position = 0; position < tableCount; position++)
                {
                    targetOffsets[order[position]] = size;
                    // Precedence makes this (length + 3) & -4, which rounds up to a multiple of 4.
                    // For example, 13 becomes 16.
                    size += lengths[order[position]] + 3 & -4;
                }
                byte[] result = new byte[size];
                // searchRange becomes the largest power of two not above tableCount, times 16, and
                // entrySelector becomes its log2. For 10 tables: 16 → 32 → 64 → 128, so
                // entrySelector is 3 and the rangeShift written below is 160 - 128 = 32.
                int searchRange = 16;
                int entrySelector = 0;
                while (searchRange * 2 <= tableCount * 16)
                {
                    searchRange *= 2;
                    ++entrySelector;
                }
                // Writes version 0x00010000 at offset 0, followed by the table count and the three
                // search fields.
                ccg(result, 0, 65536U);
                cch(result, 4, tableCount);
                cch(result, 6, searchRange);
                cch(result, 8, entrySelector);
                cch(result, 10, tableCount * 16 - searchRange);
                int entryOffset = 12;
                for (int position = 0; position < tableCount; ++position)
                {
                    int table = order[position];
                    int target = targetOffsets[table];
                    Array.Copy((Array)data, sourceOffsets[table], (Array)result, target, lengths[table]);
                    // For the table whose tag equals this string and that is at least 12 bytes
                    // long, the 32-bit value at its offset 8 is zeroed before that table's
                    // checksum is taken.
                    if (tags[table] == jv.vtr(52769) && lengths[table] >= 12)
                        ccg(result, target + 8, 0U);
                    int paddedLength = lengths[table] + 3 & -4;
                    Array.Copy((Array)Encoding.ASCII.GetBytes(tags[table]), 0, (Array)result, entryOffset, 4);
                    // The checksum covers the padded length. The padding bytes are zero because
                    // the new array starts zeroed. The directory still records the unpadded
                    // length.
                    ccg(result, entryOffset + 4, cci(result, target, paddedLength));
                    ccg(result, entryOffset + 8, (uint)target);
                    ccg(result, entryOffset + 12, (uint)lengths[table]);
                    entryOffset += 16;
                }
                return result;
            }

            /// <summary>
            /// Fills one advance width per glyph from 4-byte records, taking the first 2 bytes of
            /// each. Glyphs at or beyond metricCount repeat the last width read. If no record is
            /// read, the width stays cbg. The array always has at least one slot, so ccs can index
            /// glyph 0.
            /// </summary>
            private static void cck(bq font, byte[] data, int offset, int metricCount)
            {
                font.cbi = new int[System.Math.Max(1, font.cbh)];
                int width = font.cbg;
                for (int glyph = 0; glyph < font.cbh; glyph++)
                {
                    if (glyph < metricCount)
                    {
                        int entry = offset + glyph * 4;
                        if (entry + 2 <= data.Length)
                            width = cbw(data, entry);
                    }
                    font.cbi[glyph] = width;
                }
            }

            /// <summary>
            /// Does nothing unless 96 bytes are available. Ascender, descender and cap height keep
            /// their defaults when the stored value is zero.
            /// </summary>
            private static void ccl(bq font, byte[] data, int offset)
            {
                if (offset + 96 > data.Length)
                    return;
                int version = cbw(data, offset);
                font.cbs = cbw(data, offset + 4);
                int ascender = cbx(data, offset + 68);
                int descender = cbx(data, offset + 70);
                if (ascender != 0)
                    font.cbo = ascender;
                if (descender != 0)
                    font.cbp = descender;
                if (version >= 2 && offset + 90 <= data.Length)
                {
                    int capHeight = cbx(data, offset + 88);
                    if (capHeight != 0)
                        font.cbq = capHeight;
                }
            }

            /// <summary>
            /// Scans the name records for name ID 6. It returns the first one that decodes to a
            /// non-empty string through cce, after ccn has sanitized it. Otherwise it returns the
            /// default name.
            /// </summary>
            private static string ccm(byte[] data, int offset)
            {
                if (offset + 6 > data.Length)
                    return jv.vtr(52742);

                int recordCount = cbw(data, offset + 2);
                int storage = offset + cbw(data, offset + 4);
                for (int record = 0; record < recordCount; ++record)
                {
                    int entry = offset + 6 + record * 12;
                    if (entry + 12 > data.Length)
                        break;
                    int platform = cbw(data, entry);
                    // The name ID sits at offset 6 of each 12-byte record. Only ID 6 is
                    // considered.
                    if (cbw(data, entry + 6) != 6)
                        continue;
                    int length = cbw(data, entry + 8);
                    int start = storage + cbw(data, entry + 10);
                    if (start + length > data.Length || length <= 0)
                        continue;
                    string name = cce(data, start, length, platform);
                    if (!string.IsNullOrEmpty(name))
                        return ccn(name);
                }

                return jv.vtr(52742);
            }

            /// <summary>
            /// Keeps only printable ASCII above space and below 127, and drops any character found
            /// in the excluded-character string. Example: a name with spaces comes out with them
            /// removed. If nothing is left, the default name is returned.
            /// </summary>
            private static string ccn(string name)
            {
                StringBuilder result = new StringBuilder();
                for (int index = 0; index < name.Length; index++)
                {
                    char character = name[index];
                    if (character > ' ' && character < 127 && jv.vtr(52765).IndexOf(character) < 0)
                        result.Append(character);
                }

                return result.Length <= 0 ? jv.vtr(52742) : result.ToString();
            }

            /// <summary>
            /// Picks one character map subtable from the 8-byte records, ranked by ccp, and decodes
            /// it with ccq. Returns null if there is no record or the table is too short.
            /// </summary>
            private static Dictionary<int, int> cco(byte[] data, int offset)
            {
                if (offset + 4 > data.Length)
                    return null;

                int tableCount = cbw(data, offset + 2);
                int bestOffset = -1;
                int bestPriority = -1;
                for (int table = 0; table < tableCount; ++table)
                {
                    int entry = offset + 4 + table * 8;
                    if (entry + 8 > data.Length)
                        break;
                    int platform = cbw(data, entry);
                    int encoding = cbw(data, entry + 2);
                    // Subtable offsets are relative to the start of this table, not to the whole
                    // file.
                    int subtable = offset + (int)cbv(data, entry + 4);
                    int priority = ccp(platform, encoding);
                    // A strict comparison means the first record wins a tie. Any record beats the
                    // initial -1, so an unranked subtable is still used when it is the only one.
                    if (priority > bestPriority)
                    {
                        bestPriority = priority;
                        bestOffset = subtable;
                    }
                }

                return bestOffset < 0 ? null : ccq(data, bestOffset);
            }

            /// <summary>
            /// Ranks platform/encoding pairs: Windows full Unicode (3,10) first, then Windows BMP
            /// (3,1), any Unicode platform (0), Windows symbol (3,0), Mac Roman (1,0), and anything
            /// else last.
            /// </summary>
            private static int ccp(int platform, int encoding)
            {
                if (platform == 3 && encoding == 10)
                    return 5;
                if (platform == 3 && encoding == 1)
                    return 4;
                if (platform == 0)
                    return 3;
                if (platform == 3 && encoding == 0)
                    return 2;
                if (platform == 1 && encoding == 0)
                    return 1;
                return 0;
            }

            /// <summary>
            /// Decodes subtable formats 0, 4, 6 and 12 into a code→glyph map. Any other format
            /// yields null.
            /// </summary>
            private static Dictionary<int, int> ccq(byte[] data, int offset)
            {
                if (offset + 2 > data.Length)
                    return null;

                int format = cbw(data, offset);
                Dictionary<int, int> map = new Dictionary<int, int>();
                if (format == 0)
                {
                    // Format 0 is a plain array of 256 one-byte glyph IDs, starting at offset 6.
                    for (int code = 0; code < 256 && offset + 6 + code < data.Length; code++)
                        map[code] = (int)data[offset + 6 + code];
                    return map;
                }

                if (format == 4)
                {
                    // segCountX2 is at offset 6. The end codes start at 14, and a 2-byte pad
                    // separates them from the start codes. The delta and range-offset arrays
                    // follow, each as long as the end-code array.
                    int segmentBytes = cbw(data, offset + 6);
                    int segmentCount = segmentBytes / 2;
                    int endCodes = offset + 14;
                    int startCodes = endCodes + segmentBytes + 2;
                    int deltas = startCodes + segmentBytes;
                    int rangeOffsets = deltas + segmentBytes;
                    for (int segment = 0; segment < segmentCount; ++segment)
                    {
                        int endCode = cbw(data, endCodes + segment * 2);
                        int startCode = cbw(data, startCodes + segment * 2);
                        int delta = cbw(data, deltas + segment * 2);
                        int rangeOffset = cbw(data, rangeOffsets + segment * 2);
                        // A segment starting at 65535 is skipped. In format 4 the segment list
                        // ends with such a 0xFFFF segment.
                        if (startCode == ushort.MaxValue)
                            continue;
                        for (int code = startCode; code <= endCode; code++)
                        {
                            int glyph;
                            if (rangeOffset == 0)
                            {
                                // Masking to 16 bits makes a stored delta of 65507 act as -29. For
                                // example, code 65 gives (65 + 65507) & 65535 = 36.
                                glyph = code + delta & ushort.MaxValue;
                            }
                            else
                            {
                                // The range offset counts from the position of this segment's own
                                // range-offset word. Adding (code - startCode) * 2 moves to the
                                // code's slot in the glyph array.
                                int address = rangeOffsets + segment * 2 + rangeOffset + (code - startCode) * 2;
                                if (address + 2 > data.Length)
                                    continue;
                                glyph = cbw(data, address);
                                if (glyph != 0)
                                    glyph = glyph + delta & ushort.MaxValue;
                            }

                            // Glyph 0 is not stored. ccr returns 0 for missing keys anyway, so the
                            // result is the same.
                            if (glyph != 0)
                                map[code] = glyph;
                        }
                    }
                    return map;
                }

                if (format == 6)
                {
                    // Format 6 maps a run of consecutive codes beginning at firstCode. The glyph
                    // IDs start at offset 10.
                    int firstCode = cbw(data, offset + 6);
                    int entryCount = cbw(data, offset + 8);
                    for (int entry = 0; entry < entryCount; ++entry)
                    {
                        int position = offset + 10 + entry * 2;
                        if (position + 2 > data.Length)
                            break;
                        map[firstCode + entry] = cbw(data, position);
                    }
                    return map;
                }

                if (format != 12)
                    return null;
                // Format 12 stores a group count at offset 12 and 12-byte groups from offset 16.
                // Within each group, glyphs rise by one per code.
                int groupCount = (int)cbv(data, offset + 12);
                for (int group = 0; group < groupCount; ++group)
                {
                    int position = offset + 16 + group * 12;
                    if (position + 12 > data.Length)
                        break;
                    uint startCode = cbv(data, position);
                    uint endCode = cbv(data, position + 4);
                    uint startGlyph = cbv(data, position + 8);
                    for (uint code = startCode; code <= endCode; code++)
                    {
                        // Codes above 65535 are dropped, because lookups come from a single char.
                        if (code > (uint)ushort.MaxValue)
                            break;
                        map[(int)code] = (int)(startGlyph + (code - startCode));
                    }
                }
                return map;
            }
        }

        /// <summary>
        /// One loaded font as handed out for use. ccw holds its metrics and ccx its generated name.
        /// cdd records which glyphs have been used.
        /// </summary>
        private class bs
        {
            public bq ccw;
            public string ccx;
            public int ccy;
            public int ccz;
            public int cda;
            public int cdb;
            public int cdc;

            /// <summary>
            /// Maps glyph → character, ordered by glyph number. When two characters share a glyph,
            /// the last one passed to cde wins.
            /// </summary>
            public SortedDictionary<int, int> cdd = new SortedDictionary<int, int>();

            /// <summary>
            /// Turns CR, LF and tab into spaces so they get the space glyph. Records the glyph in
            /// cdd before returning it.
            /// </summary>
            public int cde(char character)
            {
                if ((character == '\r'))
                {
                    character = ' ';
                }
                else if ((character == '\n'))
                {
                    character = ' ';
                }
                else if ((character == '\t'))
                {
                    character = ' ';
                }

                int glyph = ccw.ccr(character);
                cdd[glyph] = character;
                return glyph;
            }

            /// <summary>
            /// Uses the same whitespace rule as cde but records nothing. Returns the width on the
            /// 1000-per-em scale from ccs.
            /// </summary>
            public double cdf(char character)
            {
                if ((character == '\r'))
                {
                    character = ' ';
                }
                else if ((character == '\n'))
                {
                    character = ' ';
                }
                else if ((character == '\t'))
                {
                    character = ' ';
                }

                return ccw.ccs(ccw.ccr(character));
            }
        }

        /// <summary>
        /// Registry of fonts. Each cache uses case-insensitive keys. cdg lists each distinct loaded
        /// font once, in creation order.
        /// </summary>
        private class bt
        {
            public List<bs> cdg = new List<bs>();
            private Dictionary<string, bs> requestedFonts = new Dictionary<string, bs>(StringComparer.OrdinalIgnoreCase);
            private Dictionary<string, bs> fontsByFile = new Dictionary<string, bs>(StringComparer.OrdinalIgnoreCase);
            private Dictionary<string, bq> loadedFonts = new Dictionary<string, bq>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// Generated names are numbered from 13 upward. The number only advances when a font
            /// loads successfully.
            /// </summary>
            private int nextFontNumber = 13;

            public bs cdl(string family, bool bold, bool italic)
            {
                // The key joins family, bold and italic, with the booleans written as True or
                // False. The same request therefore hits the cache even when the font was not
                // found, because null results are stored too.
                string key = family + jv.vtr(32394) + bold + jv.vtr(32394) + italic;
                bs font;
                bool found = requestedFonts.TryGetValue(key, out font);
                if (found)
                {
                    return font;
                }

                bs created = CreateFont(family, bold, italic);
                requestedFonts[key] = created;
                return created;
            }

            /// <summary>
            /// Returns null if bp.cba finds no file, or if loading fails. Requests that resolve to
            /// the same file and index share one bs object.
            /// </summary>
            private bs CreateFont(string family, bool bold, bool italic)
            {
                bo location = bp.cba(family, bold, italic);
                if (location == null)
                    return null;
                // Keying on both path and index keeps separate fonts apart when several come from
                // one file.
                string fileKey = location.cau + jv.vtr(32432) + location.cav.ToString(CultureInfo.InvariantCulture);
                bs existing;
                if (fontsByFile.TryGetValue(fileKey, out existing))
                    return existing;
                bq data = LoadFontFile(location.cau, location.cav, fileKey);
                if (data == null)
                {
                    // Storing null here stops later requests for the same file from retrying the
                    // load.
                    fontsByFile[fileKey] = null;
                    return null;
                }
                bs font = new bs();
                font.ccw = data;
                font.ccx = jv.vtr(63508) + nextFontNumber.ToString(CultureInfo.InvariantCulture);
                nextFontNumber++;
                cdg.Add(font);
                fontsByFile[fileKey] = font;
                return font;
            }

            /// <summary>
            /// Reads and parses the file once per key. Any exception during reading or parsing is
            /// caught and cached as null.
            /// </summary>
            private bq LoadFontFile(string path, int index, string fileKey)
            {
                bq cached;
                bool found = loadedFonts.TryGetValue(fileKey, out cached);
                if (found)
                {
                    return cached;
                }

                bq font;
                try
                {
                    font = bq.ccf(File.ReadAllBytes(path), index);
                }
                catch
                {
                    font = null;
                }
                loadedFonts[fileKey] = font;
                return font;
            }
        }
    }
}
