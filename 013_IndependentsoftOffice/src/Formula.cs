/*
 * Splits a spreadsheet formula string into a flat list of typed tokens, built once by Analyze when
 * the constructor runs. The first pass walks the characters and emits raw tokens. It uses four
 * mode flags for string literals, quoted paths, bracketed file names and '#' error values, and it
 * uses TokenStack to pair each opening call, parenthesis or array brace with a Stop token of the
 * same band. The second pass drops whitespace tokens, except those between two operand-like
 * tokens, which become intersection operators. The third pass sets operator and operand subtypes
 * in place and stores the list that Tokens returns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// The token list is filled in the public-facing constructor, and no other shown member changes it
/// afterwards.
/// </summary>
internal class FormulaParser
{
    /// <summary>
    /// Replaced wholesale near the end of Analyze, so it holds only the classified tokens and never
    /// the raw or whitespace-cleaned ones.
    /// </summary>
    private IList<FormulaToken> tokens = new List<FormulaToken>();

    private FormulaParser()
    {
    }

    internal FormulaParser(String str)
    {
        Analyze(str);
    }

    /// <summary>
    /// The three passes must run in this order: classification relies on whitespace already being
    /// resolved into intersections, and both later passes read neighbours through TokenReader's
    /// Previous and Next.
    /// </summary>
    private void Analyze(String str)
    {
        // Trimming means every whitespace run the loop meets is interior, so a whitespace token
        // always has characters on both sides in the raw list.
        str = str.Trim();

        TokenReader tokenReader = new TokenReader();
        // Holds the open Start tokens for function calls, subexpressions and array braces; each
        // Pop yields a fresh Stop token carrying the popped token's band.
        TokenStack tempStack = new TokenStack();

        // Error values that close a token starting with '#'
        string[] errors = { StringTable.Get(129750), StringTable.Get(129711), StringTable.Get(129703), StringTable.Get(129727), StringTable.Get(129713), StringTable.Get(129674), StringTable.Get(129676) };

        // Some operators require 2 characters
        string[] operators2 = { StringTable.Get(129732), StringTable.Get(129729), StringTable.Get(129753) };

        // At most one mode is entered at a time, and while a mode is set its branch consumes each
        // character before any delimiter handling applies.
        bool inString = false;
        bool inPath = false;
        bool inFileName = false;
        bool inBrackets = false;

        // Build list of tokens
        int i = 0;
        // Accumulates the characters of the token being built; most delimiters first flush it as a
        // separate token.
        string currentVal = "";
        while (i < str.Length)
        {
            if (inString)
            {
                if (str[i] == '"')
                {
                    // A doubled quote inside a string stands for one literal quote, so "a""b"
                    // yields the Text operand a"b. The length check ensures a following character
                    // exists.
                    if (i + 2 <= str.Length && str[i + 1] == '"')
                    {
                        currentVal += "\"";
                        i = i + 1;
                    }
                    else
                    {
                        inString = false;
                        // The Text subtype is set here, so the third pass, which only classifies
                        // operands whose subtype is None, leaves this token alone.
                        tokenReader.Add(new FormulaToken(currentVal, Band.Operand, Stage.Text));
                        currentVal = "";
                    }
                }
                else
                {
                    currentVal += str[i];
                }
                i = i + 1;
            }
            else if (inPath)
            {
                if (str[i] == '\'')
                {
                    // A doubled apostrophe inside a quoted path stands for one literal apostrophe.
                    if (i + 2 <= str.Length && str[i + 1] == '\'')
                    {
                        currentVal += "'";
                        i = i + 1;
                    }
                    else
                    {
                        // The closing apostrophe ends path mode but keeps currentVal, so the
                        // characters that follow join it. For example, 'My Sheet'!A1 becomes the
                        // single token text My Sheet!A1 without the quotes.
                        inPath = false;
                    }
                }
                else
                {
                    currentVal += str[i];
                }
                i = i + 1;
            }
            else if (inFileName)
            {
                // The closing ']' is still appended, so the bracketed name stays in the token text
                // together with its brackets.
                if (str[i] == ']')
                {
                    inFileName = false;
                }

                currentVal += str[i];
                i = i + 1;
            }
            else if (inBrackets)
            {
                currentVal += str[i];
                i = i + 1;

                // After each appended character, the text collected since '#' is compared against
                // the known error values; the token ends as soon as it equals one of them.
                bool isError = false;
                for (int j = 0; j < errors.Length; j++)
                {
                    if (errors[j] == currentVal)
                    {
                        isError = true;
                        break;
                    }
                }

                if (isError)
                {
                    inBrackets = false;
                    tokenReader.Add(new FormulaToken(currentVal, Band.Operand, Stage.Error));
                    currentVal = "";
                }
            }
            else
            {
                // Scientific notation keeps its sign inside the number
                if (StringTable.Get(52582).IndexOf(str[i]) != -1 && currentVal.Length > 1)
                {
                    // The sign character is kept inside the number only when at least two
                    // characters have been collected and they match the pattern. Otherwise the
                    // character goes on to the normal operator handling below.
                    if (Regex.IsMatch(currentVal, StringTable.Get(107557)))
                    {
                        currentVal += str[i];
                        i = i + 1;
                        continue;
                    }
                }

                if (str[i] == '"')
                {
                    if (currentVal.Length > 0)
                    {
                        // Text that directly precedes a quote, apostrophe, '#' or '{' is emitted
                        // with the Unknown band, which the third pass copies through unchanged.
                        tokenReader.Add(new FormulaToken(currentVal, Band.Unknown));
                        currentVal = "";
                    }

                    inString = true;
                    i = i + 1;
                }
                else if (str[i] == '\'')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Unknown));
                        currentVal = "";
                    }
                    inPath = true;
                    i = i + 1;
                }
                else if (str[i] == '[')
                {
                    // Unlike the other openers, '[' does not flush currentVal, so a prefix before
                    // the bracket and the bracketed name become one token.
                    inFileName = true;
                    currentVal += "[";
                    i = i + 1;
                }
                else if (str[i] == '#')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Unknown));
                        currentVal = "";
                    }
                    // If the text never equals an error value, bracket mode stays on to the end of
                    // the formula, and the whole remainder is flushed as an ordinary operand after
                    // the loop.
                    inBrackets = true;
                    currentVal += "#";
                    i = i + 1;
                }
                else if (str[i] == '{')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Unknown));
                        currentVal = "";
                    }

                    // Array literals are rewritten as an ARRAY call with one parenthesised group
                    // per row. For example, {1,2;3,4} yields ARRAY start, ( start, 1, argument, 2,
                    // stop, argument, ( start, 3, argument, 4, stop, stop.
                    tempStack.Push(tokenReader.Add(new FormulaToken("ARRAY", Band.Function, Stage.Start)));
                    tempStack.Push(tokenReader.Add(new FormulaToken("(", Band.Function, Stage.Start)));
                    i = i + 1;
                }
                else if (str[i] == ';')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                        currentVal = "";
                    }

                    // A ';' closes the current row group, separates it from the next row with an
                    // argument comma, and opens a new row group on the stack.
                    tokenReader.Add(tempStack.Pop());
                    tokenReader.Add(new FormulaToken(",", Band.Argument));
                    tempStack.Push(tokenReader.Add(new FormulaToken("(", Band.Function, Stage.Start)));
                    i = i + 1;
                }
                else if (str[i] == '}')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                        currentVal = "";
                    }
                    // Two pops close the last row group and then the ARRAY call itself.
                    tokenReader.Add(tempStack.Pop());
                    tokenReader.Add(tempStack.Pop());
                    i = i + 1;
                }
                else if (str[i] == ' ')
                {
                    if (currentVal.Length > 0)
                    {
                        tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                        currentVal = "";
                    }

                    // A run of spaces collapses into one whitespace placeholder with empty text,
                    // which the second pass resolves.
                    tokenReader.Add(new FormulaToken("", Band.Whitespace));
                    i = i + 1;
                    while (str[i] == ' ' && i < str.Length)
                    {
                        i = i + 1;
                    }
                }
                else
                {
                    // Two-character operators are tried before single characters, so a pair is not
                    // split into two one-character operators. The length check keeps Substring
                    // within the string.
                    if (i + 2 <= str.Length)
                    {
                        bool operator2 = false;
                        for (int j = 0; j < operators2.Length; j++)
                        {
                            if (operators2[j] == str.Substring(i, 2))
                            {
                                operator2 = true;
                                break;
                            }
                        }

                        if (operator2)
                        {
                            if (currentVal.Length > 0)
                            {
                                tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                                currentVal = "";
                            }
                            // These operators get the Logical subtype now, so the third pass,
                            // which handles only infix tokens with subtype None, does not
                            // reclassify them.
                            tokenReader.Add(new FormulaToken(str.Substring(i, 2), Band.OperatorInfix, Stage.Logical));
                            i = i + 2;
                            continue;
                        }
                    }

                    if ("+-*/^&=><".IndexOf(str[i]) != -1)
                    {
                        if (currentVal.Length > 0)
                        {
                            tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                            currentVal = "";
                        }

                        // Single-character operators start as infix with subtype None; the third
                        // pass later decides prefix versus infix and picks the subtype.
                        tokenReader.Add(new FormulaToken(str[i].ToString(), Band.OperatorInfix));
                        i = i + 1;
                    }
                    else if ("%".IndexOf(str[i]) != -1)
                    {
                        if (currentVal.Length > 0)
                        {
                            tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                            currentVal = "";
                        }

                        tokenReader.Add(new FormulaToken(str[i].ToString(), Band.OperatorPostfix));
                        i = i + 1;
                    }
                    else if (str[i] == '(')
                    {
                        if (currentVal.Length > 0)
                        {
                            // Text directly before '(' names a function call; with no such text
                            // the parenthesis opens a plain subexpression. Either way, the Start
                            // token is pushed so the matching ')' can close it.
                            tempStack.Push(tokenReader.Add(new FormulaToken(currentVal, Band.Function, Stage.Start)));
                            currentVal = "";
                        }
                        else
                        {
                            tempStack.Push(tokenReader.Add(new FormulaToken("", Band.Subexpression, Stage.Start)));
                        }
                        i = i + 1;
                    }
                    else if (str[i] == ',')
                    {
                        if (currentVal.Length > 0)
                        {
                            tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                            currentVal = "";
                        }

                        // A comma separates arguments only when the innermost open group is a
                        // function, which includes the array row groups. Inside a subexpression or
                        // at top level, it becomes a union operator.
                        if (tempStack.Top == null || tempStack.Top.TokenType != Band.Function)
                        {
                            tokenReader.Add(new FormulaToken(",", Band.OperatorInfix, Stage.Union));
                        }
                        else
                        {
                            tokenReader.Add(new FormulaToken(",", Band.Argument));
                        }
                        i = i + 1;
                    }
                    else if (str[i] == ')')
                    {
                        if (currentVal.Length > 0)
                        {
                            tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
                            currentVal = "";
                        }
                        // Pop on an empty stack returns null, and that null is added to the list.
                        // Both later passes skip null entries.
                        tokenReader.Add(tempStack.Pop());
                        i = i + 1;
                    }
                    else
                    {
                        currentVal += str[i];
                        i = i + 1;
                    }
                }
            }
        }

        // Flushes whatever the loop left pending, including an unterminated '#' run, as an operand
        // with subtype None.
        if (currentVal.Length > 0)
        {
            tokenReader.Add(new FormulaToken(currentVal, Band.Operand));
        }

        // Whitespace between two operands becomes an intersection
        TokenReader cleanTokens = new TokenReader();

        // Previous and Next below look at the raw list, so a whitespace token's neighbours are the
        // tokens emitted directly around it.
        while (tokenReader.MoveNext())
        {
            FormulaToken token = tokenReader.Current;
            if (token == null)
            {
                continue;
            }

            if (token.TokenType != Band.Whitespace)
            {
                cleanTokens.Add(token);
                continue;
            }

            // A whitespace token with no token on one side carries no meaning and is dropped.
            if (tokenReader.IsAtStart || tokenReader.IsAtEnd)
            {
                continue;
            }

            FormulaToken previousToken = tokenReader.Previous;
            if (previousToken == null)
            {
                continue;
            }

            // The left neighbour must end a value: a closing call or subexpression, or an operand.
            // Otherwise the whitespace is dropped.
            if (!((previousToken.TokenType == Band.Function && previousToken.SubType == Stage.Stop) || (previousToken.TokenType == Band.Subexpression && previousToken.SubType == Stage.Stop) || previousToken.TokenType == Band.Operand))
            {
                continue;
            }

            FormulaToken nextToken = tokenReader.Next;
            if (nextToken == null)
            {
                continue;
            }

            if ((nextToken.TokenType == Band.Function && nextToken.SubType == Stage.Start) || (nextToken.TokenType == Band.Subexpression && nextToken.SubType == Stage.Start) || nextToken.TokenType == Band.Operand)
            {
                // Only when the right neighbour also starts a value does the space become an
                // intersection operator with empty text. For example, A1:B2 C1:D2 yields operand,
                // intersection, operand.
                cleanTokens.Add(new FormulaToken("", Band.OperatorInfix, Stage.Intersection));
            }
        }

        // Classify operators and operands
        tokens = new List<FormulaToken>();

        while (cleanTokens.MoveNext())
        {
            FormulaToken token = cleanTokens.Current;
            if (token == null)
            {
                continue;
            }

            // The left neighbour here comes from the cleaned list, so a whitespace token already
            // turned into an intersection counts as an infix operator when the next token is
            // classified.
            FormulaToken previousToken = cleanTokens.Previous;

            // This operator is infix math after anything that ends a value; at the start of the
            // formula, or after an operator or opening token, it becomes a prefix operator.
            if (token.TokenType == Band.OperatorInfix && token.Text == StringTable.Get(4108))
            {
                if (cleanTokens.IsAtStart)
                {
                    token.TokenType = Band.OperatorPrefix;
                }
                else if ((previousToken.TokenType == Band.Function && previousToken.SubType == Stage.Stop) || (previousToken.TokenType == Band.Subexpression && previousToken.SubType == Stage.Stop) || previousToken.TokenType == Band.OperatorPostfix || previousToken.TokenType == Band.Operand)
                {
                    token.SubType = Stage.Math;
                }
                else
                {
                    token.TokenType = Band.OperatorPrefix;
                }

                tokens.Add(token);
                continue;
            }

            // This operator is kept as infix math only after something that ends a value; anywhere
            // else it is left out of the result entirely.
            if (token.TokenType == Band.OperatorInfix && token.Text == StringTable.Get(129731))
            {
                if (!cleanTokens.IsAtStart && ((previousToken.TokenType == Band.Function && previousToken.SubType == Stage.Stop) || (previousToken.TokenType == Band.Subexpression && previousToken.SubType == Stage.Stop) || previousToken.TokenType == Band.OperatorPostfix || previousToken.TokenType == Band.Operand))
                {
                    token.SubType = Stage.Math;
                    tokens.Add(token);
                }
                continue;
            }

            // Only operators still at subtype None reach this branch, so the Logical two-character
            // operators, unions and intersections keep their subtypes.
            if (token.TokenType == Band.OperatorInfix && token.SubType == Stage.None)
            {
                if (StringTable.Get(108010).IndexOf(token.Text.Substring(0, 1)) != -1)
                {
                    token.SubType = Stage.Logical;
                }
                else if (token.Text == StringTable.Get(32478))
                {
                    token.SubType = Stage.Concatenation;
                }
                else
                {
                    token.SubType = Stage.Math;
                }

                tokens.Add(token);
                continue;
            }

            if (token.TokenType == Band.Operand && token.SubType == Stage.None)
            {
                double number;
                // Parsing uses the current culture with NumberStyles.Any, so what counts as a
                // Number depends on the thread's culture settings.
                if (Double.TryParse(token.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out number))
                {
                    token.SubType = Stage.Number;
                }
                else if (token.Text == StringTable.Get(53222) || token.Text == StringTable.Get(129756))
                {
                    token.SubType = Stage.Logical;
                }
                else
                {
                    // Any operand that is neither a number nor one of the two logical literals is
                    // classed as a range reference.
                    token.SubType = Stage.Range;
                }

                tokens.Add(token);
                continue;
            }

            // A function name starting with the string-table character has that first character
            // removed; all other tokens below pass through unchanged.
            if (token.TokenType == Band.Function && token.Text.Length > 0 && token.Text.Substring(0, 1) == StringTable.Get(32412))
            {
                token.Text = token.Text.Substring(1);
            }

            tokens.Add(token);
        }
    }

    internal IList<FormulaToken> Tokens
    {
        get { return tokens; }
    }

    /// <summary>
    /// A list with a movable cursor, so each pass can look one token back and one ahead of the
    /// current one.
    /// </summary>
    internal class TokenReader
    {
        /// <summary>
        /// -1 means the cursor is before the first item, where Current and Previous return null.
        /// </summary>
        private int index = -1;
        private IList<FormulaToken> items = new List<FormulaToken>();

        internal TokenReader()
        {
        }

        internal bool IsAtStart
        {
            // True both before the first MoveNext and on the first item.
            get { return index <= 0; }
        }

        internal bool IsAtEnd
        {
            // On an empty list this is already true, so MoveNext returns false at once and a loop
            // over it does nothing.
            get { return index >= items.Count - 1; }
        }

        internal FormulaToken Current
        {
            get
            {
                if (index == -1)
                {
                    return null;
                }
                return items[index];
            }
        }

        internal FormulaToken Next
        {
            get
            {
                if (IsAtEnd)
                {
                    return null;
                }
                return items[index + 1];
            }
        }

        internal FormulaToken Previous
        {
            get
            {
                if (index < 1)
                {
                    return null;
                }
                return items[index - 1];
            }
        }

        /// <summary>
        /// Returns its argument, so a token can be added and pushed onto the stack in one
        /// expression.
        /// </summary>
        internal FormulaToken Add(FormulaToken token)
        {
            items.Add(token);
            return token;
        }

        internal bool MoveNext()
        {
            if (IsAtEnd)
            {
                return false;
            }
            index++;
            return true;
        }

        internal void Reset()
        {
            index = -1;
        }
    }

    internal class TokenStack
    {
        private Stack<FormulaToken> items = new Stack<FormulaToken>();

        internal TokenStack()
        {
        }

        internal void Push(FormulaToken token)
        {
            items.Push(token);
        }

        /// <summary>
        /// Returns a new token with empty text, the popped token's band and the Stop subtype, so
        /// closing tokens never share an object with their Start token.
        /// </summary>
        internal FormulaToken Pop()
        {
            if (items.Count == 0)
            {
                return null;
            }
            return new FormulaToken("", items.Pop().TokenType, Stage.Stop);
        }

        /// <summary>
        /// Returns the open Start token itself without removing it; null when nothing is open.
        /// </summary>
        internal FormulaToken Top
        {
            get
            {
                if (items.Count <= 0)
                {
                    return null;
                }
                return items.Peek();
            }
        }
    }
}

/// <summary>
/// A mutable record of text, band and subtype; Analyze rewrites band, subtype and text in place
/// during classification.
/// </summary>
internal class FormulaToken
{
    private String text;
    private Band tokenType;
    private Stage subType;

    private FormulaToken()
    {
    }

    internal FormulaToken(String text, Band tokenType) : this(text, tokenType, Stage.None)
    {
    }

    internal FormulaToken(String text, Band tokenType, Stage subType)
    {
        this.text = text;
        this.tokenType = tokenType;
        this.subType = subType;
    }

    internal String Text
    {
        get { return text; }
        set { text = value; }
    }

    internal Band TokenType
    {
        get { return tokenType; }
        set { tokenType = value; }
    }

    internal Stage SubType
    {
        get { return subType; }
        set { subType = value; }
    }
}
