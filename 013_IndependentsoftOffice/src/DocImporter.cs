/*
 * Builds a WordDocument's content from a compound-file document held in a byte array. Import pulls
 * the named streams, checks the identifier and the encryption flag, and sets up readers for
 * styles, text pieces, lists, pictures and formatting. It then walks consecutive character ranges
 * of one shared text: main text, footnotes, endnotes, comments, headers and footers, and text
 * boxes. Each range is split at paragraph and cell marks, and its characters become runs grouped
 * by formatting key, with fields, hyperlinks, revisions, pictures and references handled along the
 * way. Finished paragraphs and tables go through two delegates that SetTarget swaps per story,
 * while nested tables are assembled per depth before being handed up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Independentsoft.Office.Word;
using Independentsoft.Office.Word.Drawing;
using Independentsoft.Office.Word.FootnoteEndnote;
using Independentsoft.Office.Word.HeaderFooter;
using Independentsoft.Office.Word.Numbering;
using Independentsoft.Office.Word.Sections;
using Independentsoft.Office.Word.Tables;
using Hyperlink = Independentsoft.Office.Word.Hyperlink;
using Picture = Independentsoft.Office.Drawing.Picture;

/// <summary>
/// Holds all parsing state in mutable fields shared by the range readers, so the methods are not
/// re-entrant and one range must be fully read before the next starts.
/// </summary>
internal sealed class DocImporter
{
    /// <summary>
    /// ReadRange splits text at this mark and at CellMark; it is also passed as the mark when
    /// trailing text has no terminator.
    /// </summary>
    private const char ParagraphMark = '\r';

    /// <summary>
    /// Also ends a paragraph; for a depth-one table paragraph it marks a cell end unless the
    /// paragraph is a row end.
    /// </summary>
    private const char CellMark = '\u0007';

    /// <summary>
    /// FieldBegin, FieldSeparator and FieldEnd are handled before anything else in
    /// ProcessCharacter, so they are recognised even while a field code is being collected.
    /// </summary>
    private const char FieldBegin = '\u0013';

    private const char FieldSeparator = '\u0014';

    private const char FieldEnd = '\u0015';

    /// <summary>
    /// Produces a picture only when the character formatting carries a picture location; otherwise
    /// the character is dropped.
    /// </summary>
    private const char PictureMark = '\u0001';

    /// <summary>
    /// Dropped without output; shapes are placed from shapeAnchors, which are looked up by position
    /// before the character is examined.
    /// </summary>
    private const char DrawnObjectMark = '\b';

    /// <summary>
    /// Becomes a run holding a plain break.
    /// </summary>
    private const char LineBreak = '\v';

    private const char PageBreak = '\f';

    /// <summary>
    /// Mapped to a page break as well, since AddSpecialRun has a single Page kind for both.
    /// </summary>
    private const char ColumnBreak = '\u000e';

    /// <summary>
    /// Replaced by NonBreakingHyphen in the run text, while OptionalHyphen is dropped entirely.
    /// </summary>
    private const char NonBreakingHyphenMark = '\u001e';

    private const char OptionalHyphen = '\u001f';

    /// <summary>
    /// Appended unchanged; the explicit case has the same effect as the general path for characters
    /// at or above a space.
    /// </summary>
    private const char NonBreakingSpace = '\u00A0';

    private const char NonBreakingHyphen = '‑';

    /// <summary>
    /// Raw compound-file bytes from the constructor, read only by Import.
    /// </summary>
    private readonly byte[] data;

    private readonly WordDocument document;

    private readonly Body body;

    /// <summary>
    /// Loaded by Import; dataStream may be null, which TryReadPicture checks, and tableStream is
    /// checked by each table reader.
    /// </summary>
    private byte[] wordDocumentStream;

    private byte[] tableStream;

    private byte[] dataStream;

    /// <summary>
    /// Supplies the text length of each story and offset/length pairs for tables selected by index.
    /// </summary>
    private FileInformationBlock fib;

    private Independentsoft.Office.DocumentTableReader styleSheet;

    /// <summary>
    /// Text is the whole character sequence for all stories; Positions maps a text index to the
    /// value the formatting tables are searched with.
    /// </summary>
    private PieceTableText documentText;

    private FormattingTable characterFormatting;

    private FormattingTable paragraphFormatting;

    private ListTables listTables;

    private BlipStore pictures;

    /// <summary>
    /// Destinations for finished blocks of the story being read; SetTarget changes both before each
    /// ReadRange.
    /// </summary>
    private Action<global::Independentsoft.Office.Word.Paragraph> addParagraph;

    private Action<Table> addTable;

    /// <summary>
    /// Pending text of the current run; it is flushed whenever the formatting key changes or a
    /// non-text element is inserted, so element order follows character order.
    /// </summary>
    private readonly StringBuilder runText = new StringBuilder();

    /// <summary>
    /// Tables under construction keyed by nesting depth, 1 being outermost; CloseLevels removes a
    /// depth once its table is finished.
    /// </summary>
    private readonly Dictionary<int, DocImporter.TableLevel> tableLevels = new Dictionary<int, DocImporter.TableLevel>();

    private global::Independentsoft.Office.Word.Paragraph currentParagraph;

    /// <summary>
    /// Formatting of the pending run; runPropertiesKey is null while no run is pending, which makes
    /// the next AppendChar start a new run.
    /// </summary>
    private CharacterFormat runProperties;

    private string runPropertiesKey;

    /// <summary>
    /// Highest depth present in tableLevels, where CloseLevels starts closing from.
    /// </summary>
    private int deepestLevel;

    /// <summary>
    /// Stack of open fields with the innermost last; nested fields push further entries.
    /// </summary>
    private readonly List<DocImporter.FieldState> fields = new List<DocImporter.FieldState>();

    /// <summary>
    /// Receives content while inside a hyperlink field's result; null means content goes straight
    /// to the paragraph.
    /// </summary>
    private global::Independentsoft.Office.Word.Hyperlink currentHyperlink;

    /// <summary>
    /// Maps a text position to a 1-based note or comment number; a character at a listed position
    /// is replaced by a reference run.
    /// </summary>
    private readonly Dictionary<int, int> footnoteReferences = new Dictionary<int, int>();

    private readonly Dictionary<int, int> endnoteReferences = new Dictionary<int, int>();

    private readonly Dictionary<int, int> commentReferences = new Dictionary<int, int>();

    /// <summary>
    /// Keyed by the same text positions; a hit emits a drawing in place of the character.
    /// </summary>
    private readonly Dictionary<int, DocImporter.ShapeAnchor> shapeAnchors = new Dictionary<int, DocImporter.ShapeAnchor>();

    /// <summary>
    /// Running number used to name and identify each inserted picture, kept distinct across all
    /// stories.
    /// </summary>
    private int pictureCount;

    /// <summary>
    /// Last revision id handed out; it is incremented before use, so the first tracked change gets
    /// id 1.
    /// </summary>
    private int revisionId;

    /// <summary>
    /// Only stores the inputs; nothing is parsed until Import, and content goes to the Body present
    /// on the document at construction.
    /// </summary>
    public DocImporter(byte[] data, WordDocument document)
    {
        this.data = data;
        this.document = document;
        body = document.Body;
    }

    public void Import()
    {
        // The compound file is read through a memory stream over the constructor bytes.
        CompoundFile compoundFile = new CompoundFile(new System.IO.MemoryStream(data));
        // Without the main stream there is nothing to parse, so import stops with an exception.
        wordDocumentStream = ReadStream(compoundFile, jv.vtr(41254));
        if (wordDocumentStream == null)
        {
            throw new InvalidOperationException(jv.vtr(41265));
        }
        fib = new FileInformationBlock(wordDocumentStream);
        // The identifier check rejects other formats before any table is read.
        if (fib.Identifier != 42476)
        {
            throw new InvalidOperationException(jv.vtr(48881));
        }
        // Encrypted content is refused with NotSupportedException.
        bool flag2 = !fib.IsUnencrypted;
        if (flag2)
        {
            throw new NotSupportedException(jv.vtr(48827));
        }
        // The table stream's name is taken from the header rather than fixed.
        tableStream = ReadStream(compoundFile, fib.TableStreamName);
        // A missing data stream leaves dataStream null; only inline pictures need it.
        dataStream = ReadStream(compoundFile, jv.vtr(48738));
        styleSheet = new Independentsoft.Office.DocumentTableReader(tableStream, fib);
        documentText = new PieceTableText(wordDocumentStream, tableStream, fib);
        listTables = new ListTables(tableStream, fib, styleSheet);
        pictures = new BlipStore(tableStream, wordDocumentStream, fib);
        // Character formatting (true) and paragraph formatting (false) are read from the header
        // entries at indices 12 and 13.
        characterFormatting = FormattingTable.Read(wordDocumentStream, tableStream, (int)fib.GetTableOffset(12), (int)fib.GetTableLength(12), true);
        paragraphFormatting = FormattingTable.Read(wordDocumentStream, tableStream, (int)fib.GetTableOffset(13), (int)fib.GetTableLength(13), false);
        // Numbering definitions are created on demand and filled before any paragraph is read, so
        // ids set in ApplyNumbering refer to existing definitions.
        if (listTables.HasLists)
        {
            bool flag4 = document.NumberingDefinitions == null;
            if (flag4)
            {
                document.NumberingDefinitions = new NumberingDefinitions();
            }
            listTables.AddTo(document.NumberingDefinitions);
        }
        // Stories lie back to back in one text, each starting where the previous one ends.
        // Example: main 100, footnotes 20 and headers 30 give footnotes 100..120 and headers
        // 120..150.
        int mainTextEnd = fib.MainTextLength;
        int footnoteStart = mainTextEnd;
        int footnoteEnd = footnoteStart + fib.FootnoteTextLength;
        int headerStart = footnoteEnd;
        int headerEnd = headerStart + fib.HeaderTextLength;
        int commentStart = headerEnd;
        int commentEnd = commentStart + fib.CommentTextLength;
        int endnoteStart = commentEnd;
        int endnoteEnd = endnoteStart + fib.EndnoteTextLength;
        int textBoxStart = endnoteEnd;
        int textBoxEnd = textBoxStart + fib.TextBoxTextLength;
        // Reference maps must be filled before the main text, because ReadParagraph consults them
        // for each character.
        ReadReferenceTables();
        SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(body.Add), new Action<Table>(body.Add));
        // The main text end is clamped to the text length in case the header claims more text than
        // the piece table provides.
        ReadRange(0, Math.Min(mainTextEnd, documentText.Text.Length));
        // Each later story sets its own target; this order only decides the order in which notes,
        // comments and headers are added.
        ReadFootnotes(footnoteStart, footnoteEnd);
        ReadEndnotes(endnoteStart, endnoteEnd);
        ReadComments(commentStart, commentEnd);
        ReadHeadersAndFooters(headerStart, headerEnd);
        // Text box text is read last and appended to the body after all main content, with the
        // body as target again.
        bool flag5 = fib.TextBoxTextLength > 0;
        if (flag5)
        {
            SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(body.Add), new Action<Table>(body.Add));
            ReadRange(textBoxStart, Math.Min(textBoxEnd, documentText.Text.Length));
        }
    }

    /// <summary>
    /// Returns the entry's buffer only when the root entry of that name is a stream; anything else,
    /// including a null lookup result, yields null.
    /// </summary>
    private static byte[] ReadStream(CompoundFile compoundFile, string name)
    {
        object obj = compoundFile.Root.DirectoryEntries[name];
        byte[] result;
        if (obj is global::Independentsoft.IO.StructuredStorage.Stream stream)
        {
            result = stream.Buffer;
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Both delegates are replaced together, so the paragraphs and tables of one story never split
    /// across containers.
    /// </summary>
    private void SetTarget(Action<global::Independentsoft.Office.Word.Paragraph> paragraphTarget, Action<Table> tableTarget)
    {
        addParagraph = paragraphTarget;
        addTable = tableTarget;
    }

    /// <summary>
    /// Splits [start, end) into paragraphs at each paragraph or cell mark, leaving the mark itself
    /// out of the paragraph text. Example: "ab\rc" from 0 to 4 gives paragraph 0..2 with mark '\r',
    /// then the leftover 3..4 read with a paragraph mark. Tables still open at the end are closed
    /// into the current target.
    /// </summary>
    private void ReadRange(int start, int end)
    {
        string text = documentText.Text;
        int[] positions = documentText.Positions;
        bool flag = end > text.Length;
        if (flag)
        {
            end = text.Length;
        }
        // Per-range state is cleared so a field, hyperlink or table left open by a previous story
        // cannot leak into this one.
        ResetState();
        int paragraphStart = start;
        for (int i = start; i < end; i++)
        {
            char c = text[i];
            bool flag2 = c == ParagraphMark || c == CellMark;
            if (flag2)
            {
                ReadParagraph(text, positions, paragraphStart, i, c);
                paragraphStart = i + 1;
            }
        }
        bool flag3 = paragraphStart < end;
        if (flag3)
        {
            ReadParagraph(text, positions, paragraphStart, end, ParagraphMark);
        }
        // Closing to depth 0 finishes every open table level.
        CloseLevels(0);
    }

    private void ResetState()
    {
        currentParagraph = null;
        tableLevels.Clear();
        deepestLevel = 0;
        fields.Clear();
        currentHyperlink = null;
        runText.Length = 0;
    }

    /// <summary>
    /// Looks up paragraph formatting at the mark's position, not the first character's. Style
    /// properties are applied first and direct properties on top, so direct ones win. Characters
    /// are then formatted run by run and passed to ProcessCharacter, and the paragraph is completed
    /// into a table cell or the target.
    /// </summary>
    private void ReadParagraph(string text, int[] positions, int start, int end, char mark)
    {
        int position;
        // When the mark index lies beyond Positions, as the synthetic end mark can, the last
        // position is used, or 0 for an empty array.
        if (end < positions.Length)
        {
            position = positions[end];
        }
        else
        {
            position = positions.Length == 0 ? 0 : positions[positions.Length - 1];
        }
        bool hasProperties = paragraphFormatting.FindRun(position, out var offset, out var length, out var styleIndex);
        ParagraphFormat paragraphProperties = new ParagraphFormat();
        paragraphProperties.ApplyAll(styleSheet.GetParagraphProperties(styleIndex));
        if (hasProperties && length > 0)
        {
            paragraphProperties.Apply(new SprmGroup(wordDocumentStream, offset, length));
        }
        // Character defaults come from the paragraph's style, and every run starts from a clone of
        // them.
        CharacterFormat baseRunProperties = new CharacterFormat();
        baseRunProperties.ApplyAll(styleSheet.GetCharacterProperties(styleIndex));
        currentParagraph = new global::Independentsoft.Office.Word.Paragraph();
        runText.Length = 0;
        runProperties = null;
        runPropertiesKey = null;
        // Per-paragraph cache keyed by run offset, so all characters of one formatting run share a
        // single CharacterFormat and therefore the same key in AppendChar.
        Dictionary<int, CharacterFormat> cache = new Dictionary<int, CharacterFormat>();
        for (int i = start; i < end; i++)
        {
            // Reference and anchor checks come first and replace the character; when a position
            // appears in several maps, footnote wins, then endnote, comment and shape.
            if (footnoteReferences.Count > 0 && footnoteReferences.TryGetValue(i, out var footnoteId))
            {
                AddFootnoteReference(footnoteId);
                continue;
            }
            if (endnoteReferences.Count > 0 && endnoteReferences.TryGetValue(i, out var endnoteId))
            {
                AddEndnoteReference(endnoteId);
                continue;
            }
            if (commentReferences.Count > 0 && commentReferences.TryGetValue(i, out var commentId))
            {
                AddCommentReference(commentId);
                continue;
            }
            if (shapeAnchors.Count > 0 && shapeAnchors.TryGetValue(i, out var anchor))
            {
                AddShape(anchor);
                continue;
            }
            char c = text[i];
            // Characters past the end of Positions are looked up at position 0.
            int characterPosition = (i < positions.Length) ? positions[i] : 0;
            characterFormatting.FindRun(characterPosition, out var runOffset, out var runLength, out _);
            CharacterFormat properties = GetRunProperties(baseRunProperties, cache, runOffset, runLength);
            ProcessCharacter(c, properties);
        }
        // Pending text must be flushed before paragraph properties and numbering are applied and
        // the paragraph is handed on.
        FlushRun();
        paragraphProperties.ApplyTo(currentParagraph);
        ApplyNumbering(paragraphProperties);
        // The same direct property group is passed on so a row-end paragraph can read cell
        // boundaries from it; the empty default has null Data, which CompleteParagraph checks.
        SprmGroup tableProperties = hasProperties ? new SprmGroup(wordDocumentStream, offset, length) : default(SprmGroup);
        CompleteParagraph(paragraphProperties, mark, tableProperties);
    }

    /// <summary>
    /// Derives the nesting depth from the explicit depth and the in-table flags, clamped to 20.
    /// Example: depth 0 with InTable set gives 1, depth 1 with InInnerTable set gives 2, depth 25
    /// gives 20. At depth 1 a cell end needs a CellMark; at depth 2 or more the InInnerTable flag
    /// alone marks it. A row end always excludes a cell end, and a depth of 0 or less means outside
    /// any table.
    /// </summary>
    private static int GetTableDepth(ParagraphFormat properties, char mark, out bool rowEnd, out bool cellEnd)
    {
        int depth = properties.TableDepth;
        if (properties.InInnerTable || properties.IsInnerTableRowEnd)
        {
            if (depth < 2)
            {
                depth = 2;
            }
        }
        else if (depth <= 0 && (properties.InTable || properties.IsTableRowEnd))
        {
            depth = 1;
        }
        if (depth > 20)
        {
            depth = 20;
        }
        rowEnd = false;
        cellEnd = false;
        if (depth >= 2)
        {
            rowEnd = properties.IsInnerTableRowEnd;
            cellEnd = properties.InInnerTable && !rowEnd;
        }
        else if (depth == 1)
        {
            rowEnd = properties.IsTableRowEnd;
            cellEnd = mark == CellMark && !rowEnd;
        }
        return depth;
    }

    /// <summary>
    /// A list index of 0 or less means no list; an index unknown to listTables is ignored and
    /// leaves the paragraph unnumbered.
    /// </summary>
    private void ApplyNumbering(ParagraphFormat properties)
    {
        bool flag = properties.ListIndex <= 0;
        if (!flag)
        {
            bool flag2 = listTables.TryGetNumberingId(properties.ListIndex, out var numberingId);
            if (flag2)
            {
                currentParagraph.NumberingReference = new NumberingReference(numberingId, properties.ListLevel);
            }
        }
    }

    /// <summary>
    /// Runs without direct properties share key 0 and so reuse one clone of the style defaults.
    /// With direct properties, a character style named in the group is applied before the group
    /// itself, giving the order paragraph style, character style, direct formatting. Cached objects
    /// are shared, so callers must not change them.
    /// </summary>
    private CharacterFormat GetRunProperties(CharacterFormat baseProperties, Dictionary<int, CharacterFormat> cache, int offset, int length)
    {
        int key = length > 0 ? offset : 0;
        if (cache.TryGetValue(key, out var cached))
        {
            return cached;
        }
        CharacterFormat properties = baseProperties.Clone();
        if (length > 0)
        {
            SprmGroup grpprl = new SprmGroup(wordDocumentStream, offset, length);
            int styleIndex = FindCharacterStyle(grpprl);
            if (styleIndex >= 0)
            {
                properties.ApplyAll(styleSheet.GetRunProperties(styleIndex));
            }
            properties.Apply(grpprl);
        }
        cache[key] = properties;
        return properties;
    }

    /// <summary>
    /// Returns the word value of the first property with code 18992, which GetRunProperties uses as
    /// a style index, or -1 when the group has none.
    /// </summary>
    private static int FindCharacterStyle(SprmGroup grpprl)
    {
        using (IEnumerator<Sprm> enumerator = SprmReader.Read(grpprl.Data, grpprl.Offset, grpprl.Length).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Sprm property = enumerator.Current;
                bool flag = property.Code == 18992;
                if (flag)
                {
                    return property.WordValue;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Field delimiters are handled first; after that, everything inside a field code is captured
    /// as code text and produces no output. Remaining characters are mapped to text, tabs, breaks
    /// or pictures, and control characters below a space that are not listed are dropped.
    /// </summary>
    private void ProcessCharacter(char c, CharacterFormat properties)
    {
        switch (c)
        {
            case FieldBegin:
                BeginField();
                return;
            case FieldSeparator:
                SeparateField();
                return;
            case FieldEnd:
                EndField();
                return;
        }
        // Only the innermost field is checked: once it is past its separator, characters are
        // output even if an outer field is still in its code part.
        if (fields.Count > 0 && fields[fields.Count - 1].InCode)
        {
            fields[fields.Count - 1].Code.Append(c);
            return;
        }
        switch (c)
        {
            case PictureMark:
                if (properties.HasPictureLocation)
                {
                    AddPicture(properties);
                }
                return;
            case DrawnObjectMark:
                return;
            // Tabs and breaks flush pending text first so the special run appears in its place.
            case '\t':
                FlushRun();
                AddSpecialRun(properties, DocImporter.BreakKind.Tab);
                return;
            case '\n':
                return;
            case LineBreak:
                FlushRun();
                AddSpecialRun(properties, DocImporter.BreakKind.Line);
                return;
            case PageBreak:
            case ColumnBreak:
                FlushRun();
                AddSpecialRun(properties, DocImporter.BreakKind.Page);
                return;
            case NonBreakingHyphenMark:
                AppendChar(NonBreakingHyphen, properties);
                return;
            case OptionalHyphen:
                return;
            case NonBreakingSpace:
                AppendChar(NonBreakingSpace, properties);
                return;
        }
        if (c >= ' ')
        {
            AppendChar(c, properties);
        }
    }

    /// <summary>
    /// Flushing keeps text written before the field out of the field's result container.
    /// </summary>
    private void BeginField()
    {
        FlushRun();
        fields.Add(new DocImporter.FieldState());
    }

    /// <summary>
    /// Ends the code part of the innermost field and tries to read it as a hyperlink; when it is
    /// one, following result content goes into that hyperlink through currentHyperlink. A separator
    /// with no open field is ignored.
    /// </summary>
    private void SeparateField()
    {
        if (fields.Count == 0)
        {
            return;
        }
        FlushRun();
        DocImporter.FieldState field = fields[fields.Count - 1];
        field.InCode = false;
        Hyperlink hyperlink = ParseHyperlink(field.Code.ToString());
        bool flag2 = hyperlink != null;
        if (flag2)
        {
            field.Link = hyperlink;
            currentHyperlink = hyperlink;
        }
    }

    /// <summary>
    /// Pops the innermost field; a hyperlink field's link is added to the paragraph at this point,
    /// after its content was filled, and an enclosing hyperlink becomes current again. An unmatched
    /// end is ignored, and a field without a separator never leaves code mode, so its code text is
    /// discarded.
    /// </summary>
    private void EndField()
    {
        if (fields.Count == 0)
        {
            return;
        }
        FlushRun();
        DocImporter.FieldState field = fields[fields.Count - 1];
        fields.RemoveAt(fields.Count - 1);
        bool flag2 = field.Link != null;
        if (flag2)
        {
            currentParagraph.Add(field.Link);
            RestoreHyperlink();
        }
    }

    /// <summary>
    /// Searches the remaining stack from innermost outward for a field that is past its separator
    /// and holds a link.
    /// </summary>
    private void RestoreHyperlink()
    {
        currentHyperlink = null;
        for (int i = fields.Count - 1; i >= 0; i--)
        {
            if (fields[i].Link != null && !fields[i].InCode)
            {
                currentHyperlink = fields[i].Link;
                return;
            }
        }
    }

    /// <summary>
    /// Returns null unless the trimmed code starts with the expected prefix, ignoring case. The
    /// first quoted string becomes Target only if it precedes the anchor switch or no switch
    /// exists, and the first quoted string after the switch becomes Anchor. If the only quotes
    /// follow the switch, both searches find the same string, so just Anchor is set. A hyperlink is
    /// returned whenever either quoted string was found, even if it is empty or unused.
    /// </summary>
    private static Hyperlink ParseHyperlink(string code)
    {
        bool flag = string.IsNullOrEmpty(code);
        Hyperlink result;
        if (flag)
        {
            result = null;
        }
        else
        {
            string input = code.Trim();
            bool flag2 = !input.StartsWith(jv.vtr(48741), StringComparison.OrdinalIgnoreCase);
            if (flag2)
            {
                result = null;
            }
            else
            {
                string text = null;
                string anchor = null;
                // The first quoted string before the anchor switch is used as the target. If
                // quotes are unbalanced, no target is set.
                int num = input.IndexOf('"');
                bool flag3 = num >= 0;
                if (flag3)
                {
                    int num2 = input.IndexOf('"', num + 1);
                    bool flag4 = num2 > num;
                    if (flag4)
                    {
                        text = input.Substring(num + 1, num2 - num - 1);
                    }
                }
                // The switch search is ordinal and case-sensitive, unlike the prefix check.
                int num3 = input.IndexOf(jv.vtr(48755), StringComparison.Ordinal);
                bool flag5 = num3 >= 0;
                if (flag5)
                {
                    // The anchor's opening quote is searched from the switch position onward.
                    int num4 = input.IndexOf('"', num3);
                    bool flag6 = num4 >= 0;
                    if (flag6)
                    {
                        int num5 = input.IndexOf('"', num4 + 1);
                        bool flag7 = num5 > num4;
                        if (flag7)
                        {
                            anchor = input.Substring(num4 + 1, num5 - num4 - 1);
                        }
                    }
                }
                Hyperlink hyperlink = new Hyperlink();
                bool flag8 = !string.IsNullOrEmpty(text) && (num3 < 0 || num < num3);
                if (flag8)
                {
                    hyperlink.Target = text;
                }
                bool flag9 = !string.IsNullOrEmpty(anchor);
                if (flag9)
                {
                    hyperlink.Anchor = anchor;
                }
                bool flag10 = text == null && anchor == null;
                if (flag10)
                {
                    result = null;
                }
                else
                {
                    result = hyperlink;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Collects consecutive characters with equal formatting keys into one run; a key change
    /// flushes the pending run first. Example: "ab" bold then "c" plain gives a run "ab" and a run
    /// "c".
    /// </summary>
    private void AppendChar(char c, CharacterFormat properties)
    {
        string text = properties.GetKey();
        bool flag = runPropertiesKey == null;
        if (flag)
        {
            runPropertiesKey = text;
            runProperties = properties;
        }
        else
        {
            bool flag2 = text != runPropertiesKey;
            if (flag2)
            {
                FlushRun();
                runPropertiesKey = text;
                runProperties = properties;
            }
        }
        runText.Append(c);
    }

    /// <summary>
    /// Turns the pending text into one run. Deletion is checked first, so a run marked both deleted
    /// and inserted is emitted as a deletion, wrapped with the second author and time; inserted
    /// runs use the first author and time. The buffer and key are cleared, but runProperties is
    /// kept.
    /// </summary>
    private void FlushRun()
    {
        bool flag = runText.Length > 0;
        if (flag)
        {
            Run run = new Run();
            if (runProperties != null)
            {
                runProperties.ApplyTo(run, styleSheet);
            }
            string text = runText.ToString();
            runText.Length = 0;
            runPropertiesKey = null;
            bool flag3 = runProperties != null && runProperties.IsMarkedDeleted;
            if (flag3)
            {
                run.AddDeletedText(text);
                DeletedRunContent deletedRunContent = new DeletedRunContent();
                SetRevision(deletedRunContent, runProperties.SecondAuthorIndex, runProperties.SecondRevisionTime);
                deletedRunContent.Add(run);
                AddContent(deletedRunContent);
            }
            else
            {
                bool flag4 = runProperties != null && runProperties.IsMarkedInserted;
                bool flag5 = flag4;
                if (flag5)
                {
                    run.AddText(text);
                    InsertedRunContent insertedRunContent = new InsertedRunContent();
                    SetRevision(insertedRunContent, runProperties.AuthorIndex, runProperties.RevisionTime);
                    insertedRunContent.Add(run);
                    AddContent(insertedRunContent);
                }
                else
                {
                    run.AddText(text);
                    AddRun(run);
                }
            }
        }
    }

    /// <summary>
    /// Each change gets the next id from revisionId, the author's name or an empty string when none
    /// is found, and a date only when the packed value decodes.
    /// </summary>
    private void SetRevision(TrackChange change, int authorIndex, int packedDate)
    {
        change.ID = (long)(++revisionId);
        string text = styleSheet.GetRevisionAuthor(authorIndex);
        change.Author = ((text != null) ? text : "");
        bool flag = TryParseDate(packedDate, out var date);
        bool flag2 = flag;
        if (flag2)
        {
            change.Date = date;
        }
    }

    /// <summary>
    /// Unpacks bit fields: minute in bits 0–5, hour in 6–10, day in 11–15, month in 16–19 and a
    /// nine-bit year offset from 1900 in bits 20–28. Zero means no date. Out-of-range fields fail
    /// early, for example a month field of 0, and combinations DateTime rejects, such as day 31 in
    /// a 30-day month, are caught and reported as false. The result is marked UTC.
    /// </summary>
    private static bool TryParseDate(int packed, out DateTime date)
    {
        date = default(DateTime);
        if (packed == 0)
        {
            return false;
        }
        int minute = packed & 0x3F;
        int hour = packed >> 6 & 0x1F;
        int day = packed >> 11 & 0x1F;
        int month = packed >> 16 & 0xF;
        int year = (packed >> 20 & 0x1FF) + 1900;
        bool flag2 = month < 1 || month > 12 || day < 1 || day > 31 || hour > 23 || minute > 59;
        if (flag2)
        {
            return false;
        }
        try
        {
            date = new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Utc);
            return true;
        }
        catch
        {
            return false;
        }
    }

    private void AddRun(Run run)
    {
        AddContent(run);
    }

    /// <summary>
    /// While a hyperlink field's result is open, all runs, revisions, pictures and references go
    /// into that hyperlink instead of the paragraph.
    /// </summary>
    private void AddContent(IParagraphContent content)
    {
        bool flag = currentHyperlink != null;
        if (flag)
        {
            currentHyperlink.Add(content);
        }
        else
        {
            currentParagraph.Add(content);
        }
    }

    /// <summary>
    /// Gives the tab or break run the surrounding formatting; a null format leaves the run plain.
    /// </summary>
    private void AddSpecialRun(CharacterFormat properties, DocImporter.BreakKind kind)
    {
        Run run = new Run();
        if (properties != null)
        {
            properties.ApplyTo(run, styleSheet);
        }
        switch (kind)
        {
            case DocImporter.BreakKind.Tab:
                run.AddTab();
                break;
            case DocImporter.BreakKind.Line:
                run.AddBreak();
                break;
            case DocImporter.BreakKind.Page:
                run.AddBreak(BreakType.Page);
                break;
        }
        AddRun(run);
    }

    /// <summary>
    /// Flushes so preceding text comes first; the id is the 1-based number from the reference map.
    /// Endnote and comment references follow the same pattern.
    /// </summary>
    private void AddFootnoteReference(int id)
    {
        FlushRun();
        Run run = new Run();
        run.Add(new FootnoteReference(id));
        AddRun(run);
    }

    private void AddEndnoteReference(int id)
    {
        FlushRun();
        Run run = new Run();
        run.Add(new global::Independentsoft.Office.Word.FootnoteEndnote.EndnoteReference(id));
        AddRun(run);
    }

    private void AddCommentReference(int id)
    {
        FlushRun();
        Run run = new Run();
        run.Add(new global::Independentsoft.Office.Word.CommentReference(id));
        AddRun(run);
    }

    /// <summary>
    /// Looks up the picture data for the anchored shape id and inserts it inline at the anchor's
    /// size. Any failure while reading or building the picture is swallowed, so a damaged shape is
    /// skipped and its character produces nothing. Pending text is flushed only when a picture will
    /// follow.
    /// </summary>
    private void AddShape(DocImporter.ShapeAnchor anchor)
    {
        try
        {
            bool flag = pictures == null;
            if (!flag)
            {
                bool flag2 = pictures.TryGetShapeBlip(anchor.ShapeId, out var bytes, out var extension);
                if (flag2)
                {
                    FlushRun();
                    pictureCount++;
                    // The counter is incremented first, so the first picture's file name, ID and
                    // name all use 1; only ID is formatted with the invariant culture.
                    DrawingObject drawingObject = new DrawingObject(new Inline(new Picture(jv.vtr(32224) + pictureCount.ToString() + extension, bytes))
                    {
                        Size = new DrawingObjectSize(anchor.Width, anchor.Height),
                        ID = pictureCount.ToString(CultureInfo.InvariantCulture),
                        Name = jv.vtr(53823) + pictureCount.ToString()
                    });
                    Run run = new Run();
                    run.Add(drawingObject);
                    AddRun(run);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Works like AddShape, but reads the picture from the data stream at the character's picture
    /// location, with the size taken from that block's header.
    /// </summary>
    private void AddPicture(CharacterFormat properties)
    {
        try
        {
            bool flag = TryReadPicture(properties.PictureLocation, out var bytes, out var extension, out var width, out var height);
            bool flag2 = !flag;
            if (!flag2)
            {
                FlushRun();
                pictureCount++;
                DrawingObject drawingObject = new DrawingObject(new Inline(new Picture(jv.vtr(32224) + pictureCount.ToString() + extension, bytes))
                {
                    Size = new DrawingObjectSize(width, height),
                    ID = pictureCount.ToString(CultureInfo.InvariantCulture),
                    Name = jv.vtr(53823) + pictureCount.ToString()
                });
                Run run = new Run();
                run.Add(drawingObject);
                AddRun(run);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Reads a picture block at offset in the data stream: a 32-bit total size, a 16-bit header
    /// size, and 16-bit width and height at bytes 28 and 30. Sizes default to 914400 and are
    /// multiplied by 635 when within 1..31679, so 1440 becomes 914400. Three searches follow in
    /// order: an embedded picture record, a raw byte signature, and finally a picture store index
    /// found in the block's records.
    /// </summary>
    private bool TryReadPicture(int offset, out byte[] bytes, out string extension, out long width, out long height)
    {
        bytes = null;
        extension = null;
        width = 914400L;
        height = 914400L;
        // At least the 8 bytes holding the total size and header size must lie inside the stream.
        if (dataStream == null || offset < 0 || offset + 8 > dataStream.Length)
        {
            return false;
        }
        int size = LittleEndian.ReadInt32(dataStream, offset);
        int headerSize = LittleEndian.ReadUInt16(dataStream, offset + 4);
        // The block must be larger than its header and end within the stream.
        if (size <= headerSize || offset + size > dataStream.Length)
        {
            return false;
        }
        int widthTwips = LittleEndian.ReadInt16(dataStream, offset + 28);
        int heightTwips = LittleEndian.ReadInt16(dataStream, offset + 30);
        if (widthTwips > 0 && widthTwips < 31680)
        {
            width = widthTwips * 635L;
        }
        if (heightTwips > 0 && heightTwips < 31680)
        {
            height = heightTwips * 635L;
        }
        int start = offset + headerSize;
        int end = offset + size;
        // Every byte offset is tried as a record header whose type is a picture record and whose
        // length fits the block; BlipReader decides whether it really parses.
        for (int i = start; i + 8 < end; i++)
        {
            if (BlipReader.IsPictureRecord(LittleEndian.ReadUInt16(dataStream, i + 2)))
            {
                uint recordLength = LittleEndian.ReadUInt32(dataStream, i + 4);
                if (recordLength != 0U && recordLength <= (uint)(end - i) && BlipReader.TryRead(dataStream, i, end, out bytes, out extension))
                {
                    return true;
                }
            }
        }
        // The first signature match copies from that byte to the block end, so any trailing bytes
        // stay with the picture.
        for (int j = start; j < end - 4; j++)
        {
            bool flag7 = dataStream[j] == byte.MaxValue && dataStream[j + 1] == 216 && dataStream[j + 2] == byte.MaxValue;
            if (flag7)
            {
                bytes = CopyBytes(dataStream, j, end);
                extension = jv.vtr(6957);
                return true;
            }
            bool flag8 = dataStream[j] == 137 && dataStream[j + 1] == 80 && dataStream[j + 2] == 78 && dataStream[j + 3] == 71;
            if (flag8)
            {
                bytes = CopyBytes(dataStream, j, end);
                extension = jv.vtr(6944);
                return true;
            }
        }
        // Last resort: walk the block's records for a property holding a positive picture store
        // index.
        int blipIndex = FindBlipIndex(start, end);
        if (blipIndex > 0 && pictures != null && pictures.TryGetBlip(blipIndex, out bytes, out extension))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Copies the range [start, end); end must not be less than start.
    /// </summary>
    private static byte[] CopyBytes(byte[] source, int start, int end)
    {
        byte[] array = new byte[end - start];
        Array.Copy(source, start, array, 0, array.Length);
        return array;
    }

    /// <summary>
    /// Walks records with an 8-byte header: version in the low four bits of byte 0, type at byte 2,
    /// content length at byte 4. A record of type 61451 holds a property table whose entry count is
    /// the first 16-bit word shifted right by four; a record with version 15 is a container and is
    /// searched recursively. Content ends are clamped to the block end, and a zero length stops the
    /// walk so it cannot loop in place. Returns the first positive value found, or -1.
    /// </summary>
    private int FindBlipIndex(int start, int end)
    {
        int i = start;
        while (i + 8 <= end)
        {
            int version = dataStream[i] & 15;
            ushort type = LittleEndian.ReadUInt16(dataStream, i + 2);
            uint length = LittleEndian.ReadUInt32(dataStream, i + 4);
            int contentStart = i + 8;
            int contentEnd = (int)Math.Min((long)end, i + 8L + length);
            if (type == 61451)
            {
                int count = LittleEndian.ReadUInt16(dataStream, i) >> 4;
                int found = FindBlipProperty(contentStart, contentEnd, count);
                if (found > 0)
                {
                    return found;
                }
            }
            else if (version == 15)
            {
                int nested = FindBlipIndex(contentStart, contentEnd);
                if (nested > 0)
                {
                    return nested;
                }
            }
            if (length == 0U)
            {
                break;
            }
            i = (int)(i + 8L + length);
        }
        return -1;
    }

    /// <summary>
    /// Entries are 6 bytes: a 16-bit id and a 32-bit value. The low 14 bits give the property
    /// number and the top bit marks a complex value; only a simple property 260 with a positive
    /// value is returned. Reading stops after count entries or at the range end.
    /// </summary>
    private int FindBlipProperty(int start, int end, int count)
    {
        int position = start;
        for (int n = 0; n < count && position + 6 <= end; n++)
        {
            ushort id = LittleEndian.ReadUInt16(dataStream, position);
            int value = LittleEndian.ReadInt32(dataStream, position + 2);
            int property = id & 0x3FFF;
            bool complex = (id & 0x8000) != 0;
            if (property == 260 && !complex && value > 0)
            {
                return value;
            }
            position += 6;
        }
        return -1;
    }

    /// <summary>
    /// Places the finished paragraph by its table depth, closing deeper open tables first so that
    /// leaving a nested table ends it. Outside tables the paragraph goes to the current target. A
    /// row-end paragraph reads the row geometry, closes any pending cell and the row, and is not
    /// stored itself; a cell end adds the paragraph and closes the cell; other table paragraphs
    /// accumulate in the level's content.
    /// </summary>
    private void CompleteParagraph(ParagraphFormat properties, char mark, SprmGroup tableProperties)
    {
        int depth = GetTableDepth(properties, mark, out var rowEnd, out var cellEnd);
        CloseLevels(depth);
        if (depth <= 0)
        {
            addParagraph(currentParagraph);
            currentParagraph = null;
            return;
        }
        DocImporter.TableLevel level = GetLevel(depth);
        if (rowEnd)
        {
            // Row geometry comes from the row-end paragraph's direct properties; without them the
            // row keeps null boundaries, which later disables the shared grid.
            if (tableProperties.Data != null && tableProperties.Length > 0)
            {
                TryReadTableRow(tableProperties, out level.Boundaries, out level.Merges);
            }
            if (level.Content.Count > 0)
            {
                CloseCell(level);
            }
            CloseRow(level);
        }
        else if (cellEnd)
        {
            level.Content.Add(currentParagraph);
            CloseCell(level);
        }
        else
        {
            level.Content.Add(currentParagraph);
        }
        currentParagraph = null;
    }

    /// <summary>
    /// Creates a level on first use and raises deepestLevel, so CloseLevels knows where to start.
    /// </summary>
    private DocImporter.TableLevel GetLevel(int depth)
    {
        bool flag = !tableLevels.TryGetValue(depth, out var level);
        if (flag)
        {
            level = new DocImporter.TableLevel();
            tableLevels[depth] = level;
        }
        bool flag2 = depth > deepestLevel;
        if (flag2)
        {
            deepestLevel = depth;
        }
        return level;
    }

    /// <summary>
    /// Finishes every level deeper than depth, innermost first: pending content becomes a cell,
    /// pending cells a row, and rows a table. The table goes into the parent level's content,
    /// becoming part of the parent's next cell, or to the target at depth 1. Example: deepest 2 and
    /// depth 0 add level 2's table to level 1, which then closes into a cell, row and table for
    /// addTable. Afterwards deepestLevel is recomputed from the remaining keys.
    /// </summary>
    private void CloseLevels(int depth)
    {
        for (int i = deepestLevel; i > depth; i--)
        {
            bool flag = !tableLevels.TryGetValue(i, out var value);
            if (!flag)
            {
                if (value.Content.Count > 0)
                {
                    CloseCell(value);
                }
                bool flag2 = value.Cells.Count > 0;
                if (flag2)
                {
                    CloseRow(value);
                }
                // A level without any completed row produces no table and is simply discarded.
                bool flag3 = value.HasRows;
                if (flag3)
                {
                    Table table = BuildTable(value);
                    bool flag4 = i - 1 >= 1;
                    if (flag4)
                    {
                        GetLevel(i - 1).Content.Add(table);
                    }
                    else
                    {
                        addTable(table);
                    }
                }
                tableLevels.Remove(i);
            }
        }
        deepestLevel = 0;
        using (Dictionary<int, DocImporter.TableLevel>.KeyCollection.Enumerator enumerator = tableLevels.Keys.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                int current = enumerator.Current;
                bool flag5 = current > deepestLevel;
                if (flag5)
                {
                    deepestLevel = current;
                }
            }
        }
    }

    /// <summary>
    /// An empty cell gets one empty paragraph, so every cell holds at least one block; the content
    /// list is then cleared for the next cell.
    /// </summary>
    private void CloseCell(DocImporter.TableLevel level)
    {
        Cell cell = new Cell();
        bool flag = level.Content.Count == 0;
        if (flag)
        {
            cell.Add(new global::Independentsoft.Office.Word.Paragraph());
        }
        else
        {
            foreach (IBlockElement blockElement in level.Content)
            {
                cell.Add(blockElement);
            }
        }
        level.Content.Clear();
        level.Cells.Add(cell);
    }

    /// <summary>
    /// Rows without cells are ignored. The cell list is copied because Cells is reused, and the
    /// row's boundaries and merge flags are stored at the same index as the row, then reset for the
    /// next row.
    /// </summary>
    private void CloseRow(DocImporter.TableLevel level)
    {
        bool flag = level.Cells.Count == 0;
        if (!flag)
        {
            level.Rows.Add(new List<Cell>(level.Cells));
            level.RowBoundaries.Add(level.Boundaries);
            level.RowMerges.Add(level.Merges);
            level.Cells.Clear();
            level.Boundaries = null;
            level.Merges = null;
            level.HasRows = true;
        }
    }

    /// <summary>
    /// A shared grid is used only when every row has a boundary array with one more entry than its
    /// cells; otherwise no grid and no spans are set. The grid is the sorted union of all
    /// boundaries, each column the gap between neighbours. Example: rows [0,1000,3000] and
    /// [0,2000,3000] give grid 0,1000,2000,3000, three columns of 1000, and the first row's second
    /// cell spans 2. Merge flag 1 restarts a vertical merge, and any other nonzero value continues
    /// it.
    /// </summary>
    private Table BuildTable(DocImporter.TableLevel level)
    {
        Table table = new Table();
        bool uniform = level.Rows.Count > 0;
        for (int i = 0; i < level.Rows.Count; i++)
        {
            int[] array = level.RowBoundaries[i];
            bool flag4 = array == null || array.Length != level.Rows[i].Count + 1;
            if (flag4)
            {
                uniform = false;
                break;
            }
        }
        int[] array2 = uniform ? CollectBoundaries(level.RowBoundaries) : new int[0];
        bool flag5 = array2.Length >= 2;
        if (flag5)
        {
            TableGrid tableGrid = new TableGrid();
            for (int j = 0; j < array2.Length - 1; j++)
            {
                tableGrid.Columns.Add(new TableGridColumn((long)(array2[j + 1] - array2[j])));
            }
            table.Grid = tableGrid;
        }
        for (int k = 0; k < level.Rows.Count; k++)
        {
            List<Cell> list = level.Rows[k];
            int[] array3 = level.RowBoundaries[k];
            int[] array4 = level.RowMerges[k];
            Row row = new Row();
            for (int l = 0; l < list.Count; l++)
            {
                bool flag6 = array2.Length >= 2;
                if (flag6)
                {
                    // array3 is non-null here, because a grid of two or more boundaries exists
                    // only when every row passed the uniform check.
                    int num = CountSpan(array2, array3[l], array3[l + 1]);
                    bool flag7 = num > 1;
                    if (flag7)
                    {
                        list[l].GridSpan = num;
                    }
                }
                bool flag8 = array4 != null && l < array4.Length && array4[l] != 0;
                if (flag8)
                {
                    list[l].VerticallyMergedCell = new VerticallyMergedCell((array4[l] == 1) ? MergeCellType.Restart : MergeCellType.Continue);
                }
                row.Add(list[l]);
            }
            table.Add(row);
        }
        return table;
    }

    /// <summary>
    /// SortedSet removes duplicates and orders the boundaries ascending; rows with fewer than two
    /// boundaries add nothing.
    /// </summary>
    private static int[] CollectBoundaries(List<int[]> rows)
    {
        SortedSet<int> sortedSet = new SortedSet<int>();
        foreach (int[] array in rows)
        {
            bool flag = array != null && array.Length >= 2;
            if (flag)
            {
                int[] array2 = array;
                for (int i = 0; i < array2.Length; i++)
                {
                    int item = array2[i];
                    sortedSet.Add(item);
                }
            }
        }
        int[] array3 = new int[sortedSet.Count];
        sortedSet.CopyTo(array3);
        return array3;
    }

    /// <summary>
    /// Counts grid boundaries in (left, right], each being the right edge of one covered column.
    /// Example: grid 0,1000,2000,3000 and a cell 1000..3000 count 2000 and 3000, giving 2.
    /// </summary>
    private static int CountSpan(int[] boundaries, int left, int right)
    {
        int num = 0;
        for (int i = 0; i < boundaries.Length; i++)
        {
            bool flag = boundaries[i] > left && boundaries[i] <= right;
            if (flag)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Uses the first property with code 54792. The byte two past its start gives the cell count n,
    /// accepted from 1 to 64; n+1 signed 16-bit boundaries follow, then n descriptors of 20 bytes
    /// whose first word carries merge flags. Example: n = 3 reads 4 boundaries in 8 bytes, then
    /// descriptors at 20-byte steps. Flag 0x20 marks a merged cell: 1 if 0x40 is also set,
    /// otherwise 2; 0 means none. A descriptor past the data stops the loop and leaves the rest 0.
    /// </summary>
    private bool TryReadTableRow(SprmGroup grpprl, out int[] boundaries, out int[] merges)
    {
        boundaries = null;
        merges = null;
        using (IEnumerator<Sprm> enumerator = SprmReader.Read(grpprl.Data, grpprl.Offset, grpprl.Length).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Sprm property = enumerator.Current;
                bool flag = property.Code == 54792;
                if (flag)
                {
                    int num = property.Offset + 2;
                    bool flag2 = num >= grpprl.Data.Length;
                    if (flag2)
                    {
                        return false;
                    }
                    int num2 = grpprl.Data[num];
                    num++;
                    // This also ensures every boundary fits in the data before any is read.
                    bool flag3 = num2 <= 0 || num2 > 64 || num + (num2 + 1) * 2 > grpprl.Data.Length;
                    if (flag3)
                    {
                        return false;
                    }
                    boundaries = new int[num2 + 1];
                    for (int i = 0; i <= num2; i++)
                    {
                        boundaries[i] = LittleEndian.ReadInt16(grpprl.Data, num + i * 2);
                    }
                    int num3 = num + (num2 + 1) * 2;
                    merges = new int[num2];
                    for (int j = 0; j < num2; j++)
                    {
                        int num4 = num3 + j * 20;
                        bool flag4 = num4 + 2 > grpprl.Data.Length;
                        if (flag4)
                        {
                            break;
                        }
                        ushort num5 = LittleEndian.ReadUInt16(grpprl.Data, num4);
                        bool flag5 = (num5 & 0x20) != 0;
                        bool flag6 = (num5 & 0x40) != 0;
                        merges[j] = (!flag5) ? 0 : (flag6 ? 1 : 2);
                    }
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Each reference table is n+1 positions followed by n data entries, of which only the
    /// positions are used; data entries are 2 bytes for footnotes and endnotes and 30 for comments.
    /// </summary>
    private void ReadReferenceTables()
    {
        ReadReferencePositions(2, footnoteReferences, 2);
        ReadReferencePositions(46, endnoteReferences, 2);
        ReadReferencePositions(4, commentReferences, 30);
        ReadShapeAnchors();
    }

    /// <summary>
    /// The table holds n+1 4-byte positions, then n 26-byte entries, so n = (size-4)/30. Example:
    /// size 64 gives n 2, with entries starting at offset+12. Each entry yields the shape id and a
    /// rectangle whose width and height go through TwipsToEmu. A repeated position keeps the last
    /// entry.
    /// </summary>
    private void ReadShapeAnchors()
    {
        int offset = (int)fib.GetTableOffset(40);
        int size = (int)fib.GetTableLength(40);
        bool flag = tableStream == null || size <= 4 || offset < 0 || offset + size > tableStream.Length;
        if (!flag)
        {
            int num = (size - 4) / 30;
            int num2 = offset + (num + 1) * 4;
            for (int i = 0; i < num; i++)
            {
                int num3 = LittleEndian.ReadInt32(tableStream, offset + i * 4);
                int num4 = num2 + i * 26;
                DocImporter.ShapeAnchor anchor = default(DocImporter.ShapeAnchor);
                anchor.ShapeId = LittleEndian.ReadInt32(tableStream, num4);
                int left = LittleEndian.ReadInt32(tableStream, num4 + 4);
                int top = LittleEndian.ReadInt32(tableStream, num4 + 8);
                int right = LittleEndian.ReadInt32(tableStream, num4 + 12);
                int bottom = LittleEndian.ReadInt32(tableStream, num4 + 16);
                anchor.Width = DocImporter.TwipsToEmu(right - left);
                anchor.Height = DocImporter.TwipsToEmu(bottom - top);
                shapeAnchors[num3] = anchor;
            }
        }
    }

    /// <summary>
    /// Values from 1 to 31680 are multiplied by 635, and anything else, including zero or negative
    /// extents, falls back to 914400. Example: 720 gives 457200.
    /// </summary>
    private static long TwipsToEmu(int twips)
    {
        bool flag = twips <= 0 || twips > 31680;
        long result;
        if (flag)
        {
            result = 914400L;
        }
        else
        {
            result = twips * 635L;
        }
        return result;
    }

    /// <summary>
    /// n = (size-4)/(4+dataSize); example: a 22-byte table with 2-byte data gives 3. Each of the
    /// first n positions maps to its 1-based order, which becomes the id of the reference run. A
    /// missing or out-of-range table leaves the map empty, and a duplicate position keeps the later
    /// number.
    /// </summary>
    private void ReadReferencePositions(int index, Dictionary<int, int> references, int dataSize)
    {
        int offset = (int)fib.GetTableOffset(index);
        int size = (int)fib.GetTableLength(index);
        bool flag = tableStream == null || size <= 4 || offset < 0 || offset + size > tableStream.Length;
        if (!flag)
        {
            int num = (size - 4) / (4 + dataSize);
            for (int i = 0; i < num; i++)
            {
                int num2 = LittleEndian.ReadInt32(tableStream, offset + i * 4);
                references[num2] = i + 1;
            }
        }
    }

    /// <summary>
    /// Consecutive position entries bound each note's text relative to the footnote story start,
    /// note i covering entries i-1 to i. Empty, inverted or out-of-story ranges are skipped, but
    /// numbering still follows the entry index, so ids stay aligned with reference ids. Each note
    /// gets its own target before ReadRange.
    /// </summary>
    private void ReadFootnotes(int start, int end)
    {
        bool flag = fib.FootnoteTextLength <= 0;
        if (!flag)
        {
            int[] array = ReadPlcPositions(3);
            bool flag2 = array == null || array.Length < 2;
            if (!flag2)
            {
                for (int i = 1; i < array.Length; i++)
                {
                    int storyStart = start + array[i - 1];
                    int storyEnd = start + array[i];
                    bool flag4 = storyEnd <= storyStart || storyStart < start || storyEnd > end;
                    if (!flag4)
                    {
                        Footnote footnote = new Footnote(i);
                        SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(footnote.Add), new Action<Table>(footnote.Add));
                        ReadRange(storyStart, storyEnd);
                        document.Footnotes.Add(footnote);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scheme as footnotes, from table 47, into the document's endnotes.
    /// </summary>
    private void ReadEndnotes(int start, int end)
    {
        bool flag = fib.EndnoteTextLength <= 0;
        if (!flag)
        {
            int[] array = ReadPlcPositions(47);
            bool flag2 = array == null || array.Length < 2;
            if (!flag2)
            {
                for (int i = 1; i < array.Length; i++)
                {
                    int storyStart = start + array[i - 1];
                    int storyEnd = start + array[i];
                    bool flag4 = storyEnd <= storyStart || storyStart < start || storyEnd > end;
                    if (!flag4)
                    {
                        Endnote endnote = new Endnote(i);
                        SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(endnote.Add), new Action<Table>(endnote.Add));
                        ReadRange(storyStart, storyEnd);
                        document.Endnotes.Add(endnote);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same scheme with table 5; the comment id is the entry index, matching commentReferences.
    /// </summary>
    private void ReadComments(int start, int end)
    {
        bool flag = fib.CommentTextLength <= 0;
        if (!flag)
        {
            int[] array = ReadPlcPositions(5);
            bool flag2 = array == null || array.Length < 2;
            if (!flag2)
            {
                for (int i = 1; i < array.Length; i++)
                {
                    int storyStart = start + array[i - 1];
                    int storyEnd = start + array[i];
                    bool flag4 = storyEnd <= storyStart || storyStart < start || storyEnd > end;
                    if (!flag4)
                    {
                        global::Independentsoft.Office.Word.Comment comment = new global::Independentsoft.Office.Word.Comment(i);
                        SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(comment.Add), new Action<Table>(comment.Add));
                        ReadRange(storyStart, storyEnd);
                        document.Comments.Add(comment);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The story position table is read with entries 0–5 unused, then six stories per section: even
    /// header, header, even footer, footer, first header, first footer. For each kind the last
    /// section with a non-empty story wins, and all go onto the body's single section. When section
    /// 0 has the title-page property, the first-page stories come from section 0 only, entries 10
    /// and 11, and the first-page flag is set.
    /// </summary>
    private void ReadHeadersAndFooters(int start, int end)
    {
        bool flag = fib.HeaderTextLength <= 0;
        if (!flag)
        {
            int[] array = ReadPlcPositions(11);
            // Seven or more entries are required before any story is tried; ReadStory still checks
            // each pair.
            bool flag2 = array == null || array.Length <= 6;
            if (!flag2)
            {
                int sectionCount = GetSectionCount();
                Section section = body.Section;
                ReadStoryForSections(array, start, end, sectionCount, 0, HeaderFooterType.Even, section, true);
                ReadStoryForSections(array, start, end, sectionCount, 1, HeaderFooterType.Default, section, true);
                ReadStoryForSections(array, start, end, sectionCount, 2, HeaderFooterType.Even, section, false);
                ReadStoryForSections(array, start, end, sectionCount, 3, HeaderFooterType.Default, section, false);
                if (HasTitlePage(0))
                {
                    section.FirstPageHeadersAndFooters = Independentsoft.Office.ExtendedBoolean.True;
                    ReadFirstStory(array, start, end, 10, HeaderFooterType.First, section, true);
                    ReadFirstStory(array, start, end, 11, HeaderFooterType.First, section, false);
                }
                else
                {
                    ReadStoryForSections(array, start, end, sectionCount, 4, HeaderFooterType.First, section, true);
                    ReadStoryForSections(array, start, end, sectionCount, 5, HeaderFooterType.First, section, false);
                }
            }
        }
    }

    /// <summary>
    /// The section table holds count+1 positions, then count 12-byte descriptors, so count =
    /// (size-4)/16; example: size 36 gives count 2, with descriptors at offset+12. The descriptor's
    /// 32-bit value at byte 2 is an offset into the main stream, where a 16-bit length precedes a
    /// property group. The first property with code 12298 decides, nonzero meaning true, and any
    /// out-of-range value gives false.
    /// </summary>
    private bool HasTitlePage(int sectionIndex)
    {
        int offset = (int)fib.GetTableOffset(6);
        int size = (int)fib.GetTableLength(6);
        if (tableStream == null || size <= 4 || offset < 0 || offset + size > tableStream.Length)
        {
            return false;
        }
        int count = (size - 4) / 16;
        if (sectionIndex < 0 || sectionIndex >= count)
        {
            return false;
        }
        int descriptor = offset + (count + 1) * 4 + sectionIndex * 12;
        int sepxOffset = LittleEndian.ReadInt32(tableStream, descriptor + 2);
        if (sepxOffset < 0 || sepxOffset + 2 > wordDocumentStream.Length)
        {
            return false;
        }
        int length = LittleEndian.ReadUInt16(wordDocumentStream, sepxOffset);
        if (length <= 0 || sepxOffset + 2 + length > wordDocumentStream.Length)
        {
            return false;
        }
        using (IEnumerator<Sprm> enumerator = SprmReader.Read(wordDocumentStream, sepxOffset + 2, length).GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                Sprm property = enumerator.Current;
                bool flag9 = property.Code == 12298;
                if (flag9)
                {
                    return property.ByteValue != 0;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reads one fixed entry pair when it is in range and non-empty.
    /// </summary>
    private void ReadFirstStory(int[] positions, int start, int end, int index, HeaderFooterType type, Section section, bool isHeader)
    {
        bool flag = index + 1 >= positions.Length;
        if (!flag)
        {
            bool flag2 = positions[index + 1] > positions[index];
            if (flag2)
            {
                ReadStory(positions, start, end, index, type, section, isHeader);
            }
        }
    }

    /// <summary>
    /// Uses the same count formula as HasTitlePage but never returns less than 1, so section 0's
    /// stories are tried even without a section table.
    /// </summary>
    private int GetSectionCount()
    {
        int size = (int)fib.GetTableLength(6);
        if (size > 4)
        {
            int count = (size - 4) / 16;
            return (count >= 1) ? count : 1;
        }
        return 1;
    }

    /// <summary>
    /// Tries sections from last to first and stops at the first non-empty story. Example: two
    /// sections and story 1 try entry 13 first, then 7.
    /// </summary>
    private void ReadStoryForSections(int[] positions, int start, int end, int sectionCount, int storyIndex, HeaderFooterType type, Section section, bool isHeader)
    {
        for (int i = sectionCount - 1; i >= 0; i--)
        {
            int num = 6 + i * 6 + storyIndex;
            bool flag = num + 1 >= positions.Length;
            if (!flag)
            {
                bool flag2 = positions[num + 1] > positions[num];
                if (flag2)
                {
                    ReadStory(positions, start, end, num, type, section, isHeader);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Entry pairs are relative to the header story start; a pair that is empty or falls outside
    /// [start, end) is skipped. A new header or footer replaces any already set for that type on
    /// the section.
    /// </summary>
    private void ReadStory(int[] positions, int start, int end, int index, HeaderFooterType type, Section section, bool isHeader)
    {
        if (index + 1 >= positions.Length)
        {
            return;
        }
        int storyStart = start + positions[index];
        int storyEnd = start + positions[index + 1];
        if (storyEnd <= storyStart || storyStart < start || storyEnd > end)
        {
            return;
        }
        if (isHeader)
        {
            Header header = new Header();
            header.Type = type;
            SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(header.Add), new Action<Table>(header.Add));
            ReadRange(storyStart, storyEnd);
            DocImporter.SetHeader(section, type, header);
        }
        else
        {
            Footer footer = new Footer();
            footer.Type = type;
            SetTarget(new Action<global::Independentsoft.Office.Word.Paragraph>(footer.Add), new Action<Table>(footer.Add));
            ReadRange(storyStart, storyEnd);
            DocImporter.SetFooter(section, type, footer);
        }
    }

    /// <summary>
    /// Default and any other type go to the plain Header slot; SetFooter does the same for footers.
    /// </summary>
    private static void SetHeader(Section section, HeaderFooterType type, Header header)
    {
        switch (type)
        {
            case HeaderFooterType.First:
                section.FirstPageHeader = header;
                return;
            case HeaderFooterType.Even:
                section.EvenPageHeader = header;
                return;
            default:
                section.Header = header;
                return;
        }
    }

    private static void SetFooter(Section section, HeaderFooterType type, Footer footer)
    {
        switch (type)
        {
            case HeaderFooterType.First:
                section.FirstPageFooter = footer;
                return;
            case HeaderFooterType.Even:
                section.EvenPageFooter = footer;
                return;
            default:
                section.Footer = footer;
                return;
        }
    }

    /// <summary>
    /// Reads the whole table as size/4 32-bit values; a table under 8 bytes, fewer than two values,
    /// gives null. Callers use consecutive pairs as story bounds.
    /// </summary>
    private int[] ReadPlcPositions(int index)
    {
        int offset = (int)fib.GetTableOffset(index);
        int size = (int)fib.GetTableLength(index);
        if (tableStream == null || size < 8 || offset < 0 || offset + size > tableStream.Length)
        {
            return null;
        }
        int num = size / 4;
        int[] array = new int[num];
        for (int i = 0; i < num; i++)
        {
            array[i] = LittleEndian.ReadInt32(tableStream, offset + i * 4);
        }
        return array;
    }

    /// <summary>
    /// One open field: InCode starts true and turns false at the separator, Code collects the code
    /// text, and Link is set when the code parsed as a hyperlink.
    /// </summary>
    private sealed class FieldState
    {
        public global::Independentsoft.Office.Word.Hyperlink Link;

        public bool InCode = true;

        public readonly StringBuilder Code = new StringBuilder();
    }

    /// <summary>
    /// Build state for one nesting depth: Content holds the blocks of the open cell, Cells the open
    /// row, and Rows the finished rows, with RowBoundaries and RowMerges at matching indices.
    /// Boundaries and Merges belong to the row being built and are reset when it closes; HasRows
    /// tells CloseLevels that a table must be emitted.
    /// </summary>
    private sealed class TableLevel
    {
        public int[] Boundaries;

        public int[] Merges;

        public bool HasRows;

        public readonly List<IBlockElement> Content = new List<IBlockElement>();

        public readonly List<Cell> Cells = new List<Cell>();

        public readonly List<List<Cell>> Rows = new List<List<Cell>>();

        public readonly List<int[]> RowBoundaries = new List<int[]>();

        public readonly List<int[]> RowMerges = new List<int[]>();
    }

    /// <summary>
    /// Shape id plus width and height in the units TwipsToEmu returns.
    /// </summary>
    private struct ShapeAnchor
    {
        public int ShapeId;

        public long Width;

        public long Height;
    }

    /// <summary>
    /// Page also covers column breaks, which ProcessCharacter maps here.
    /// </summary>
    private enum BreakKind
    {
        Tab,

        Line,

        Page
    }
}
