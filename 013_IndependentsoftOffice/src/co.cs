/*
 * Walks the tokens of a page content stream, keeps a graphics state and text position, and records
 * text runs, near-horizontal or near-vertical path segments, and images into one shared result
 * object. cvb sets the page size and a y-flipping base matrix, then calls Interpret, which gathers
 * operands until an operator token arrives and hands them to ExecuteOperator. Text operators
 * update the text and line matrices and call ShowText, which measures each run through the current
 * font. Path operators queue raw segments that FlushLines turns into ruling lines when a painting
 * operator arrives. Form objects re-enter Interpret with saved and restored state, up to a fixed
 * nesting depth.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Office
{
    /// <summary>
    /// Interprets a PDF page content stream and collects its text runs, axis-aligned
    /// ruling lines and images.
    /// </summary>
    sealed internal class co
    {
        public cn cvb(dm page)
        {
            // The box is read as [x0, y0, x1, y1]; width and height are the differences, so a box
            // of 0,0,612,792 gives 612 by 792.
            double[] box = page.ded();
            double x0 = box[0];
            double y0 = box[1];
            double w = box[2] - x0;
            double h = box[3] - y0;
            // result is a single readonly instance per co, so calling cvb again on the same object
            // adds to the same lists instead of starting fresh.
            cn r = result;
            r.cun = w;
            r.cuo = h;
            pageTop = box[3];
            // A new state and reset text matrices are needed per page; the graphics state stack
            // itself is not cleared here.
            state = new GraphicsState();
            // The base matrix negates the y axis and shifts by -x0 and the box top, so later
            // coordinates are measured down from the top edge of the page box.
            state.Ctm = new ci(1, 0, 0, -1, -x0, box[3]);
            textMatrix = ci.ctj;
            lineMatrix = ci.ctj;

            byte[] content = page.dee();
            Interpret(content, page.wdg);
            return result;
        }

        /// <summary>Interpret a raw content stream with specific resources.</summary>
        private void Interpret(byte[] content, dj resources)
        {
            db lex = new db(content, 0);
            List<dc> args = new List<dc>();
            // Operands pile up in args until an operator token arrives; every operator path and
            // every unrecognised token type clears them, so operands never carry over to the next
            // operator.
            for (da tok = lex.ddf(); tok.dct != cz.EndOfData; tok = lex.ddf())
            {
                if (tok.dct == cz.Number)
                {
                    args.Add(new df(tok.dcu));
                }
                else if (tok.dct == cz.String)
                {
                    args.Add(new dg(tok.dcw));
                }
                else if (tok.dct == cz.Name)
                {
                    args.Add(new dh(tok.dcv));
                }
                else if (tok.dct == cz.ArrayStart)
                {
                    args.Add(ReadArray(lex));
                }
                else if (tok.dct == cz.DictionaryStart)
                {
                    args.Add(ReadDictionary(lex));
                }
                else if (tok.dct == cz.Operator)
                {
                    // This operator begins inline image data, which is raw bytes rather than
                    // tokens, so it is jumped over instead of being lexed.
                    if (jv.vtr(43286) == tok.dcv)
                    {
                        SkipInlineImage(lex);
                        args.Clear();
                    }
                    else
                    {
                        ExecuteOperator(tok.dcv, args, resources, lex);
                        args.Clear();
                    }
                }
                else
                {
                    // Any other token kind, such as a stray closing bracket, discards the pending
                    // operands.
                    args.Clear();
                }
            }
        }

        /// <summary>
        /// Reads tokens up to the matching array end or end of data; nested arrays recurse. Token
        /// kinds other than numbers, strings, names and array starts add nothing to the array.
        /// </summary>
        private di ReadArray(db lex)
        {
            di arr = new di();
            for (da t = lex.ddf(); t.dct != cz.ArrayEnd && t.dct != cz.EndOfData;)
            {
                if (t.dct == cz.Number)
                {
                    arr.dds.Add(new df(t.dcu));
                }
                else if (t.dct == cz.String)
                {
                    arr.dds.Add(new dg(t.dcw));
                }
                else if (t.dct == cz.Name)
                {
                    arr.dds.Add(new dh(t.dcv));
                }
                else if (t.dct == cz.ArrayStart)
                {
                    arr.dds.Add(ReadArray(lex));
                }

                t = lex.ddf();
            }

            return arr;
        }

        /// <summary>
        /// Reads key/value pairs up to the dictionary end. A key that is not a name is skipped
        /// without reading a value, a repeated key keeps the last value, and a value of an
        /// unhandled kind is read and dropped.
        /// </summary>
        private dj ReadDictionary(db lex)
        {
            dj d = new dj();
            while (true)
            {
                da k = lex.ddf();
                if (k.dct == cz.DictionaryEnd || k.dct == cz.EndOfData)
                {
                    break;
                }

                if (k.dct != cz.Name)
                {
                    continue;
                }

                da v = lex.ddf();
                if (v.dct == cz.Number)
                {
                    d.ddt[k.dcv] = new df(v.dcu);
                }
                else if (v.dct == cz.String)
                {
                    d.ddt[k.dcv] = new dg(v.dcw);
                }
                else if (v.dct == cz.Name)
                {
                    d.ddt[k.dcv] = new dh(v.dcv);
                }
                else if (v.dct == cz.ArrayStart)
                {
                    d.ddt[k.dcv] = ReadArray(lex);
                }
                else if (v.dct == cz.DictionaryStart)
                {
                    d.ddt[k.dcv] = ReadDictionary(lex);
                }
            }

            return d;
        }

        private void ExecuteOperator(string op, List<dc> args, dj resources, db lex)
        {
            if (op == null)
            {
                return;
            }

            // Dispatch goes first by operator length and then by one character, with a full string
            // comparison inside each two-character branch, because several operators share a
            // second character.
            switch (op.Length)
            {
                case 1:
                {
                    switch (op[0])
                    {
                        case '"':
                        {
                            // Needs all three operands: the first two set word and character
                            // spacing, then the line advances by the leading before the string is
                            // shown.
                            if (args.Count < 3)
                            {
                                break;
                            }

                            state.WordSpacing = Number(args, 0);
                            state.CharSpacing = Number(args, 1);
                            // Leading is stored as a positive distance, so the move is downward by
                            // that amount.
                            MoveText(0, -state.Leading);
                            if (args[2] as dg == null)
                            {
                                break;
                            }

                            ShowText(((dg) args[2]).ddq);
                            break;
                        }

                        case '\'':
                        {
                            MoveText(0, -state.Leading);
                            // Only the last operand is used as the string, so extra leading
                            // operands are ignored.
                            if (args.Count <= 0 || args[args.Count - 1] as dg == null)
                            {
                                break;
                            }

                            ShowText(((dg) args[args.Count - 1]).ddq);
                            break;
                        }

                        case 'B':
                        case 'F':
                        case 'S':
                        case 'b':
                        case 'f':
                        case 's':
                        {
                            // Each painting operator emits the queued segments as lines; fill and
                            // stroke are not told apart.
                            FlushLines();
                            break;
                        }

                        case 'Q':
                        {
                            // A restore with an empty stack is ignored instead of throwing.
                            if (stateStack.Count <= 0)
                            {
                                break;
                            }

                            state = stateStack.Pop();
                            break;
                        }

                        case 'q':
                        {
                            // A clone is pushed, so later changes to the live state leave the
                            // saved copy untouched.
                            stateStack.Push(state.Clone());
                            break;
                        }

                        case 'g':
                        {
                            state.Color = Gray(Number(args, 0));
                            break;
                        }

                        case 'k':
                        {
                            state.Color = Cmyk(Number(args, 0), Number(args, 1), Number(args, 2), Number(args, 3));
                            break;
                        }

                        case 'm':
                        {
                            // Path coordinates are stored untransformed; the CTM is applied only
                            // when FlushLines runs.
                            currentX = Number(args, 0);
                            currentY = Number(args, 1);
                            break;
                        }

                        case 'l':
                        {
                            // A line segment starts at the current point, which then moves to the
                            // segment end; missing operands read as 0.
                            AddSegment(currentX, currentY, Number(args, 0), Number(args, 1));
                            currentX = Number(args, 0);
                            currentY = Number(args, 1);
                            break;
                        }

                        case 'n':
                        {
                            // Ending a path without painting drops the queued segments, so they
                            // never become lines.
                            segments.Clear();
                            break;
                        }

                        default:
                        {
                            break;
                        }
                    }

                    break;
                }

                case 2:
                {
                    switch (op[1])
                    {
                        case '*':
                        {
                            // One starred operator moves to the next line by the leading; two
                            // others paint the path and so flush segments.
                            if (op == jv.vtr(42724))
                            {
                                MoveText(0, -state.Leading);
                            }
                            else if (op == jv.vtr(42745) || op == jv.vtr(42750))
                            {
                                FlushLines();
                            }

                            break;
                        }

                        case 'D':
                        {
                            if (op == jv.vtr(42727))
                            {
                                // Leading is set to the negative of the y offset before moving, so
                                // an offset of -14 gives Leading 14 and later next-line moves go
                                // down 14 units.
                                state.Leading = -Number(args, 1);
                                MoveText(Number(args, 0), Number(args, 1));
                            }

                            break;
                        }

                        case 'J':
                        {
                            if (op == jv.vtr(42715))
                            {
                                ShowTextArray(args);
                            }

                            break;
                        }

                        case 'L':
                        {
                            if (op == jv.vtr(42703))
                            {
                                state.Leading = Number(args, 0);
                            }

                            break;
                        }

                        case 'T':
                        {
                            if (op == jv.vtr(42728))
                            {
                                // The text and line matrices go back to the same start value used
                                // in cvb.
                                textMatrix = ci.ctj;
                                lineMatrix = ci.ctj;
                            }

                            break;
                        }

                        case 'c':
                        {
                            if (op == jv.vtr(42739))
                            {
                                state.CharSpacing = Number(args, 0);
                            }
                            else if (op == jv.vtr(42736))
                            {
                                // The color is chosen by how many numeric operands there are; see
                                // ColorFromOperands.
                                state.Color = ColorFromOperands(args);
                            }

                            break;
                        }

                        case 'd':
                        {
                            if (op == jv.vtr(42722))
                            {
                                MoveText(Number(args, 0), Number(args, 1));
                            }

                            break;
                        }

                        case 'e':
                        {
                            if (op == jv.vtr(42717))
                            {
                                AddRectangle(Number(args, 0), Number(args, 1), Number(args, 2), Number(args, 3));
                            }

                            break;
                        }

                        case 'f':
                        {
                            if (op == jv.vtr(42689))
                            {
                                SetFont(args, resources);
                            }

                            break;
                        }

                        case 'g':
                        {
                            if (op == jv.vtr(42712))
                            {
                                state.Color = Rgb(Number(args, 0), Number(args, 1), Number(args, 2));
                            }

                            break;
                        }

                        case 'j':
                        {
                            // Proceeds only for the exact operator and when the last operand is a
                            // string.
                            if (op != jv.vtr(42694) || args.Count <= 0 || args[args.Count - 1] as dg == null)
                            {
                                break;
                            }

                            ShowText(((dg) args[args.Count - 1]).ddq);
                            break;
                        }

                        case 'm':
                        {
                            if (op == jv.vtr(25161))
                            {
                                // The new matrix is composed with the current CTM, so nested
                                // transforms build on each other.
                                state.Ctm = ToMatrix(args).ctk(state.Ctm);
                            }
                            else if (op == jv.vtr(42731))
                            {
                                lineMatrix = ToMatrix(args);
                                // Setting the text matrix also sets the line matrix, so later line
                                // moves start from this point.
                                textMatrix = lineMatrix;
                            }

                            break;
                        }

                        case 'o':
                        {
                            if (op == jv.vtr(42706))
                            {
                                DrawXObject(args, resources);
                            }

                            break;
                        }

                        case 's':
                        {
                            if (op == jv.vtr(42700))
                            {
                                state.Rise = Number(args, 0);
                            }

                            break;
                        }

                        case 'w':
                        {
                            if (op == jv.vtr(42741))
                            {
                                state.WordSpacing = Number(args, 0);
                            }

                            break;
                        }

                        case 'z':
                        {
                            if (op == jv.vtr(42698))
                            {
                                // The operand is a percentage, so 50 becomes a factor of 0.5.
                                state.HorizontalScale = Number(args, 0) / 100.0;
                            }

                            break;
                        }

                        default:
                        {
                            break;
                        }
                    }

                    break;
                }

                case 3:
                {
                    if (op == jv.vtr(42711))
                    {
                        state.Color = ColorFromOperands(args);
                    }

                    break;
                }

                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Needs a name first and a size second; otherwise the call is ignored and the current font
        /// stays. If the name does not resolve, Font becomes null and ShowText draws nothing until
        /// a usable font is set.
        /// </summary>
        private void SetFont(List<dc> args, dj resources)
        {
            if (args.Count < 2 || args[0] as dh == null)
            {
                return;
            }

            state.FontSize = Number(args, 1);
            state.Font = ResolveFont(((dh) args[0]).ddr, resources);
        }

        /// <summary>
        /// Resolves a font from the font dictionary of the given resources and caches
        /// the font object built for it.
        /// </summary>
        private cw ResolveFont(string name, dj resources)
        {
            if (resources == null)
            {
                return null;
            }

            // Both the font dictionary and the chosen entry go through document.cza before the
            // type check, so indirect references resolve first.
            dj fonts = document.cza(resources.ddu(jv.vtr(42667))) as dj;
            if (fonts == null)
            {
                return null;
            }

            dj fontDict = document.cza(fonts.ddu(name)) as dj;
            if (fontDict == null)
            {
                return null;
            }

            // The cache is keyed by the font dictionary object, so the font object is built once
            // and then shared by every use of that dictionary, including from form resources.
            if (!fontCache.TryGetValue(fontDict, out cw pf))
            {
                pf = cw.dav(document, fontDict);
                fontCache[fontDict] = pf;
            }

            return pf;
        }

        private void MoveText(double tx, double ty)
        {
            // The translation is composed with the line matrix, not the text matrix, so the move
            // is relative to the start of the current line and drops any advance from earlier
            // text.
            lineMatrix = new ci(1, 0, 0, 1, tx, ty).ctk(lineMatrix);
            textMatrix = lineMatrix;
        }

        /// <summary>
        /// Only the last operand is used. String items are shown in turn; number items shift the
        /// text position against the reading direction, for example 250 at size 12 and scale 1
        /// gives an adjustment of -3.
        /// </summary>
        private void ShowTextArray(List<dc> args)
        {
            if (args.Count == 0 || args[args.Count - 1] as di == null)
            {
                return;
            }

            foreach (dc item in ((di) args[args.Count - 1]).dds)
            {
                if (item as dg != null)
                {
                    ShowText(((dg) item).ddq);
                }
                else if (item as df != null)
                {
                    double adjust = -((df) item).ddo / 1000.0 * state.FontSize * state.HorizontalScale;
                    textMatrix = new ci(1, 0, 0, 1, adjust, 0).ctk(textMatrix);
                }
            }
        }

        private void ShowText(byte[] str)
        {
            // With no font or a zero size nothing is recorded and the text matrix does not
            // advance.
            if (state.Font == null || state.FontSize == 0)
            {
                return;
            }

            List<cv> glyphs = state.Font.dbc(str);
            // lm maps text space to page space; composing the font-size, scale and rise matrix
            // with it gives comp, whose translation parts are the run's start point.
            ci lm = textMatrix.ctk(state.Ctm);
            ci mm = new ci(state.FontSize * state.HorizontalScale, 0, 0, state.FontSize, 0, state.Rise);
            ci comp = mm.ctk(lm);
            double x0 = comp.cth;
            double y0 = comp.cti;
            // hs and vs are the lengths of the matrix's two axis vectors, the scale factors that
            // turn text-space widths and the font size into page units.
            double hs = Math.Sqrt(lm.ctd * lm.ctd + lm.cte * lm.cte);
            double vs = Math.Sqrt(lm.ctf * lm.ctf + lm.ctg * lm.ctg);
            // A degenerate vertical scale of 0 falls back to 1 so the recorded size is never 0.
            double fs = state.FontSize * (vs > 0 ? vs : 1);
            StringBuilder sb = new StringBuilder();
            double totS = 0;
            foreach (cv g in glyphs)
            {
                if (g.dah != null)
                {
                    sb.Append(g.dah);
                }

                // Glyph widths are in thousandths of the font size; each glyph adds its width plus
                // character spacing, plus word spacing when its code is 32, all times the
                // horizontal scale. A width of 500 at size 10 with no spacing and scale 1 adds 5.
                double adv = g.dai / 1000.0;
                double spc = g.daj == 32 ? state.WordSpacing : 0;
                totS += (adv * state.FontSize + state.CharSpacing + spc) * state.HorizontalScale;
            }

            // The end x is the start plus the advance in page units, signed by Direction, so a
            // mirrored matrix gives an end left of the start.
            double x1 = x0 + totS * hs * Direction(lm);
            cj t = new cj();
            t.ctm = sb.ToString();
            t.ctn = x0;
            t.cto = y0;
            t.ctp = x1;
            t.ctq = fs;
            t.ctr = state.Font.dar;
            t.cts = state.Font.das;
            t.ctt = state.Font.dat;
            t.ctu = state.Color;
            // This field scales the font's wdc value the same way glyph widths are scaled, ending
            // in page units.
            t.ctv = (state.Font.wdc / 1000.0) * state.FontSize * state.HorizontalScale * hs;
            // Runs that decode to no characters are not recorded, but the text position still
            // advances below.
            if (t.ctm.Length > 0)
            {
                result.cuk.Add(t);
            }

            // The advance goes into text space before the matrix, so the next run starts where
            // this one ends.
            textMatrix = new ci(1, 0, 0, 1, totS, 0).ctk(textMatrix);
        }

        /// <summary>
        /// Returns -1 when the matrix's ctd component is negative, +1 otherwise, including 0.
        /// </summary>
        private static double Direction(ci m)
        {
            return m.ctd >= 0 ? 1 : -1;
        }

        private readonly cn result = new cn();
        private readonly Dictionary<dj, cw> fontCache = new Dictionary<dj, cw>();

        /// <summary>
        /// Holds the values that the save and restore operators preserve; the text and line
        /// matrices live outside it.
        /// </summary>
        private sealed class GraphicsState
        {
            public ci Ctm;
            public string Color;
            public double FontSize;
            public cw Font;
            public double CharSpacing;
            public double WordSpacing;
            public double HorizontalScale = 1;
            public double Leading;
            public double Rise;

            /// <summary>
            /// Copies each field into a new instance; restoring then swaps in the whole saved
            /// object.
            /// </summary>
            public GraphicsState Clone()
            {
                GraphicsState q = new GraphicsState();
                q.Ctm = Ctm;
                q.Color = Color;
                q.FontSize = FontSize;
                q.Font = Font;
                q.CharSpacing = CharSpacing;
                q.WordSpacing = WordSpacing;
                q.HorizontalScale = HorizontalScale;
                q.Leading = Leading;
                q.Rise = Rise;
                return q;
            }
        }

        private readonly Stack<GraphicsState> stateStack = new Stack<GraphicsState>();
        private readonly List<double[]> segments = new List<double[]>();
        private readonly ct document;

        public co(ct document)
        {
            this.document = document;
        }

        private GraphicsState state;
        private ci textMatrix;
        private ci lineMatrix;
        private double currentX;
        private double currentY;
        private double pageTop;
        /// <summary>
        /// Current nesting of form objects inside DrawXObject, used to stop runaway recursion.
        /// </summary>
        private int formDepth;

        /// <summary>
        /// Builds a matrix from the first six operands; any missing or non-numeric operand becomes
        /// 0.
        /// </summary>
        private ci ToMatrix(List<dc> v)
        {
            return new ci(
                Number(v, 0), Number(v, 1), Number(v, 2), Number(v, 3),
                Number(v, 4), Number(v, 5));
        }

        private ci ArrayToMatrix(di @as)
        {
            return new ci(
                ArrayNumber(@as, 0), ArrayNumber(@as, 1), ArrayNumber(@as, 2), ArrayNumber(@as, 3),
                ArrayNumber(@as, 4), ArrayNumber(@as, 5));
        }

        /// <summary>
        /// Resolves the entry through document.cza first, so indirect numbers work; non-numbers
        /// give 0. The index is not bounds-checked, so callers make sure there are at least six
        /// entries.
        /// </summary>
        private double ArrayNumber(di a, int i)
        {
            dc o = document.cza(a.dds[i]);
            return o as df != null ? ((df) o).ddo : 0;
        }

        /// <summary>
        /// Out-of-range indexes and non-numeric operands both give 0, so operators with too few
        /// operands still run with zeros.
        /// </summary>
        private static double Number(List<dc> v, int i)
        {
            if (i >= 0 && i < v.Count && v[i] as df != null)
            {
                return ((df) v[i]).ddo;
            }

            return 0;
        }

        /// <summary>
        /// Returns an empty string when the resolved object is not a name.
        /// </summary>
        private string NameOf(dc o)
        {
            dc r = document.cza(o);
            return r as dh != null ? ((dh) r).ddr : "";
        }

        private static string Rgb(double r, double g, double b)
        {
            return Hex(r) + Hex(g) + Hex(b);
        }

        private static string Gray(double gray)
        {
            string h = Hex(gray);
            return h + h + h;
        }

        private static string Cmyk(double c, double m, double y, double k)
        {
            // Converts by subtracting each ink from 1 and scaling by (1 - k); c=m=y=0 with k=0.5
            // gives 0.5 for every channel.
            double r = (1 - c) * (1 - k);
            double g = (1 - m) * (1 - k);
            double b = (1 - y) * (1 - k);
            return Rgb(r, g, b);
        }

        /// <summary>
        /// Only numeric operands count, so a name operand is ignored. One number is gray, three are
        /// RGB, four are CMYK; any other count, such as zero, keeps the current color.
        /// </summary>
        private string ColorFromOperands(List<dc> v)
        {
            List<double> n = new List<double>();
            foreach (dc o in v)
            {
                if (o as df != null)
                {
                    n.Add(((df) o).ddo);
                }
            }

            if (n.Count == 1)
            {
                return Gray(n[0]);
            }

            if (n.Count == 3)
            {
                return Rgb(n[0], n[1], n[2]);
            }

            return n.Count == 4 ? Cmyk(n[0], n[1], n[2], n[3]) : state.Color;
        }

        private static string Hex(double value)
        {
            // The component is scaled to 0..255, rounded and clamped; 0.5 gives 127.5, which
            // Math.Round takes to the even 128, and values above 1 or below 0 clamp to 255 or 0.
            int n = (int) Math.Round(value * 255);
            if (n < 0)
            {
                n = 0;
            }

            if (n > 255)
            {
                n = 255;
            }

            return n.ToString(jv.vtr(53814), CultureInfo.InvariantCulture);
        }

        private void FlushLines()
        {
            foreach (double[] s in segments)
            {
                double x1;
                double y1;
                double x2;
                double y2;
                // Endpoints are mapped with the CTM in force when the path is painted, which is
                // the top-left-origin page space set in cvb.
                state.Ctm.ctl(s[0], s[1], out x1, out y1);
                state.Ctm.ctl(s[2], s[3], out x2, out y2);
                // A segment counts as horizontal when its mapped y values differ by at most 1.5
                // and its length in x is over 3, and as vertical the other way round; for example
                // (10,100) to (200,100.8) is horizontal. Diagonal and very short segments are
                // dropped.
                bool h = Math.Abs(y2 - y1) <= 1.5 && Math.Abs(x2 - x1) > 3;
                bool v = Math.Abs(x2 - x1) <= 1.5 && Math.Abs(y2 - y1) > 3;
                if (!h && !v)
                {
                    continue;
                }

                ck l = new ck();
                l.ctw = x1;
                l.ctx = y1;
                l.cty = x2;
                l.ctz = y2;
                // cua is true for horizontal lines and false for vertical ones.
                l.cua = h;
                result.cul.Add(l);
            }

            // The queue is cleared after every flush, so one path's segments are emitted only
            // once.
            segments.Clear();
        }

        private void DrawXObject(List<dc> v, dj @as)
        {
            // The depth counter allows nesting up to 13 levels; deeper form objects are skipped
            // silently.
            if (formDepth > 12)
            {
                return;
            }

            if (v.Count < 1 || v[0] as dh == null || @as == null)
            {
                return;
            }

            // The XObject is looked up through the resources' sub-dictionary by the name in the
            // first operand; a missing sub-dictionary, entry or stream ends the call without
            // effect.
            dj rs = document.cza(@as.ddu(jv.vtr(42670))) as dj;
            if (rs == null)
            {
                return;
            }

            dl xo = document.cza(rs.ddu(((dh) v[0]).ddr)) as dl;
            if (xo == null)
            {
                return;
            }

            string sub = NameOf(xo.ddy.ddu(jv.vtr(42662)));
            if (jv.vtr(42686) == sub)
            {
                // For a form, the state and both text matrices are saved before its content runs
                // and restored after, so nothing set inside the form leaks out.
                formDepth++;
                GraphicsState save = state.Clone();
                ci ctm = textMatrix;
                ci tlm = lineMatrix;
                di mt = document.cza(xo.ddy.ddu(jv.vtr(42673))) as di;
                // The form's matrix is applied only when it has at least six entries, composed
                // onto the current CTM.
                if (mt != null && mt.dds.Count >= 6)
                {
                    state.Ctm = ArrayToMatrix(mt).ctk(state.Ctm);
                }

                dj fres = document.cza(xo.ddy.ddu(jv.vtr(42634))) as dj;
                // A form without its own resources uses the caller's, so names inside it still
                // resolve.
                if (fres == null)
                {
                    fres = @as;
                }

                // The stream bytes are obtained through cu.czr with document.cza as the resolver,
                // then interpreted as a nested content stream.
                byte[] bytes = cu.czr(xo, new Func<dc, dc>(document.cza));
                Interpret(bytes, fres);
                state = save;
                textMatrix = ctm;
                lineMatrix = tlm;
                formDepth--;
            }
            else if (jv.vtr(42624) == sub)
            {
                DrawImage(xo);
            }
        }

        private void DrawImage(dl im)
        {
            // The image record is built from the current CTM and fill color; a null result from
            // cx.dbj is not added.
            cl id = cx.dbj(document, im, state.Ctm, state.Color);
            if (id != null)
            {
                result.cum.Add(id);
            }
        }

        /// <summary>
        /// Moves the lexer past inline image data by scanning the raw bytes from the lexer's
        /// position, without tokenising them. If the start marker is not found, the lexer goes to
        /// the end of the buffer and the rest of the stream is skipped.
        /// </summary>
        private void SkipInlineImage(db lex)
        {
            byte[] d = lex.wde;
            int start = lex.wdd;
            int marker = dq.dfd(d, jv.vtr(42650), start);
            if (marker < 0)
            {
                lex.wdd = d.Length;
                return;
            }

            // Skips the two-byte marker and at most one following separator byte, one of the four
            // values tested here, before the data begins.
            int k = marker + 2;
            if (k < d.Length && (d[k] == 32 || d[k] == 10 || d[k] == 13 || d[k] == 9))
            {
                k++;
            }

            for (; k < d.Length - 1; k++)
            {
                if (d[k] != 69 || d[k + 1] != 73)
                {
                    continue;
                }

                // The end is the byte pair 69, 73 with whitespace or a buffer edge on both sides,
                // so the same pair inside the binary data is not taken as the end.
                if ((k == 0 || IsWhitespace(d[k - 1])) && (k + 2 >= d.Length || IsWhitespace(d[k + 2])))
                {
                    lex.wdd = k + 2;
                    return;
                }
            }

            // With no closing pair found, the lexer is put at the end of the buffer, ending
            // interpretation of this stream.
            lex.wdd = d.Length;
        }

        private static bool IsWhitespace(byte b)
        {
            switch (b)
            {
                case 0:
                case 9:
                case 10:
                case 12:
                case 13:
                case 32:
                {
                    return true;
                }

                default:
                {
                    return false;
                }
            }
        }

        private void AddSegment(double x1, double y1, double x2, double y2)
        {
            segments.Add(new double[] { x1, y1, x2, y2 });
        }

        /// <summary>
        /// Queues the four edges in order, closing back at the start corner, and leaves the current
        /// point at (x, y); negative width or height gives the same edges drawn the other way.
        /// </summary>
        private void AddRectangle(double x, double y, double w, double h)
        {
            AddSegment(x, y, x + w, y);
            AddSegment(x + w, y, x + w, y + h);
            AddSegment(x + w, y + h, x, y + h);
            AddSegment(x, y + h, x, y);
            currentX = x;
            currentY = y;
        }
    }
}
