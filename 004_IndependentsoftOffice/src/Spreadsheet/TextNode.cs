/*
 * Gives text search one uniform view of many kinds of text: cell values, formula bodies, rich-text
 * runs, comments, drawing text runs and header or footer strings. Each subclass wraps one element,
 * reads and writes its text through Value, and exposes the wrapped object as Element. TextHost
 * sets Start and End when it adds a node. Nodes whose element sits in a list also expose that list
 * as Container, so GetCurrentIndex can find the element's current position in it.
 */
namespace Independentsoft.Office.Spreadsheet
{
    internal abstract class TextNode
    {
        private int start;
        private int end;

        /// <summary>
        /// Inclusive offsets into TextHost's joined string, set by TextHost.Add; the Value setters
        /// here do not update them when the text changes length.
        /// </summary>
        internal int Start { get { return start; } set { start = value; } }
        internal int End { get { return end; } set { end = value; } }
        internal abstract string Value { get; set; }
        /// <summary>
        /// The object the text belongs to, compared by reference in GetCurrentIndex.
        /// </summary>
        internal abstract object Element { get; }

        /// <summary>
        /// Null by default; of the classes here, only RunTextNode and ShapeTextNode return a list.
        /// </summary>
        internal virtual System.Collections.IList Container
        {
            get { return null; }
        }

        /// <summary>
        /// Searches the container by reference rather than Equals, so an equal but separate copy is
        /// not found. Returns -1 when there is no container or the element is no longer in it.
        /// Because it searches on each call, the index reflects inserts or removals made since the
        /// node was created.
        /// </summary>
        internal virtual int GetCurrentIndex()
        {
            System.Collections.IList container = Container;

            if (container == null)
            {
                return -1;
            }

            for (int i = 0; i < container.Count; i++)
            {
                if (object.ReferenceEquals(container[i], Element))
                {
                    return i;
                }
            }

            return -1;
        }
    }

    internal class CellTextNode : TextNode
    {
        private Cell cell;

        internal CellTextNode(Cell cell)
        {
            this.cell = cell;
        }

        /// <summary>
        /// Reads cell.Value first, then the inline rich text, then falls back to "". The setter
        /// writes to the inline text only when cell.Value is null and an inline Text object exists;
        /// otherwise it sets cell.Value, so a cell with neither gets its new text as a plain value.
        /// </summary>
        internal override string Value
        {
            get
            {
                if (cell.Value != null)
                {
                    return cell.Value;
                }

                if (cell.RichTextInline != null
                    && cell.RichTextInline.Text != null
                    && cell.RichTextInline.Text.Value != null)
                {
                    return cell.RichTextInline.Text.Value;
                }

                return "";
            }
            set
            {
                if (cell.Value == null
                    && cell.RichTextInline != null
                    && cell.RichTextInline.Text != null)
                {
                    cell.RichTextInline.Text.Value = value;
                    return;
                }

                cell.Value = value;
            }
        }

        internal override object Element
        {
            get { return cell; }
        }

        internal Cell Cell
        {
            get { return cell; }
        }
    }

    internal class FormulaTextNode : TextNode
    {
        private Formula formula;

        internal FormulaTextNode(Formula formula)
        {
            this.formula = formula;
        }

        /// <summary>
        /// A null Body reads as "", so TextHost.Add can take its length.
        /// </summary>
        internal override string Value
        {
            get
            {
                if (formula.Body == null)
                {
                    return "";
                }

                return formula.Body;
            }
            set { formula.Body = value; }
        }

        internal override object Element
        {
            get { return formula; }
        }
    }

    internal class RunTextNode : TextNode
    {
        private Run run;
        /// <summary>
        /// The list that holds run, reported as Container so GetCurrentIndex can locate the run.
        /// </summary>
        private System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.Run> runs;

        internal RunTextNode(Run run, System.Collections.Generic.IList<Independentsoft.Office.Spreadsheet.Run> runs)
        {
            this.run = run;
            this.runs = runs;
        }

        internal override string Value
        {
            get
            {
                if (run.Text == null
                    || run.Text.Value == null)
                {
                    return "";
                }

                return run.Text.Value;
            }
            // When the run has no Text, a new one is made through Text(string), so preservation
            // follows the new value's leading and trailing whitespace. An existing Text keeps its
            // PreserveSpace setting.
            set
            {
                if (run.Text == null)
                {
                    run.Text = new Text(value);
                    return;
                }

                run.Text.Value = value;
            }
        }

        internal override object Element
        {
            get { return run; }
        }

        internal override System.Collections.IList Container
        {
            get { return runs as System.Collections.IList; }
        }

        internal Run Run
        {
            get { return run; }
        }
    }

    internal class CommentTextNode : TextNode
    {
        private Independentsoft.Office.Spreadsheet.Comments.Comment comment;

        internal CommentTextNode(Independentsoft.Office.Spreadsheet.Comments.Comment comment)
        {
            this.comment = comment;
        }

        internal override string Value
        {
            // A null comment text reads as "".
            get
            {
                if (comment.Text == null)
                {
                    return "";
                }

                return comment.Text;
            }
            set { comment.Text = value; }
        }

        internal override object Element
        {
            get { return comment; }
        }
    }

    internal class ShapeTextNode : TextNode
    {
        private Independentsoft.Office.Drawing.TextRun run;
        /// <summary>
        /// The paragraph content list that holds run, reported as Container.
        /// </summary>
        private System.Collections.Generic.IList<Independentsoft.Office.Drawing.ITextParagraphContent> content;

        internal ShapeTextNode(Independentsoft.Office.Drawing.TextRun run, System.Collections.Generic.IList<Independentsoft.Office.Drawing.ITextParagraphContent> content)
        {
            this.run = run;
            this.content = content;
        }

        internal override string Value
        {
            get
            {
                if (run.Text == null)
                {
                    return "";
                }

                return run.Text;
            }
            set { run.Text = value; }
        }

        internal override object Element
        {
            get { return run; }
        }

        internal override System.Collections.IList Container
        {
            get { return content as System.Collections.IList; }
        }
    }

    /// <summary>
    /// Exposes one of six header or footer strings from a HeaderFooterSettings object, chosen by
    /// kind, which is one of the constants 0 to 5 below.
    /// </summary>
    internal class HeaderFooterTextNode : TextNode
    {
        internal const int OddHeader = 0;
        internal const int EvenHeader = 1;
        internal const int FirstHeader = 2;
        internal const int OddFooter = 3;
        internal const int EvenFooter = 4;
        internal const int FirstFooter = 5;

        private HeaderFooterSettings settings;
        private int kind;

        internal HeaderFooterTextNode(Independentsoft.Office.Spreadsheet.HeaderFooterSettings settings, int kind)
        {
            this.settings = settings;
            this.kind = kind;
        }

        /// <summary>
        /// A kind outside 0 to 5 reads as "", and for such a kind the setter below changes nothing.
        /// </summary>
        internal override string Value
        {
            get
            {
                string value = null;

                if (kind == OddHeader)
                {
                    value = settings.OddHeader;
                }
                else if (kind == EvenHeader)
                {
                    value = settings.EvenHeader;
                }
                else if (kind == FirstHeader)
                {
                    value = settings.FirstHeader;
                }
                else if (kind == OddFooter)
                {
                    value = settings.OddFooter;
                }
                else if (kind == EvenFooter)
                {
                    value = settings.EvenFooter;
                }
                else if (kind == FirstFooter)
                {
                    value = settings.FirstFooter;
                }

                if (value == null)
                {
                    return "";
                }

                return value;
            }
            set
            {
                if (kind == OddHeader)
                {
                    settings.OddHeader = value;
                }
                else if (kind == EvenHeader)
                {
                    settings.EvenHeader = value;
                }
                else if (kind == FirstHeader)
                {
                    settings.FirstHeader = value;
                }
                else if (kind == OddFooter)
                {
                    settings.OddFooter = value;
                }
                else if (kind == EvenFooter)
                {
                    settings.EvenFooter = value;
                }
                else if (kind == FirstFooter)
                {
                    settings.FirstFooter = value;
                }
            }
        }

        /// <summary>
        /// Several nodes can share one settings object as their Element; there is no Container, so
        /// GetCurrentIndex returns -1.
        /// </summary>
        internal override object Element
        {
            get { return settings; }
        }

        /// <summary>
        /// True for kinds 0 to 2; the footer kinds 3 to 5, and any other value, give false.
        /// </summary>
        internal bool IsHeader
        {
            get { return kind == OddHeader || kind == EvenHeader || kind == FirstHeader; }
        }
    }
}
