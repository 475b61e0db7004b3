/*
 * Reads three tables out of a binary document buffer (styles, font names and revision author
 * names), finding each through the offset and length that the FileInformationBlock gives, and
 * keeps them for index lookups. The constructor runs the three readers in turn, each inside its
 * own try/catch. A failure in one reader therefore leaves the other tables intact, along with any
 * entries read before the failure. Style lookups follow a style's base-style chain recursively and
 * collect the SprmGroup of each defined style, starting at the root base, so the most derived
 * style's properties come last. An index outside a table yields null or an empty list.
 */
namespace Independentsoft.Office
{
    internal sealed class DocumentTableReader
    {
        /// <summary>
        /// This is the largest value the 12-bit base-style field can hold. It marks a style that
        /// has no base, and it is never looked up as a style index.
        /// </summary>
        private const int NoStyle = 4095;
        /// <summary>
        /// These are the Kind values that ReadStyleProperties acts on. Styles of any other kind
        /// keep no property groups.
        /// </summary>
        private const int ParagraphStyle = 1;
        private const int CharacterStyle = 2;
        /// <summary>
        /// The list is indexed by an entry's position in the style table. Undersized entries are
        /// still added as undefined placeholders, so every later index stays aligned.
        /// </summary>
        private readonly System.Collections.Generic.List<DocumentTableReader.StyleEntry> styles = new System.Collections.Generic.List<DocumentTableReader.StyleEntry>();
        /// <summary>
        /// The key is the font record's position in the table. Records with an empty name have no
        /// key.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, string> fontNames = new System.Collections.Generic.Dictionary<int, string>();
        private readonly System.Collections.Generic.List<string> revisionAuthors = new System.Collections.Generic.List<string>();

        public DocumentTableReader(byte[] data, FileInformationBlock fib)
        {
            try
            {
                ReadStyles(data, fib);
            }
            catch
            {
            }
            try
            {
                ReadFonts(data, fib);
            }
            catch
            {
            }
            try
            {
                ReadRevisionAuthors(data, fib);
            }
            catch
            {
            }
        }

        public string GetFontName(int index)
        {
            string name;
            if (!fontNames.TryGetValue(index, out name))
            {
                return null;
            }
            return name;
        }

        public string GetRevisionAuthor(int index)
        {
            if (index < 0 || index >= revisionAuthors.Count)
            {
                return null;
            }
            return revisionAuthors[index];
        }

        /// <summary>
        /// The result lists the base style's group first and the requested style's group last. A
        /// style without a paragraph group adds nothing.
        /// </summary>
        public System.Collections.Generic.IList<SprmGroup> GetParagraphProperties(int styleIndex)
        {
            System.Collections.Generic.List<SprmGroup> result = new System.Collections.Generic.List<SprmGroup>();
            CollectProperties(styleIndex, true, result, new System.Collections.Generic.HashSet<int>());
            return result;
        }

        public System.Collections.Generic.IList<SprmGroup> GetCharacterProperties(int styleIndex)
        {
            System.Collections.Generic.List<SprmGroup> result = new System.Collections.Generic.List<SprmGroup>();
            CollectProperties(styleIndex, false, result, new System.Collections.Generic.HashSet<int>());
            return result;
        }

        public System.Collections.Generic.IList<SprmGroup> GetRunProperties(int styleIndex)
        {
            System.Collections.Generic.List<SprmGroup> result = new System.Collections.Generic.List<SprmGroup>();
            CollectProperties(styleIndex, false, result, new System.Collections.Generic.HashSet<int>());
            return result;
        }

        private void CollectProperties(int styleIndex, bool paragraph, System.Collections.Generic.List<SprmGroup> result, System.Collections.Generic.HashSet<int> visited)
        {
            // The NoStyle check only matters when the table holds more than 4095 entries.
            if (styleIndex < 0 || styleIndex >= styles.Count || styleIndex == NoStyle)
            {
                return;
            }
            // This guards against base-style cycles. For example, if 3 is based on 5 and 5 on 3, a
            // lookup of 3 recurses to 5, which stops at 3, so the result holds 5's group and then
            // 3's.
            if (!visited.Add(styleIndex))
            {
                return;
            }
            DocumentTableReader.StyleEntry style = styles[styleIndex];
            if (style == null || !style.IsDefined)
            {
                return;
            }
            // The recursion runs before the Add below, so base properties precede the derived
            // style's own properties.
            if (style.BaseStyle != NoStyle && style.BaseStyle != styleIndex)
            {
                CollectProperties(style.BaseStyle, paragraph, result, visited);
            }
            SprmGroup properties = paragraph ? style.ParagraphProperties : style.CharacterProperties;
            if (properties.Data != null && properties.Length > 0)
            {
                result.Add(properties);
            }
        }

        private void ReadStyles(byte[] data, FileInformationBlock fib)
        {
            int offset = (int)fib.GetTableOffset(1);
            int length = (int)fib.GetTableLength(1);
            if (data == null || length <= 0 || offset < 0 || offset + length > data.Length)
            {
                return;
            }
            // The table begins with a 2-byte header size and then the header itself. The header's
            // first word is the style count and its second is the size of each entry's fixed part.
            int headerSize = LittleEndian.ReadUInt16(data, offset);
            int headerStart = offset + 2;
            int styleCount = LittleEndian.ReadUInt16(data, headerStart);
            int baseSize = LittleEndian.ReadUInt16(data, headerStart + 2);
            // A fixed part under 8 bytes is treated as 10 bytes, which moves the name offset.
            if (baseSize < 8)
            {
                baseSize = 10;
            }
            int position = headerStart + headerSize;
            int end = offset + length;
            // Each entry carries a 2-byte size prefix. The loop stops after the count is reached
            // or when no size prefix fits before the table end.
            for (int i = 0; i < styleCount && position + 2 <= end; i++)
            {
                int styleSize = LittleEndian.ReadUInt16(data, position);
                position += 2;
                DocumentTableReader.StyleEntry style = new DocumentTableReader.StyleEntry();
                // A shorter entry, including a size of 0, stays an undefined placeholder.
                if (styleSize >= baseSize + 2)
                {
                    int styleStart = position;
                    // The low 4 bits hold the kind and the upper 12 bits hold the base index. For
                    // example, 0x0021 gives kind 1 and base 2.
                    int kindAndBase = LittleEndian.ReadUInt16(data, styleStart + 2);
                    style.Kind = kindAndBase & 15;
                    style.BaseStyle = kindAndBase >> 4 & 4095;
                    int propertyCount = LittleEndian.ReadUInt16(data, styleStart + 4) & 15;
                    int nameStart = styleStart + baseSize;
                    int nameLength = LittleEndian.ReadUInt16(data, nameStart);
                    // The name is a 2-byte character count followed by UTF-16 characters, and 2
                    // more bytes are skipped after it. With a count of 6 at nameStart N,
                    // properties start at N + 2 + 12 + 2 = N + 16.
                    int propertyPosition = nameStart + 2 + nameLength * 2 + 2;
                    int styleEnd = styleStart + styleSize;
                    ReadStyleProperties(data, ref propertyPosition, styleEnd, propertyCount, style);
                    style.IsDefined = true;
                }
                styles.Add(style);
                // The next entry always starts styleSize bytes further on, whether or not this
                // entry was parsed.
                position += styleSize;
            }
        }

        private static void ReadStyleProperties(byte[] data, ref int position, int end, int propertyCount, DocumentTableReader.StyleEntry style)
        {
            // Each block is a 2-byte length followed by that many bytes. A length that runs past
            // the style's end is clipped to it.
            for (int i = 0; i < propertyCount && position + 2 <= end; i++)
            {
                int length = LittleEndian.ReadUInt16(data, position);
                int start = position + 2;
                if (start + length > end)
                {
                    length = end - start;
                }
                if (length < 0)
                {
                    length = 0;
                }
                // A paragraph style keeps block 0 as paragraph properties and block 1 as character
                // properties. A character style keeps block 0 only. Any other block is skipped.
                if (style.Kind == ParagraphStyle)
                {
                    if (i == 0 && length >= 2)
                    {
                        // The first two bytes of the paragraph block are not handed to SprmGroup. A block
                        // shorter than two bytes is ignored.
                        style.ParagraphProperties = new SprmGroup(data, start + 2, length - 2);
                    }
                    else if (i == 1)
                    {
                        style.CharacterProperties = new SprmGroup(data, start, length);
                    }
                }
                else if (style.Kind == CharacterStyle)
                {
                    if (i == 0)
                    {
                        style.CharacterProperties = new SprmGroup(data, start, length);
                    }
                }
                position = start + length;
                // Blocks are padded to an even position. For example, start 101 with length 4
                // gives 105, which rounds up to 106.
                if ((position & 1) != 0)
                {
                    position++;
                }
            }
        }

        private void ReadRevisionAuthors(byte[] data, FileInformationBlock fib)
        {
            int offset = (int)fib.GetTableOffset(51);
            int length = (int)fib.GetTableLength(51);
            // A table of 6 bytes or fewer yields no authors.
            if (data == null || length <= 6 || offset < 0 || offset + length > data.Length)
            {
                return;
            }
            // A leading 65535 selects the form with 2-byte name lengths, and the count then
            // follows the marker. Otherwise the count starts at the offset and each name length is
            // one byte.
            bool extended = LittleEndian.ReadUInt16(data, offset) == 65535;
            int position = offset + (extended ? 2 : 0);
            int count = LittleEndian.ReadUInt16(data, position);
            position += 2;
            // After each name, this many bytes are skipped.
            int extraDataSize = LittleEndian.ReadUInt16(data, position);
            position += 2;
            int end = offset + length;
            for (int i = 0; i < count && position < end; i++)
            {
                int nameLength = extended ? LittleEndian.ReadUInt16(data, position) : data[position];
                position += extended ? 2 : 1;
                System.Text.StringBuilder name = new System.Text.StringBuilder(nameLength);
                // Names are UTF-16 and are cut short at the table end.
                for (int j = 0; j < nameLength && position + 1 < end; j++)
                {
                    name.Append((char)LittleEndian.ReadUInt16(data, position));
                    position += 2;
                }
                position += extraDataSize;
                revisionAuthors.Add(name.ToString());
            }
        }

        private void ReadFonts(byte[] data, FileInformationBlock fib)
        {
            int offset = (int)fib.GetTableOffset(15);
            int length = (int)fib.GetTableLength(15);
            if (data == null || length <= 4 || offset < 0 || offset + length > data.Length)
            {
                return;
            }
            // The font count is the first word. Two more bytes are skipped before the first
            // record.
            int count = LittleEndian.ReadUInt16(data, offset);
            int position = offset + 4;
            int end = offset + length;
            for (int i = 0; i < count && position < end; i++)
            {
                // The record size is the first byte plus one, and the name starts 40 bytes in. For
                // example, a first byte of 79 gives an 80-byte record, so the name has room for at
                // most 20 characters.
                int recordSize = data[position] + 1;
                int nameStart = position + 40;
                int recordEnd = position + recordSize;
                // A record that is too short to contain a name, or that runs past the table, ends
                // the read. Fonts read earlier are kept.
                if (nameStart >= recordEnd || recordEnd > end)
                {
                    return;
                }
                System.Text.StringBuilder name = new System.Text.StringBuilder();
                for (int k = nameStart; k + 1 < recordEnd; k += 2)
                {
                    char c = (char)LittleEndian.ReadUInt16(data, k);
                    // The name ends at the first null character or at the record end.
                    if (c == 0)
                    {
                        break;
                    }
                    name.Append(c);
                }
                if (name.Length > 0)
                {
                    fontNames[i] = name.ToString();
                }
                position += recordSize;
            }
        }

        /// <summary>
        /// One parsed style entry. A placeholder keeps IsDefined false and the default BaseStyle of
        /// NoStyle, so it has no chain and contributes nothing.
        /// </summary>
        private sealed class StyleEntry
        {
            public int Kind;
            public SprmGroup ParagraphProperties;
            public SprmGroup CharacterProperties;
            public bool IsDefined;
            public int BaseStyle = NoStyle;

            public StyleEntry()
            {
            }
        }
    }
}
