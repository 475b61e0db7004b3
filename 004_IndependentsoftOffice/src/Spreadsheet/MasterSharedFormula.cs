/*
 * Relocates the master formula of a shared-formula group to the other cells it covers. The
 * constructor parses the formula once and records, for each cell named by a range operand, how far
 * the master cell lies from that cell in columns and rows. GetFormula checks that a target cell is
 * inside the group's range. RelocateReferences then scans the formula text, replacing each
 * recorded reference with the cell at the same offset from the target, while keeping $-anchored
 * parts and quoted text as written.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// The master formula of a shared-formula group: a cell's t="shared" f with a
    /// range-of-cells, which clones of the formula are relocated from.
    /// </summary>
    public class MasterSharedFormula
    {
        /// <summary>
        /// reference becomes the master position that offsets are measured from. rangeOfCells
        /// becomes the CellReference that GetFormula tests coverage against.
        /// </summary>
        internal MasterSharedFormula(string reference, string formula, string rangeOfCells)
        {
            this.formula = formula;

            // A formula that cannot be walked through simply stays verbatim; cloning
            // it just repeats it.
            try
            {
                CellPosition masterPosition = new CellPosition(reference);
                cellReference = new CellReference(rangeOfCells);

                FormulaParser parser =
                    new FormulaParser(formula);

                for (int i = 0; i < parser.Tokens.Count; i++)
                {
                    if (parser.Tokens[i].TokenType == Band.Operand &&
                        parser.Tokens[i].SubType == Stage.Range)
                    {
                        CellReference operandReference = new CellReference(parser.Tokens[i].Text);

                        // Operands whose first position has a column or row below 1 are skipped
                        // whole, so none of their cells get offsets and all of them are copied
                        // unchanged later.
                        if (operandReference.Positions.Length > 0 &&
                            operandReference.Positions[0].Column > 0 &&
                            operandReference.Positions[0].Row > 0)
                        {
                            for (int j = 0; j < operandReference.Positions.Length; j++)
                            {
                                // Offsets are master minus operand. With the master at B2 and
                                // operand A1, both offsets are 1; a target of B5 later yields
                                // column 2-1=1 and row 5-1=4, which is A4.
                                int columnOffset = masterPosition.Column - operandReference.Positions[j].Column;
                                int rowOffset = masterPosition.Row - operandReference.Positions[j].Row;
                                string stringPosition = operandReference.Positions[j].ToString();

                                // A position's offsets depend only on that position and the
                                // master, so a repeat would store the same numbers and is skipped.
                                if (!operandColumnOffset.ContainsKey(stringPosition))
                                {
                                    operandColumnOffset.Add(stringPosition, columnOffset);
                                    operandRowOffset.Add(stringPosition, rowOffset);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Clearing drops any offsets recorded before the failure, so relocation is
                // all-or-nothing.
                operandColumnOffset.Clear();
                operandRowOffset.Clear();
            }
        }

        private string formula;
        private CellReference cellReference;
        /// <summary>
        /// Keyed by the position's text. RelocateReferences looks up upper-cased column letters
        /// plus row digits with any $ removed. Both tables are always filled and cleared together.
        /// </summary>
        private IDictionary<string, int> operandColumnOffset = new Dictionary<string, int>();
        private IDictionary<string, int> operandRowOffset = new Dictionary<string, int>();

        internal CellReference CellReference
        {
            get { return cellReference; }
        }

        public string Formula
        {
            get { return formula; }
        }

        /// <summary>
        /// The master formula relocated to a dependent cell, or null when that cell
        /// is not covered by the master's range.
        /// </summary>
        public string GetFormula(string reference)
        {
            // Coverage is an exact column-and-row match against each position of the range. When
            // the master cell itself is inside the range, it relocates to the same references.
            CellPosition target = new CellPosition(reference);
            bool covered = false;

            for (int i = 0; i < cellReference.Positions.Length; i++)
            {
                if (target.Column == cellReference.Positions[i].Column &&
                    target.Row == cellReference.Positions[i].Row)
                {
                    covered = true;
                    break;
                }
            }

            return covered ? RelocateReferences(formula, target) : null;
        }

        /// <summary>
        /// Rewrites a formula body's relative anchors: a reference is shifted by the
        /// same column/row delta the master uses for its dependents, while $-anchored
        /// parts are left untouched and string literals never change.
        /// </summary>
        private string RelocateReferences(string body, CellPosition target)
        {
            // Single pass over the text with index i. Each branch appends what it consumed and
            // moves i past it, so each character is written once.
            StringBuilder built = new StringBuilder(body.Length + 16);
            int i = 0;
            int length = body.Length;

            while (i < length)
            {
                char c = body[i];

                if (c == '"')
                {
                    // A string literal holds A1-style text that must not be relocated.
                    built.Append(c);
                    i++;

                    while (i < length)
                    {
                        built.Append(body[i]);

                        if (body[i] == '"')
                        {
                            // A doubled quote is an escaped quote inside the literal, so both
                            // characters are copied and scanning stays in the string: "a""b" is
                            // one literal.
                            if (i + 1 < length && body[i + 1] == '"')
                            {
                                built.Append(body[i + 1]);
                                i += 2;
                            }
                            else
                            {
                                i++;
                                break;
                            }
                        }
                        else
                        {
                            i++;
                        }
                    }

                    continue;
                }

                if (c == '\'')
                {
                    // A quoted sheet name is never relocatable, so it is copied
                    // whole. A doubled quote is an escaped quote.
                    built.Append(c);
                    i++;

                    while (i < length)
                    {
                        built.Append(body[i]);

                        if (body[i] == '\'')
                        {
                            if (i + 1 < length && body[i + 1] == '\'')
                            {
                                built.Append(body[i + 1]);
                                i += 2;
                                continue;
                            }

                            i++;
                            break;
                        }

                        i++;
                    }

                    continue;
                }

                // A reference can start only after a character that is not a letter, digit, _, $
                // or '.'. Text inside names such as x_A1 or Sheet1.A1 is therefore never
                // rewritten, while '!' after a sheet name counts as a boundary.
                bool atBoundary = i <= 0 || (!char.IsLetterOrDigit(body[i - 1]) && body[i - 1] != '_' &&
                                             body[i - 1] != '$' && body[i - 1] != '.');

                if (atBoundary && (c == '$' || char.IsLetter(c)))
                {
                    // reference = [$]column-letters[$][$]row-digits, with optional $ on
                    // either side.
                    int cursor = i;
                    bool absoluteColumn = false;
                    bool absoluteRow = false;

                    if (body[cursor] == '$')
                    {
                        absoluteColumn = true;
                        cursor++;
                    }

                    int columnStart = cursor;
                    while (cursor < length && char.IsLetter(body[cursor]))
                    {
                        cursor++;
                    }

                    int columnLength = cursor - columnStart;

                    // One to three letters are accepted as a column, so ABCD1 is copied unchanged;
                    // letters that end the text are copied too.
                    if (columnLength >= 1 && columnLength <= 3 && cursor < length)
                    {
                        if (body[cursor] == '$')
                        {
                            absoluteRow = true;
                            cursor++;
                        }

                        int rowStart = cursor;
                        while (cursor < length && char.IsDigit(body[cursor]))
                        {
                            cursor++;
                        }

                        int rowLength = cursor - rowStart;

                        // A letters+digits run followed by another letter, digit or
                        // underscore is not a reference (XFD99, A1B2); one followed by
                        // '(' is a function name and one followed by '!' is a sheet name.
                        bool functionName = cursor < length &&
                                            (char.IsLetterOrDigit(body[cursor]) || body[cursor] == '_' ||
                                             body[cursor] == '$' || body[cursor] == '(' ||
                                             body[cursor] == '!');

                        // Both parts must be non-empty, so a bare A or $A is copied as it is.
                        if (rowLength >= 1 && !functionName)
                        {
                            string column = body.Substring(columnStart, columnLength);
                            string row = body.Substring(rowStart, rowLength);
                            string key = column.ToUpperInvariant() + row;

                            // Only addresses recorded from the master's operands are rewritten.
                            // Other text that merely looks like a cell is copied unchanged.
                            if (operandColumnOffset.ContainsKey(key))
                            {
                                int columnIndex = Util.ConvertColumnIndex(column.ToUpperInvariant());
                                int rowIndex;

                                if (int.TryParse(row, out rowIndex))
                                {
                                    // Anchored parts keep their parsed value, and only relative
                                    // parts take the target's offset. With the master at B2 and
                                    // $A1 relocated to D5, the result is $A4.
                                    if (!absoluteColumn)
                                    {
                                        columnIndex = target.Column - operandColumnOffset[key];
                                    }

                                    if (!absoluteRow)
                                    {
                                        rowIndex = target.Row - operandRowOffset[key];
                                    }

                                    // A shift that would land before column A or row 1 leaves the
                                    // original text in place. For example, a master at C3 with A1
                                    // relocated to B2 gives column 0.
                                    if (columnIndex >= 1 && rowIndex >= 1)
                                    {
                                        if (absoluteColumn)
                                        {
                                            built.Append('$');
                                        }

                                        built.Append(Util.ConvertColumnIndex(columnIndex));

                                        if (absoluteRow)
                                        {
                                            built.Append('$');
                                        }

                                        built.Append(rowIndex);
                                        i = cursor;
                                        continue;
                                    }
                                }
                            }
                        }
                    }

                    // Not a relocatable reference: copy the scanned run as it is and
                    // keep scanning.
                    if (cursor == i)
                    {
                        cursor++;
                    }

                    built.Append(body, i, cursor - i);
                    i = cursor;
                    continue;
                }

                built.Append(c);
                i++;
            }

            return built.ToString();
        }
    }
}
