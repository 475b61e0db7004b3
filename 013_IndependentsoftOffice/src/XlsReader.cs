/*
 * Reads a binary workbook stored in a compound file and fills a Spreadsheet.Workbook with its
 * sheets, cell values, number formats, column and row settings, merged ranges and hyperlinks. Read
 * takes the workbook stream under one of two names and splits it into records, keeping a map from
 * each record's stream offset to its list index. ReadGlobals then walks the leading records to
 * collect sheet entries, the date flag, custom format codes, the per-format number format ids and
 * the shared strings. Each sheet entry of type 0 is read by ReadSheet, which starts at the record
 * whose offset the entry stores, gathers cells per row and hands them to AddRows. Number cells get
 * formats through GetCellFormat, which caches them by format index and adds custom codes to the
 * workbook styles.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Independentsoft.Office;
using Independentsoft.Office.Spreadsheet.Xls;
using System.Linq;
using Spreadsheet = Independentsoft.Office.Spreadsheet;

sealed class XlsReader
{
    /// <summary>
    /// Raw bytes of the compound file; Read wraps them in a MemoryStream.
    /// </summary>
    readonly byte[] data;
    /// <summary>
    /// Target workbook; Read sets its date flag and ReadSheet adds each finished worksheet to it.
    /// </summary>
    readonly Spreadsheet.Workbook workbook;
    /// <summary>
    /// Set by ReadGlobals when a record with id 34 holds a nonzero first 16-bit value, and copied
    /// to the workbook after the globals are read.
    /// </summary>
    bool date1904;
    /// <summary>
    /// Every record of the stream in stream order; ReadGlobals and ReadSheet walk this list by
    /// index.
    /// </summary>
    readonly List<BiffRecord> records = new List<BiffRecord>();
    /// <summary>
    /// Maps a record's byte offset in the stream to its index in records, so a sheet's stored
    /// stream offset can be turned into a starting index.
    /// </summary>
    readonly Dictionary<int, int> recordIndexes = new Dictionary<int, int>();
    readonly List<SheetEntry> sheets = new List<SheetEntry>();
    /// <summary>
    /// Texts of the shared string table, already stripped of characters outside the XML ranges;
    /// empty until a record with id 252 is read.
    /// </summary>
    IList<string> sharedStrings = new List<string>();
    /// <summary>
    /// Format codes keyed by number format id, taken from records with id 1054 in the globals.
    /// </summary>
    readonly Dictionary<int, string> numberFormats = new Dictionary<int, string>();
    /// <summary>
    /// One number format id per record with id 224, in record order, so a cell's format index is a
    /// position in this list; short records add 0.
    /// </summary>
    readonly List<int> formatIds = new List<int>();
    /// <summary>
    /// Cache of formats built by GetCellFormat, keyed by the format index, so cells sharing an
    /// index share one CellFormat object.
    /// </summary>
    readonly Dictionary<int, Spreadsheet.Styles.CellFormat> cellFormats = new Dictionary<int, Spreadsheet.Styles.CellFormat>();

    /// <summary>
    /// Only stores its arguments; all parsing happens in Read.
    /// </summary>
    internal XlsReader(byte[] data, Spreadsheet.Workbook workbook)
    {
        this.data = data;
        this.workbook = workbook;
    }

    /// <summary>
    /// Parses the whole stream in a fixed order: records first, then the globals, which fill
    /// sheets, formats and shared strings, and only then each sheet, because sheet reading looks up
    /// those collections.
    /// </summary>
    internal void Read()
    {
        CompoundFile compoundFile = new CompoundFile(new System.IO.MemoryStream(data));
        // Tries a first stream name and falls back to a second; if neither names a stream an
        // InvalidOperationException stops reading.
        byte[] stream = GetStreamBuffer(compoundFile, jv.vtr(129671));
        if (stream == null)
        {
            stream = GetStreamBuffer(compoundFile, jv.vtr(129694));
        }
        if (stream == null)
        {
            throw new InvalidOperationException(jv.vtr(129681));
        }
        ReadRecords(stream);
        ReadGlobals();
        workbook.Date1904 = date1904;
        // Only entries with type 0 become worksheets; other entry types are skipped.
        foreach (SheetEntry sheet in sheets)
        {
            if (sheet.Type == 0)
            {
                ReadSheet(sheet);
            }
        }
    }

    /// <summary>
    /// Returns null when the name is absent or the entry is not a stream, which lets Read try
    /// another name.
    /// </summary>
    static byte[] GetStreamBuffer(CompoundFile compoundFile, string name)
    {
        Stream stream = compoundFile.Root.DirectoryEntries[name] as Stream;
        if (stream == null)
        {
            return null;
        }
        return stream.Buffer;
    }

    /// <summary>
    /// Reads records one after another until BiffReader.Read returns null; offset is advanced by
    /// the reader through the ref parameter.
    /// </summary>
    void ReadRecords(byte[] stream)
    {
        int offset = 0;
        while (true)
        {
            BiffRecord record = BiffReader.Read(stream, ref offset);
            if (record == null)
            {
                break;
            }
            // A repeated offset would overwrite the earlier index, so the map holds the last
            // record seen at each offset.
            recordIndexes[record.Offset] = records.Count;
            records.Add(record);
        }
    }

    /// <summary>
    /// Scans records from the start until the first record with id 10, which ends the globals;
    /// sheet records after it are left for ReadSheet.
    /// </summary>
    void ReadGlobals()
    {
        for (int i = 0; i < records.Count; i++)
        {
            BiffRecord record = records[i];
            if (record.Sid == 10)
            {
                break;
            }
            // A record with id 47 among the globals stops the whole read with
            // NotSupportedException.
            if (record.Sid == 47)
            {
                throw new NotSupportedException(jv.vtr(129628));
            }
            if (record.Sid == 133)
            {
                ReadBoundSheet(record);
                continue;
            }
            if (record.Sid == 34)
            {
                if (record.Data.Length >= 2 && BiffReader.GetUInt16(record.Data, 0) != 0)
                {
                    date1904 = true;
                }
                continue;
            }
            if (record.Sid == 1054)
            {
                // Needs at least a 2-byte id and a 3-byte string header; the code string starts at
                // offset 2 in the layout ReadString expects.
                if (record.Data.Length >= 5)
                {
                    int id = BiffReader.GetUInt16(record.Data, 0);
                    numberFormats[id] = ReadString(record.Data, 2);
                }
                continue;
            }
            if (record.Sid == 224)
            {
                // The number format id is the 16-bit value at offset 2; a record shorter than 4
                // bytes still adds an entry (0) so later indexes stay aligned.
                formatIds.Add(record.Data.Length >= 4 ? BiffReader.GetUInt16(record.Data, 2) : 0);
                continue;
            }
            // Any other record id is ignored; only id 252 falls through to the shared string
            // handling below.
            if (record.Sid != 252)
            {
                continue;
            }
            List<byte[]> parts = new List<byte[]>() { record.Data };
            // Records with id 60 directly after the table are gathered with it, and i is advanced
            // so the outer loop does not see them again.
            while (i + 1 < records.Count && records[i + 1].Sid == 60)
            {
                i++;
                parts.Add(records[i].Data);
            }
            // Replaces any earlier table; a later record with id 252 in the globals wins.
            sharedStrings = new SstReader(parts).Read().Select(entry => entry.Text).ToList();
            for (int j = 0; j < sharedStrings.Count; j++)
            {
                sharedStrings[j] = RemoveInvalidXmlChars(sharedStrings[j]);
            }
        }
    }

    /// <summary>
    /// Record layout used here: stream offset of the sheet at bytes 0 to 3, type at byte 5, name
    /// length at byte 6, a flag byte at 7 whose low bit selects 16-bit characters, and the name
    /// from byte 8.
    /// </summary>
    void ReadBoundSheet(BiffRecord record)
    {
        byte[] body = record.Data;
        // Records shorter than 8 bytes add no sheet entry.
        if (body.Length < 8)
        {
            return;
        }
        int position = BiffReader.GetInt32(body, 0);
        int type = body[5];
        int length = body[6];
        bool unicode = (body[7] & 1) != 0;
        string name = ReadChars(body, 8, length, unicode);
        sheets.Add(new SheetEntry() { Name = name, Position = position, Type = type });
    }

    /// <summary>
    /// Builds one worksheet from the records that start at the sheet's stored stream offset; if no
    /// record starts exactly there, the sheet is skipped and not added to the workbook.
    /// </summary>
    void ReadSheet(SheetEntry sheet)
    {
        int start;
        if (!recordIndexes.TryGetValue(sheet.Position, out start))
        {
            return;
        }
        Spreadsheet.Worksheet worksheet = new Spreadsheet.Worksheet(sheet.Name);
        Dictionary<int, List<Spreadsheet.Cell>> rows = new Dictionary<int, List<Spreadsheet.Cell>>();
        Dictionary<int, double> rowHeights = new Dictionary<int, double>();
        HashSet<int> hiddenRows = new HashSet<int>();
        // Record 2057 opens a block and 10 closes one; only records at depth 1 are read, so blocks
        // nested inside the sheet are passed over, and the loop ends when the sheet's own block
        // closes.
        int depth = 0;
        // Position of the last formula whose string result follows in a later record with id 519;
        // -1 means none is pending.
        int formulaRow = -1;
        int formulaColumn = -1;
        for (int i = start; i < records.Count; i++)
        {
            BiffRecord record = records[i];
            if (record.Sid == 2057)
            {
                depth++;
                continue;
            }
            if (record.Sid == 10)
            {
                depth--;
                if (depth <= 0)
                {
                    break;
                }
                continue;
            }
            if (depth != 1)
            {
                continue;
            }
            byte[] body = record.Data;
            int type = record.Sid;
            switch (type)
            {
                // Shared string cell: row at 0, column at 2, string index at 6; an index outside
                // the table gives an empty string instead of failing.
                case 253:
                    if (body.Length < 10)
                    {
                        continue;
                    }
                    int stringIndex = BiffReader.GetInt32(body, 6);
                    string sharedText = (stringIndex >= 0 && stringIndex < sharedStrings.Count) ? sharedStrings[stringIndex] : "";
                    SetCell(rows, BiffReader.GetUInt16(body, 0), BiffReader.GetUInt16(body, 2), CreateStringCell(sharedText));
                    break;
                // Both ids carry the text inline at offset 6 in the length, flag, characters
                // layout of ReadString.
                case 214:
                case 516:
                    if (body.Length < 8)
                    {
                        continue;
                    }
                    string labelText = ReadString(body, 6);
                    SetCell(rows, BiffReader.GetUInt16(body, 0), BiffReader.GetUInt16(body, 2), CreateStringCell(labelText));
                    break;
                // Number cell: format index at 4 and an 8-byte double at 6, so 14 bytes are the
                // minimum.
                case 515:
                    if (body.Length < 14)
                    {
                        continue;
                    }
                    double number = BiffReader.GetDouble(body, 6);
                    SetCell(rows, BiffReader.GetUInt16(body, 0), BiffReader.GetUInt16(body, 2), CreateNumberCell(number, BiffReader.GetUInt16(body, 4)));
                    break;
                // Compressed number: 32-bit value at 6 decoded by DecodeRk, format index at 4.
                case 638:
                    if (body.Length < 10)
                    {
                        continue;
                    }
                    double rkNumber = DecodeRk(BiffReader.GetInt32(body, 6));
                    SetCell(rows, BiffReader.GetUInt16(body, 0), BiffReader.GetUInt16(body, 2), CreateNumberCell(rkNumber, BiffReader.GetUInt16(body, 4)));
                    break;
                case 189:
                    ReadMulRk(rows, body);
                    break;
                // Byte 6 holds the value and byte 7 chooses between a boolean (0) and an error
                // code (nonzero).
                case 517:
                    if (body.Length < 8)
                    {
                        continue;
                    }
                    SetCell(rows, BiffReader.GetUInt16(body, 0), BiffReader.GetUInt16(body, 2), CreateBoolErrCell(body[6], body[7] != 0));
                    break;
                // Formula cell: row and column at 0 and 2, format index at 4, cached result in
                // bytes 6 to 13, formula length at 20 and tokens from 22.
                case 6:
                    if (body.Length < 14)
                    {
                        continue;
                    }
                    int cellRow = BiffReader.GetUInt16(body, 0);
                    int cellColumn = BiffReader.GetUInt16(body, 2);
                    bool isString;
                    Spreadsheet.Cell cell = ReadFormulaResult(body, out isString);
                    // Only numeric results take the cell format; booleans, errors and strings keep
                    // none.
                    if (cell.Type == Spreadsheet.CellType.Number)
                    {
                        Spreadsheet.Styles.CellFormat format = GetCellFormat(BiffReader.GetUInt16(body, 4));
                        if (format != null)
                        {
                            cell.Format = format;
                        }
                    }
                    if (body.Length >= 22)
                    {
                        int formulaLength = BiffReader.GetUInt16(body, 20);
                        string formula = Independentsoft.Office.Doc.Internal.FormulaBiff8Formatter.Format(body, 22, formulaLength);
                        // A null from the formatter leaves the cell with its cached value and no
                        // formula.
                        if (formula != null)
                        {
                            cell.Formula = new Spreadsheet.Formula(formula);
                        }
                    }
                    SetCell(rows, cellRow, cellColumn, cell);
                    // The string result of this formula is not in the record; remembering the cell
                    // lets the next record with id 519 fill it in.
                    if (isString)
                    {
                        formulaRow = cellRow;
                        formulaColumn = cellColumn;
                    }
                    break;
                case 125:
                    ReadColumnInfo(worksheet, body);
                    break;
                case 520:
                    {
                        if (body.Length < 16)
                        {
                            continue;
                        }
                        int rowIndex = BiffReader.GetUInt16(body, 0);
                        // Bit 0x40 of the flags at offset 12 marks a custom height and 0x20 a
                        // hidden row; the height is the 16-bit value at offset 6.
                        uint flags = BiffReader.GetUInt32(body, 12);
                        if ((flags & 0x40) != 0)
                        {
                            // The top bit is masked off and the rest divided by 20, so a stored
                            // 300 gives a height of 15.
                            rowHeights[rowIndex] = (BiffReader.GetUInt16(body, 6) & 0x7fff) / (double)20;
                        }
                        if ((flags & 0x20) != 0)
                        {
                            hiddenRows.Add(rowIndex);
                        }
                        break;
                    }
                case 229:
                    ReadMergedCells(worksheet, body);
                    break;
                case 440:
                    ReadHyperlink(worksheet, body);
                    break;
                // Fills the pending formula cell with the text and clears the pending position; a
                // record with id 519 with nothing pending is ignored.
                case 519:
                    {
                        if (formulaRow >= 0)
                        {
                            string resultText = ReadString(body, 0);
                            Spreadsheet.Cell formulaCell = GetCell(rows, formulaRow, formulaColumn);
                            if (formulaCell != null)
                            {
                                formulaCell.Value = resultText;
                                formulaCell.Type = Spreadsheet.CellType.String;
                            }
                            formulaRow = -1;
                            formulaColumn = -1;
                        }
                        break;
                    }
            }
        }
        // Rows are added only after the loop, once all cells, heights and hidden flags of the
        // sheet are known.
        AddRows(worksheet, rows, rowHeights, hiddenRows);
        workbook.Sheets.Add(worksheet);
    }

    /// <summary>
    /// Returns null for an index outside the format list or whose number format id is 0, so such
    /// cells keep no format.
    /// </summary>
    Spreadsheet.Styles.CellFormat GetCellFormat(int index)
    {
        if (index < 0 || index >= formatIds.Count)
        {
            return null;
        }
        int numberFormatId = formatIds[index];
        if (numberFormatId == 0)
        {
            return null;
        }
        Spreadsheet.Styles.CellFormat format;
        if (cellFormats.TryGetValue(index, out format))
        {
            return format;
        }
        format = new Spreadsheet.Styles.CellFormat();
        format.NumberFormatID = numberFormatId;
        string code;
        // Custom codes are added to the workbook styles only for ids 164 and up, and only if no
        // number format with that id is already there; lower ids get just the id.
        if (numberFormatId >= 164 && numberFormats.TryGetValue(numberFormatId, out code))
        {
            bool exists = false;
            foreach (Spreadsheet.Styles.NumberFormat numberFormat in workbook.Styles.NumberFormats)
            {
                if (numberFormat.ID == numberFormatId)
                {
                    exists = true;
                    break;
                }
            }
            if (!exists)
            {
                workbook.Styles.NumberFormats.Add(new Spreadsheet.Styles.NumberFormat(numberFormatId, code));
            }
        }
        cellFormats[index] = format;
        return format;
    }

    /// <summary>
    /// Column range and width come from offsets 0, 2 and 4, options from 8; columns are stored
    /// one-based, and the width is in 1/256 units, so 2560 becomes 10.0.
    /// </summary>
    static void ReadColumnInfo(Spreadsheet.Worksheet worksheet, byte[] body)
    {
        if (body.Length < 10)
        {
            return;
        }
        int firstColumn = BiffReader.GetUInt16(body, 0);
        int lastColumn = BiffReader.GetUInt16(body, 2);
        int width = BiffReader.GetUInt16(body, 4);
        ushort options = BiffReader.GetUInt16(body, 8);
        Spreadsheet.Column column = new Spreadsheet.Column(firstColumn + 1, lastColumn + 1);
        column.Width = width / 256.0;
        column.HasCustomWidth = true;
        // Low bit of the options marks the columns as hidden.
        if ((options & 0x1) != 0)
        {
            column.IsHidden = true;
        }
        worksheet.Columns.Add(column);
    }

    /// <summary>
    /// Reads one hyperlink record: the cell range in the first 8 bytes, flags at offset 28 and
    /// optional parts from offset 32 on, each read only when its flag bit is set and in this fixed
    /// order, since each read advances position.
    /// </summary>
    static void ReadHyperlink(Spreadsheet.Worksheet worksheet, byte[] body)
    {
        if (body.Length < 32)
        {
            return;
        }
        int firstRow = BiffReader.GetUInt16(body, 0);
        int lastRow = BiffReader.GetUInt16(body, 2);
        int firstColumn = BiffReader.GetUInt16(body, 4);
        int lastColumn = BiffReader.GetUInt16(body, 6);
        uint flags = BiffReader.GetUInt32(body, 28);
        int position = 32;
        string display = null;
        string url = null;
        string location = null;
        if ((flags & 0x10) != 0)
        {
            display = ReadCountedString(body, ref position);
        }
        if ((flags & 0x80) != 0)
        {
            // This counted string is read only to step past it; its text is discarded.
            ReadCountedString(body, ref position);
        }
        if ((flags & 0x1) != 0)
        {
            // With bit 0x100 the target is a plain counted string; otherwise a 16-byte class id
            // precedes a moniker, and its first four bytes pick the URL or the file moniker
            // reader.
            if ((flags & 0x100) != 0)
            {
                url = ReadCountedString(body, ref position);
            }
            else if (position + 16 <= body.Length)
            {
                bool isUrlMoniker = body[position] == 0xe0 && body[position + 1] == 0xc9 && body[position + 2] == 0xea && body[position + 3] == 0x79;
                bool isFileMoniker = body[position] == 0x03 && body[position + 1] == 0x03 && body[position + 2] == 0x00 && body[position + 3] == 0x00;
                // The whole class id is skipped even when it matches neither kind, in which case
                // no target is read.
                position += 16;
                if (isUrlMoniker)
                {
                    url = ReadUrlMoniker(body, ref position);
                }
                else if (isFileMoniker)
                {
                    url = ReadFileMoniker(body, ref position);
                }
            }
        }
        if ((flags & 0x8) != 0)
        {
            location = ReadCountedString(body, ref position);
        }
        // The reference joins the converted one-based column with the one-based row; a range adds
        // a separator and the last cell.
        string reference = Util.ConvertColumnIndex(firstColumn + 1) + (firstRow + 1).ToString();
        if (lastRow != firstRow || lastColumn != firstColumn)
        {
            reference = reference + jv.vtr(32408) + Util.ConvertColumnIndex(lastColumn + 1) + (lastRow + 1).ToString();
        }
        Spreadsheet.Hyperlink hyperlink = new Spreadsheet.Hyperlink();
        hyperlink.Reference = reference;
        if (display != null && display.Length > 0)
        {
            hyperlink.Display = display;
        }
        // An external target wins over an in-document location; with neither, the hyperlink is
        // dropped.
        if (url != null && url.Length > 0)
        {
            hyperlink.Location = url;
            hyperlink.IsExternal = true;
        }
        else if (location != null && location.Length > 0)
        {
            hyperlink.Location = location;
            hyperlink.IsExternal = false;
        }
        else
        {
            return;
        }
        worksheet.Hyperlinks.Add(hyperlink);
    }

    /// <summary>
    /// A 4-byte character count followed by that many 16-bit characters; if the count does not fit,
    /// position moves to the end so later reads in the record return empty.
    /// </summary>
    static string ReadCountedString(byte[] body, ref int position)
    {
        if (position + 4 <= body.Length)
        {
            int length = BiffReader.GetInt32(body, position);
            position = position + 4;
            return ReadUnicodeChars(body, ref position, length);
        }
        position = body.Length;
        return "";
    }

    /// <summary>
    /// The stored length counts bytes, so it is halved to get the number of 16-bit characters.
    /// </summary>
    static string ReadUrlMoniker(byte[] body, ref int position)
    {
        if (position + 4 <= body.Length)
        {
            int length = BiffReader.GetInt32(body, position);
            position = position + 4;
            return ReadUnicodeChars(body, ref position, length / 2);
        }
        position = body.Length;
        return "";
    }

    /// <summary>
    /// Skips 2 bytes, reads a 4-byte length, then that many 8-bit characters, dropping zero bytes;
    /// the read stops early at the end of the body.
    /// </summary>
    static string ReadFileMoniker(byte[] body, ref int position)
    {
        if (position + 6 <= body.Length)
        {
            position = position + 2;
            int length = BiffReader.GetInt32(body, position);
            position = position + 4;
            StringBuilder builder = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                if (position >= body.Length)
                {
                    break;
                }
                byte value = body[position++];
                if (value != 0)
                {
                    builder.Append((char)value);
                }
            }
            return builder.ToString();
        }
        position = body.Length;
        return "";
    }

    /// <summary>
    /// Reads count 16-bit little-endian characters; after the first zero the rest are still
    /// consumed but not kept, so position ends after the whole field. A count of zero or less reads
    /// nothing.
    /// </summary>
    static string ReadUnicodeChars(byte[] body, ref int position, int count)
    {
        StringBuilder builder = new StringBuilder(count > 0 ? count : 0);
        bool terminated = false;
        for (int i = 0; i < count; i++)
        {
            if (position + 1 >= body.Length)
            {
                position = body.Length;
                break;
            }
            char value = (char)(body[position] | (body[position + 1] << 8));
            position = position + 2;
            if (value == 0)
            {
                terminated = true;
            }
            if (terminated)
            {
                continue;
            }
            builder.Append(value);
        }
        return builder.ToString();
    }

    /// <summary>
    /// A 16-bit range count, then 8 bytes per range (first row, last row, first column, last
    /// column); a truncated range ends the loop.
    /// </summary>
    void ReadMergedCells(Spreadsheet.Worksheet worksheet, byte[] body)
    {
        if (body.Length < 2)
        {
            return;
        }
        int count = BiffReader.GetUInt16(body, 0);
        int position = 2;
        for (int i = 0; i < count; i++)
        {
            if (position + 8 > body.Length)
            {
                break;
            }
            int firstRow = BiffReader.GetUInt16(body, position);
            int lastRow = BiffReader.GetUInt16(body, position + 2);
            int firstColumn = BiffReader.GetUInt16(body, position + 4);
            int lastColumn = BiffReader.GetUInt16(body, position + 6);
            position += 8;
            string reference = Util.ConvertColumnIndex(firstColumn + 1) + (firstRow + 1).ToString() + jv.vtr(32408) + Util.ConvertColumnIndex(lastColumn + 1) + (lastRow + 1).ToString();
            worksheet.MergedCells.Add(new Spreadsheet.MergedCell(reference));
        }
    }

    /// <summary>
    /// Row at 0 and first column at 2, then 6 bytes per cell (2-byte format index, 4-byte
    /// compressed number); the record's last 2 bytes are not part of any cell, so a 24-byte body
    /// gives (24 - 6) / 6 = 3 cells in consecutive columns.
    /// </summary>
    void ReadMulRk(Dictionary<int, List<Spreadsheet.Cell>> rows, byte[] body)
    {
        if (body.Length < 6)
        {
            return;
        }
        int row = BiffReader.GetUInt16(body, 0);
        int firstColumn = BiffReader.GetUInt16(body, 2);
        int count = (body.Length - 6) / 6;
        for (int i = 0; i < count; i++)
        {
            int formatIndex = BiffReader.GetUInt16(body, 4 + i * 6);
            int rk = BiffReader.GetInt32(body, 4 + i * 6 + 2);
            SetCell(rows, row, firstColumn + i, CreateNumberCell(DecodeRk(rk), formatIndex));
        }
    }

    /// <summary>
    /// Bytes 12 and 13 both 255 mean the result is not a double: byte 6 then gives the kind (0
    /// string, 1 boolean, 2 error, other empty text) and byte 8 the value.
    /// </summary>
    static Spreadsheet.Cell ReadFormulaResult(byte[] body, out bool isString)
    {
        isString = false;
        if (body[12] == 255 && body[13] == 255)
        {
            int resultType = body[6];
            if (resultType == 0)
            {
                isString = true;
                // An empty placeholder; isString tells ReadSheet to fill it from the following
                // record with id 519.
                return CreateStringCell("");
            }
            if (resultType == 1)
            {
                return CreateBoolErrCell(body[8], false);
            }
            if (resultType == 2)
            {
                return CreateBoolErrCell(body[8], true);
            }
            return CreateStringCell("");
        }
        return new Spreadsheet.Cell(BiffReader.GetDouble(body, 6));
    }

    /// <summary>
    /// Applies the format for the index when GetCellFormat finds one; otherwise the cell keeps no
    /// format.
    /// </summary>
    Spreadsheet.Cell CreateNumberCell(double value, int formatIndex)
    {
        Spreadsheet.Cell cell = new Spreadsheet.Cell(value);
        Spreadsheet.Styles.CellFormat format = GetCellFormat(formatIndex);
        if (format != null)
        {
            cell.Format = format;
        }
        return cell;
    }

    /// <summary>
    /// Marks the cell as a string explicitly and turns null into an empty string.
    /// </summary>
    static Spreadsheet.Cell CreateStringCell(string value)
    {
        string text = value;
        if (value == null)
        {
            text = "";
        }
        return new Spreadsheet.Cell(text) { Type = Spreadsheet.CellType.String };
    }

    /// <summary>
    /// Errors become text from GetErrorText; booleans are true for any nonzero value.
    /// </summary>
    static Spreadsheet.Cell CreateBoolErrCell(int value, bool isError)
    {
        if (isError)
        {
            return new Spreadsheet.Cell() { Value = GetErrorText(value), Type = Spreadsheet.CellType.Error };
        }
        return new Spreadsheet.Cell(value != 0);
    }

    /// <summary>
    /// Codes 0, 7, 15, 23, 29, 36 and 42 each select a text; any other code gets the same text as
    /// 42.
    /// </summary>
    static string GetErrorText(int code)
    {
        switch (code)
        {
            case 0:
                return jv.vtr(129750);
            case 7:
                return jv.vtr(129711);
            case 15:
                return jv.vtr(129703);
            case 23:
                return jv.vtr(129727);
            case 29:
                return jv.vtr(129713);
            case 36:
                return jv.vtr(129674);
            case 42:
                return jv.vtr(129676);
            default:
                return jv.vtr(129676);
        }
    }

    /// <summary>
    /// Bit 0 asks for division by 100 and bit 1 marks a 30-bit signed integer in the upper bits;
    /// otherwise the upper 30 bits are the high bits of a double. Example: 402 has bit 1 set and
    /// bit 0 clear, so 402 &gt;&gt; 2 = 100, while 403 gives 100 / 100 = 1; 0x3FF00000 gives 1.0.
    /// </summary>
    static double DecodeRk(int rk)
    {
        bool divideBy100 = (rk & 0x1) != 0;
        double value = 0;
        if ((rk & 0x2) != 0)
        {
            value = rk >> 2;
        }
        else
        {
            value = BitConverter.Int64BitsToDouble(((long)(rk & ~3)) << 32);
        }
        if (divideBy100)
        {
            value /= 100;
        }
        return value;
    }

    /// <summary>
    /// Layout: 16-bit character count, one flag byte whose low bit selects 16-bit characters, then
    /// the characters; fewer than 3 bytes give an empty string.
    /// </summary>
    static string ReadString(byte[] body, int offset)
    {
        if (offset + 3 <= body.Length)
        {
            int length = BiffReader.GetUInt16(body, offset);
            bool unicode = (body[offset + 2] & 0x1) != 0;
            return ReadChars(body, offset + 3, length, unicode);
        }
        return "";
    }

    /// <summary>
    /// Reads up to count characters of 1 or 2 bytes each, stopping quietly at the end of the body,
    /// and strips characters that are invalid in XML.
    /// </summary>
    static string ReadChars(byte[] body, int offset, int count, bool unicode)
    {
        StringBuilder builder = new StringBuilder(count);
        int position = offset;
        for (int i = 0; i < count; i++)
        {
            if (unicode)
            {
                if (position + 1 >= body.Length)
                {
                    break;
                }
                builder.Append((char)(body[position] | (body[position + 1] << 8)));
                position = position + 2;
            }
            else
            {
                if (position >= body.Length)
                {
                    break;
                }
                builder.Append((char)body[position]);
                position++;
            }
        }
        return RemoveInvalidXmlChars(builder.ToString());
    }

    /// <summary>
    /// Copies into a builder only once the first invalid character is found, so a string with none
    /// is returned as the same instance; null stays null.
    /// </summary>
    internal static string RemoveInvalidXmlChars(string text)
    {
        if (text == null)
        {
            return null;
        }
        StringBuilder builder = null;
        for (int i = 0; i < text.Length; i++)
        {
            char value = text[i];
            // Keeps tab, line feed, carriage return and the XML character ranges, dropping other
            // control characters, unpaired surrogate halves and U+FFFE/U+FFFF.
            bool valid = value == '\t' || value == '\n' || value == '\r' || (value >= ' ' && value <= 55295) || (value >= 57344 && value <= 65533)
                || char.IsSurrogatePair(text, i) || (i > 0 && char.IsSurrogatePair(text, i - 1));
            if (valid)
            {
                if (builder != null)
                {
                    builder.Append(value);
                }
            }
            else if (builder == null)
            {
                builder = new StringBuilder(text.Length);
                builder.Append(text, 0, i);
            }
        }
        return (builder != null) ? builder.ToString() : text;
    }

    /// <summary>
    /// Pads the row's list with nulls so a cell's list index equals its zero-based column; a second
    /// cell at the same position replaces the first. Example: column 3 on an empty row adds three
    /// nulls and then the cell.
    /// </summary>
    static void SetCell(Dictionary<int, List<Spreadsheet.Cell>> rows, int row, int column, Spreadsheet.Cell cell)
    {
        List<Spreadsheet.Cell> cells;
        if (!rows.TryGetValue(row, out cells))
        {
            cells = new List<Spreadsheet.Cell>();
            rows[row] = cells;
        }
        while (cells.Count < column)
        {
            cells.Add(null);
        }
        if (cells.Count == column)
        {
            cells.Add(cell);
        }
        else
        {
            cells[column] = cell;
        }
    }

    /// <summary>
    /// Returns null when the row is absent or the column lies outside its list.
    /// </summary>
    static Spreadsheet.Cell GetCell(Dictionary<int, List<Spreadsheet.Cell>> rows, int row, int column)
    {
        List<Spreadsheet.Cell> cells;
        if (!rows.TryGetValue(row, out cells) || column < 0 || column >= cells.Count)
        {
            return null;
        }
        return cells[column];
    }

    /// <summary>
    /// Creates a row for every index that has cells, a height or a hidden flag, in ascending order,
    /// with one-based row numbers. Example: indexes 0 and 2 give the list row 1, null, row 3.
    /// </summary>
    static void AddRows(Spreadsheet.Worksheet worksheet, Dictionary<int, List<Spreadsheet.Cell>> rows, Dictionary<int, double> rowHeights, HashSet<int> hiddenRows)
    {
        HashSet<int> indexes = new HashSet<int>(rows.Keys);
        indexes.UnionWith(rowHeights.Keys);
        indexes.UnionWith(hiddenRows);
        List<int> sortedIndexes = new List<int>(indexes);
        sortedIndexes.Sort();
        foreach (int index in sortedIndexes)
        {
            Spreadsheet.Row row = new Spreadsheet.Row();
            row.index = index + 1;
            List<Spreadsheet.Cell> cells;
            if (rows.TryGetValue(index, out cells))
            {
                for (int i = 0; i < cells.Count; i++)
                {
                    row.Cells.Add(cells[i]);
                }
            }
            double height;
            if (rowHeights.TryGetValue(index, out height))
            {
                row.Height = height;
                row.HasCustomHeight = true;
            }
            if (hiddenRows.Contains(index))
            {
                row.IsHidden = true;
            }
            // The worksheet numbers rows by their place in the list, so empty rows before this
            // one are kept as null places.
            while (worksheet.Rows.Count < index)
            {
                worksheet.Rows.Add(null);
            }
            worksheet.Rows.Add(row);
        }
    }

    /// <summary>
    /// One sheet entry from the globals: its name, the stream offset where its records start, and
    /// its type, of which only 0 is read.
    /// </summary>
    sealed class SheetEntry
    {
        public string Name;
        public int Position;
        public int Type;
    }
}
