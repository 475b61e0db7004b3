using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Reads one JSON text into JsonObject, JsonArray, JsonString, JsonNumber, JsonBoolean and
    /// JsonNull values. Malformed text throws JsonParseException with the offset, line and column.
    /// </summary>
    public class JsonParser
    {
        private TextReader reader;
        private string text;
        private int position;

        public JsonParser(TextReader reader)
        {
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            this.reader = reader;
        }

        /// <summary>
        /// Parses the whole text. An empty or blank text gives null.
        /// </summary>
        public JsonValue Parse()
        {
            text = reader.ReadToEnd();
            position = 0;

            SkipWhitespace();

            if (position >= text.Length)
            {
                return null;
            }

            JsonValue value = ParseValue();
            SkipWhitespace();

            if (position < text.Length)
            {
                throw Error("Unexpected text after the value");
            }

            return value;
        }

        private JsonValue ParseValue()
        {
            SkipWhitespace();

            if (position >= text.Length)
            {
                throw Error("Unexpected end of text");
            }

            char c = text[position];

            switch (c)
            {
                case '{': return ParseObject();
                case '[': return ParseArray();
                case '"': return new JsonString(ParseString());
                case 't': Expect("true"); return new JsonBoolean(true);
                case 'f': Expect("false"); return new JsonBoolean(false);
                case 'n': Expect("null"); return new JsonNull();
            }

            if (c == '-' || (c >= '0' && c <= '9'))
            {
                return ParseNumber();
            }

            throw Error("Unexpected character '" + c + "'");
        }

        private JsonObject ParseObject()
        {
            JsonObject jsonObject = new JsonObject();
            position++;
            SkipWhitespace();

            if (Peek() == '}')
            {
                position++;
                return jsonObject;
            }

            while (true)
            {
                SkipWhitespace();

                if (Peek() != '"')
                {
                    throw Error("Expected a member name");
                }

                string name = ParseString();
                SkipWhitespace();

                if (Peek() != ':')
                {
                    throw Error("Expected ':'");
                }

                position++;
                jsonObject.Members.Add(new Member(name, ParseValue()));
                SkipWhitespace();

                char c = Peek();
                position++;

                if (c == '}')
                {
                    return jsonObject;
                }

                if (c != ',')
                {
                    position--;
                    throw Error("Expected ',' or '}'");
                }
            }
        }

        private JsonArray ParseArray()
        {
            JsonArray jsonArray = new JsonArray();
            position++;
            SkipWhitespace();

            if (Peek() == ']')
            {
                position++;
                return jsonArray;
            }

            while (true)
            {
                jsonArray.Values.Add(ParseValue());
                SkipWhitespace();

                char c = Peek();
                position++;

                if (c == ']')
                {
                    return jsonArray;
                }

                if (c != ',')
                {
                    position--;
                    throw Error("Expected ',' or ']'");
                }
            }
        }

        private string ParseString()
        {
            StringBuilder builder = new StringBuilder();
            position++;

            while (true)
            {
                if (position >= text.Length)
                {
                    throw Error("Unterminated string");
                }

                char c = text[position++];

                if (c == '"')
                {
                    return builder.ToString();
                }

                if (c < 0x20)
                {
                    position--;
                    throw Error("Control character in string");
                }

                if (c != '\\')
                {
                    builder.Append(c);
                    continue;
                }

                if (position >= text.Length)
                {
                    throw Error("Unterminated string");
                }

                char e = text[position++];

                switch (e)
                {
                    case '"': builder.Append('"'); break;
                    case '\\': builder.Append('\\'); break;
                    case '/': builder.Append('/'); break;
                    case 'b': builder.Append('\b'); break;
                    case 'f': builder.Append('\f'); break;
                    case 'n': builder.Append('\n'); break;
                    case 'r': builder.Append('\r'); break;
                    case 't': builder.Append('\t'); break;
                    case 'u':
                        int code;

                        if (position + 4 > text.Length || !int.TryParse(text.Substring(position, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out code))
                        {
                            throw Error("Bad \\u escape");
                        }

                        builder.Append((char)code);
                        position += 4;
                        break;
                    default:
                        position--;
                        throw Error("Bad escape '\\" + e + "'");
                }
            }
        }

        private JsonNumber ParseNumber()
        {
            int start = position;

            if (Peek() == '-')
            {
                position++;
            }

            int digits = SkipDigits();

            if (digits == 0 || (digits > 1 && text[start + (text[start] == '-' ? 1 : 0)] == '0'))
            {
                throw Error("Bad number");
            }

            if (Peek() == '.')
            {
                position++;

                if (SkipDigits() == 0)
                {
                    throw Error("Bad number");
                }
            }

            if (Peek() == 'e' || Peek() == 'E')
            {
                position++;

                if (Peek() == '+' || Peek() == '-')
                {
                    position++;
                }

                if (SkipDigits() == 0)
                {
                    throw Error("Bad number");
                }
            }

            return new JsonNumber(text.Substring(start, position - start));
        }

        private int SkipDigits()
        {
            int start = position;

            while (position < text.Length && text[position] >= '0' && text[position] <= '9')
            {
                position++;
            }

            return position - start;
        }

        private void Expect(string word)
        {
            if (string.CompareOrdinal(text, position, word, 0, word.Length) != 0)
            {
                throw Error("Unexpected word");
            }

            position += word.Length;
        }

        private char Peek()
        {
            return position < text.Length ? text[position] : '\0';
        }

        private void SkipWhitespace()
        {
            while (position < text.Length && (text[position] == ' ' || text[position] == '\t' || text[position] == '\r' || text[position] == '\n'))
            {
                position++;
            }
        }

        private JsonParseException Error(string message)
        {
            int line = 1;
            int column = 1;

            for (int i = 0; i < position && i < text.Length; i++)
            {
                if (text[i] == '\n')
                {
                    line++;
                    column = 1;
                }
                else
                {
                    column++;
                }
            }

            return new JsonParseException(message, position, line, column);
        }
    }
}
