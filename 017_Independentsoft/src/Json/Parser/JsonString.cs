using System;
using System.Text;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// A JSON string value; ToString gives its text, Quote writes it quoted, with the escapes JSON requires.
    /// </summary>
    public class JsonString : JsonValue
    {
        private string value;

        public JsonString(string value)
        {
            this.value = value;
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public override string ToString()
        {
            return value;
        }

        internal static string Quote(string text)
        {
            StringBuilder builder = new StringBuilder("\"");

            foreach (char c in text ?? "")
            {
                switch (c)
                {
                    case '"': builder.Append("\\\""); break;
                    case '\\': builder.Append("\\\\"); break;
                    case '\b': builder.Append("\\b"); break;
                    case '\f': builder.Append("\\f"); break;
                    case '\n': builder.Append("\\n"); break;
                    case '\r': builder.Append("\\r"); break;
                    case '\t': builder.Append("\\t"); break;
                    default:
                        if (c < 0x20)
                        {
                            builder.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            builder.Append(c);
                        }
                        break;
                }
            }

            return builder.Append('"').ToString();
        }

        public override int GetHashCode()
        {
            return value == null ? 0 : value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            JsonString other = obj as JsonString;
            return other != null && other.value == value;
        }
    }
}
