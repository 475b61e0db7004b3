/*
 * Lays out text and prepares values for PDF output. Runs are split after spaces, text is wrapped
 * greedily against measured widths, and each font family and style pair maps to a font resource
 * name. Widths come from per-font width tables, a fixed advance, or an optional metrics object.
 * Colours and strings are turned into PDF operand syntax, with non-Latin characters mapped to
 * single-byte codes. Further helpers recognise image formats by their leading bytes, read JPEG
 * frame dimensions, and run byte arrays through the m and h helpers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a Word document.
    /// </summary>
    public partial class WordDocument : OfficeDocument
    {
        /// <summary>
        /// Runs are passed through unchanged when bwe, bwg or bwh is set, when bwk is non-null, or
        /// when bvn is empty. Other runs are cut after each space, and every piece comes from
        /// current.bwr(). Only the first piece keeps bwo; later pieces get null. For "ab cd" the
        /// result is "ab " (bwo kept) followed by "cd" (bwo null). If no cut happens, the original
        /// run object itself is added.
        /// </summary>
        private List<bd> SplitRunsAtSpaces(List<bd> runs)
        {
            List<bd> result = new List<bd>();

            foreach (bd current in runs)
            {
                if (current.bwe || current.bwg || current.bwh || current.bwk != null || string.IsNullOrEmpty(current.bvn))
                {
                    result.Add(current);
                    continue;
                }

                string text = current.bvn;
                int start = 0;
                bool split = false;
                for (int i = 0; i < text.Length; i++)
                {
                    // The i > start test means a space at the start of a piece never ends a piece.
                    // Leading or repeated spaces therefore join the following word: " ab" yields
                    // one piece, and "a  b" yields "a " then " b".
                    if (text[i] == ' ' && i > start)
                    {
                        bd part = current.bwr();
                        // The length i - start + 1 keeps the space at the end of the piece, so
                        // joining the pieces reproduces the original text exactly.
                        part.bvn = text.Substring(start, i - start + 1);
                        if (split)
                        {
                            part.bwo = null;
                        }
                        result.Add(part);
                        start = i + 1;
                        split = true;
                    }
                }

                // When the text ends in a space, start equals text.Length after the loop and no
                // tail is added. For example, "ab " yields the single piece "ab ", built through
                // bwr.
                if (start < text.Length)
                {
                    if (start == 0)
                    {
                        result.Add(current);
                        continue;
                    }
                    bd rest = current.bwr();
                    rest.bvn = text.Substring(start);
                    rest.bwo = null;
                    result.Add(rest);
                    continue;
                }

                if (start == 0)
                {
                    result.Add(current);
                }
            }
            return result;
        }

        /// <summary>
        /// Lines are filled greedily, and a new line starts only when the current one is non-empty
        /// and the next space plus word would pass maxWidth. A word wider than maxWidth still gets
        /// a line of its own rather than being broken. For example, with a space width of 3, words
        /// of width 30 and 20 and a maxWidth of 50, the total 30+3+20=53 is over 50, so the second
        /// word starts a new line.
        /// </summary>
        private List<string> WrapText(string text, double fontSize, int fontFamily, bool bold, bool italic, double maxWidth)
        {
            List<string> lines = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return lines;
            }

            // The 20-unit floor means a zero or negative maxWidth still gives a usable width, so
            // such values no longer put every word on its own line.
            if (maxWidth < 20.0)
            {
                maxWidth = 20.0;
            }

            // Splitting on a single space turns consecutive spaces into empty words. Rejoining
            // them with one space each keeps the original spacing inside a line: "a  b" comes out
            // as "a  b".
            string[] words = text.Split(new char[]
            {
                ' '
            });
            StringBuilder stringBuilder = new StringBuilder();
            double lineWidth = 0.0;
            // Widths are measured without a metrics object, so they come from the built-in width
            // tables or the fixed-width rule.
            double spaceWidth = MeasureText(" ", fontSize, fontFamily, bold, italic);
            for (int i = 0; i < words.Length; i++)
            {
                string word = words[i];
                double wordWidth = MeasureText(word, fontSize, fontFamily, bold, italic);
                if (stringBuilder.Length > 0 && lineWidth + spaceWidth + wordWidth > maxWidth)
                {
                    lines.Add(stringBuilder.ToString());
                    stringBuilder = new StringBuilder();
                    lineWidth = 0.0;
                }
                if (stringBuilder.Length > 0)
                {
                    stringBuilder.Append(' ');
                    lineWidth += spaceWidth;
                }
                stringBuilder.Append(word);
                lineWidth += wordWidth;
            }

            if (stringBuilder.Length > 0)
            {
                lines.Add(stringBuilder.ToString());
            }
            return lines;
        }

        /// <summary>
        /// Names run from "f1" to "f12" in groups of four per family, in the order regular, bold,
        /// italic, bold-italic. For example, fontFamily 1 with bold gives 4+1+1, which is "f6". Any
        /// fontFamily other than 1 or 2 shares the group of family 0.
        /// </summary>
        private static string GetFontResourceName(int fontFamily, bool bold, bool italic)
        {
            int baseIndex;
            if (fontFamily == 1)
            {
                baseIndex = 4;
            }
            else if (fontFamily == 2)
            {
                baseIndex = 8;
            }
            else
            {
                baseIndex = 0;
            }

            int styleIndex;
            if (bold && italic)
            {
                styleIndex = 3;
            }
            else if (bold)
            {
                styleIndex = 1;
            }
            else if (italic)
            {
                styleIndex = 2;
            }
            else
            {
                styleIndex = 0;
            }

            return "f" + (baseIndex + styleIndex + 1).ToString();
        }

        private static double MeasureText(string text, double fontSize, int fontFamily, bool bold, bool italic)
        {
            return WordDocument.MeasureTextWithMetrics(text, fontSize, fontFamily, bold, italic, null);
        }

        /// <summary>
        /// The result is in the same unit as fontSize, because table values are per 1000 units of
        /// font size. With metrics, the cdf values for the characters are summed and then scaled by
        /// fontSize/1000. Null or empty text measures 0.
        /// </summary>
        private static double MeasureTextWithMetrics(string text, double fontSize, int fontFamily, bool bold, bool italic, bs metrics)
        {
            if (string.IsNullOrEmpty(text))
            {
                return 0.0;
            }

            if (metrics != null)
            {
                double total = 0.0;
                foreach (char c in text)
                {
                    total += metrics.cdf(c);
                }
                return total / 1000.0 * fontSize;
            }

            // Family 2 uses a fixed advance of 0.6 × fontSize per character, so "abc" at size 10
            // measures 3×0.6×10 = 18. No style variants are considered here, and the 1.02 factor
            // is not applied.
            if (fontFamily == 2)
            {
                return (double)text.Length * 0.6 * fontSize;
            }

            int[] widths;
            if (fontFamily == 1)
            {
                if (bold && italic)
                {
                    widths = WordDocument.timesBoldItalicWidths;
                }
                else if (bold)
                {
                    widths = WordDocument.timesBoldWidths;
                }
                else if (italic)
                {
                    widths = WordDocument.timesItalicWidths;
                }
                else
                {
                    widths = WordDocument.timesRomanWidths;
                }
            }
            else
            {
                // Outside families 1 and 2, italic is ignored: only bold changes the table.
                widths = ((!bold) ? WordDocument.helveticaWidths : WordDocument.helveticaBoldWidths);
            }

            double width = 0.0;
            foreach (char c in text)
            {
                // Tables start at the space character, so the index is the code minus 32. For
                // example, 'A' (65) reads entry 33. Characters above '~' are first replaced with a
                // substitute character of similar width. Codes below 32 fall outside the table and
                // count 500 units.
                int index = ((c <= '~') ? ((int)c) : ((int)WordDocument.GetWidthSubstitute(c))) - 32;
                if (index >= 0 && index < widths.Length)
                {
                    width += (double)widths[index];
                }
                else
                {
                    width += 500.0;
                }
            }
            // Table results are padded by 2%. For example, a table sum of 1000 units at size 10
            // gives 1000/1000×10×1.02 = 10.2.
            return width / 1000.0 * fontSize * 1.02;
        }

        /// <summary>
        /// Each non-ASCII character is mapped to a printable ASCII character whose table width is
        /// used in its place. Accented Latin-1 letters map to their base letter, so 'é' (233)
        /// becomes 'e'. Any code not listed, including 127–159, maps to '0'.
        /// </summary>
        private static char GetWidthSubstitute(char c)
        {
            int code = c;

            if (code >= 192 && code <= 197) return 'A';
            if (code == 198) return '@';
            if (code == 199) return 'C';
            if (code >= 200 && code <= 203) return 'E';
            if (code >= 204 && code <= 207) return 'I';
            if (code == 208) return 'D';
            if (code == 209) return 'N';
            if ((code >= 210 && code <= 214) || code == 216) return 'O';
            if (code == 215) return 'x';
            if (code >= 217 && code <= 220) return 'U';
            if (code == 221) return 'Y';
            if (code == 222) return 'P';
            if (code == 223) return 'b';
            if (code >= 224 && code <= 229) return 'a';
            if (code == 230) return 'm';
            if (code == 231) return 'c';
            if (code >= 232 && code <= 235) return 'e';
            if (code >= 236 && code <= 239) return 'i';
            if (code == 240) return 'd';
            if (code == 241) return 'n';
            if ((code >= 242 && code <= 246) || code == 248) return 'o';
            if (code == 247) return '+';
            if (code >= 249 && code <= 252) return 'u';
            if (code == 253 || code == 255) return 'y';
            if (code == 254) return 'p';

            switch (code)
            {
                case 160: return ' ';
                case 161: return '!';
                case 162:
                case 163:
                case 165:
                case 8364: return '$';
                case 171:
                case 187: return '0';
                case 176: return '*';
                case 191: return '?';
                case 338: return 'O';
                case 339: return 'o';
                case 352: return 'S';
                case 353: return 's';
                case 376: return 'Y';
                case 381: return 'Z';
                case 382: return 'z';
                case 402: return 'f';
                case 8211: return '0';
                case 8212:
                case 8230:
                case 8482: return '@';
                case 8216:
                case 8217:
                case 8218:
                case 8249: return '\'';
                case 8220:
                case 8221:
                case 8222:
                case 8250: return '"';
                case 8226: return '(';
                default: return '0';
            }
        }

        /// <summary>
        /// Hex colours with or without '#' are accepted, in six-digit or three-digit short form.
        /// Each channel becomes a fraction of 255 with up to three decimals, written with invariant
        /// culture so the decimal point is always '.'. For example, "#F80" expands to "FF8800" and
        /// gives "RGB(1,0.533,0)". Empty input, a wrong length, or non-hex digits make
        /// Convert.ToInt32 throw, and all of these return "#000000".
        /// </summary>
        private static string ToPdfColor(string color)
        {
            bool flag = string.IsNullOrEmpty(color);
            if (flag)
            {
                return "#000000";
            }
            flag = color.StartsWith("#");
            if (flag)
            {
                color = color.Substring(1);
            }
            flag = (color.Length == 3);
            if (flag)
            {
                color = string.Concat(new string[]
                {
                    color[0].ToString(),
                    color[0].ToString(),
                    color[1].ToString(),
                    color[1].ToString(),
                    color[2].ToString(),
                    color[2].ToString()
                });
            }
            flag = (color.Length != 6);
            if (flag)
            {
                return "#000000";
            }
            try
            {
                int red = Convert.ToInt32(color.Substring(0, 2), 16);
                int green = Convert.ToInt32(color.Substring(2, 2), 16);
                int blue = Convert.ToInt32(color.Substring(4, 2), 16);
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGB({0:0.###},{1:0.###},{2:0.###})", new object[]
                {
                    (double)red / 255.0,
                    (double)green / 255.0,
                    (double)blue / 255.0
                });
            }
            catch
            {
            }
            return "#000000";
        }

        /// <summary>
        /// Text is escaped for a PDF literal string: backslash and both parentheses get a backslash
        /// prefix, and CR, LF and tab become spaces. Characters 128–255 are written as three-digit
        /// octal escapes, so 'é' (233) becomes "\351". Characters above 255 go through
        /// ToWinAnsiChar. For example, '€' (8364) maps to 128 and is written as "\200", and
        /// anything unmapped becomes '?'.
        /// </summary>
        private static string EscapePdfString(string text)
        {
            bool flag = string.IsNullOrEmpty(text);
            if (flag)
            {
                return "";
            }
            StringBuilder stringBuilder = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\')
                {
                    stringBuilder.Append("\\\\");
                }
                else
                {
                    if (c == '(')
                    {
                        stringBuilder.Append("\\(");
                    }
                    else
                    {
                        if (c == ')')
                        {
                            stringBuilder.Append("\\)");
                        }
                        else
                        {
                            if (c == '\r' || c == '\n' || c == '\t')
                            {
                                stringBuilder.Append(' ');
                            }
                            else
                            {
                                if (c > '\u00ff')
                                {
                                    char mapped = WordDocument.ToWinAnsiChar(c);
                                    if (mapped > '\u007f' && mapped <= 'ÿ')
                                    {
                                        stringBuilder.Append("\\" + Convert.ToString((int)mapped, 8).PadLeft(3, '0'));
                                    }
                                    else
                                    {
                                        if (mapped <= '\u007f')
                                        {
                                            stringBuilder.Append(mapped);
                                        }
                                        else
                                        {
                                            stringBuilder.Append('?');
                                        }
                                    }
                                }
                                else
                                {
                                    if (c > '\u007f')
                                    {
                                        stringBuilder.Append("\\" + Convert.ToString((int)c, 8).PadLeft(3, '0'));
                                    }
                                    else
                                    {
                                        stringBuilder.Append(c);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return stringBuilder.ToString();
        }

        private static char ToWinAnsiChar(char c)
        {
            switch ((int)c)
            {
                case 352: return '\u008a';
                case 353: return '\u009a';
                case 338: return '\u008c';
                case 339: return '\u009c';
                case 381: return '\u008e';
                case 382: return '\u009e';
                case 376: return '\u009f';
                case 402: return '\u0083';
                case 710: return '\u0088';
                case 732: return '\u0098';
                case 8211: return '\u0096';
                case 8212: return '\u0097';
                case 8226: return '\u0095';
                case 8230: return '\u0085';
                case 8216: return '\u0091';
                case 8217: return '\u0092';
                case 8218: return '\u0082';
                case 8220: return '\u0093';
                case 8221: return '\u0094';
                case 8222: return '\u0084';
                case 8224: return '\u0086';
                case 8225: return '\u0087';
                case 8240: return '\u0089';
                case 8249: return '\u008b';
                case 8250: return '\u009b';
                case 8364: return '\u0080';
                case 8482: return '\u0099';
            }
            if (c >= '\u00a0' && c <= 'ÿ')
            {
                return c;
            }
            return '\uFFFF';
        }

        /// <summary>
        /// Only leading signature bytes are checked, in order. Input shorter than 4 bytes is always
        /// "unknown", even though the last check needs only two bytes.
        /// </summary>
        private static string GetImageMimeType(byte[] data)
        {
            if (data == null || data.Length < 4)
            {
                return "unknown";
            }
            if (data[0] == 255 && data[1] == 216 && data[2] == 255)
            {
                return "image/jpeg";
            }
            if (data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71)
            {
                return "image/png";
            }
            if (data[0] == 71 && data[1] == 73 && data[2] == 70)
            {
                return "image/gif";
            }
            if (data[0] == 66 && data[1] == 77)
            {
                return "image/bmp";
            }
            return "unknown";
        }

        /// <summary>
        /// Segments are walked from offset 2, just past the start-of-image marker, until the first
        /// frame header. Height, width and component count are read from it, all big-endian. The
        /// ref values are left untouched if no frame header is found, if the data is truncated, or
        /// if a segment length is invalid.
        /// </summary>
        private static void GetJpegSize(byte[] data, ref int width, ref int height, ref int components)
        {
            if (data == null || data.Length < 4)
            {
                return;
            }

            int position = 2;
            while (position < data.Length - 1)
            {
                // Bytes other than 0xFF between segments are skipped one at a time until the next
                // marker prefix.
                if (data[position] != 255)
                {
                    position++;
                    continue;
                }

                byte marker = data[position + 1];
                position += 2;

                bool isFrameHeader = (marker >= 192 && marker <= 195) || (marker >= 197 && marker <= 199) || (marker >= 201 && marker <= 203) || (marker >= 205 && marker <= 207);
                if (isFrameHeader)
                {
                    // At this point position is on the segment's two-byte length. Next come one
                    // precision byte, two height bytes, two width bytes and the component count,
                    // which is why offsets +3 to +7 are read. If fewer bytes remain, the method
                    // returns without setting anything.
                    if (position + 7 < data.Length)
                    {
                        height = (int)data[position + 3] << 8 | (int)data[position + 4];
                        width = (int)data[position + 5] << 8 | (int)data[position + 6];
                        components = (int)data[position + 7];
                    }
                    return;
                }

                // These markers carry no length field, so scanning resumes directly after the two
                // marker bytes.
                if (marker == 216 || marker == 1 || (marker >= 208 && marker <= 215))
                {
                    continue;
                }

                if (position + 1 >= data.Length)
                {
                    return;
                }

                // The segment length counts its own two bytes, so adding it to position lands on
                // the next marker. For example, a length of 16 read at offset p moves the scan to
                // p+16.
                int segmentLength = (int)data[position] << 8 | (int)data[position + 1];
                // A length below 2 would not move position forward, so the scan stops to avoid an
                // endless loop.
                if (segmentLength < 2)
                {
                    return;
                }
                position += segmentLength;
            }
        }

        /// <summary>
        /// All of data is handed to tj, then tk is called until exactly length bytes have been
        /// produced or it returns a count of 0 or less. A buffer is returned only when the output
        /// fills exactly length bytes. A short result, or any exception, returns null, so the
        /// caller must know the expected output size.
        /// </summary>
        private static byte[] Inflate(byte[] data, int length)
        {
            try
            {
                m inflater = new m();
                inflater.tj(data, 0, data.Length);
                byte[] buffer = new byte[length];
                int offset = 0;
                while (offset < length)
                {
                    int read = inflater.tk(buffer, offset, length - offset);
                    if (read <= 0)
                    {
                        break;
                    }
                    offset += read;
                }
                return (offset == length) ? buffer : null;
            }
            catch
            {
            }
            return null;
        }

        private static byte[] Deflate(byte[] data)
        {
            try
            {
                // After all input has been given to ol, oi is called once before output is
                // collected. Output is drained in 8 KB chunks through oq until vxt is set. An
                // exception anywhere returns null instead of a partial array.
                h deflater = new h(6, false);
                deflater.ol(data, 0, data.Length);
                deflater.oi();
                MemoryStream memoryStream = new MemoryStream();
                try
                {
                    byte[] buffer = new byte[8192];
                    while (!deflater.vxt)
                    {
                        int count = deflater.oq(buffer, 0, buffer.Length);
                        if (count <= 0)
                        {
                            if (deflater.vxt || deflater.vxu)
                            {
                                break;
                            }
                            continue;
                        }
                        memoryStream.Write(buffer, 0, count);
                    }
                    // The array is taken before the finally block disposes the stream, so the
                    // returned bytes stay valid.
                    return memoryStream.ToArray();
                }
                finally
                {
                    if (memoryStream != null)
                    {
                        memoryStream.Dispose();
                    }
                }
            }
            catch
            {
            }
            return null;
        }
    }
}
