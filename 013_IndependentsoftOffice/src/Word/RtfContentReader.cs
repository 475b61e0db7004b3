/*
 * Converts an RTF byte array into Word content (paragraphs, formatted runs, tables and PNG or JPEG
 * inline pictures) and appends it to the Body passed to the constructor. Read scans the bytes
 * once. Braces save and restore a cloned RtfState, backslash sequences go through ReadControlWord
 * and ProcessControlWord, and other bytes go to AppendByte, which routes them by the current
 * destination: font table, color table, picture hex or body text. Body text is gathered in
 * buffers: bytes of 128 and above wait in hexBuffer until they can be decoded with the active
 * font's code page, and text waits in a StringBuilder until the formatting changes, when it
 * becomes a Run. Paragraphs go straight to the body, or, while the in-table flag is set, into
 * cell, row and table lists that are added to the body later. Font and color tables are filled as
 * they are parsed, so lookups only find entries that appear earlier in the input.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Single-pass reader whose fields hold both the parse position and the partly built output, so
    /// one instance serves one Read call; position is never reset.
    /// </summary>
    internal sealed class RtfContentReader
    {
        /// <summary>
        /// Raw RTF bytes, indexed by position, which always points at the next unread byte.
        /// </summary>
        private readonly byte[] source;
        private int position;
        /// <summary>
        /// Saved states, one per open brace; a clone is pushed on '{' and popped on '}', so
        /// formatting set inside a group is undone when the group closes.
        /// </summary>
        private readonly Stack<RtfState> stateStack = new Stack<RtfState>();
        private RtfState currentState = new RtfState();
        /// <summary>
        /// Font number from a \f entry in the font table mapped to its trimmed name; used by
        /// ApplyRunProperties for the run's ASCII and high-ANSI fonts.
        /// </summary>
        private readonly Dictionary<int, string> fontTable = new Dictionary<int, string>();
        /// <summary>
        /// Font number mapped to a Windows code page derived from \fcharset; a value of 0 means the
        /// charset was not in MapFontCharset and the default code page is used instead.
        /// </summary>
        private readonly Dictionary<int, int> fontCharsetTable = new Dictionary<int, int>();
        /// <summary>
        /// Colors in table order as six-digit hex RGB strings, or null for an entry with no
        /// components; the \cf parameter indexes this list.
        /// </summary>
        private readonly List<string> colorTable = new List<string>();
        /// <summary>
        /// Code page for decoding non-ASCII bytes when the active font has no mapped charset;
        /// replaced by the \ansicpg parameter.
        /// </summary>
        private int defaultCodePage = 1252;
        /// <summary>
        /// Font number from \deff, used whenever a run has no explicit font (fontId -1); -1 here
        /// means there is no default either.
        /// </summary>
        private int defaultFont = -1;
        /// <summary>
        /// Number of the font table entry being parsed, or -1 before the first \f, which makes
        /// FinishFontTableEntry and \fcharset do nothing.
        /// </summary>
        private int fontEntryId = -1;
        private readonly StringBuilder fontName = new StringBuilder();
        /// <summary>
        /// Text of the run being built; all of it shares bodyRunProperty and is turned into one Run
        /// by FlushRun.
        /// </summary>
        private readonly StringBuilder text = new StringBuilder();
        /// <summary>
        /// Decoded bytes of the current \pict group, from hex digit pairs, \'xx escapes or \bin
        /// data.
        /// </summary>
        private readonly List<byte> pictureData = new List<byte>();
        /// <summary>
        /// Paragraphs finished inside a table that wait for the next \cell to be placed in a cell.
        /// </summary>
        private readonly List<Paragraph> bodyParagraphs = new List<Paragraph>();
        /// <summary>
        /// Cells finished by \cell that wait for \row to be placed in a row.
        /// </summary>
        private readonly List<Tables.Cell> cells = new List<Tables.Cell>();
        /// <summary>
        /// Non-ASCII bytes gathered so that multi-byte sequences of a code page are decoded
        /// together rather than one byte at a time.
        /// </summary>
        private readonly List<byte> hexBuffer = new List<byte>();
        /// <summary>
        /// First hex digit (0–15) of a picture byte still waiting for its second digit, or -1 when
        /// no digit is pending.
        /// </summary>
        private int pendingHexHigh = -1;
        /// <summary>
        /// Characters for bytes 128 to 159 in Windows-1252, 32 entries indexed by byte minus 128;
        /// DecodeCp1252 uses it for that range only.
        /// </summary>
        private const string WindowsCp1252ExtraChars = "€\u0081‚ƒ„…†‡ˆ‰Š‹Œ\u008DŽ\u008F\u0090‘’“”•–—˜™š›œ\u009DžŸ";
        private Body body;
        /// <summary>
        /// Components of the color table entry being parsed; they stay 0 unless \red, \green or
        /// \blue sets them.
        /// </summary>
        private int colorRed;
        private int colorGreen;
        private int colorBlue;
        /// <summary>
        /// True once any color component was seen since the last ';', which separates a real color
        /// from an empty entry.
        /// </summary>
        private bool pendingColorTableEntry;
        /// <summary>
        /// Paragraph being built, or null when nothing has been started since the last paragraph,
        /// cell or picture boundary.
        /// </summary>
        private Paragraph bodyParagraph;
        /// <summary>
        /// Formatting captured when the current text run began; compared with the current
        /// formatting to decide whether a new run must start.
        /// </summary>
        private RtfContentReader.RtfRunProperties bodyRunProperty;
        /// <summary>
        /// Table under construction; created by the first \row and added to the body when a
        /// non-table paragraph arrives or Read ends.
        /// </summary>
        private Tables.Table bodyTable;
        private string pictureFormat;
        private int pictureWidth;
        private int pictureHeight;
        /// <summary>
        /// Counts pictures created, giving each a distinct file name, ID and display name such as
        /// "image1.png", "1" and "Picture 1".
        /// </summary>
        private int pictureCounter;
        /// <summary>
        /// Set by the \* symbol and consumed by the very next control word, which then decides
        /// whether the group is skipped.
        /// </summary>
        private bool pendingIgnorable;

        public RtfContentReader(byte[] source, Body body)
        {
            this.source = source;
            this.body = body;
            // A fontId of -1 means "use the default font"; the struct default of 0 would wrongly
            // select font 0.
            currentState.currentRunProperty.fontId = -1;
        }

        /// <summary>
        /// Main loop: dispatches on each byte until the end of the input, then flushes whatever is
        /// still buffered so the last paragraph and any open table are not lost.
        /// </summary>
        public void Read()
        {
            while (position < source.Length)
            {
                byte by = source[position];

                switch (by)
                {
                    // '{' starts a group; pending bytes are decoded under the outer state first,
                    // then a copy of that state is saved for the matching '}'.
                    case 123:
                        position++;
                        FlushHexBuffer();
                        stateStack.Push(currentState.Clone());
                        break;

                    // '}' ends a group; HandleCloseBrace finishes any table entry or picture
                    // before the saved state is restored.
                    case 125:
                        position++;
                        HandleCloseBrace();
                        break;

                    // Backslash starts a control word or control symbol; ReadControlWord consumes
                    // it together with its parameter.
                    case 92:
                        position++;
                        ReadControlWord();
                        break;

                    // Raw CR and LF bytes are not content in RTF and are dropped; only a backslash
                    // before a line break ends a paragraph.
                    case 13:
                    case 10:
                        position++;
                        break;

                    default:
                        position++;
                        AppendByte(by);
                        break;
                }
            }

            FlushHexBuffer();
            // With false, a paragraph is only added if content actually started one, so input
            // ending right after \par does not add an empty paragraph.
            FinalizeParagraph(false);
            FinalizeTable();
        }

        /// <summary>
        /// Closes a group: the pending font entry or picture is finished while the state still
        /// shows the group's destination, and only then is the outer state restored.
        /// </summary>
        private void HandleCloseBrace()
        {
            FlushHexBuffer();

            if (currentState.destination == RtfDestination.FontTable)
            {
                FinishFontTableEntry();
            }
            else if (currentState.destination == RtfDestination.Picture)
            {
                EndPictureData();
            }

            // An unbalanced '}' with an empty stack keeps the current state rather than failing.
            if (stateStack.Count > 0)
            {
                currentState = stateStack.Pop();
            }
        }

        /// <summary>
        /// Routes one ordinary byte by destination: hex digits in a picture, name characters in the
        /// font table, ';' in the color table, text in the body; skipped groups and other
        /// destinations drop it.
        /// </summary>
        private void AppendByte(byte b)
        {
            if (currentState.skipDestination)
            {
                return;
            }

            if (currentState.destination == RtfDestination.Picture)
            {
                // Picture data arrives as hex digits in pairs; non-hex bytes such as spaces are
                // ignored without disturbing a half-read pair. For example "8" then "9" stores
                // 8*16+9 = 137.
                int value = ReadHexValue(b);

                if (value >= 0)
                {
                    pendingHexHigh = pendingHexHigh < 0 ? value : CompletePictureByte(value);
                }

                return;
            }

            if (currentState.destination == RtfDestination.FontTable)
            {
                // ';' ends a font name; control characters below 32 are left out of it.
                if (b == 59)
                {
                    FinishFontTableEntry();
                    return;
                }

                if (b >= 32)
                {
                    fontName.Append((char)b);
                }

                return;
            }

            if (currentState.destination == RtfDestination.ColorTable)
            {
                if (b == 59)
                {
                    FinishPendingColorTableEntry();
                }

                return;
            }

            if (currentState.destination != RtfDestination.None)
            {
                return;
            }

            // ASCII goes straight into the text after earlier non-ASCII bytes are decoded, keeping
            // order; higher bytes wait so that a multi-byte character can be decoded as a whole.
            if (b < 128)
            {
                FlushHexBuffer();
                AppendText(((char)b).ToString());
            }
            else
            {
                hexBuffer.Add(b);
            }
        }

        /// <summary>
        /// Combines the waiting high nibble with the low nibble into one picture byte and returns
        /// -1 so the next digit begins a new pair.
        /// </summary>
        private int CompletePictureByte(int value)
        {
            pictureData.Add((byte)(pendingHexHigh * 16 + value));
            return -1;
        }

        /// <summary>
        /// Decodes the gathered non-ASCII bytes with the code page of the current font and adds
        /// them as text; in any non-body destination the bytes are decoded but thrown away.
        /// </summary>
        private void FlushHexBuffer()
        {
            if (hexBuffer.Count == 0)
            {
                return;
            }

            string textValue = DecodeRtfText(hexBuffer.ToArray(), CurrentCodePage());
            hexBuffer.Clear();

            if (currentState.destination == RtfDestination.None && !currentState.skipDestination)
            {
                AppendText(textValue);
            }
        }

        /// <summary>
        /// The run's font wins over the \deff font; the font's mapped charset wins over \ansicpg.
        /// For example, with \ansicpg1252 and a font declared \fcharset128, text in that font is
        /// decoded as code page 932.
        /// </summary>
        private int CurrentCodePage()
        {
            int fontId = currentState.currentRunProperty.fontId >= 0 ? currentState.currentRunProperty.fontId : defaultFont;

            if (fontId >= 0 && fontCharsetTable.TryGetValue(fontId, out int codePage) && codePage > 0)
            {
                return codePage;
            }

            return defaultCodePage;
        }

        /// <summary>
        /// Parses a control word as ASCII letters, an optional '-', optional digits and one
        /// optional space delimiter. For example "\fs24 x" gives word "fs", parameter 24, and
        /// leaves position on "x".
        /// </summary>
        private void ReadControlWord()
        {
            if (position >= source.Length)
            {
                return;
            }

            byte b = source[position];

            // A non-letter after the backslash is a one-character control symbol such as \{ or \'.
            if (!IsLetter(b))
            {
                position++;
                ReadControlSymbol(b);
                return;
            }

            int start = position;

            while (position < source.Length && IsLetter(source[position]))
            {
                position++;
            }

            string controlWord = Encoding.ASCII.GetString(source, start, position - start);

            bool hasParameter = false;
            // hasParameter is true only if a digit followed, so "\b" and "\b-" both report no
            // parameter and a value of 0.
            int sign = 1;
            int parameter = 0;

            if (position < source.Length && source[position] == 45)
            {
                sign = -1;
                position++;
            }

            while (position < source.Length && source[position] >= 48 && source[position] <= 57)
            {
                hasParameter = true;
                parameter = parameter * 10 + (source[position] - 48);
                position++;
            }

            parameter = parameter * sign;

            // Only one space is consumed as delimiter; a second space is real text.
            if (position < source.Length && source[position] == 32)
            {
                position++;
            }

            ProcessControlWord(controlWord, hasParameter, parameter);
        }

        /// <summary>
        /// Handles one-character escapes; symbols not listed here are consumed with no effect.
        /// </summary>
        private void ReadControlSymbol(byte b)
        {
            switch ((char)b)
            {
                // Escaped braces and backslash are literal text when in the body.
                case '\\':
                case '{':
                case '}':
                    if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
                    {
                        FlushHexBuffer();
                        AppendText(((char)b).ToString());
                    }

                    break;

                // \~ becomes a no-break space and \_ a non-breaking hyphen.
                case '~':
                    if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
                    {
                        FlushHexBuffer();
                        AppendText("\u00A0");
                    }

                    break;

                case '_':
                    if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
                    {
                        FlushHexBuffer();
                        AppendText("\u2011");
                    }

                    break;

                // \* marks the following control word as an optional destination; the flag is read
                // by ProcessControlWord.
                case '*':
                    pendingIgnorable = true;
                    break;

                case '\'':
                    ReadHexEscape();
                    break;

                // A backslash directly before a line break is treated like \par.
                case '\n':
                case '\r':
                    if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
                    {
                        FinalizeParagraph(true);
                    }

                    break;
            }
        }

        /// <summary>
        /// Reads the two hex digits after \'; both are consumed even if invalid, and then the byte
        /// is dropped.
        /// </summary>
        private void ReadHexEscape()
        {
            if (position + 1 >= source.Length)
            {
                return;
            }

            int high = ReadHexValue(source[position]);
            int low = ReadHexValue(source[position + 1]);
            position += 2;

            if (high < 0 || low < 0)
            {
                return;
            }

            byte value = (byte)(high * 16 + low);

            // Inside a picture the byte is stored directly, apart from the hex digit pairing used
            // for plain picture text.
            if (currentState.destination == RtfDestination.Picture)
            {
                pictureData.Add(value);
                return;
            }

            if (currentState.skipDestination || currentState.destination != RtfDestination.None)
            {
                return;
            }

            hexBuffer.Add(value);
        }

        /// <summary>
        /// Applies one control word to the current state or output; words not listed in the switch
        /// are ignored.
        /// </summary>
        private void ProcessControlWord(string word, bool hasParameter, int parameter)
        {
            bool ignorable = pendingIgnorable;
            pendingIgnorable = false;

            // A \* destination is skipped as a whole unless it is \shppict, whose picture content
            // is still read; \nonshppict is skipped below so the same picture is not read twice.
            if (ignorable && word != "shppict")
            {
                currentState.skipDestination = true;
                return;
            }

            switch (word)
            {
                case "fonttbl":

                    currentState.destination = RtfDestination.FontTable;
                    fontEntryId = -1;
                    fontName.Length = 0;
                    return;

                case "colortbl":

                    currentState.destination = RtfDestination.ColorTable;
                    colorRed = colorGreen = colorBlue = 0;
                    pendingColorTableEntry = false;
                    return;

                // These groups set a destination whose text is dropped, but control words inside
                // them still run.
                case "stylesheet":
                case "info":

                    currentState.destination = RtfDestination.Skip;
                    return;

                case "nonshppict":

                    currentState.skipDestination = true;
                    return;

                case "pict":

                    StartPicture();
                    return;

                case "ansicpg":

                    if (hasParameter)
                    {
                        defaultCodePage = parameter;
                    }

                    return;

                case "deff":

                    if (hasParameter)
                    {
                        defaultFont = parameter;
                    }

                    return;

                case "f":

                    // Inside the font table \f starts a new entry after finishing the previous
                    // one; elsewhere it changes the run font.
                    if (currentState.destination == RtfDestination.FontTable)
                    {
                        FinishFontTableEntry();
                        fontEntryId = parameter;
                        fontName.Length = 0;
                        return;
                    }

                    // Pending bytes are decoded first, because the new font may bring a different
                    // code page.
                    FlushText();
                    currentState.currentRunProperty.fontId = parameter;
                    return;

                case "fcharset":

                    // Charsets are only recorded for an entry whose \f number is known; unlisted
                    // charsets are stored as 0 and fall back to the default code page.
                    if (currentState.destination == RtfDestination.FontTable && fontEntryId >= 0)
                    {
                        fontCharsetTable[fontEntryId] = MapFontCharset(parameter);
                    }

                    return;

                // Each component marks the entry as real; the ';' that follows stores it.
                case "red":
                    colorRed = parameter;
                    pendingColorTableEntry = true;
                    return;

                case "green":
                    colorGreen = parameter;
                    pendingColorTableEntry = true;
                    return;

                case "blue":
                    colorBlue = parameter;
                    pendingColorTableEntry = true;
                    return;

                case "plain":

                    ResetRunProperties();
                    return;

                // Toggle words are on when bare or with a non-zero value: "\b" and "\b1" turn bold
                // on, "\b0" turns it off. Flushing first decodes pending bytes with the old
                // formatting.
                case "b":

                    FlushText();
                    currentState.currentRunProperty.bold = (!hasParameter) || (parameter != 0);
                    return;

                case "i":

                    FlushText();
                    currentState.currentRunProperty.italic = (!hasParameter) || (parameter != 0);
                    return;

                case "ul":

                    FlushText();
                    currentState.currentRunProperty.underline = (!hasParameter) || (parameter != 0);
                    return;

                case "ulnone":

                    FlushText();
                    currentState.currentRunProperty.underline = false;
                    return;

                case "strike":

                    FlushText();
                    currentState.currentRunProperty.strike = (!hasParameter) || (parameter != 0);
                    return;

                case "scaps":

                    FlushText();
                    currentState.currentRunProperty.smallCaps = (!hasParameter) || (parameter != 0);
                    return;

                case "caps":

                    FlushText();
                    currentState.currentRunProperty.capitalLetters = (!hasParameter) || (parameter != 0);
                    return;

                case "super":

                    FlushText();
                    currentState.currentRunProperty.verticalAlignment = 1;
                    return;

                case "sub":

                    FlushText();
                    currentState.currentRunProperty.verticalAlignment = -1;
                    return;

                case "nosupersub":

                    FlushText();
                    currentState.currentRunProperty.verticalAlignment = 0;
                    return;

                case "fs":

                    FlushText();
                    // Without a parameter the size is 0, and ApplyRunProperties then sets no font
                    // size.
                    currentState.currentRunProperty.fontSize = hasParameter ? parameter : 0;
                    return;

                case "cf":

                    // Index 0 and out-of-range values give no color when the run is built.
                    FlushText();
                    currentState.currentRunProperty.colorId = parameter;
                    return;

                // \pard resets alignment and the in-table flag but keeps the character formatting.
                case "pard":

                    ResetParagraphProperties();
                    return;

                case "ql":

                    currentState.paragraphAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Left;
                    return;

                case "qr":

                    currentState.paragraphAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Right;
                    return;

                case "qc":

                    currentState.paragraphAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Center;
                    return;

                case "qj":

                    currentState.paragraphAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.Both;
                    return;

                // A section break is handled the same as a paragraph end.
                case "par":
                case "sect":

                    FinalizeParagraph(true);
                    return;

                // Breaks and tabs become their own runs in place, after any pending text.
                case "line":

                    AppendRunContent(new Break());
                    return;

                case "page":

                    AppendRunContent(new Break(BreakType.Page));
                    return;

                case "tab":

                    AppendRunContent(new Tab());
                    return;

                // From here on finished paragraphs are kept for the next \cell instead of going to
                // the body, until \pard or the end of the group.
                case "intbl":

                    currentState.paragraphInTable = true;
                    return;

                case "cell":
                case "nestcell":

                    FinalizeCell();
                    return;

                case "row":
                case "nestrow":

                    FinalizeRow();
                    return;

                case "emdash":

                    AppendSpecialCharacter('\u2014');
                    return;

                case "endash":

                    AppendSpecialCharacter('\u2013');
                    return;

                case "bullet":

                    AppendSpecialCharacter('\u2022');
                    return;

                case "lquote":

                    AppendSpecialCharacter('\u2018');
                    return;

                case "rquote":

                    AppendSpecialCharacter('\u2019');
                    return;

                case "ldblquote":

                    AppendSpecialCharacter('\u201C');
                    return;

                case "rdblquote":

                    AppendSpecialCharacter('\u201D');
                    return;

                case "emspace":

                    AppendSpecialCharacter('\u2003');
                    return;

                case "enspace":

                    AppendSpecialCharacter('\u2002');
                    return;

                case "u":

                    AppendUnicode(parameter);
                    return;

                case "uc":

                    currentState.unicodeSkipCount = hasParameter ? parameter : 1;
                    return;

                case "pngblip":
                    pictureFormat = "png";
                    return;

                case "jpegblip":
                    pictureFormat = "jpeg";
                    return;

                // All these formats are grouped as "emf", which EndPictureData does not turn into
                // a picture.
                case "emfblip":
                case "wmetafile":
                case "dibitmap":
                case "wbitmap":
                    pictureFormat = "emf";
                    return;

                // Target size in twips, converted to drawing units in EndPictureData.
                case "picwgoal":
                    pictureWidth = parameter;
                    return;

                case "pichgoal":
                    pictureHeight = parameter;
                    return;

                // \bin is followed by raw bytes that must be read by count, not parsed as RTF.
                case "bin":

                    ReadBinaryData(parameter);
                    return;
            }
        }

        /// <summary>
        /// Decodes pending bytes before a formatting change; text already in the run buffer is
        /// split later by AppendText.
        /// </summary>
        private void FlushText()
        {
            FlushHexBuffer();
        }

        private void AppendSpecialCharacter(char value)
        {
            if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
            {
                FlushHexBuffer();
                AppendText(value.ToString());
            }
        }

        private void AppendUnicode(int value)
        {
            int c = value;

            if (value < 0)
            {
                c = value + 65536;
            }

            if (!currentState.skipDestination && currentState.destination == RtfDestination.None)
            {
                FlushHexBuffer();
                AppendText(((char)(c & 0xFFFF)).ToString());
            }

            // The fallback is skipped even when the text itself is dropped, so its bytes never
            // reach the output.
            CleanAlternateText(currentState.unicodeSkipCount);
        }

        /// <summary>
        /// Skips up to count fallback characters: each \'xx escape, control word with its
        /// parameter, control symbol or plain byte counts as one. A brace stops early so group
        /// nesting stays balanced.
        /// </summary>
        private void CleanAlternateText(int count)
        {
            int i = 0;

            while (i < count && position < source.Length)
            {
                byte b = source[position];

                if (b == 92) // backslash
                {
                    position++;

                    if (position < source.Length && source[position] == 39)
                    {
                        position++; // skip quote
                        position += 2;
                    }
                    else if (position < source.Length && IsLetter(source[position])) // control word
                    {
                        while (position < source.Length && IsLetter(source[position]))
                        {
                            position++;
                        }

                        if (position < source.Length && source[position] == 45)
                        {
                            position++; // minus
                        }

                        while (position < source.Length && source[position] >= 48 && source[position] <= 57) // digit
                        {
                            position++;
                        }

                        if (position < source.Length && source[position] == 32)
                        {
                            position++; // space
                        }
                    }
                    else
                    {
                        position++;
                    }
                }
                else if (b == 123 || b == 125) // { }
                {
                    break;
                }
                else
                {
                    position++;
                }

                i++;
            }
        }

        /// <summary>
        /// Skips length raw bytes, clamped to the input end; they are copied into the picture only
        /// inside a picture whose format is not "emf".
        /// </summary>
        private void ReadBinaryData(int length)
        {
            if (length <= 0)
            {
                return;
            }

            int end = System.Math.Min(position + length, source.Length);

            if (currentState.destination == RtfDestination.Picture && pictureFormat != "emf")
            {
                for (int i = position; i < end; i++)
                {
                    pictureData.Add(source[i]);
                }
            }

            position = end;
        }

        /// <summary>
        /// Adds text to the current run, starting a new run when formatting changed since the run
        /// began. For example, bold "ab" then \b0 and "c" gives a bold run "ab" and a plain run
        /// "c".
        /// </summary>
        private void AppendText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            EnsureParagraph();

            if (text.Length > 0 && !bodyRunProperty.Equals(currentState.currentRunProperty))
            {
                FlushRun();
            }

            if (text.Length == 0)
            {
                // The first text of a run fixes the formatting of the whole run.
                bodyRunProperty = currentState.currentRunProperty;
            }

            text.Append(value);
        }

        /// <summary>
        /// Adds a run holding one non-text item such as a break or tab, carrying the current
        /// formatting. Pending text is flushed first so it comes before the item.
        /// </summary>
        private void AppendRunContent(IRunContent content)
        {
            if (currentState.skipDestination || currentState.destination != RtfDestination.None)
            {
                return;
            }

            FlushHexBuffer();
            EnsureParagraph();
            FlushRun();

            Run run = new Run();
            ApplyRunProperties(run, currentState.currentRunProperty);
            run.Add(content);
            bodyParagraph.Add(run);
        }

        private void EnsureParagraph()
        {
            if (bodyParagraph == null)
            {
                bodyParagraph = new Paragraph();
            }
        }

        /// <summary>
        /// Turns the buffered text into a Run with the formatting captured at its start, adds it to
        /// the current paragraph and empties the buffer; it does nothing when the buffer is empty.
        /// </summary>
        private void FlushRun()
        {
            if (text.Length == 0)
            {
                return;
            }

            Run run = new Run();
            ApplyRunProperties(run, bodyRunProperty);
            run.AddText(text.ToString());
            bodyParagraph.Add(run);

            text.Length = 0;
        }

        /// <summary>
        /// Copies only features that are on into the Word run, so false flags leave the run's
        /// properties unset rather than explicitly off.
        /// </summary>
        private void ApplyRunProperties(Run run, RtfRunProperties properties)
        {
            if (properties.bold)
            {
                run.Bold = ExtendedBoolean.True;
            }

            if (properties.italic)
            {
                run.Italic = ExtendedBoolean.True;
            }

            if (properties.underline)
            {
                run.Underline = new Underline(UnderlinePattern.Single);
            }

            if (properties.strike)
            {
                run.SingleStrikethrough = ExtendedBoolean.True;
            }

            if (properties.smallCaps)
            {
                run.SmallCaps = ExtendedBoolean.True;
            }

            if (properties.capitalLetters)
            {
                run.CapitalLetters = ExtendedBoolean.True;
            }

            if (properties.verticalAlignment == 1)
            {
                run.VerticalAlignment = VerticalAlignment.Superscript;
            }
            else if (properties.verticalAlignment == -1)
            {
                run.VerticalAlignment = VerticalAlignment.Subscript;
            }

            if (properties.fontSize > 0)
            {
                run.FontSize = properties.fontSize;
            }

            // A run without a font uses \deff; fonts not found in the font table are left unset.
            int fontId = properties.fontId >= 0 ? properties.fontId : defaultFont;

            if (fontId >= 0 && fontTable.TryGetValue(fontId, out string font) && !string.IsNullOrEmpty(font))
            {
                run.AsciiFont = font;
                run.HighAnsiFont = font;
            }

            if (properties.colorId > 0 && properties.colorId < colorTable.Count)
            {
                string color = colorTable[properties.colorId];

                if (!string.IsNullOrEmpty(color))
                {
                    run.Color = new RunContentColor(color);
                }
            }
        }

        /// <summary>
        /// \plain resets all character formatting; fontId -1 restores the default font.
        /// </summary>
        private void ResetRunProperties()
        {
            FlushText();

            RtfRunProperties properties = default(RtfRunProperties);
            properties.fontId = -1;
            currentState.currentRunProperty = properties;
        }

        private void ResetParagraphProperties()
        {
            currentState.paragraphAlignment = Independentsoft.Office.Word.HorizontalAlignmentType.None;
            currentState.paragraphInTable = false;
        }

        /// <summary>
        /// Ends the current paragraph, setting the alignment from the current state. A table
        /// paragraph waits for its cell; any other paragraph first closes any open table, which
        /// keeps the table ahead of the paragraph in the body.
        /// </summary>
        private void FinalizeParagraph(bool addParagraphMark)
        {
            FlushHexBuffer();

            if (bodyParagraph == null && !addParagraphMark)
            {
                return;
            }

            EnsureParagraph();
            FlushRun();

            if (currentState.paragraphAlignment != Independentsoft.Office.Word.HorizontalAlignmentType.None)
            {
                bodyParagraph.HorizontalTextAlignment = currentState.paragraphAlignment;
            }

            if (currentState.paragraphInTable)
            {
                bodyParagraphs.Add(bodyParagraph);
            }
            else
            {
                FinalizeTable();
                body.Add(bodyParagraph);
            }

            bodyParagraph = null;
        }

        /// <summary>
        /// Wraps all paragraphs gathered since the last \cell, plus the current one, into a new
        /// cell. The current paragraph is created even when empty, so every cell has at least one
        /// paragraph.
        /// </summary>
        private void FinalizeCell()
        {
            FlushHexBuffer();
            EnsureParagraph();
            FlushRun();

            if (currentState.paragraphAlignment != Independentsoft.Office.Word.HorizontalAlignmentType.None)
            {
                bodyParagraph.HorizontalTextAlignment = currentState.paragraphAlignment;
            }

            bodyParagraphs.Add(bodyParagraph);

            bodyParagraph = null;

            Tables.Cell cell = new Tables.Cell();

            if (bodyParagraphs.Count == 0)
            {
                cell.Add(new Paragraph());
            }

            foreach (Paragraph paragraph in bodyParagraphs)
            {
                cell.Add(paragraph);
            }

            bodyParagraphs.Clear();

            cells.Add(cell);
        }

        /// <summary>
        /// Moves the pending cells into a new row on the current table, creating that table on the
        /// first row; a \row with no pending cells is ignored.
        /// </summary>
        private void FinalizeRow()
        {
            int count = cells.Count;

            if (count == 0)
            {
                return;
            }

            if (!(bodyTable != null))
            {
                bodyTable = new Tables.Table();
            }

            Tables.Row row = new Tables.Row();

            foreach (Tables.Cell cell in cells)
            {
                row.Add(cell);
            }

            cells.Clear();

            bodyTable.Add(row);
        }

        /// <summary>
        /// Adds the open table to the body and clears it, so a later table row starts a new table.
        /// </summary>
        private void FinalizeTable()
        {
            Tables.Table table = bodyTable;

            if (table != null)
            {
                body.Add(bodyTable);
                bodyTable = null;
            }
        }

        /// <summary>
        /// Stores the gathered name for the current font number, trimming spaces and any trailing
        /// ';'. Called at ';', at the next \f and at '}', so an empty name left after ';' does not
        /// overwrite the stored one.
        /// </summary>
        private void FinishFontTableEntry()
        {
            if (currentState.destination != RtfDestination.FontTable || fontEntryId < 0)
            {
                return;
            }

            string name = fontName.ToString().Trim().TrimEnd(';').Trim();

            if (name.Length > 0)
            {
                fontTable[fontEntryId] = name;
            }

            fontName.Length = 0;
        }

        /// <summary>
        /// Adds one color table entry at ';'. Example: \red255\green0\blue0; gives "FF0000"; a bare
        /// ';' gives null, which keeps later indexes in line with \cf numbers.
        /// </summary>
        private void FinishPendingColorTableEntry()
        {
            if (pendingColorTableEntry)
            {
                colorTable.Add(RgbValue(colorRed) + RgbValue(colorGreen) + RgbValue(colorBlue));
            }
            else
            {
                colorTable.Add(null);
            }

            colorRed = colorGreen = colorBlue = 0;
            pendingColorTableEntry = false;
        }

        /// <summary>
        /// Enters picture mode for the current group and clears data and size from any earlier
        /// picture.
        /// </summary>
        private void StartPicture()
        {
            currentState.destination = RtfDestination.Picture;
            pictureFormat = null;
            pictureData.Clear();
            pictureWidth = 0;
            pictureHeight = 0;
            pendingHexHigh = -1;
        }

        /// <summary>
        /// Runs on every '}' while in a picture group. Only PNG or JPEG data that is not empty
        /// becomes an inline drawing; after success the data is cleared so a later brace does not
        /// add it twice.
        /// </summary>
        private void EndPictureData()
        {
            if (pictureFormat != "png" && pictureFormat != "jpeg")
            {
                return;
            }

            if (pictureData.Count == 0)
            {
                return;
            }

            currentState.destination = RtfDestination.None;
            EnsureParagraph();
            FlushRun();

            // Twips times 635 give EMUs: 1440 twips (one inch) becomes 914400. A missing size
            // defaults to 914400 EMUs.
            long cmWidth = pictureWidth > 0 ? pictureWidth * 635L : 914400L;
            long cmHeight = pictureHeight > 0 ? pictureHeight * 635L : 914400L;

            pictureCounter++;

            string textFormat = pictureFormat == "jpeg" ? ".jpg" : ".png";

            DrawingObject drawingObject = new DrawingObject(new Drawing.Inline(new Independentsoft.Office.Drawing.Picture("image" + pictureCounter.ToString() + textFormat, pictureData.ToArray())) { Size = new Drawing.DrawingObjectSize(cmWidth, cmHeight), ID = pictureCounter.ToString(System.Globalization.CultureInfo.InvariantCulture), Name = "Picture " + pictureCounter.ToString() });

            Run run = new Run();
            run.Add(drawingObject);
            bodyParagraph.Add(run);

            pictureData.Clear();
        }

        /// <summary>
        /// True only for ASCII letters; digits, '-' and other bytes end a control word name.
        /// </summary>
        private static bool IsLetter(byte b)
        {
            if (((b >= 97)) && ((b <= 122)))
            {
                return true;
            }
            else if (((b >= 65)) && ((b <= 90)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Code page 0 or 1252 uses the built-in table; other code pages go through
        /// Encoding.GetEncoding, and any exception falls back to the 1252 table.
        /// </summary>
        private static string DecodeRtfText(byte[] data, int codepage)
        {
            int effectiveCodePage = codepage;

            if (effectiveCodePage == 0 || effectiveCodePage == 1252)
            {
                return DecodeCp1252(data);
            }

            try
            {
                return Encoding.GetEncoding(effectiveCodePage).GetString(data);
            }
            catch
            {
                return DecodeCp1252(data);
            }
        }

        /// <summary>
        /// Bytes below 128 and from 160 upward map to the same Unicode code point; 128 to 159 use
        /// the table, so byte 0x80 becomes index 0, the euro sign.
        /// </summary>
        private static string DecodeCp1252(byte[] data)
        {
            StringBuilder result = new StringBuilder(data.Length);

            foreach (byte b in data)
            {
                if (b < 128 || b >= 160)
                {
                    result.Append((char)b);
                    continue;
                }

                result.Append(WindowsCp1252ExtraChars[b - 128]);
            }

            return result.ToString();
        }

        /// <summary>
        /// Returns 0–15 for a hex digit in either case, or -1 for any other byte.
        /// </summary>
        private static int ReadHexValue(byte b)
        {
            if (b >= 48 && b <= 57)
            {
                return b - 48;
            }

            if (b >= 97 && b <= 102)
            {
                return b - 97 + 10;
            }

            if (b >= 65 && b <= 70)
            {
                return b - 65 + 10;
            }

            return -1;
        }

        /// <summary>
        /// Maps an RTF \fcharset number to a Windows code page, for example 204 to 1251 and 128 to
        /// 932; unknown values give 0.
        /// </summary>
        private static int MapFontCharset(int value)
        {
            switch (value)
            {
                case 0:
                    return 1252;

                case 77:
                    return 10000;

                case 128:
                    return 932;

                case 129:
                    return 949;

                case 134:
                    return 936;

                case 136:
                    return 950;

                case 161:
                    return 1253;

                case 162:
                    return 1254;

                case 163:
                    return 1258;

                case 177:
                    return 1255;

                case 178:
                    return 1256;

                case 186:
                    return 1257;

                case 204:
                    return 1251;

                case 222:
                    return 874;

                case 238:
                    return 1250;
            }

            return 0;
        }

        /// <summary>
        /// Clamps a color component to 0–255 and formats it as two uppercase hex digits, so 300
        /// gives "FF" and 10 gives "0A".
        /// </summary>
        private static string RgbValue(int value)
        {
            int normalized = System.Math.Max(0, System.Math.Min(value, 255));
            return normalized.ToString("X2", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Character formatting as a value type, so assigning it copies every field; a saved state
        /// or run format cannot be changed through the current state.
        /// </summary>
        private struct RtfRunProperties
        {
            public bool bold;
            public bool italic;
            public bool underline;
            public bool strike;
            public bool smallCaps;
            public bool capitalLetters;
            /// <summary>
            /// 1 for superscript, -1 for subscript, 0 for normal.
            /// </summary>
            public int verticalAlignment;
            public int fontSize;
            public int fontId;
            public int colorId;

            /// <summary>
            /// Field-by-field comparison; any difference makes AppendText start a new run.
            /// </summary>
            public bool Equals(RtfRunProperties p)
            {
                return bold == p.bold &&
                       italic == p.italic &&
                       underline == p.underline &&
                       strike == p.strike &&
                       smallCaps == p.smallCaps &&
                       capitalLetters == p.capitalLetters &&
                       verticalAlignment == p.verticalAlignment &&
                       fontSize == p.fontSize &&
                       fontId == p.fontId &&
                       colorId == p.colorId;
            }
        }

        /// <summary>
        /// Per-group parser state; Clone copies every field, so the saved copy and the current
        /// state change independently.
        /// </summary>
        private sealed class RtfState
        {
            public RtfRunProperties currentRunProperty;
            public RtfDestination destination = RtfDestination.None;
            public int unicodeSkipCount = 1;
            /// <summary>
            /// When true, all text and content in this group and its nested groups is dropped.
            /// </summary>
            public bool skipDestination;
            public bool paragraphInTable;
            public HorizontalAlignmentType paragraphAlignment = HorizontalAlignmentType.None;

            public RtfState Clone()
            {
                return new RtfState()
                {
                    currentRunProperty = currentRunProperty,
                    destination = destination,
                    unicodeSkipCount = unicodeSkipCount,
                    skipDestination = skipDestination,
                    paragraphAlignment = paragraphAlignment,
                    paragraphInTable = paragraphInTable
                };
            }
        }

        /// <summary>
        /// Where ordinary bytes in the current group go; only None sends text into the document.
        /// </summary>
        private enum RtfDestination
        {
            None = 0,
            FontTable = 1,
            ColorTable = 2,
            Field = 3,
            Shape = 4,
            Picture = 5,
            Skip = 6
        }
    }
}
