/*
 * Converts between the style enumerations of the object model and the lowercase keyword strings
 * used as attribute values in ODF style markup, with one method per direction for each
 * enumeration. Each converter is a chain of equality tests: strings are compared ordinally and
 * case-sensitively, so "Bold" or " bold" match nothing, and a null string fails every test and
 * takes the final branch. Most string parsers send unmatched input to a NotSet member but keep an
 * explicit "none" keyword as None, while most writers emit "none" for every member they do not
 * list. Because of that asymmetry, a NotSet value that is written and then read back comes back as
 * None, not NotSet. A few pairs use a different fallback member, noted at each method.
 */
using System;
using System.Linq;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	internal partial class EnumUtil
	{
        /// <summary>
        /// Writes the keyword for a vertical line alignment. Only Top, Middle and Bottom have their
        /// own strings; every other member goes to the final branch.
        /// </summary>
        internal static string ParseVerticalLineAlignment(VerticalLineAlignment alignment)
        {
            if(alignment == VerticalLineAlignment.Top)
            {
                return "top";
            }
            else if(alignment == VerticalLineAlignment.Middle)
            {
                return "middle";
            }
            else if(alignment == VerticalLineAlignment.Bottom)
            {
                return "bottom";
            }
            else
            {
                // Any member not tested above, whatever its meaning, produces "none", so several
                // different enum values can give the same output string.
                return "none";
            }
        }

        /// <summary>
        /// Reads a print orientation keyword. Both an explicit "none" (None) and any unmatched text
        /// (NotSet) are handled, so the caller can tell an attribute set to "none" apart from one
        /// that is missing or not understood.
        /// </summary>
        internal static PrintOrientation ParsePrintOrientation(string orientation)
        {
            if(orientation == "portrait")
            {
                return PrintOrientation.Portrait;
            }
            else if(orientation == "landscape")
            {
                return PrintOrientation.Landscape;
            }
            else if(orientation == "none")
            {
                return PrintOrientation.None;
            }
            else
            {
                // Null, empty, differently cased or unknown text all end here; for example
                // "Portrait" gives NotSet, not Portrait.
                return PrintOrientation.NotSet;
            }
        }

        /// <summary>
        /// Inverse of the string parser above for Portrait and Landscape. None and NotSet both
        /// write "none", so reading the output of NotSet gives None.
        /// </summary>
        internal static string ParsePrintOrientation(PrintOrientation orientation)
        {
            if(orientation == PrintOrientation.Portrait)
            {
                return "portrait";
            }
            else if(orientation == PrintOrientation.Landscape)
            {
                return "landscape";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a direction keyword; only "ltr" and "ttb" map to directions. Any other text, for
        /// example "rtl", is not matched and becomes NotSet.
        /// </summary>
        internal static Direction ParseDirection(string direction)
        {
            if(direction == "ltr")
            {
                return Styles.Direction.LeftToRight;
            }
            else if(direction == "ttb")
            {
                return Styles.Direction.TopToBottom;
            }
            else if(direction == "none")
            {
                return Styles.Direction.None;
            }
            else
            {
                return Styles.Direction.NotSet;
            }
        }

        /// <summary>
        /// Writes "ltr" or "ttb" for the two listed directions and "none" for everything else,
        /// including NotSet.
        /// </summary>
        internal static string ParseDirection(Direction direction)
        {
            if(direction == Styles.Direction.LeftToRight)
            {
                return "ltr";
            }
            else if(direction == Styles.Direction.TopToBottom)
            {
                return "ttb";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a note class keyword, matching "endnote" and "footnote" exactly. Unmatched input
        /// becomes NotSet rather than a note kind, so callers must handle that value.
        /// </summary>
        internal static NoteClass ParseNoteClass(string type)
        {
            if(type == "endnote")
            {
                return NoteClass.Endnote;
            }
            else if(type == "footnote")
            {
                return NoteClass.Footnote;
            }
            else if (type == "none")
            {
                return NoteClass.None;
            }
            else
            {
                return NoteClass.NotSet;
            }
        }

        /// <summary>
        /// Writes the note class keyword. Endnote and Footnote round-trip through the parser above;
        /// None and NotSet both write "none".
        /// </summary>
        internal static string ParseNoteClass(NoteClass type)
        {
            if(type == NoteClass.Endnote)
            {
                return "endnote";
            }
            else if(type == NoteClass.Footnote)
            {
                return "footnote";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a script type keyword and checks five strings in order. "ignore" has its own
        /// member distinct from None, so the two must not be merged when the enum is changed.
        /// </summary>
        internal static ScriptType ParseScriptType(string type)
        {
            if(type == "latin")
            {
                return Styles.ScriptType.Latin;
            }
            else if(type == "asian")
            {
                return Styles.ScriptType.Asian;
            }
            else if(type == "complex")
            {
                return Styles.ScriptType.Complex;
            }
            else if(type == "ignore")
            {
                return Styles.ScriptType.Ignore;
            }
            else if(type == "none")
            {
                return Styles.ScriptType.None;
            }
            else
            {
                return Styles.ScriptType.NotSet;
            }
        }

        /// <summary>
        /// Writes the script type keyword. Each of the four named scripts round-trips through the
        /// parser above; any remaining member becomes "none".
        /// </summary>
        internal static string ParseScriptType(ScriptType type)
        {
            if(type == Styles.ScriptType.Latin)
            {
                return "latin";
            }
            else if(type == Styles.ScriptType.Asian)
            {
                return "asian";
            }
            else if(type == Styles.ScriptType.Complex)
            {
                return "complex";
            }
            else if(type == Styles.ScriptType.Ignore)
            {
                return "ignore";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a border line style keyword for the ten named styles. None has its own branch,
        /// but the final branch also returns "none", so NotDefined and any other unlisted member
        /// write the same string as None.
        /// </summary>
        internal static string ParseBorderStyle(BorderStyle style)
        {
            if(style == Styles.BorderStyle.None)
            {
                return "none";
            }
            else if(style == Styles.BorderStyle.Hidden)
            {
                return "hidden";
            }
            else if(style == Styles.BorderStyle.Dotted)
            {
                return "dotted";
            }
            else if(style == Styles.BorderStyle.Dashed)
            {
                return "dashed";
            }
            else if(style == Styles.BorderStyle.Solid)
            {
                return "solid";
            }
            else if(style == Styles.BorderStyle.Double)
            {
                return "double";
            }
            else if(style == Styles.BorderStyle.Groove)
            {
                return "groove";
            }
            else if(style == Styles.BorderStyle.Ridge)
            {
                return "ridge";
            }
            else if(style == Styles.BorderStyle.Inset)
            {
                return "inset";
            }
            else if(style == Styles.BorderStyle.Outset)
            {
                return "outset";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a border line style keyword. Unlike most parsers here, unmatched text falls back
        /// to NotDefined rather than NotSet.
        /// </summary>
        internal static BorderStyle ParseBorderStyle(string style)
        {
            if(style == "none")
            {
                return Styles.BorderStyle.None;
            }
            else if(style == "hidden")
            {
                return Styles.BorderStyle.Hidden;
            }
            else if(style == "dotted")
            {
                return Styles.BorderStyle.Dotted;
            }
            else if(style == "dashed")
            {
                return Styles.BorderStyle.Dashed;
            }
            else if(style == "solid")
            {
                return Styles.BorderStyle.Solid;
            }
            else if(style == "double")
            {
                return Styles.BorderStyle.Double;
            }
            else if(style == "groove")
            {
                return Styles.BorderStyle.Groove;
            }
            else if(style == "ridge")
            {
                return Styles.BorderStyle.Ridge;
            }
            else if(style == "inset")
            {
                return Styles.BorderStyle.Inset;
            }
            else if(style == "outset")
            {
                return Styles.BorderStyle.Outset;
            }
            else
            {
                // For example "Solid", "thick" or null all end here; writing the result back gives
                // "none", so the original text is lost on a read-then-write cycle.
                return Styles.BorderStyle.NotDefined;
            }
        }

        /// <summary>
        /// Reads a line break keyword: "normal", "strict" or "none". Anything else, including null,
        /// becomes NotSet.
        /// </summary>
        internal static LineBreakType ParseLineBreakType(string type)
        {
            if(type == "normal")
            {
                return Styles.LineBreakType.Normal;
            }
            else if(type == "strict")
            {
                return Styles.LineBreakType.Strict;
            }
            else if(type == "none")
            {
                return Styles.LineBreakType.None;
            }
            else
            {
                return Styles.LineBreakType.NotSet;
            }
        }

        /// <summary>
        /// Writes "normal" or "strict" for the two listed members and "none" for all others.
        /// </summary>
        internal static string ParseLineBreakType(LineBreakType type)
        {
            if(type == Styles.LineBreakType.Normal)
            {
                return "normal";
            }
            else if(type == Styles.LineBreakType.Strict)
            {
                return "strict";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a wrap keyword. The "none" keyword maps to the member NoWrap, not a member named
        /// None, and the hyphenated "run-through" maps to RunThrough.
        /// </summary>
        internal static WrapType ParseWrapType(string wrap)
        {
            if(wrap == "left")
            {
                return WrapType.Left;
            }
            else if(wrap == "right")
            {
                return WrapType.Right;
            }
            else if(wrap == "parallel")
            {
                return WrapType.Parallel;
            }
            else if(wrap == "dynamic")
            {
                return WrapType.Dynamic;
            }
            else if(wrap == "run-through")
            {
                return WrapType.RunThrough;
            }
            else if(wrap == "biggest")
            {
                return WrapType.Biggest;
            }
            else if(wrap == "none")
            {
                return WrapType.NoWrap;
            }
            else
            {
                // Unmatched wrap text becomes NotSet; writing NotSet back gives "none", which then
                // reads as NoWrap.
                return WrapType.NotSet;
            }
        }

        /// <summary>
        /// Writes the wrap keyword for the six listed members; NoWrap and any unlisted member both
        /// give "none", which the parser above reads as NoWrap.
        /// </summary>
        internal static string ParseWrapType(WrapType wrap)
        {
            if(wrap == WrapType.Left)
            {
                return "left";
            }
            else if(wrap == WrapType.Right)
            {
                return "right";
            }
            else if(wrap == WrapType.Parallel)
            {
                return "parallel";
            }
            else if(wrap == WrapType.Dynamic)
            {
                return "dynamic";
            }
            else if(wrap == WrapType.RunThrough)
            {
                return "run-through";
            }
            else if(wrap == WrapType.Biggest)
            {
                return "biggest";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a punctuation wrap keyword: "simple", "hanging" or "none". Unmatched input gives
        /// NotSet.
        /// </summary>
        internal static PunctuationWrap ParsePunctuationWrap(string wrap)
        {
            if(wrap == "simple")
            {
                return PunctuationWrap.Simple;
            }
            else if(wrap == "hanging")
            {
                return PunctuationWrap.Hanging;
            }
            else if(wrap == "none")
            {
                return PunctuationWrap.None;
            }
            else
            {
                return PunctuationWrap.NotSet;
            }
        }

        /// <summary>
        /// Writes "simple" or "hanging" for the two named members; anything else writes "none".
        /// </summary>
        internal static string ParsePunctuationWrap(PunctuationWrap wrap)
        {
            if(wrap == PunctuationWrap.Simple)
            {
                return "simple";
            }
            else if(wrap == PunctuationWrap.Hanging)
            {
                return "hanging";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a text autospace keyword. Only the hyphenated "ideograph-alpha" and "none" are
        /// recognised; everything else becomes NotSet.
        /// </summary>
        internal static TextAutospace ParseTextAutospace(string autospace)
        {
            if(autospace == "ideograph-alpha")
            {
                return Styles.TextAutospace.IdeographAlpha;
            }
            else if(autospace == "none")
            {
                return Styles.TextAutospace.None;
            }
            else
            {
                return Styles.TextAutospace.NotSet;
            }
        }

        /// <summary>
        /// Only IdeographAlpha has its own keyword; None, NotSet and any other member write "none".
        /// </summary>
        internal static string ParseTextAutospace(TextAutospace autospace)
        {
            if(autospace == Styles.TextAutospace.IdeographAlpha)
            {
                return "ideograph-alpha";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a font variant keyword; note the hyphenated "small-caps". An explicit "none" is
        /// kept apart from unmatched text, which gives NotSet.
        /// </summary>
        internal static FontVariant ParseFontVariant(string fontVariant)
        {
            if(fontVariant == "normal")
            {
                return Styles.FontVariant.Normal;
            }
            else if(fontVariant == "small-caps")
            {
                return Styles.FontVariant.SmallCaps;
            }
            else if(fontVariant == "none")
            {
                return Styles.FontVariant.None;
            }
            else
            {
                return Styles.FontVariant.NotSet;
            }
        }

        /// <summary>
        /// Writes "normal" or "small-caps"; all other members, NotSet included, write "none".
        /// </summary>
        internal static string ParseFontVariant(FontVariant fontVariant)
        {
            if(fontVariant == Styles.FontVariant.Normal)
            {
                return "normal";
            }
            else if(fontVariant == Styles.FontVariant.SmallCaps)
            {
                return "small-caps";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a font style keyword for Normal, Italic and Oblique; None, NotSet and any other
        /// member all produce "none".
        /// </summary>
        internal static string ParseFontStyleType(FontStyleType style)
        {
            if(style == Styles.FontStyleType.Normal)
            {
                return "normal";
            }
            else if(style == Styles.FontStyleType.Italic)
            {
                return "italic";
            }
            else if(style == Styles.FontStyleType.Oblique)
            {
                return "oblique";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a font style keyword, the inverse of the writer above for the three named styles.
        /// </summary>
        internal static FontStyleType ParseFontStyleType(string style)
        {
            if(style == "normal")
            {
                return Styles.FontStyleType.Normal;
            }
            else if(style == "italic")
            {
                return Styles.FontStyleType.Italic;
            }
            else if(style == "oblique")
            {
                return Styles.FontStyleType.Oblique;
            }
            else if(style == "none")
            {
                return Styles.FontStyleType.None;
            }
            else
            {
                // Null and unknown strings such as "Italic" land here as NotSet, which writes back
                // as "none".
                return FontStyleType.NotSet;
            }
        }

        /// <summary>
        /// Reads a break keyword. The order of the tests does not matter because each is an exact
        /// match; unmatched input becomes NotSet.
        /// </summary>
        internal static Break ParseBreak(string breakString)
        {
            if(breakString == "auto")
            {
                return Styles.Break.Auto;
            }
            else if(breakString == "column")
            {
                return Styles.Break.Column;
            }
            else if(breakString == "page")
            {
                return Styles.Break.Page;
            }
            else if(breakString == "none")
            {
                return Styles.Break.None;
            }
            else
            {
                return Styles.Break.NotSet;
            }
        }

        /// <summary>
        /// Writes "auto", "column" or "page" for the three listed members; None and NotSet both
        /// write "none".
        /// </summary>
        internal static string ParseBreak(Break breakString)
        {
            if(breakString == Styles.Break.Auto)
            {
                return "auto";
            }
            else if(breakString == Styles.Break.Column)
            {
                return "column";
            }
            else if(breakString == Styles.Break.Page)
            {
                return "page";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a font pitch keyword; only Fixed and Variable have their own strings.
        /// </summary>
        internal static string ParseFontPitch(FontPitch fontPitch)
        {
            if(fontPitch == Styles.FontPitch.Fixed)
            {
                return "fixed";
            }
            else if(fontPitch == Styles.FontPitch.Variable)
            {
                return "variable";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a font pitch keyword: "fixed", "variable" or "none". Any other text becomes
        /// NotSet.
        /// </summary>
        internal static FontPitch ParseFontPitch(string fontPitch)
        {
            if(fontPitch == "fixed")
            {
                return Styles.FontPitch.Fixed;
            }
            else if(fontPitch == "variable")
            {
                return Styles.FontPitch.Variable;
            }
            else if(fontPitch == "none")
            {
                return Styles.FontPitch.None;
            }
            else
            {
                return Styles.FontPitch.NotSet;
            }
        }

        /// <summary>
        /// Reads a font weight. The numeric weights are matched as whole literal strings, not
        /// parsed as numbers: "700" gives Weight700, while "700.0", "0700" or "750" match nothing
        /// and give NotSet.
        /// </summary>
        internal static FontWeight ParseFontWeight(string weight)
        {
            if(weight == "normal")
            {
                return Styles.FontWeight.Normal;
            }
            else if(weight == "bold")
            {
                // "bold" and "normal" have their own members, separate from Weight700 and
                // Weight400, so reading "bold" does not give the same member as reading "700".
                return Styles.FontWeight.Bold;
            }
            else if(weight == "100")
            {
                return Styles.FontWeight.Weight100;
            }
            else if(weight == "200")
            {
                return Styles.FontWeight.Weight200;
            }
            else if(weight == "300")
            {
                return Styles.FontWeight.Weight300;
            }
            else if(weight == "400")
            {
                return Styles.FontWeight.Weight400;
            }
            else if(weight == "500")
            {
                return Styles.FontWeight.Weight500;
            }
            else if(weight == "600")
            {
                return Styles.FontWeight.Weight600;
            }
            else if(weight == "700")
            {
                return Styles.FontWeight.Weight700;
            }
            else if(weight == "800")
            {
                return Styles.FontWeight.Weight800;
            }
            else if(weight == "900")
            {
                return Styles.FontWeight.Weight900;
            }
            else if(weight == "none")
            {
                return Styles.FontWeight.None;
            }
            else
            {
                // Unmatched weights, including null and mixed-case keywords such as "Bold", end
                // here.
                return Styles.FontWeight.NotSet;
            }
        }

        /// <summary>
        /// Writes a font weight. Bold and Weight700 each write their own string, so a value read as
        /// "bold" is written back as "bold", not "700"; likewise for Normal and "400".
        /// </summary>
        internal static string ParseFontWeight(FontWeight weight)
        {
            if(weight == Styles.FontWeight.Normal)
            {
                return "normal";
            }
            else if(weight == Styles.FontWeight.Bold)
            {
                return "bold";
            }
            else if(weight == Styles.FontWeight.Weight100)
            {
                return "100";
            }
            else if(weight == Styles.FontWeight.Weight200)
            {
                return "200";
            }
            else if(weight == Styles.FontWeight.Weight300)
            {
                return "300";
            }
            else if(weight == Styles.FontWeight.Weight400)
            {
                return "400";
            }
            else if(weight == Styles.FontWeight.Weight500)
            {
                return "500";
            }
            else if(weight == Styles.FontWeight.Weight600)
            {
                return "600";
            }
            else if(weight == Styles.FontWeight.Weight700)
            {
                return "700";
            }
            else if(weight == Styles.FontWeight.Weight800)
            {
                return "800";
            }
            else if(weight == Styles.FontWeight.Weight900)
            {
                return "900";
            }
            else
            {
                // None, NotSet and any unlisted member all write "none", which reads back as None.
                return "none";
            }
        }

        /// <summary>
        /// Writes a line type keyword: "single", "double", or "none" for every other member.
        /// </summary>
        internal static string ParseLineType(LineType type)
        {
            if(type == Styles.LineType.Single)
            {
                return "single";
            }
            else if(type == Styles.LineType.Double)
            {
                return "double";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a line type keyword. The explicit "none" gives None; any other unmatched text
        /// gives NotSet.
        /// </summary>
        internal static LineType ParseLineType(string type)
        {
            if(type == "single")
            {
                return Styles.LineType.Single;
            }
            else if(type == "double")
            {
                return Styles.LineType.Double;
            }
            else if(type == "none")
            {
                return Styles.LineType.None;
            }
            else
            {
                return Styles.LineType.NotSet;
            }
        }

        /// <summary>
        /// Reads a rotation alignment keyword. The middle value is spelled "center" here, while the
        /// vertical alignment parsers below use "middle", so the two spellings are not
        /// interchangeable.
        /// </summary>
        internal static RotationAlignment ParseRotationAlignment(string alignment)
        {
            if(alignment == "bottom")
            {
                return RotationAlignment.Bottom;
            }
            else if(alignment == "top")
            {
                return RotationAlignment.Top;
            }
            else if(alignment == "center")
            {
                return RotationAlignment.Center;
            }
            else if(alignment == "none")
            {
                return RotationAlignment.None;
            }
            else
            {
                return RotationAlignment.NotSet;
            }
        }

        /// <summary>
        /// Writes the rotation alignment keyword; Bottom, Top and Center round-trip, and all other
        /// members write "none".
        /// </summary>
        internal static string ParseRotationAlignment(RotationAlignment alignment)
        {
            if(alignment == RotationAlignment.Bottom)
            {
                return "bottom";
            }
            else if(alignment == RotationAlignment.Top)
            {
                return "top";
            }
            else if(alignment == RotationAlignment.Center)
            {
                return "center";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a cell protection keyword. There is no NotSet fallback: after the four exact
        /// matches, every other string is read as FormulaHiddenAndProtected.
        /// </summary>
        internal static CellProtectType ParseCellProtectType(string type)
        {
            if(type == "none")
            {
                return CellProtectType.None;
            }
            else if(type == "hidden-and-protected")
            {
                return CellProtectType.HiddenAndProtected;
            }
            else if(type == "protected")
            {
                return CellProtectType.Protected;
            }
            else if(type == "formula-hidden")
            {
                return CellProtectType.FormulaHidden;
            }
            else
            {
                // Null, an empty string or a misspelling also land here. The writer below emits
                // the space-separated "protected formula-hidden" for this member; that string
                // matches none of the four tests, so it reaches this branch and reads back as the
                // same member.
                return CellProtectType.FormulaHiddenAndProtected;
            }
        }

        /// <summary>
        /// Writes a cell protection keyword. "none", "hidden-and-protected", "protected" and
        /// "formula-hidden" each round-trip through the parser above by exact match.
        /// </summary>
        internal static string ParseCellProtectType(CellProtectType type)
        {
            if(type == CellProtectType.None)
            {
                return "none";
            }
            else if(type == CellProtectType.HiddenAndProtected)
            {
                return "hidden-and-protected";
            }
            else if(type == CellProtectType.Protected)
            {
                return "protected";
            }
            else if(type == CellProtectType.FormulaHidden)
            {
                return "formula-hidden";
            }
            else
            {
                // Reached by FormulaHiddenAndProtected and by any other unlisted member. The
                // two-word value has no branch of its own in the parser, but it falls into that
                // parser's final branch, which gives FormulaHiddenAndProtected.
                return "protected formula-hidden";
            }
        }

        /// <summary>
        /// Reads a vertical glyph orientation. The literal string "0" maps to Disable; other angle
        /// strings, for example "90", are not matched and give NotSet.
        /// </summary>
        internal static VerticalGlyphOrientation ParseVerticalGlyphOrientation(string orientation)
        {
            if(orientation == "auto")
            {
                return VerticalGlyphOrientation.Auto;
            }
            else if(orientation == "0")
            {
                return VerticalGlyphOrientation.Disable;
            }
            else if(orientation == "none")
            {
                return VerticalGlyphOrientation.None;
            }
            else
            {
                return VerticalGlyphOrientation.NotSet;
            }
        }

        /// <summary>
        /// Writes "auto" for Auto and "0" for Disable; every other member writes "none".
        /// </summary>
        internal static string ParseVerticalGlyphOrientation(VerticalGlyphOrientation orientation)
        {
            if(orientation == VerticalGlyphOrientation.Auto)
            {
                return "auto";
            }
            else if(orientation == VerticalGlyphOrientation.Disable)
            {
                return "0";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a keep-together keyword: "auto", "always" or "none". Unmatched text gives NotSet.
        /// </summary>
        internal static KeepTogether ParseKeepTogether(string keep)
        {
            if(keep == "auto")
            {
                return KeepTogether.Auto;
            }
            else if(keep == "always")
            {
                return KeepTogether.Always;
            }
            else if(keep == "none")
            {
                return KeepTogether.None;
            }
            else
            {
                return KeepTogether.NotSet;
            }
        }

        /// <summary>
        /// Writes "auto" or "always" for the two named members; None, NotSet and anything else
        /// write "none".
        /// </summary>
        internal static string ParseKeepTogether(KeepTogether keep)
        {
            if(keep == KeepTogether.Auto)
            {
                return "auto";
            }
            else if(keep == KeepTogether.Always)
            {
                return "always";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a tab stop type keyword. "char" has its own member; the tab character itself is
        /// not read here.
        /// </summary>
        internal static TabStopType ParseTabStopType(string type)
        {
            if(type == "left")
            {
                return TabStopType.Left;
            }
            else if(type == "center")
            {
                return TabStopType.Center;
            }
            else if(type == "right")
            {
                return TabStopType.Right;
            }
            else if(type == "char")
            {
                return TabStopType.Char;
            }
            else if(type == "none")
            {
                return TabStopType.None;
            }
            else
            {
                return TabStopType.NotSet;
            }
        }

        /// <summary>
        /// Writes the tab stop type keyword. Left, Center, Right and Char round-trip through the
        /// parser above; the rest write "none".
        /// </summary>
        internal static string ParseTabStopType(TabStopType type)
        {
            if(type == TabStopType.Left)
            {
                return "left";
            }
            else if(type == TabStopType.Center)
            {
                return "center";
            }
            else if(type == TabStopType.Right)
            {
                return "right";
            }
            else if(type == TabStopType.Char)
            {
                return "char";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a line style keyword. These names differ from the border styles above: this list
        /// uses "dash" and "wave", while the border list uses "dashed" and has no "wave". A string
        /// valid for one parser can therefore give NotSet here, for example "dashed".
        /// </summary>
        internal static LineStyle ParseLineStyle(string style)
        {
            if (style == "solid")
            {
                return LineStyle.Solid;
            }
            else if (style == "dotted")
            {
                return LineStyle.Dotted;
            }
            else if (style == "dash")
            {
                return LineStyle.Dash;
            }
            else if (style == "long-dash")
            {
                return LineStyle.LongDash;
            }
            else if (style == "dot-dash")
            {
                return LineStyle.DotDash;
            }
            else if (style == "dot-dot-dash")
            {
                return LineStyle.DotDotDash;
            }
            else if (style == "wave")
            {
                return LineStyle.Wave;
            }
            else if (style == "none")
            {
                return LineStyle.None;
            }
            else
            {
                return LineStyle.NotSet;
            }
        }

        /// <summary>
        /// Writes the line style keyword for the seven named styles; None, NotSet and any other
        /// member write "none".
        /// </summary>
        internal static string ParseLineStyle(LineStyle style)
        {
            if(style == LineStyle.Solid)
            {
                return "solid";
            }
            else if(style == LineStyle.Dotted)
            {
                return "dotted";
            }
            else if(style == LineStyle.Dash)
            {
                return "dash";
            }
            else if(style == LineStyle.LongDash)
            {
                return "long-dash";
            }
            else if(style == LineStyle.DotDash)
            {
                return "dot-dash";
            }
            else if(style == LineStyle.DotDotDash)
            {
                return "dot-dot-dash";
            }
            else if(style == LineStyle.Wave)
            {
                return "wave";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a text transformation keyword. The strings are single lowercase words, for
        /// example UpperCase gives "uppercase" with no hyphen.
        /// </summary>
        internal static string ParseTextTransformation(TextTransformation transformation)
        {
            if(transformation == TextTransformation.LowerCase)
            {
                return "lowercase";
            }
            else if(transformation == TextTransformation.UpperCase)
            {
                return "uppercase";
            }
            else if(transformation == TextTransformation.Capitalize)
            {
                return "capitalize";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a text transformation keyword, the inverse of the writer above. "none" gives None;
        /// unmatched text gives NotSet.
        /// </summary>
        internal static TextTransformation ParseTextTransformation(string transformation)
        {
            if(transformation == "lowercase")
            {
                return TextTransformation.LowerCase;
            }
            else if(transformation == "uppercase")
            {
                return TextTransformation.UpperCase;
            }
            else if(transformation == "capitalize")
            {
                return TextTransformation.Capitalize;
            }
            else if(transformation == "none")
            {
                return TextTransformation.None;
            }
            else
            {
                return TextTransformation.NotSet;
            }
        }

        /// <summary>
        /// Reads a vertical alignment keyword for text. "auto" and "baseline" are accepted here but
        /// not by the cell parser below, which uses "automatic" instead.
        /// </summary>
        internal static VerticalAlignment ParseVerticalAlignment(string alignment)
        {
            if(alignment == "bottom")
            {
                return VerticalAlignment.Bottom;
            }
            else if(alignment == "top")
            {
                return VerticalAlignment.Top;
            }
            else if(alignment == "middle")
            {
                return VerticalAlignment.Middle;
            }
            else if (alignment == "auto")
            {
                return VerticalAlignment.Auto;
            }
            else if (alignment == "baseline")
            {
                return VerticalAlignment.Baseline;
            }
            else if(alignment == "none")
            {
                return VerticalAlignment.None;
            }
            else
            {
                // For example "automatic" is not listed here and gives NotSet, while the cell
                // parser below reads it as Automatic.
                return VerticalAlignment.NotSet;
            }
        }

        /// <summary>
        /// Writes the vertical alignment keyword; the five named members round-trip through the
        /// parser above, and all others write "none".
        /// </summary>
        internal static string ParseVerticalAlignment(VerticalAlignment alignment)
        {
            if(alignment == VerticalAlignment.Bottom)
            {
                return "bottom";
            }
            else if(alignment == VerticalAlignment.Top)
            {
                return "top";
            }
            else if(alignment == VerticalAlignment.Middle)
            {
                return "middle";
            }
            else if (alignment == VerticalAlignment.Auto)
            {
                return "auto";
            }
            else if (alignment == VerticalAlignment.Baseline)
            {
                return "baseline";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Writes a cell vertical alignment keyword. Automatic writes "automatic", not the "auto"
        /// used by the general writer above.
        /// </summary>
        internal static string ParseCellVerticalAlignment(CellVerticalAlignment alignment)
        {
            if(alignment == CellVerticalAlignment.Bottom)
            {
                return "bottom";
            }
            else if(alignment == CellVerticalAlignment.Top)
            {
                return "top";
            }
            else if(alignment == CellVerticalAlignment.Middle)
            {
                return "middle";
            }
            else if (alignment == CellVerticalAlignment.Automatic)
            {
                return "automatic";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Reads a cell vertical alignment keyword. "auto" and "baseline" are not listed here, so
        /// they give NotSet.
        /// </summary>
        internal static CellVerticalAlignment ParseCellVerticalAlignment(string alignment)
        {
            if(alignment == "bottom")
            {
                return CellVerticalAlignment.Bottom;
            }
            else if(alignment == "top")
            {
                return CellVerticalAlignment.Top;
            }
            else if(alignment == "middle")
            {
                return CellVerticalAlignment.Middle;
            }
            else if(alignment == "automatic")
            {
                return CellVerticalAlignment.Automatic;
            }
            else if(alignment == "none")
            {
                return CellVerticalAlignment.None;
            }
            else
            {
                return CellVerticalAlignment.NotSet;
            }
        }

        /// <summary>
        /// Writes the unit suffix for a measurement. There is no "none" fallback: every member
        /// other than the six listed, Pixel included, writes "px".
        /// </summary>
        internal static string ParseUnit(Unit unit)
        {
            if(unit == Unit.Inch)
            {
                return "in";
            }
            else if(unit == Unit.Point)
            {
                return "pt";
            }
            else if(unit == Unit.Percentage)
            {
                return "%";
            }
            else if (unit == Unit.Pica)
            {
                return "pc";
            }
            else if (unit == Unit.Centimeter)
            {
                return "cm";
            }
            else if (unit == Unit.Millimeter)
            {
                return "mm";
            }
            else
            {
                return "px";
            }
        }

        /// <summary>
        /// Reads a unit suffix by exact match. The test is on the whole string, so the caller must
        /// pass only the suffix: "2.5cm" would not match "cm".
        /// </summary>
        internal static Unit ParseUnit(string unit)
        {
            if(unit == "in")
            {
                return Unit.Inch;
            }
            else if(unit == "pt")
            {
                return Unit.Point;
            }
            else if(unit == "%")
            {
                return Unit.Percentage;
            }
            else if (unit == "pc")
            {
                return Unit.Pica;
            }
            else if(unit == "cm")
            {
                return Unit.Centimeter;
            }
            else if(unit == "mm")
            {
                return Unit.Millimeter;
            }
            else
            {
                // Unmatched suffixes, including null, empty and "px" itself, become Pixel. For
                // example "em" reads as Pixel and is then written back as "px".
                return Unit.Pixel;
            }
        }
    }
}
