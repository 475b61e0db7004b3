/*
 * Supports searching text that is spread across many spreadsheet elements. TextHost joins the
 * values of TextNode objects into one string and records, for each node, its inclusive start and
 * end offsets in that string. GetNodes maps an offset range back to the nodes that cover it.
 * TextMatch records one hit in the joined string and produces its replacement, with regex
 * substitutions when regular expressions are in use.
 */
namespace Independentsoft.Office.Spreadsheet
{
    internal class TextHost
    {
        private object owner;
        private Worksheet worksheet;
        private Sheet sheet;
        private Cell cell;
        private Independentsoft.Office.Spreadsheet.Comments.Comment comment;
        private ContentStory story;
        private string text;
        private System.Collections.Generic.IList<TextNode> nodes = new System.Collections.Generic.List<TextNode>();
        /// <summary>
        /// Holds node values in the order Add was called; node offsets index into this buffer.
        /// </summary>
        private System.Text.StringBuilder builder = new System.Text.StringBuilder();

        internal TextHost(object owner, ContentStory story, Sheet sheet)
        {
            this.owner = owner;
            this.story = story;
            this.sheet = sheet;
            this.worksheet = sheet as Worksheet;
        }

        /// <summary>
        /// Offsets are inclusive and assigned in call order, so nodes stay sorted by Start, which
        /// GetNodes relies on. Adding "ab" then "cde" gives 0..1 and 2..4. An empty value gets an
        /// End one less than its Start. Every TextNode subclass here returns "" rather than null,
        /// which the Length call below needs.
        /// </summary>
        internal void Add(TextNode node)
        {
            string value = node.Value;

            node.Start = builder.Length;
            node.End = builder.Length + value.Length - 1;
            nodes.Add(node);
            builder.Append(value);
        }

        /// <summary>
        /// Returns the nodes that overlap the inclusive range start..start+length-1, or an empty
        /// list when length is below 1 or there are no nodes.
        /// </summary>
        internal System.Collections.Generic.IList<TextNode> GetNodes(int start, int length)
        {
            System.Collections.Generic.IList<TextNode> result = new System.Collections.Generic.List<TextNode>();

            if (length < 1 || nodes.Count == 0)
            {
                return result;
            }

            int end = start + length - 1;

            int lo = 0;
            int hi = nodes.Count - 1;
            int firstCandidate = -1;

            // Binary search for the first node whose End reaches start; this works because End
            // grows with list order.
            while (lo <= hi)
            {
                int mid = lo + ((hi - lo) / 2);

                if (nodes[mid].End >= start)
                {
                    firstCandidate = mid;
                    hi = mid - 1;
                }
                else
                {
                    lo = mid + 1;
                }
            }

            if (firstCandidate < 0)
            {
                return result;
            }

            // Example: with nodes 0..1, 2..4 and 5..7, GetNodes(3, 3) gives end 5. The search
            // stops at index 1, and the scan adds the second and third nodes.
            for (int i = firstCandidate; i < nodes.Count; i++)
            {
                TextNode node = nodes[i];

                if (node.Start > end)
                {
                    break;
                }

                if (node.End >= start)
                {
                    result.Add(node);
                }
            }

            return result;
        }

        internal object Owner
        {
            get { return owner; }
        }

        internal Sheet Sheet { get { return sheet; } }
        internal Worksheet Worksheet { get { return worksheet; } }

        internal Cell Cell
        {
            get { return cell; }
            set { cell = value; }
        }

        internal Independentsoft.Office.Spreadsheet.Comments.Comment Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        internal ContentStory Story { get { return story; } }
        internal System.Collections.Generic.IList<TextNode> Nodes { get { return nodes; } }

        internal string Text
        {
            get
            {
                // Built from the buffer on first read and then kept, so nodes added after that are
                // not part of the returned string.
                if (text == null)
                {
                    text = builder.ToString();
                }

                return text;
            }
        }
    }

    internal class TextMatch
    {
        private int start;
        private int length;
        private string value;
        private System.Text.RegularExpressions.Match match;

        internal TextMatch(int start, int length, string value, System.Text.RegularExpressions.Match match)
        {
            this.start = start;
            this.length = length;
            this.value = value;
            this.match = match;
        }

        internal int Start { get { return start; } }
        internal int Length { get { return length; } }
        /// <summary>
        /// Inclusive, like TextNode.End: a match at 4 of length 3 ends at 6.
        /// </summary>
        internal int End { get { return start + length - 1; } }
        internal string Value { get { return value; } }

        /// <summary>
        /// A null replacement gives "". In regex mode, Match.Result expands substitutions such as
        /// $1 from the stored match; otherwise newText is used literally, so "$1" stays as typed.
        /// </summary>
        internal string GetReplacement(string newText, Independentsoft.Office.Spreadsheet.FindOptions options)
        {
            if (newText == null)
            {
                return "";
            }

            if (match != null
                && options != null
                && options.UseRegularExpressions)
            {
                return match.Result(newText);
            }

            return newText;
        }
    }
}
