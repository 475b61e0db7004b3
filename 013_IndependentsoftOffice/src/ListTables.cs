using System.Collections.Generic;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Numbering;

/// <summary>
/// The list tables of a .doc file, as DocImporter reads them: the list definitions (each
/// with one or nine levels, stored after the definitions) become abstract numberings, and the list
/// format overrides, which paragraphs name by their 1-based list index, become numberings.
/// </summary>
internal sealed class ListTables
{
    private readonly List<AbstractNumbering> lists = new List<AbstractNumbering>();

    private readonly List<int> listIds = new List<int>();

    private readonly List<int> overrideListIds = new List<int>();

    private int firstId;

    public ListTables(byte[] tableStream, FileInformationBlock fib, DocumentTableReader styleSheet)
    {
        try
        {
            ReadLists(tableStream, (int)fib.GetTableOffset(73), (int)fib.GetTableLength(73));
            ReadOverrides(tableStream, (int)fib.GetTableOffset(74), (int)fib.GetTableLength(74));
        }
        catch
        {
            // A damaged table leaves what was read before the damage.
        }
    }

    /// <summary>True when the file holds list overrides that paragraphs can name.</summary>
    public bool HasLists
    {
        get
        {
            return overrideListIds.Count > 0 && lists.Count > 0;
        }
    }

    /// <summary>
    /// Adds the lists to <paramref name="definitions"/>; IDs follow those already there.
    /// </summary>
    public void AddTo(NumberingDefinitions definitions)
    {
        int firstAbstractId = 0;
        foreach (AbstractNumbering existing in definitions.AbstractNumberings)
        {
            firstAbstractId = System.Math.Max(firstAbstractId, existing.ID + 1);
        }
        foreach (NumberingDefinitionInstance existing in definitions.Numberings)
        {
            firstId = System.Math.Max(firstId, existing.ID);
        }
        for (int i = 0; i < lists.Count; i++)
        {
            lists[i].ID = firstAbstractId + i;
            definitions.AbstractNumberings.Add(lists[i]);
        }
        for (int i = 0; i < overrideListIds.Count; i++)
        {
            int list = listIds.IndexOf(overrideListIds[i]);
            if (list >= 0)
            {
                NumberingDefinitionInstance numbering = new NumberingDefinitionInstance();
                numbering.ID = firstId + i + 1;
                numbering.AbstractNumberingID = firstAbstractId + list;
                definitions.Numberings.Add(numbering);
            }
        }
    }

    /// <summary>The numbering ID for a paragraph's 1-based list index.</summary>
    public bool TryGetNumberingId(int listIndex, out int numberingId)
    {
        numberingId = 0;
        if (listIndex < 1 || listIndex > overrideListIds.Count || !listIds.Contains(overrideListIds[listIndex - 1]))
        {
            return false;
        }
        numberingId = firstId + listIndex;
        return true;
    }

    private void ReadLists(byte[] data, int offset, int length)
    {
        if (data == null || length < 2 || offset < 0 || offset + length > data.Length)
        {
            return;
        }
        // A count, then 28-byte definitions (id, template code, nine style indexes, flags); the
        // levels of every definition follow the table in the same order.
        int count = (short)LittleEndian.ReadUInt16(data, offset);
        int levels = offset + 2 + count * 28;
        for (int i = 0; i < count && offset + 2 + (i + 1) * 28 <= data.Length; i++)
        {
            int definition = offset + 2 + i * 28;
            AbstractNumbering list = new AbstractNumbering();
            list.TemplateCode = LittleEndian.ReadUInt32(data, definition + 4).ToString("X8");
            bool simple = (data[definition + 26] & 1) != 0;
            list.MultiLevelType = simple ? MultiLevelType.SingleLevel : MultiLevelType.MultiLevel;
            int levelCount = simple ? 1 : 9;
            for (int level = 0; level < levelCount && levels + 28 <= data.Length; level++)
            {
                list.Levels.Add(ReadLevel(data, ref levels, level));
            }
            listIds.Add(LittleEndian.ReadInt32(data, definition));
            lists.Add(list);
        }
    }

    private static NumberingLevel ReadLevel(byte[] data, ref int position, int levelNumber)
    {
        NumberingLevel level = new NumberingLevel();
        level.Level = levelNumber;
        level.Start = LittleEndian.ReadInt32(data, position);
        level.Format = GetFormat(data[position + 4]);
        switch (data[position + 5] & 3)
        {
            case 1:
                level.Justification = HorizontalAlignmentType.Center;
                break;
            case 2:
                level.Justification = HorizontalAlignmentType.Right;
                break;
            default:
                level.Justification = HorizontalAlignmentType.Left;
                break;
        }
        // Positions (1-based) in the number text where a level's number goes.
        List<int> placeholders = new List<int>();
        for (int i = 0; i < 9 && data[position + 6 + i] != 0; i++)
        {
            placeholders.Add(data[position + 6 + i]);
        }
        int characterCodesLength = data[position + 24];
        int paragraphCodesLength = data[position + 25];
        int paragraphCodes = position + 28;
        position = paragraphCodes + paragraphCodesLength + characterCodesLength;
        if (paragraphCodesLength > 0)
        {
            ParagraphFormat format = new ParagraphFormat();
            format.Apply(new SprmGroup(data, paragraphCodes, paragraphCodesLength));
            Paragraph paragraph = new Paragraph();
            format.ApplyTo(paragraph);
            if (paragraph.Indentation != null)
            {
                level.ParagraphProperties.Indentation = paragraph.Indentation;
            }
        }
        int textLength = LittleEndian.ReadUInt16(data, position);
        position += 2;
        StringBuilder text = new StringBuilder();
        for (int i = 0; i < textLength && position + 1 < data.Length; i++)
        {
            char c = (char)LittleEndian.ReadUInt16(data, position);
            // A placeholder character holds the 0-based level whose number is shown there.
            if (placeholders.Contains(i + 1) && c < 9)
            {
                text.Append('%').Append((char)('1' + c));
            }
            else
            {
                text.Append(c);
            }
            position += 2;
        }
        level.Text = new NumberingLevelText(text.ToString());
        return level;
    }

    private static NumberingFormat GetFormat(int code)
    {
        switch (code)
        {
            case 1:
                return NumberingFormat.UpperRoman;
            case 2:
                return NumberingFormat.LowerRoman;
            case 3:
                return NumberingFormat.UpperLetter;
            case 4:
                return NumberingFormat.LowerLetter;
            case 5:
                return NumberingFormat.Ordinal;
            case 6:
                return NumberingFormat.CardinalText;
            case 7:
                return NumberingFormat.OrdinalText;
            case 22:
                return NumberingFormat.DecimalZero;
            case 23:
                return NumberingFormat.Bullet;
            case 255:
                return NumberingFormat.None;
        }
        return NumberingFormat.Decimal;
    }

    private void ReadOverrides(byte[] data, int offset, int length)
    {
        if (data == null || length < 4 || offset < 0 || offset + length > data.Length)
        {
            return;
        }
        // A count, then 16-byte entries that start with the id of the list they use.
        int count = LittleEndian.ReadInt32(data, offset);
        for (int i = 0; i < count && offset + 4 + (i + 1) * 16 <= offset + length; i++)
        {
            overrideListIds.Add(LittleEndian.ReadInt32(data, offset + 4 + i * 16));
        }
    }
}
