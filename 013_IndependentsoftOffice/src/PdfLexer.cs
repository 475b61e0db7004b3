/*
 * Turns a byte array into tokens, starting at a given offset, using one cursor that every read
 * method advances. NextToken looks at the byte under the cursor and hands off to readers for hex
 * strings, literal strings, names and plain runs. Runs that start with a sign, dot or digit are
 * tried as numbers. Whitespace and comments are skipped inside NextToken itself. Position can be
 * read and set, so callers can save or move the cursor between calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;

internal sealed class PdfLexer
{
    /// <summary>
    /// Kept as given rather than copied, so later changes to the caller's array show up in later
    /// tokens.
    /// </summary>
    private readonly byte[] data;
    /// <summary>
    /// Cursor into data; each reader moves it past what it consumed, and it equals data.Length at
    /// the end.
    /// </summary>
    private int position;

    public PdfLexer(byte[] data, int position)
    {
        this.data = data;
        this.position = position;
    }

    public int Position
    {
        get
        {
            return position;
        }
        set
        {
            // No bounds check: a value past the end makes the next NextToken return EndOfFile,
            // while a negative value throws when indexed.
            position = value;
        }
    }

    public byte[] Data
    {
        get
        {
            return data;
        }
    }

    /// <summary>
    /// PDF whitespace bytes: NUL, tab, LF, form feed, CR and space.
    /// </summary>
    private static bool IsWhitespace(byte value)
    {
        return value == 0 || value == 9 || value == 10 || value == 12 || value == 13 || value == 32;
    }

    /// <summary>
    /// Delimiters are ( ) &lt; &gt; [ ] { } / and %, which end plain runs and names.
    /// </summary>
    private static bool IsDelimiter(byte value)
    {
        return value == 40 || value == 41 || value == 60 || value == 62 || value == 91 || value == 93 || value == 123 || value == 125 || value == 47 || value == 37;
    }

    /// <summary>
    /// Skips whitespace and % comments; a comment is consumed up to but not including its CR or LF,
    /// which the whitespace branch eats on the next pass.
    /// </summary>
    public void SkipWhitespace()
    {
        while (position < data.Length)
        {
            byte b = data[position];
            if (b != 37)
            {
                if (!IsWhitespace(b))
                {
                    break;
                }
                position++;
            }
            else
            {
                int num = position;
                int num2 = data.Length;
                while (num < num2)
                {
                    if (data[position] == 10)
                    {
                        break;
                    }
                    if (data[position] == 13)
                    {
                        break;
                    }
                    position++;
                    num = position;
                }
            }
        }
    }

    /// <summary>
    /// Returns one token per call and EndOfFile once the cursor reaches the end; the kind goes in
    /// dct, text in dcv, bytes in dcw and numbers in dcu.
    /// </summary>
    public da NextToken()
    {
        da result = default(da);
        while (position < data.Length)
        {
            byte b = data[position];
            switch (b)
            {
                // '<<' opens a dictionary; a lone '<' starts a hex string, which ReadHexString
                // reads from the '<' itself.
                case 60:
                    if (position + 1 < data.Length && data[position + 1] == 60)
                    {
                        position += 2;
                        result.dct = cz.DictionaryStart;
                        return result;
                    }

                    result.dct = cz.String;
                    result.dcw = ReadHexString();
                    return result;
                // '>>' closes a dictionary; a stray single '>' is dropped and scanning goes on.
                case 62:
                    if (position + 1 < data.Length && data[position + 1] == 62)
                    {
                        position += 2;
                        result.dct = cz.DictionaryEnd;
                        return result;
                    }

                    position++;
                    continue;
                case 91:
                    position++;
                    result.dct = cz.ArrayStart;
                    return result;
                case 93:
                    position++;
                    result.dct = cz.ArrayEnd;
                    return result;
                case 40:
                    result.dct = cz.String;
                    result.dcw = ReadLiteralString();
                    return result;
                case 47:
                    result.dct = cz.Name;
                    result.dcv = ReadName();
                    return result;
                // Braces come back as one-character keywords.
                case 123:
                case 125:
                    position++;
                    result.dct = cz.Keyword;
                    result.dcv = ((char)b).ToString();
                    return result;
                // A comment is skipped and the loop looks at the next byte.
                case 37:
                    SkipWhitespace();
                    continue;
                // The whole run is read before parsing, so '-.5' becomes the number -0.5, while
                // '1.2.3' fails to parse and comes back as a keyword.
                case 43:
                case 45:
                case 46:
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                    {
                        string text = ReadRegular();
                        if (TryParseNumber(text, out double number))
                        {
                            result.dct = cz.Number;
                            result.dcu = number;
                        }
                        else
                        {
                            result.dct = cz.Keyword;
                            result.dcv = text;
                        }
                        return result;
                    }
            }

            // Any other byte starts a keyword run; whitespace or an unhandled delimiter such as
            // ')' gives an empty run and is stepped over one byte at a time.
            string text2 = ReadRegular();
            if (text2.Length == 0)
            {
                position++;
                continue;
            }

            result.dct = cz.Keyword;
            result.dcv = text2;
            return result;
        }

        result.dct = cz.EndOfFile;
        return result;
    }

    /// <summary>
    /// Accepts only digits, '+', '-' and '.', with at least one digit, so a lone '+' or '1e5' is
    /// rejected; double.TryParse with the invariant culture then rejects forms like '--1'.
    /// </summary>
    private static bool TryParseNumber(string text, out double number)
    {
        number = 0.0;
        if (text.Length == 0)
        {
            return false;
        }

        bool flag = false;
        for (int i = 0; i < text.Length; i++)
        {
            char c = text[i];
            if (c >= '0' && c <= '9')
            {
                flag = true;
                continue;
            }

            switch (c)
            {
                case '+':
                case '-':
                case '.':
                    break;
                default:
                    return false;
            }
        }

        if (!flag)
        {
            return false;
        }

        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    /// <summary>
    /// Reads bytes up to the next whitespace or delimiter as ASCII; it returns an empty string and
    /// leaves the cursor where it was when the current byte already ends a run.
    /// </summary>
    private string ReadRegular()
    {
        int num = position;
        while (position < data.Length)
        {
            byte b = data[position];
            if (IsWhitespace(b) || IsDelimiter(b))
            {
                break;
            }

            position++;
        }

        return Encoding.ASCII.GetString(data, num, position - num);
    }

    /// <summary>
    /// Skips the leading '/', then collects bytes until whitespace or a delimiter, decoding #xx
    /// escapes, so '/A#20B' gives 'A B'.
    /// </summary>
    private string ReadName()
    {
        position++;
        StringBuilder stringBuilder = new StringBuilder();
        while (position < data.Length)
        {
            byte b = data[position];
            if (IsWhitespace(b) || IsDelimiter(b))
            {
                break;
            }

            // A '#' that is not followed by two hex digits, or sits too near the end of data, is
            // kept as a literal '#'.
            if (b == 35 && position + 2 < data.Length)
            {
                int num = HexValue(data[position + 1]);
                int num2 = HexValue(data[position + 2]);
                if (num >= 0 && num2 >= 0)
                {
                    stringBuilder.Append((char)((num << 4) | num2));
                    position += 3;
                    continue;
                }
            }

            // Each byte becomes the char with the same code, so bytes above 127 map to U+0080
            // through U+00FF.
            stringBuilder.Append((char)b);
            position++;
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Reads from the '(' to its matching ')' and returns raw bytes; an unterminated string stops
    /// at the end of data.
    /// </summary>
    private byte[] ReadLiteralString()
    {
        position++;
        List<byte> list = new List<byte>();
        // Paren depth starts at 1 for the opening '(', so balanced inner pairs as in '(a(b)c)'
        // keep their parentheses and only the outer close ends the string.
        int num = 1;
        while (position < data.Length)
        {
            byte b = data[position++];
            // Backslash escape; a backslash that is the last byte of data is dropped.
            if (b == 92)
            {
                if (position >= data.Length)
                {
                    break;
                }

                byte b2 = data[position++];
                switch (b2)
                {
                    case 110:
                        list.Add(10);
                        break;
                    case 114:
                        list.Add(13);
                        break;
                    case 116:
                        list.Add(9);
                        break;
                    case 98:
                        list.Add(8);
                        break;
                    case 102:
                        list.Add(12);
                        break;
                    case 40:
                        list.Add(40);
                        break;
                    case 41:
                        list.Add(41);
                        break;
                    case 92:
                        list.Add(92);
                        break;
                    // A backslash before LF, CR or CR LF is a line continuation and adds nothing.
                    case 10:
                        break;
                    case 13:
                        if (position < data.Length && data[position] == 10)
                        {
                            position++;
                        }

                        break;
                    default:
                        {
                            // Octal escape of one to three digits: \101 gives 65, and \777 is 511,
                            // masked to 255.
                            if (b2 >= 48 && b2 <= 55)
                            {
                                int num2 = b2 - 48;
                                for (int i = 0; i < 2; i++)
                                {
                                    if (position < data.Length && data[position] >= 48 && data[position] <= 55)
                                    {
                                        num2 = num2 * 8 + (data[position++] - 48);
                                    }
                                }

                                list.Add((byte)(num2 & 0xFF));
                            }
                            else
                            {
                                // Unknown escapes keep the character and drop the backslash.
                                list.Add(b2);
                            }

                            break;
                        }
                }
            }
            else if (b == 40)
            {
                num++;
                list.Add(b);
            }
            else if (b == 41)
            {
                num--;
                if (num == 0)
                {
                    break;
                }

                list.Add(b);
            }
            else
            {
                list.Add(b);
            }
        }

        return list.ToArray();
    }

    /// <summary>
    /// Reads from '&lt;' through the closing '&gt;', pairing hex digits into bytes and ignoring any
    /// non-hex byte such as whitespace.
    /// </summary>
    private byte[] ReadHexString()
    {
        position++;
        List<byte> list = new List<byte>();
        int num = -1;
        while (position < data.Length)
        {
            byte b = data[position++];
            if (b == 62)
            {
                break;
            }

            int num2 = HexValue(b);
            if (num2 >= 0)
            {
                if (num < 0)
                {
                    num = num2;
                }
                else
                {
                    list.Add((byte)((num << 4) | num2));
                    num = -1;
                }
            }
        }

        // An odd final digit is padded with zero, so '<ABC>' gives 0xAB, 0xC0.
        if (num >= 0)
        {
            list.Add((byte)(num << 4));
        }

        return list.ToArray();
    }

    /// <summary>
    /// Returns 0 to 15 for ASCII hex digits of either case and -1 otherwise, which callers use to
    /// skip or reject a byte.
    /// </summary>
    private static int HexValue(byte value)
    {
        if (value >= 48 && value <= 57)
        {
            return value - 48;
        }

        if (value >= 97 && value <= 102)
        {
            return value - 97 + 10;
        }

        if (value >= 65 && value <= 70)
        {
            return value - 65 + 10;
        }

        return -1;
    }
}
