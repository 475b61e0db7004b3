/*
 * Converts the style enumerations to and from the lowercase keyword strings used as attribute
 * values. Each enumeration has a GetString writer, and most also have a parser that reads a
 * keyword back. The parsers use exact, case-sensitive string equality and return a catch-all
 * member when nothing matches, so a null or unknown input never throws. Every writer sends members
 * it does not list to its default branch; all but one of those branches write "none". The class
 * holds no state, so its static methods can be called in any order.
 */
using System;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Odf.Styles
{
    internal partial class Helper
    {
        /// <summary>
        /// Each named style is written exactly as GetBorderStyle expects, so it survives a
        /// write-then-read cycle.
        /// </summary>
        internal static string GetString(BorderStyle borderStyle)
        {
            switch(borderStyle)
            { 
                case BorderStyle.None: return "none";
                case BorderStyle.Hidden: return "hidden";
                case BorderStyle.Dotted: return "dotted";
                case BorderStyle.Dashed: return "dashed";
                case BorderStyle.Solid: return "solid";
                case BorderStyle.Double: return "double";
                case BorderStyle.Groove: return "groove";
                case BorderStyle.Ridge: return "ridge";
                case BorderStyle.Inset: return "inset";
                case BorderStyle.Outset: return "outset";
                // Reached by NotDefined and by any cast integer outside the declared members, so
                // NotDefined is written as "none" and reads back as None.
                default: return "none";
            }
        }

        /// <summary>
        /// Parses with a chain of equality tests; the keywords are distinct, so the order of the
        /// tests does not change the result.
        /// </summary>
        internal static BorderStyle GetBorderStyle(string borderStyle)
        {
            // String == compares by value, and a null argument simply fails every test instead of
            // throwing.
            if (borderStyle == "none")
            {
                return BorderStyle.None;
            }
            else if (borderStyle == "hidden")
            {
                return BorderStyle.Hidden;
            }
            else if (borderStyle == "dotted")
            {
                return BorderStyle.Dotted;
            }
            else if (borderStyle == "dashed")
            {
                return BorderStyle.Dashed;
            }
            else if (borderStyle == "solid")
            {
                return BorderStyle.Solid;
            }
            else if (borderStyle == "double")
            {
                return BorderStyle.Double;
            }
            else if (borderStyle == "groove")
            {
                return BorderStyle.Groove;
            }
            else if (borderStyle == "ridge")
            {
                return BorderStyle.Ridge;
            }
            else if (borderStyle == "inset")
            {
                return BorderStyle.Inset;
            }
            else if (borderStyle == "outset")
            {
                return BorderStyle.Outset;
            }

            // Unmatched input such as "Solid", "SOLID" or null lands here as NotDefined, which is
            // a different result from an explicit "none".
            return BorderStyle.NotDefined;
        }

        /// <summary>
        /// Only "normal" and "strict" are recognised; anything else, including a literal "none" or
        /// null, gives None.
        /// </summary>
        internal static LineBreakType GetLineBreakType(string lineBreakType)
        {
            if (lineBreakType == "normal")
            {
                return LineBreakType.Normal;
            }
            else if (lineBreakType == "strict")
            {
                return LineBreakType.Strict;
            }

            return LineBreakType.None;
        }

        /// <summary>
        /// None and any out-of-range value write "none".
        /// </summary>
        internal static string GetString(LineBreakType lineBreakType)
        {
            switch (lineBreakType)
            {
                case LineBreakType.Normal: return "normal";
                case LineBreakType.Strict: return "strict";
                default: return "none";
            }
        }

        /// <summary>
        /// The keyword "none" maps to NoWrap, not to None; None is returned only for text that
        /// matches no keyword. "run-through" is the one hyphenated keyword here and maps to
        /// RunThrough.
        /// </summary>
        internal static WrapType GetWrapType(string wrapType)
        {
            if (wrapType == "left")
            {
                return WrapType.Left;
            }
            else if (wrapType == "right")
            {
                return WrapType.Right;
            }
            else if (wrapType == "parallel")
            {
                return WrapType.Parallel;
            }
            else if (wrapType == "dynamic")
            {
                return WrapType.Dynamic;
            }
            else if (wrapType == "run-through")
            {
                return WrapType.RunThrough;
            }
            else if (wrapType == "biggest")
            {
                return WrapType.Biggest;
            }
            else if (wrapType == "none")
            {
                return WrapType.NoWrap;
            }

            // For example, "Left" with a capital letter reaches this line and returns None.
            return WrapType.None;
        }

        /// <summary>
        /// NoWrap and None have no case of their own, so both write "none". Reading that string
        /// back gives NoWrap, so a None value becomes NoWrap after one write and read.
        /// </summary>
        internal static string GetString(WrapType wrapType)
        {
            switch (wrapType)
            {
                case WrapType.Left: return "left";
                case WrapType.Right: return "right";
                case WrapType.Parallel: return "parallel";
                case WrapType.Dynamic: return "dynamic";
                case WrapType.RunThrough: return "run-through";
                case WrapType.Biggest: return "biggest";
                default: return "none";
            }
        }

        /// <summary>
        /// Two keywords are recognised; everything else, including null, gives None.
        /// </summary>
        internal static PunctuationWrap GetPunctuationWrap(string punctuationWrap)
        {
            if (punctuationWrap == "simple")
            {
                return PunctuationWrap.Simple;
            }
            else if (punctuationWrap == "hanging")
            {
                return PunctuationWrap.Hanging;
            }

            return PunctuationWrap.None;
        }

        /// <summary>
        /// Simple and Hanging write the keywords that GetPunctuationWrap reads, so both round-trip.
        /// </summary>
        internal static string GetString(PunctuationWrap punctuationWrap)
        {
            switch (punctuationWrap)
            {
                case PunctuationWrap.Simple: return "simple";
                case PunctuationWrap.Hanging: return "hanging";
                default: return "none";
            }
        }

        /// <summary>
        /// Only the hyphenated "ideograph-alpha" is recognised; any other text, including "none",
        /// gives None.
        /// </summary>
        internal static TextAutospace GetTextAutospace(string textAutospace)
        {
            if (textAutospace == "ideograph-alpha")
            {
                return TextAutospace.IdeographAlpha;
            }

            return TextAutospace.None;
        }

        /// <summary>
        /// IdeographAlpha writes the same keyword that GetTextAutospace accepts, so it round-trips.
        /// </summary>
        internal static string GetString(TextAutospace textAutospace)
        {
            switch (textAutospace)
            {
                case TextAutospace.IdeographAlpha: return "ideograph-alpha";
                default: return "none";
            }
        }

        /// <summary>
        /// "small-caps" must carry its hyphen to map to SmallCaps; "smallcaps" or "Small-Caps"
        /// gives None.
        /// </summary>
        internal static FontVariant GetFontVariant(string fontVariant)
        {
            if (fontVariant == "normal")
            {
                return FontVariant.Normal;
            }
            else if (fontVariant == "small-caps")
            {
                return FontVariant.SmallCaps;
            }

            return FontVariant.None;
        }

        internal static string GetString(FontVariant fontVariant)
        {
            switch (fontVariant)
            {
                case FontVariant.Normal: return "normal";
                case FontVariant.SmallCaps: return "small-caps";
                default: return "none";
            }
        }

        /// <summary>
        /// Normal, Italic and Oblique each write a keyword that GetFontStyleType reads back; None
        /// writes "none".
        /// </summary>
        internal static string GetString(FontStyleType fontStyleType)
        {
            switch (fontStyleType)
            {
                case FontStyleType.Normal: return "normal";
                case FontStyleType.Italic: return "italic";
                case FontStyleType.Oblique: return "oblique";
                default: return "none";
            }
        }

        /// <summary>
        /// Anything other than the three keywords, including null, returns None.
        /// </summary>
        internal static FontStyleType GetFontStyleType(string fontStyleType)
        {
            if (fontStyleType == "normal")
            {
                return FontStyleType.Normal;
            }
            else if (fontStyleType == "italic")
            {
                return FontStyleType.Italic;
            }
            else if (fontStyleType == "oblique")
            {
                return FontStyleType.Oblique;
            }

            return FontStyleType.None;
        }

        /// <summary>
        /// Despite its parameter name, this parses column and auto breaks as well as page breaks;
        /// unmatched input gives None.
        /// </summary>
        internal static Break GetBreak(string pageBreak)
        {
            if (pageBreak == "auto")
            {
                return Break.Auto;
            }
            else if (pageBreak == "column")
            {
                return Break.Column;
            }
            else if (pageBreak == "page")
            {
                return Break.Page;
            }

            return Break.None;
        }

        /// <summary>
        /// Auto, Column and Page each write the keyword GetBreak reads, so those three round-trip.
        /// </summary>
        internal static string GetString(Break pageBreak)
        {
            switch (pageBreak)
            {
                case Break.Auto: return "auto";
                case Break.Column: return "column";
                case Break.Page: return "page";
                default: return "none";
            }
        }

        /// <summary>
        /// Fixed and Variable write the keywords GetFontPitch accepts; None writes "none".
        /// </summary>
        internal static string GetString(FontPitch fontPitch)
        {
            switch (fontPitch)
            {
                case FontPitch.Fixed: return "fixed";
                case FontPitch.Variable: return "variable";
                default: return "none";
            }
        }

        /// <summary>
        /// Any text other than "fixed" or "variable" returns None.
        /// </summary>
        internal static FontPitch GetFontPitch(string fontPitch)
        {
            if (fontPitch == "fixed")
            {
                return FontPitch.Fixed;
            }
            else if (fontPitch == "variable")
            {
                return FontPitch.Variable;
            }

            return FontPitch.None;
        }

        /// <summary>
        /// Numeric weights are matched as literal text, not parsed as numbers. For example, "700"
        /// gives Weight700, but "700.0", " 700" or "750" match nothing and give None. "bold" and
        /// "700" map to different members.
        /// </summary>
        internal static FontWeight GetFontWeight(string fontWeight)
        {
            if (fontWeight == "normal")
            {
                return FontWeight.Normal;
            }
            else if (fontWeight == "bold")
            {
                return FontWeight.Bold;
            }
            else if (fontWeight == "100")
            {
                return FontWeight.Weight100;
            }
            else if (fontWeight == "200")
            {
                return FontWeight.Weight200;
            }
            else if (fontWeight == "300")
            {
                return FontWeight.Weight300;
            }
            else if (fontWeight == "400")
            {
                return FontWeight.Weight400;
            }
            else if (fontWeight == "500")
            {
                return FontWeight.Weight500;
            }
            else if (fontWeight == "600")
            {
                return FontWeight.Weight600;
            }
            else if (fontWeight == "700")
            {
                return FontWeight.Weight700;
            }
            else if (fontWeight == "800")
            {
                return FontWeight.Weight800;
            }
            else if (fontWeight == "900")
            {
                return FontWeight.Weight900;
            }

            return FontWeight.None;
        }

        /// <summary>
        /// Each of the eleven named weights (Normal, Bold and Weight100 to Weight900) writes the
        /// exact string the parser reads, so all of them round-trip.
        /// </summary>
        internal static string GetString(FontWeight fontWeight)
        {
            switch (fontWeight)
            {
                case FontWeight.Normal: return "normal";
                case FontWeight.Bold: return "bold";
                case FontWeight.Weight100: return "100";
                case FontWeight.Weight200: return "200";
                case FontWeight.Weight300: return "300";
                case FontWeight.Weight400: return "400";
                case FontWeight.Weight500: return "500";
                case FontWeight.Weight600: return "600";
                case FontWeight.Weight700: return "700";
                case FontWeight.Weight800: return "800";
                case FontWeight.Weight900: return "900";
                default: return "none";
            }
        }

        /// <summary>
        /// Single and Double write the keywords GetLineType reads; None writes "none".
        /// </summary>
        internal static string GetString(LineType lineType)
        {
            switch (lineType)
            {
                case LineType.Single: return "single";
                case LineType.Double: return "double";
                default: return "none";
            }
        }

        /// <summary>
        /// Unmatched input, including null, returns None.
        /// </summary>
        internal static LineType GetLineType(string lineType)
        {
            if (lineType == "single")
            {
                return LineType.Single;
            }
            else if (lineType == "double")
            {
                return LineType.Double;
            }

            return LineType.None;
        }

        /// <summary>
        /// Recognises "bottom", "top" and "center" only; note the spelling "center", so "centre"
        /// gives None.
        /// </summary>
        internal static RotationAlignment GetRotationAlignment(string rotationAlignment)
        {
            if (rotationAlignment == "bottom")
            {
                return RotationAlignment.Bottom;
            }
            else if (rotationAlignment == "top")
            {
                return RotationAlignment.Top;
            }
            else if (rotationAlignment == "center")
            {
                return RotationAlignment.Center;
            }

            return RotationAlignment.None;
        }

        /// <summary>
        /// The three alignments write the keywords the parser reads; None writes "none".
        /// </summary>
        internal static string GetString(RotationAlignment rotationAlignment)
        {
            switch (rotationAlignment)
            {
                case RotationAlignment.Bottom: return "bottom";
                case RotationAlignment.Top: return "top";
                case RotationAlignment.Center: return "center";
                default: return "none";
            }
        }

        /// <summary>
        /// Unlike the other parsers, this one uses an explicit member rather than None as its
        /// fallback. Any string other than the four listed, including null, returns
        /// FormulaHiddenAndProtected, and "none" is matched explicitly first.
        /// </summary>
        internal static CellProtectType GetCellProtect(string cellProtect)
        {
            if (cellProtect == "none")
            {
                return CellProtectType.None;
            }
            else if (cellProtect == "hidden-and-protected")
            {
                return CellProtectType.HiddenAndProtected;            
            }
            else if (cellProtect == "protected")
            {
                return CellProtectType.Protected;
            }
            else if (cellProtect == "formula-hidden")
            {
                return CellProtectType.FormulaHidden;            
            }

            // For example, "formula-hidden formula-protected" (what GetString writes for
            // FormulaHiddenAndProtected) matches no test and lands here. That member therefore
            // round-trips through the fallback.
            return CellProtectType.FormulaHiddenAndProtected;
        }

        /// <summary>
        /// Here None has its own case. The default branch writes a two-token, space-separated
        /// value, used for FormulaHiddenAndProtected and for any out-of-range cast.
        /// </summary>
        internal static string GetString(CellProtectType cellProtect)
        {
            switch (cellProtect)
            {
                case CellProtectType.None: return "none";
                case CellProtectType.Protected: return "protected";
                case CellProtectType.FormulaHidden: return "formula-hidden";
                case CellProtectType.HiddenAndProtected: return "hidden-and-protected";
                default: return "formula-hidden formula-protected";
            }
        }

        /// <summary>
        /// Recognises "auto" and "disable"; anything else gives None. In this enum None is the
        /// first member, so it is also the type's default value.
        /// </summary>
        internal static VerticalGlyphOrientation GetVerticalGlyphOrientation(string verticalGlyphOrientation)
        {
            if (verticalGlyphOrientation == "auto")
            {
                return VerticalGlyphOrientation.Auto;
            }
            else if (verticalGlyphOrientation == "disable")
            {
                return VerticalGlyphOrientation.Disable;            
            }

            return VerticalGlyphOrientation.None;
        }
    }
}
