// Stand-in for an Exchange WebDAV server: reads the SQL of a SEARCH request (SELECT columns, FROM folder,
// shallow or deep, WHERE conditions joined by AND, OR, NOT and parentheses, ORDER BY) and decides which
// items match. Comparison words are read in both forms clients send: eq/ne/lt/lte/gt/gte/like/null/not null and
// =, <>, <, <=, >, >=, LIKE, IS [NOT] NULL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ExchangeWebdavServer
{
    public sealed class SqlQuery
    {
        private enum Kind { Word, Quoted, Single, Symbol }

        private sealed class Token
        {
            public Kind Kind;
            public string Text;

            public bool Is(string word)
            {
                return (Kind == Kind.Word || Kind == Kind.Symbol) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
            }
        }

        private List<Token> where = new List<Token>();
        private int position;

        /// <summary>Selected full property names; null for SELECT *.</summary>
        public List<string> Columns { get; private set; }

        public string From { get; private set; }

        public bool Deep { get; private set; }

        /// <summary>Full property name and true for ascending, in the order given.</summary>
        public List<KeyValuePair<string, bool>> OrderBy { get; } = new List<KeyValuePair<string, bool>>();

        public static readonly IComparer<string> ValueComparer = Comparer<string>.Create(Compare);

        public static SqlQuery Parse(string sql)
        {
            List<Token> tokens = Tokenize(sql);
            SqlQuery query = new SqlQuery();

            int select = tokens.FindIndex(t => t.Is("select"));
            int from = tokens.FindIndex(t => t.Is("from"));

            if (select != 0 || from < 0)
            {
                throw new FormatException("SELECT ... FROM expected");
            }

            int whereAt = tokens.FindIndex(from, t => t.Is("where"));
            int orderAt = tokens.FindIndex(from, t => t.Is("order"));
            int groupAt = tokens.FindIndex(from, t => t.Is("group"));
            int end = new[] { whereAt, orderAt, groupAt, tokens.Count }.Where(i => i > from).Min();

            List<Token> columns = tokens.GetRange(1, from - 1);
            query.Columns = columns.Any(t => t.Is("*")) ? null : columns.Where(t => t.Kind == Kind.Quoted).Select(t => t.Text).ToList();

            string fromText = string.Join(" ", tokens.GetRange(from + 1, end - from - 1).Select(t => t.Text));
            Match url = Regex.Match(fromText, "https?://[^\"'\\s,)]+");

            if (!url.Success)
            {
                throw new FormatException("FROM names no folder URL");
            }

            query.From = url.Value;
            query.Deep = fromText.IndexOf("deep", StringComparison.OrdinalIgnoreCase) >= 0;

            if (whereAt > 0)
            {
                int whereEnd = new[] { orderAt, groupAt, tokens.Count }.Where(i => i > whereAt).Min();
                query.where = tokens.GetRange(whereAt + 1, whereEnd - whereAt - 1);
            }

            if (orderAt > 0 && orderAt + 1 < tokens.Count && tokens[orderAt + 1].Is("by"))
            {
                for (int i = orderAt + 2; i < tokens.Count && !tokens[i].Is("group"); i++)
                {
                    if (tokens[i].Kind == Kind.Quoted)
                    {
                        bool ascending = !(i + 1 < tokens.Count && tokens[i + 1].Is("desc"));
                        query.OrderBy.Add(new KeyValuePair<string, bool>(tokens[i].Text, ascending));
                    }
                }
            }

            // The conditions are checked once here so that a malformed WHERE is refused up front.
            query.Matches(key => null);

            return query;
        }

        /// <summary>True when the item, whose values <paramref name="valueOf"/> gives by full name, meets WHERE.</summary>
        public bool Matches(Func<string, string> valueOf)
        {
            if (where.Count == 0)
            {
                return true;
            }

            position = 0;
            bool result = Or(valueOf);

            if (position != where.Count)
            {
                throw new FormatException("unexpected '" + where[position].Text + "' in WHERE");
            }

            return result;
        }

        private bool Or(Func<string, string> valueOf)
        {
            bool result = And(valueOf);

            while (Next("or"))
            {
                result = And(valueOf) | result;
            }

            return result;
        }

        private bool And(Func<string, string> valueOf)
        {
            bool result = Factor(valueOf);

            while (Next("and"))
            {
                result = Factor(valueOf) & result;
            }

            return result;
        }

        private bool Factor(Func<string, string> valueOf)
        {
            if (Next("not"))
            {
                return !Factor(valueOf);
            }

            if (Next("("))
            {
                bool inner = Or(valueOf);
                Expect(")");
                return inner;
            }

            Token operand = Take();
            string key = operand.Kind == Kind.Word && operand.Text.StartsWith("x:", StringComparison.OrdinalIgnoreCase) ? operand.Text.Substring(2) : operand.Text;

            if (operand.Kind != Kind.Quoted && key == operand.Text)
            {
                throw new FormatException("property name expected, found '" + operand.Text + "'");
            }

            string actual = valueOf(key);

            if (Next("is"))
            {
                bool negate = Next("not");
                Expect("null");
                return (actual == null) != negate;
            }

            if (Next("null"))
            {
                return actual == null;
            }

            if (Next("not"))
            {
                Expect("null");
                return actual != null;
            }

            Token op = Take();
            string expected = Take().Text;

            if (op.Is("like"))
            {
                if (Next("escape"))
                {
                    Take();
                }

                string pattern = "^" + Regex.Escape(expected.Trim('\'')).Replace("%", ".*").Replace("_", ".") + "$";
                return actual != null && Regex.IsMatch(actual, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }

            int order = Compare(actual, expected);

            switch (op.Text.ToLowerInvariant())
            {
                case "eq": case "=": return actual != null && order == 0;
                case "ne": case "<>": case "!=": return order != 0;
                case "lt": case "<": return actual != null && order < 0;
                case "lte": case "<=": return actual != null && order <= 0;
                case "gt": case ">": return actual != null && order > 0;
                case "gte": case ">=": return actual != null && order >= 0;
                default: throw new FormatException("unknown operator '" + op.Text + "'");
            }
        }

        /// <summary>Numbers and dates by value, true/false as 1/0, other text ignoring case; null sorts first.</summary>
        private static int Compare(string a, string b)
        {
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }

            a = Normalize(a);
            b = Normalize(b);

            double x, y;

            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y))
            {
                return x.CompareTo(y);
            }

            DateTime d, e;

            if (DateTime.TryParse(a, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out d) && DateTime.TryParse(b, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out e))
            {
                return d.CompareTo(e);
            }

            return string.Compare(a, b, StringComparison.OrdinalIgnoreCase);
        }

        private static string Normalize(string value)
        {
            return value.Equals("true", StringComparison.OrdinalIgnoreCase) ? "1" : value.Equals("false", StringComparison.OrdinalIgnoreCase) ? "0" : value;
        }

        private bool Next(string word)
        {
            if (position < where.Count && where[position].Is(word))
            {
                position++;
                return true;
            }

            return false;
        }

        private void Expect(string word)
        {
            if (!Next(word))
            {
                throw new FormatException("'" + word + "' expected in WHERE");
            }
        }

        private Token Take()
        {
            if (position >= where.Count)
            {
                throw new FormatException("WHERE ends too early");
            }

            return where[position++];
        }

        private static List<Token> Tokenize(string sql)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;

            while (i < sql.Length)
            {
                char c = sql[i];

                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '"' || c == '\'')
                {
                    StringBuilder text = new StringBuilder();
                    i++;

                    while (i < sql.Length && !(sql[i] == c && (i + 1 >= sql.Length || sql[i + 1] != c)))
                    {
                        if (sql[i] == c)
                        {
                            i++;
                        }

                        text.Append(sql[i++]);
                    }

                    i++;
                    tokens.Add(new Token { Kind = c == '"' ? Kind.Quoted : Kind.Single, Text = text.ToString() });
                }
                else if ("(),*".IndexOf(c) >= 0)
                {
                    tokens.Add(new Token { Kind = Kind.Symbol, Text = c.ToString() });
                    i++;
                }
                else if ("<>=!".IndexOf(c) >= 0)
                {
                    int start = i++;

                    while (i < sql.Length && "<>=".IndexOf(sql[i]) >= 0)
                    {
                        i++;
                    }

                    tokens.Add(new Token { Kind = Kind.Symbol, Text = sql.Substring(start, i - start) });
                }
                else
                {
                    int start = i;

                    while (i < sql.Length && !char.IsWhiteSpace(sql[i]) && "(),\"'<>=!".IndexOf(sql[i]) < 0)
                    {
                        i++;
                    }

                    tokens.Add(new Token { Kind = Kind.Word, Text = sql.Substring(start, i - start) });
                }
            }

            return tokens;
        }
    }
}
