/*
 * Lays out and encodes document content for a PDF writer. BreakIntoLines runs items through
 * SplitIntoWords, measures each piece with MeasureText and GetTabWidth, and packs them into lines,
 * splitting anything that is too wide. MeasureText sums per-character widths from the static
 * qka–qkf tables and uses GetWidthSubstitute for characters above '~'. Separately, EscapePdfText
 * (with ToWinAnsi) and GetPdfColor turn text and colors into PDF string and number syntax.
 * GetImageData, GetImageFormat, ReadJpegSize and Decompress get image bytes and their properties,
 * and the methods share no mutable instance state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Office.Odf.Drawing;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a text document.
    /// </summary>
    public partial class TextDocument : Document
    {
        /// <summary>
        /// Returns one list per output line and never an empty line. Each non-tab, non-qtk piece is
        /// measured, and wrapping is decided by its width without trailing spaces. The first line's
        /// width is reduced by a positive indent. A piece that cannot fit on an empty line is cut
        /// character by character onto lines of its own. Tab items get their computed advance
        /// stored in qtf.
        /// </summary>
        private List<List<iq>> BreakIntoLines(List<iq> items, double width, double indent, List<double> tabStops, double defaultTabWidth)
        {
            List<List<iq>> lines = new List<List<iq>>();
            List<iq> line = new List<iq>();
            double lineWidth = 0;
            bool firstLine = true;

            // Both this floor and the one on available stop zero or negative widths from forcing
            // one character per line or looping without progress.
            if (width < 10)
            {
                width = 10;
            }

            // Text pieces coming back from SplitIntoWords carry their trailing space, so a break
            // can fall between any two of them.
            List<iq> words = SplitIntoWords(items);

            for (int i = 0; i < words.Count; i++)
            {
                iq word = words[i];
                // Recomputed on each pass, so the indent only applies until the first line is
                // closed. For example, width 400 and indent 30 give 370 for the first line and 400
                // afterwards.
                double available = width - (firstLine && indent > 0 ? indent : 0);

                if (available < 10)
                {
                    available = 10;
                }

                // A qtg item stays at the end of the current line, which is then closed even if it
                // is not full.
                if (word.qtg)
                {
                    line.Add(word);
                    lines.Add(line);
                    line = new List<iq>();
                    lineWidth = 0;
                    firstLine = false;
                    continue;
                }

                // A qth item always gets a line to itself: any open line is flushed first and a
                // fresh one is started after it.
                if (word.qth)
                {
                    if (line.Count > 0)
                    {
                        lines.Add(line);
                    }

                    List<iq> single = new List<iq>();
                    single.Add(word);
                    lines.Add(single);
                    line = new List<iq>();
                    lineWidth = 0;
                    firstLine = false;
                    continue;
                }

                // The tab advance depends on where the line currently ends. The 0.5 tolerance
                // keeps a tab that lands on the edge from wrapping because of rounding.
                if (word.qte)
                {
                    double tab = GetTabWidth(lineWidth, tabStops, defaultTabWidth);

                    // After a wrap the advance is measured again from position 0, so the tab goes
                    // to the first stop on the new line.
                    if (lineWidth + tab > available + 0.5 && line.Count > 0)
                    {
                        lines.Add(line);
                        line = new List<iq>();
                        lineWidth = 0;
                        firstLine = false;
                        tab = GetTabWidth(0, tabStops, defaultTabWidth);
                    }

                    // The computed advance is written back into the item, so later drawing code
                    // can read it from qtf.
                    word.qtf = tab;
                    line.Add(word);
                    lineWidth += tab;
                    continue;
                }

                double wordWidth;

                // For a qtk item, qtm is used as its width, and qtm and qtn are scaled together.
                // For example, qtm 800 and qtn 400 at width 400 give scale 0.5, so the values
                // become 400 and 200.
                if (word.qtk != null)
                {
                    // The second test excludes a zero or negative qtm, which would make the scale
                    // divide by zero.
                    if (word.qtm > width && word.qtm > 0)
                    {
                        double scale = width / word.qtm;
                        word.qtm = word.qtm * scale;
                        word.qtn = word.qtn * scale;
                    }

                    // This runs after the width fit, so qtn ends up at most 660. The shared scale
                    // keeps the ratio, and it can only make qtm smaller.
                    if (word.qtn > 660 && word.qtn > 0)
                    {
                        double scale = 660 / word.qtn;
                        word.qtm = word.qtm * scale;
                        word.qtn = word.qtn * scale;
                    }

                    wordWidth = word.qtm;
                }
                else
                {
                    // Empty text adds nothing to the width and can never cause a wrap, so it just
                    // joins the current line.
                    if (string.IsNullOrEmpty(word.qso))
                    {
                        line.Add(word);
                        continue;
                    }

                    wordWidth = MeasureText(word.qso, qpa(word), word.qsr, word.qss, word.qsu);
                }

                // Trailing spaces are left out of the fit test, so "word " fits when only "word"
                // does. The full width, spaces included, is still what lineWidth adds.
                double fitWidth = wordWidth;

                if (!string.IsNullOrEmpty(word.qso))
                {
                    string trimmed = word.qso.TrimEnd(new char[] { ' ' });

                    if (trimmed.Length != word.qso.Length)
                    {
                        fitWidth = MeasureText(trimmed, qpa(word), word.qsr, word.qss, word.qsu);
                    }
                }

                // The current line is only closed if it already holds something, so a lone piece
                // that is too wide falls through to the splitting loop below.
                if (lineWidth + fitWidth > available && line.Count > 0)
                {
                    lines.Add(line);
                    line = new List<iq>();
                    lineWidth = 0;
                    firstLine = false;
                    available = width;

                    // SplitIntoWords attaches extra spaces to the front of the next piece. Here
                    // they are dropped at the start of a new line, and a piece that is only spaces
                    // vanishes entirely.
                    if (!string.IsNullOrEmpty(word.qso) && word.qso.StartsWith(jv.vtr(32472)))
                    {
                        iq trimmedWord = word.qtr();
                        trimmedWord.qso = word.qso.TrimStart(new char[] { ' ' });

                        if (trimmedWord.qso.Length == 0)
                        {
                            continue;
                        }

                        word = trimmedWord;
                        wordWidth = MeasureText(word.qso, qpa(word), word.qsr, word.qss, word.qsu);
                    }
                }

                // This only runs on an empty line. Each pass emits one head line holding the
                // characters that fit, and continues with the rest. The word must have more than
                // one character, so a single character that is too wide is placed anyway.
                while (wordWidth > available && line.Count == 0 && !string.IsNullOrEmpty(word.qso) && word.qso.Length > 1)
                {
                    double fontSize = qpa(word);
                    int fitCount = 0;
                    double fitted = 0;

                    // At least one character is always taken (fitCount > 0 check), which
                    // guarantees progress even if the first character alone exceeds available.
                    for (int k = 0; k < word.qso.Length; k++)
                    {
                        double charWidth = MeasureText(word.qso.Substring(k, 1), fontSize, word.qsr, word.qss, word.qsu);

                        if (fitted + charWidth > available && fitCount > 0)
                        {
                            break;
                        }

                        fitted += charWidth;
                        fitCount = k + 1;
                    }

                    // If every character fits, no split is needed, and this check stops an empty
                    // rest from being produced.
                    if (fitCount >= word.qso.Length)
                    {
                        break;
                    }

                    // Like later pieces in SplitIntoWords, the head has qto cleared, while the
                    // rest keeps qto from the word being split.
                    iq head = word.qtr();
                    head.qso = word.qso.Substring(0, fitCount);
                    head.qto = null;
                    List<iq> headLine = new List<iq>();
                    headLine.Add(head);
                    lines.Add(headLine);
                    firstLine = false;
                    available = width;
                    iq rest = word.qtr();
                    rest.qso = word.qso.Substring(fitCount);
                    word = rest;
                    // The rest's width is the old width minus the fitted prefix, without measuring
                    // again. This matches a fresh measurement because MeasureText is additive per
                    // character.
                    wordWidth -= fitted;
                }

                line.Add(word);
                lineWidth += wordWidth;
            }

            if (line.Count > 0)
            {
                lines.Add(line);
            }

            return lines;
        }

        /// <summary>
        /// Returns the distance from position to the next tab stop, which is always positive.
        /// Explicit stops are searched in list order, and the first one lying more than 0.5 beyond
        /// position wins, so the list is expected in ascending order.
        /// </summary>
        private double GetTabWidth(double position, List<double> tabStops, double defaultTabWidth)
        {
            if (tabStops != null)
            {
                foreach (double stop in tabStops)
                {
                    if (stop > position + 0.5)
                    {
                        return stop - position;
                    }
                }
            }

            // Fallback grid: a default of 1 or less becomes 36. At position 50 with step 36,
            // floor(50/36)+1 = 2, giving 72 − 50 = 22. At exactly 72 the result is a full 36, not
            // 0.
            double step = defaultTabWidth > 1 ? defaultTabWidth : 36;
            return (Math.Floor(position / step) + 1) * step - position;
        }

        /// <summary>
        /// Splits each text item into pieces that end just after a space, keeping the item's other
        /// fields. Tab, qtg, qth, qtk and empty items pass through as they are. An item with no
        /// inner break is added as the original object.
        /// </summary>
        private List<iq> SplitIntoWords(List<iq> items)
        {
            List<iq> result = new List<iq>();

            foreach (iq item in items)
            {
                // Any item that is not plain text keeps its place in the sequence as one unit.
                if (item.qte || item.qtg || item.qth || item.qtk != null || string.IsNullOrEmpty(item.qso))
                {
                    result.Add(item);
                    continue;
                }

                string text = item.qso;
                int start = 0;
                bool split = false;

                for (int i = 0; i < text.Length; i++)
                {
                    // The i > start test means a space at the start of a piece does not end it. In
                    // "a  b", the pieces become "a " and " b", with the extra space leading the
                    // second piece.
                    if (text[i] == ' ' && i > start)
                    {
                        iq piece = item.qtr();
                        piece.qso = text.Substring(start, i - start + 1);

                        // Only the first piece of an item keeps qto; every later piece has it
                        // cleared.
                        if (split)
                        {
                            piece.qto = null;
                        }

                        result.Add(piece);
                        start = i + 1;
                        split = true;
                    }
                }

                // Leftover text with no trailing space becomes the final piece. If nothing was
                // split off (start == 0), the item itself is reused instead.
                if (start < text.Length)
                {
                    if (start == 0)
                    {
                        result.Add(item);
                        continue;
                    }

                    iq rest = item.qtr();
                    rest.qso = text.Substring(start);
                    rest.qto = null;
                    result.Add(rest);
                    continue;
                }

                if (start == 0)
                {
                    result.Add(item);
                }
            }

            return result;
        }

        /// <summary>
        /// Greedy word wrap for a plain string. Words are joined by single spaces, and a word goes
        /// onto a new line when adding a space plus that word would exceed maxWidth. A single word
        /// wider than maxWidth is not split and sits on its own line. Returns an empty list for
        /// null or empty text.
        /// </summary>
        private List<string> WrapText(string text, double fontSize, int fontFamily, bool bold, bool italic, double maxWidth)
        {
            List<string> lines = new List<string>();

            if (string.IsNullOrEmpty(text))
            {
                return lines;
            }

            // The floor of 20 keeps a tiny or negative width from putting every word on its own
            // line.
            if (maxWidth < 20)
            {
                maxWidth = 20;
            }

            // Consecutive spaces yield empty words of zero width. They are re-joined with spaces,
            // so runs of spaces survive inside a line.
            string[] words = text.Split(new char[] { ' ' });
            StringBuilder current = new StringBuilder();
            double currentWidth = 0;
            double spaceWidth = MeasureText(jv.vtr(32472), fontSize, fontFamily, bold, italic);

            foreach (string word in words)
            {
                double wordWidth = MeasureText(word, fontSize, fontFamily, bold, italic);

                // The check needs current.Length > 0, so the first word of a line is always
                // accepted, which avoids emitting empty lines.
                if (current.Length > 0 && currentWidth + spaceWidth + wordWidth > maxWidth)
                {
                    lines.Add(current.ToString());
                    current = new StringBuilder();
                    currentWidth = 0;
                }

                if (current.Length > 0)
                {
                    current.Append(' ');
                    currentWidth += spaceWidth;
                }

                current.Append(word);
                currentWidth += wordWidth;
            }

            if (current.Length > 0)
            {
                lines.Add(current.ToString());
            }

            return lines;
        }

        /// <summary>
        /// Builds a name from the jv.vtr(63508) prefix and an index from 1 to 12. The family adds
        /// 0, 4 or 8, and the style adds 0 (regular), 1 (bold), 2 (italic) or 3 (both).
        /// </summary>
        private static string GetFontResourceName(int fontFamily, bool bold, bool italic)
        {
            int familyOffset;

            if (fontFamily == 1)
            {
                familyOffset = 4;
            }
            else if (fontFamily == 2)
            {
                familyOffset = 8;
            }
            else
            {
                familyOffset = 0;
            }

            int styleOffset;

            if (bold && italic)
            {
                styleOffset = 3;
            }
            else if (bold)
            {
                styleOffset = 1;
            }
            else if (italic)
            {
                styleOffset = 2;
            }
            else
            {
                styleOffset = 0;
            }

            // Example: family 1, bold and italic, gives 4 + 3 + 1 = 8. Any family other than 1 or
            // 2 uses offset 0.
            return jv.vtr(63508) + (familyOffset + styleOffset + 1).ToString();
        }

        /// <summary>
        /// Returns the width in the same units as fontSize. Per-character table values are in
        /// thousandths of the font size, and the total is multiplied by 1.02. For example, three
        /// characters of 500 at size 12 give 1500 / 1000 × 12 × 1.02 = 18.36.
        /// </summary>
        private static double MeasureText(string text, double fontSize, int fontFamily, bool bold, bool italic)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0;
            }

            // Family 2 ignores bold and italic, and every character counts 0.6 × fontSize, so
            // "abc" at size 10 is 18.
            if (fontFamily == 2)
            {
                return text.Length * 0.6 * fontSize;
            }

            int[] widths;

            if (fontFamily == 1)
            {
                if (bold && italic)
                {
                    widths = qkf;
                }
                else if (bold)
                {
                    widths = qkd;
                }
                else if (italic)
                {
                    widths = qke;
                }
                else
                {
                    widths = qkc;
                }
            }
            else
            {
                // Families other than 1 and 2 choose the table only by bold, so italic has no
                // effect on their width.
                widths = bold ? qkb : qka;
            }

            double total = 0;

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // The table starts at code 32, so a space maps to index 0. Any character beyond
                // the table, or a control character below 32, adds a fixed 500.
                int index = (c <= '~' ? c : GetWidthSubstitute(c)) - 32;

                if (index >= 0 && index < widths.Length)
                {
                    total += widths[index];
                }
                else
                {
                    total += 500;
                }
            }

            // The 1.02 factor applies to the whole sum. Because of that, measuring a string equals
            // the sum of measuring its characters, which BreakIntoLines relies on when splitting.
            return total / 1000 * fontSize * 1.02;
        }

        /// <summary>
        /// Maps a character above '~' to an ASCII character whose table width is used in its place.
        /// Latin-1 accented letters map to their base letter, and several typographic characters
        /// map to a similar-width sign. Anything not listed falls back to '0'.
        /// </summary>
        private static char GetWidthSubstitute(char c)
        {
            int code = c;

            if (code >= 192 && code <= 197)
            {
                return 'A';
            }

            if (code == 198)
            {
                return '@';
            }

            if (code == 199)
            {
                return 'C';
            }

            if (code >= 200 && code <= 203)
            {
                return 'E';
            }

            if (code >= 204 && code <= 207)
            {
                return 'I';
            }

            if (code == 208)
            {
                return 'D';
            }

            if (code == 209)
            {
                return 'N';
            }

            if ((code >= 210 && code <= 214) || code == 216)
            {
                return 'O';
            }

            if (code == 215)
            {
                return 'x';
            }

            if (code >= 217 && code <= 220)
            {
                return 'U';
            }

            if (code == 221)
            {
                return 'Y';
            }

            if (code == 222)
            {
                return 'P';
            }

            if (code == 223)
            {
                return 'b';
            }

            if (code >= 224 && code <= 229)
            {
                return 'a';
            }

            if (code == 230)
            {
                return 'm';
            }

            if (code == 231)
            {
                return 'c';
            }

            if (code >= 232 && code <= 235)
            {
                return 'e';
            }

            if (code >= 236 && code <= 239)
            {
                return 'i';
            }

            if (code == 240)
            {
                return 'd';
            }

            if (code == 241)
            {
                return 'n';
            }

            if ((code >= 242 && code <= 246) || code == 248)
            {
                return 'o';
            }

            if (code == 247)
            {
                return '+';
            }

            if (code >= 249 && code <= 252)
            {
                return 'u';
            }

            if (code == 253 || code == 255)
            {
                return 'y';
            }

            if (code == 254)
            {
                return 'p';
            }

            // These cases cover the non-breaking space, Latin-1 signs, and the Windows-1252 extras
            // such as the euro sign, dashes, curly quotes and the bullet.
            switch (code)
            {
                case 160:
                    return ' ';
                case 161:
                    return '!';
                case 162:
                case 163:
                case 165:
                case 8364:
                    return '$';
                case 171:
                case 187:
                    return '0';
                case 176:
                    return '*';
                case 191:
                    return '?';
                case 338:
                    return 'O';
                case 339:
                    return 'o';
                case 352:
                    return 'S';
                case 353:
                    return 's';
                case 376:
                    return 'Y';
                case 381:
                    return 'Z';
                case 382:
                    return 'z';
                case 402:
                    return 'f';
                case 8211:
                    return '0';
                case 8212:
                case 8230:
                case 8482:
                    return '@';
                case 8216:
                case 8217:
                case 8218:
                case 8249:
                    return '\'';
                case 8220:
                case 8221:
                case 8222:
                case 8250:
                    return '"';
                case 8226:
                    return '(';
                // The '0' fallback also covers code points between 128 and 191 that are not listed
                // above.
                default:
                    return '0';
            }
        }

        /// <summary>
        /// Converts a color into three components from 0 to 1, formatted with the invariant culture
        /// so decimals always use '.'. Example: "FF8000" gives 1, 0.50196…, 0. It returns null when
        /// qmd gives no six-character value or the hex fails to parse.
        /// </summary>
        private string GetPdfColor(string color)
        {
            string hex = this.qmd(color);

            if (hex == null || hex.Length != 6)
            {
                return null;
            }

            try
            {
                int red = Convert.ToInt32(hex.Substring(0, 2), 16);
                int green = Convert.ToInt32(hex.Substring(2, 2), 16);
                int blue = Convert.ToInt32(hex.Substring(4, 2), 16);
                // Dividing by 255.0 forces floating-point division. Integer division would turn
                // every channel except 255 into 0.
                return
                    string.Format(System.Globalization.CultureInfo.InvariantCulture, jv.vtr(63978),
                        red / 255.0, green / 255.0, blue / 255.0);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Escapes text for a PDF literal string. Backslash and parentheses get escape sequences,
        /// CR, LF and tab become spaces, and characters above 127 become the jv.vtr(32392) prefix
        /// followed by three octal digits. Null or empty input returns "".
        /// </summary>
        private static string EscapePdfText(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return "";
            }

            StringBuilder result = new StringBuilder();

            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];

                if (c == '\\')
                {
                    result.Append(jv.vtr(4301));
                }
                else if (c == '(')
                {
                    result.Append(jv.vtr(63997));
                }
                else if (c == ')')
                {
                    result.Append(jv.vtr(63986));
                }
                else if (c == '\r' || c == '\n' || c == '\t')
                {
                    result.Append(' ');
                }
                else if (c > 255)
                {
                    char mapped = ToWinAnsi(c);

                    if (mapped > 127 && mapped <= 255)
                    {
                        result.Append(jv.vtr(32392) + Convert.ToString((int)mapped, 8).PadLeft(3, '0'));
                    }
                    else if (mapped <= 127)
                    {
                        result.Append(mapped);
                    }
                    else
                    {
                        result.Append('?');
                    }
                }
                else if (c > 127)
                {
                    // Example: 'é' (233) becomes octal "351", padded to three digits after the
                    // prefix.
                    result.Append(jv.vtr(32392) + Convert.ToString((int)c, 8).PadLeft(3, '0'));
                }
                else
                {
                    result.Append(c);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Maps a character to its Windows-1252 byte value as a char. Characters whose code is
        /// between 128 and 159 in that encoding get their byte value, and Latin-1 characters from
        /// 160 to 255 are returned as they are.
        /// </summary>
        private static char ToWinAnsi(char c)
        {
            switch ((int)c)
            {
                case 352:
                    return '\u008A';
                case 338:
                    return '\u008C';
                case 353:
                    return '\u009A';
                case 339:
                    return '\u009C';
                case 402:
                    return '\u0083';
                case 381:
                    return '\u008E';
                case 382:
                    return '\u009E';
                case 376:
                    return '\u009F';
                case 710:
                    return '\u0088';
                case 732:
                    return '\u0098';
                case 8211:
                    return '\u0096';
                case 8212:
                    return '\u0097';
                case 8216:
                    return '\u0091';
                case 8217:
                    return '\u0092';
                case 8218:
                    return '\u0082';
                case 8220:
                    return '\u0093';
                case 8221:
                    return '\u0094';
                case 8222:
                    return '\u0084';
                case 8224:
                    return '\u0086';
                case 8225:
                    return '\u0087';
                case 8226:
                    return '\u0095';
                case 8230:
                    return '\u0085';
                case 8240:
                    return '\u0089';
                case 8249:
                    return '\u008B';
                case 8250:
                    return '\u009B';
                case 8364:
                    return '\u0080';
                case 8482:
                    return '\u0099';
            }

            if (c >= 160 && c <= 255)
            {
                return c;
            }

            return '\uFFFF';
        }

        /// <summary>
        /// Returns the first non-empty buffer from an Image in the frame's content, skipping images
        /// whose buffer is null or empty. It returns null when Content is null or no image has
        /// data.
        /// </summary>
        private byte[] GetImageData(Frame frame)
        {
            if (frame.Content != null)
            {
                foreach (FrameContentElement element in frame.Content)
                {
                    if (element is Image)
                    {
                        byte[] buffer = ((Image)element).GetBuffer();

                        if (buffer != null && buffer.Length != 0)
                        {
                            return buffer;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Recognises an image from its leading bytes: JPEG (FF D8 FF), PNG (0x89 'PNG'), GIF
        /// ('GIF') or BMP ('BM'). Data shorter than 4 bytes and unrecognised data both return the
        /// same jv.vtr(63524) value.
        /// </summary>
        private static string GetImageFormat(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return jv.vtr(63524);
            }

            if (data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF)
            {
                return jv.vtr(7031);
            }

            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                return jv.vtr(6977);
            }

            if (data[0] == 'G' && data[1] == 'I' && data[2] == 'F')
            {
                return jv.vtr(6981);
            }

            if (data[0] == 'B' && data[1] == 'M')
            {
                return jv.vtr(7001);
            }

            return jv.vtr(63524);
        }

        /// <summary>
        /// Scans JPEG markers from just after the two-byte start marker until it finds a
        /// start-of-frame segment, then writes its size and component count. The ref values stay
        /// unchanged if none is found or the data is cut short.
        /// </summary>
        private static void ReadJpegSize(byte[] data, ref int width, ref int height, ref int components)
        {
            if (data == null || data.Length < 4)
            {
                return;
            }

            int position = 2;

            while (position < data.Length - 1)
            {
                if (data[position] != 0xFF)
                {
                    position++;
                    continue;
                }

                byte marker = data[position + 1];
                position += 2;

                // Start-of-frame markers are C0–CF, except C4, C8 and CC, which are not frame
                // headers.
                if ((marker >= 0xC0 && marker <= 0xC3) || (marker >= 0xC5 && marker <= 0xC7) || (marker >= 0xC9 && marker <= 0xCB) ||
                    (marker >= 0xCD && marker <= 0xCF))
                {
                    if (position + 7 < data.Length)
                    {
                        // Here position points at the segment's two-byte length, followed by a
                        // precision byte. Height (big-endian) therefore starts at +3, width at +5,
                        // and the component count is at +7.
                        height = (data[position + 3] << 8) | data[position + 4];
                        width = (data[position + 5] << 8) | data[position + 6];
                        components = data[position + 7];
                    }

                    return;
                }

                // These markers carry no length field, so scanning resumes right after the two
                // marker bytes.
                if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7))
                {
                    continue;
                }

                if (position + 1 >= data.Length)
                {
                    return;
                }

                // The big-endian segment length counts its own two bytes, so adding it lands on
                // the next marker.
                int length = (data[position] << 8) | data[position + 1];

                // A length below 2 would never move forward past the length field, so scanning
                // stops rather than misreading the data.
                if (length < 2)
                {
                    return;
                }

                position += length;
            }
        }

        /// <summary>
        /// Passes data to an m instance through tj, then fills a buffer of exactly size bytes by
        /// calling tk with the remaining offset and count. It returns null if any exception occurs.
        /// </summary>
        private static byte[] Decompress(byte[] data, int size)
        {
            try
            {
                m inflater = new m();
                inflater.tj(data, 0, data.Length);

                byte[] buffer = new byte[size];
                int total = 0;

                // The loop stops as soon as tk reports 0 or less, so the total may fall short of
                // size.
                while (total < size)
                {
                    int read = inflater.tk(buffer, total, size - total);

                    if (read <= 0)
                    {
                        break;
                    }

                    total += read;
                }

                // Only an exactly filled buffer is returned; a short result gives null rather than
                // a partly zero buffer.
                return total == size ? buffer : null;
            }
            catch
            {
                return null;
            }
        }
    }
}
