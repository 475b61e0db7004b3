/*
 * Translates between the library's enum values and the attribute tokens written for them in the
 * document markup, in both directions. Each parser compares its input against a fixed set of
 * exact, case-sensitive tokens and returns the enum's None member for anything else, null
 * included, because a string switch sends null to default and == against a literal is false for
 * null. Each GetString overload maps enum members back to the same tokens, so for every token a
 * parser here accepts, parsing and then formatting gives back the original string. Members without
 * a token fall to a default branch that returns a string fetched from StringTable rather than a
 * literal. Every method is static and stateless, so calls can happen in any order.
 */
using System;
using Independentsoft.Office.Word.Tables;
using Independentsoft.Office.Word.Fonts;

namespace Independentsoft.Office.Word
{
    internal partial class EnumHelper
    {
        /// <summary>
        /// Formats an underline style as its markup token; there is no matching parser here, so
        /// changing a token affects writing only on this side. Several tokens do not follow the
        /// member name, so a new member needs its token checked, not derived from the name.
        /// </summary>
        internal static string GetString(UnderlinePattern val)
        {
            switch (val)
            {
                // These three members take their text from StringTable instead of a literal, so
                // editing them means editing the table entry, not this switch.
                case UnderlinePattern.Dashed:
                    return StringTable.Get(56932);
                case UnderlinePattern.ThickDashDot:
                    return StringTable.Get(56959);
                case UnderlinePattern.ThickDashDotDot:
                    return StringTable.Get(56911);
                // The word order is reversed relative to the member name: DashDot writes "dotDash"
                // and DashDotDot writes "dotDotDash".
                case UnderlinePattern.DashDot:
                    return "dotDash";
                case UnderlinePattern.DashDotDot:
                    return "dotDotDash";
                case UnderlinePattern.Double:
                    return "double";
                case UnderlinePattern.Dotted:
                    return "dotted";
                case UnderlinePattern.ThickDotted:
                    return "dottedHeavy";
                case UnderlinePattern.DoubleWave:
                    return "wavyDouble";
                case UnderlinePattern.Single:
                    return "single";
                case UnderlinePattern.Thick:
                    return "thick";
                case UnderlinePattern.Wave:
                    return "wave";
                case UnderlinePattern.HeavyWave:
                    return "wavyHeavy";
                // NonSpaceCharactersOnly maps to the short token "words", the style that
                // underlines words but not the spaces between them.
                case UnderlinePattern.NonSpaceCharactersOnly:
                    return "words";
                case UnderlinePattern.ThickDashed:
                    return "dashedHeavy";
                case UnderlinePattern.LongDashed:
                    return "dashLong";
                case UnderlinePattern.ThickLongDashed:
                    return "dashLongHeavy";
                // Reached by any member not listed above, or by an integer cast to
                // UnderlinePattern that matches no member.
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Parses the run-level vertical position token; only the three exact strings are
        /// recognized, so "Superscript" or " superscript" yields None.
        /// </summary>
        internal static VerticalAlignment GetVerticalAlignment(string val)
        {
            if (val == "baseline")
            {
                return VerticalAlignment.Baseline;
            }
            else if (val == "superscript")
            {
                return VerticalAlignment.Superscript;
            }
            else if (val == "subscript")
            {
                return VerticalAlignment.Subscript;
            }

            // None doubles as "absent" and "unrecognized"; callers cannot tell the two apart from
            // the result.
            return VerticalAlignment.None;
        }

        /// <summary>
        /// Inverse of GetVerticalAlignment; None, or any other member, gets the StringTable
        /// fallback instead of a token.
        /// </summary>
        internal static string GetString(VerticalAlignment val)
        {
            if (val == VerticalAlignment.Baseline)
            {
                return "baseline";
            }
            else if (val == VerticalAlignment.Superscript)
            {
                return "superscript";
            }
            else if (val == VerticalAlignment.Subscript)
            {
                return "subscript";
            }

            return StringTable.Get(53194);
        }

        /// <summary>
        /// Formats the East Asian punctuation compression setting; the three tokens match the
        /// member names with a lowercase first letter.
        /// </summary>
        internal static string GetString(CharacterSpacing val)
        {
            switch (val)
            {
                case CharacterSpacing.DoNotCompress:
                    return "doNotCompress";
                case CharacterSpacing.CompressPunctuation:
                    return "compressPunctuation";
                case CharacterSpacing.CompressPunctuationAndJapaneseKana:
                    return "compressPunctuationAndJapaneseKana";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Inverse of the CharacterSpacing formatter; an empty string, null or a differently cased
        /// token returns CharacterSpacing.None.
        /// </summary>
        internal static CharacterSpacing GetCharacterSpacing(string val)
        {
            switch (val)
            {
                case "doNotCompress":
                    return CharacterSpacing.DoNotCompress;
                case "compressPunctuation":
                    return CharacterSpacing.CompressPunctuation;
                case "compressPunctuationAndJapaneseKana":
                    return CharacterSpacing.CompressPunctuationAndJapaneseKana;
                default:
                    return CharacterSpacing.None;
            }
        }

        /// <summary>
        /// Formats which lines of a text box are wrapped tightly; each member maps to one
        /// camel-cased token.
        /// </summary>
        internal static string GetString(TextboxTightWrap val)
        {
            switch (val)
            {
                case TextboxTightWrap.AllLines:
                    return "allLines";
                case TextboxTightWrap.FirstAndLastLine:
                    return "firstAndLastLine";
                case TextboxTightWrap.FirstLineOnly:
                    return "firstLineOnly";
                case TextboxTightWrap.LastLineOnly:
                    return "lastLineOnly";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Parses the tight-wrap token; for example "firstLineOnly" gives FirstLineOnly and
        /// "FirstLineOnly" gives None because matching is ordinal.
        /// </summary>
        internal static TextboxTightWrap GetTextboxTightWrap(string val)
        {
            switch (val)
            {
                case "allLines":
                    return TextboxTightWrap.AllLines;
                case "firstAndLastLine":
                    return TextboxTightWrap.FirstAndLastLine;
                case "firstLineOnly":
                    return TextboxTightWrap.FirstLineOnly;
                case "lastLineOnly":
                    return TextboxTightWrap.LastLineOnly;
                default:
                    return TextboxTightWrap.None;
            }
        }

        /// <summary>
        /// Parses a font family classification token; "auto" is a real value and maps to
        /// FontFamily.Auto, distinct from the None returned for unknown input.
        /// </summary>
        internal static FontFamily GetFontFamily(string val)
        {
            switch (val)
            {
                case "auto":
                    return FontFamily.Auto;
                case "decorative":
                    return FontFamily.Decorative;
                case "modern":
                    return FontFamily.Modern;
                case "roman":
                    return FontFamily.Roman;
                case "script":
                    return FontFamily.Script;
                case "swiss":
                    return FontFamily.Swiss;
                default:
                    return FontFamily.None;
            }
        }

        /// <summary>
        /// Inverse of GetFontFamily; for each of the six named members, GetFontFamily(GetString(x))
        /// returns x again.
        /// </summary>
        internal static string GetString(FontFamily val)
        {
            switch (val)
            {
                case FontFamily.Auto:
                    return "auto";
                case FontFamily.Decorative:
                    return "decorative";
                case FontFamily.Modern:
                    return "modern";
                case FontFamily.Roman:
                    return "roman";
                case FontFamily.Script:
                    return "script";
                case FontFamily.Swiss:
                    return "swiss";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Accepts "baseline" just like GetVerticalAlignment but returns a different enum, so the
        /// caller must pick the parser by the element being read, not by the token.
        /// </summary>
        internal static VerticalTextAlignment GetVerticalTextAlignment(string val)
        {
            if (val == "auto")
            {
                return VerticalTextAlignment.Auto;
            }
            else if (val == "baseline")
            {
                return VerticalTextAlignment.Baseline;
            }
            else if (val == "bottom")
            {
                return VerticalTextAlignment.Bottom;
            }
            else if (val == "center")
            {
                return VerticalTextAlignment.Center;
            }
            else if (val == "top")
            {
                return VerticalTextAlignment.Top;
            }

            // Reached for null, empty or unmatched input; the if/else chain checks tokens in
            // order, but since each is an exact match the order does not change the result.
            return VerticalTextAlignment.None;
        }

        /// <summary>
        /// Inverse of GetVerticalTextAlignment; None and any unlisted value fall through to the
        /// StringTable fallback.
        /// </summary>
        internal static string GetString(VerticalTextAlignment val)
        {
            if (val == VerticalTextAlignment.Auto)
            {
                return "auto";
            }
            else if (val == VerticalTextAlignment.Baseline)
            {
                return "baseline";
            }
            else if (val == VerticalTextAlignment.Bottom)
            {
                return "bottom";
            }
            else if (val == VerticalTextAlignment.Center)
            {
                return "center";
            }
            else if (val == VerticalTextAlignment.Top)
            {
                return "top";
            }

            return StringTable.Get(53194);
        }

        /// <summary>
        /// Formats the unit of a table width. Unlike the other formatters, the default uses key
        /// 52720 rather than 53194, so an unknown unit is written with a different fallback string.
        /// </summary>
        internal static string GetString(TableWidthUnit val)
        {
            switch (val)
            {
                case TableWidthUnit.Auto:
                    return "auto";
                case TableWidthUnit.Percent:
                    return "pct";
                case TableWidthUnit.Point:
                    // The Point member is written as "dxa"; GetTableWidthUnit maps "dxa" back to
                    // Point, so the pair stays consistent only if both switches change together.
                    return "dxa";
                default:
                    return StringTable.Get(52720);
            }
        }

        /// <summary>
        /// Parses a table width unit token; "pct" gives Percent and "dxa" gives Point, while
        /// anything else, including "nil", gives TableWidthUnit.None.
        /// </summary>
        internal static TableWidthUnit GetTableWidthUnit(string val)
        {
            switch (val)
            {
                case "auto":
                    return TableWidthUnit.Auto;
                case "pct":
                    return TableWidthUnit.Percent;
                case "dxa":
                    return TableWidthUnit.Point;
                default:
                    return TableWidthUnit.None;
            }
        }

        /// <summary>
        /// Parses which neighbouring element a custom XML element displaces; the token for Previous
        /// is the abbreviation "prev", and the full word "previous" yields None.
        /// </summary>
        internal static DisplacedByCustomXml GetDisplacedByCustomXml(string val)
        {
            if (val == "next")
            {
                return DisplacedByCustomXml.Next;
            }
            else if (val == "prev")
            {
                return DisplacedByCustomXml.Previous;
            }
            return DisplacedByCustomXml.None;
        }

        /// <summary>
        /// Inverse of GetDisplacedByCustomXml, emitting the abbreviated "prev" for Previous.
        /// </summary>
        internal static string GetString(DisplacedByCustomXml val)
        {
            if (val == DisplacedByCustomXml.Next)
            {
                return "next";
            }
            else if (val == DisplacedByCustomXml.Previous)
            {
                return "prev";
            }
            return StringTable.Get(53194);
        }

        /// <summary>
        /// Parses where footnotes are placed; tokens are abbreviated ("docEnd", "sectEnd") while
        /// the members are spelled out, so a match must use the short form.
        /// </summary>
        internal static Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation GetFootnotePositioningLocation(string val)
        {
            if(val == "beneathText")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.BeneathText;
            }
            else if(val == "docEnd")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.EndOfDocument;
            }
            else if (val == "pageBottom")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.PageBottom;
            }
            else if (val == "sectEnd")
            {
                return Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.EndOfSection;
            }

            // Unknown, null or differently cased tokens such as "DocEnd" end here with None.
            return Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.None;
        }

        /// <summary>
        /// Inverse of GetFootnotePositioningLocation; each of the four members is written with the
        /// same short token its parser expects.
        /// </summary>
        internal static string GetString(Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation val)
        {
            if (val == Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.BeneathText)
            {
                return "beneathText";
            }
            else if (val == Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.EndOfDocument)
            {
                return "docEnd";
            }
            else if (val == Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.PageBottom)
            {
                return "pageBottom";
            }
            else if (val == Independentsoft.Office.Word.FootnoteEndnote.FootnotePositioningLocation.EndOfSection)
            {
                return "sectEnd";
            }

            return StringTable.Get(53194);
        }

        /// <summary>
        /// Parses a proofing marker token; each error kind has separate start and end tokens,
        /// mapped to separate members rather than to one kind plus a flag.
        /// </summary>
        internal static ProofingErrorType GetProofingErrorType(string val)
        {
            if (val == "gramEnd")
            {
                return ProofingErrorType.GrammaticalErrorEnd;
            }
            else if (val == "gramStart")
            {
                return ProofingErrorType.GrammaticalErrorStart;
            }
            else if (val == "spellEnd")
            {
                return ProofingErrorType.SpellingErrorEnd;
            }
            else if (val == "spellStart")
            {
                return ProofingErrorType.SpellingErrorStart;
            }

            return ProofingErrorType.None;
        }

        /// <summary>
        /// Inverse of GetProofingErrorType; for example SpellingErrorStart is written as
        /// "spellStart".
        /// </summary>
        internal static string GetString(ProofingErrorType val)
        {
            switch (val)
            {
                case ProofingErrorType.GrammaticalErrorEnd:
                    return "gramEnd";
                case ProofingErrorType.GrammaticalErrorStart:
                    return "gramStart";
                case ProofingErrorType.SpellingErrorEnd:
                    return "spellEnd";
                case ProofingErrorType.SpellingErrorStart:
                    return "spellStart";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Parses the role of a footnote or endnote; "continuationNotice" maps to
        /// ContinuationNoticeSeparator even though the token lacks the word separator.
        /// </summary>
        internal static FootnoteEndnote.FootnoteEndnoteType GetFootnoteEndnoteType(string val)
        {
            if (val == "continuationNotice")
            {
                return FootnoteEndnote.FootnoteEndnoteType.ContinuationNoticeSeparator;
            }
            else if (val == "continuationSeparator")
            {
                return FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator;
            }
            else if (val == "normal")
            {
                return FootnoteEndnote.FootnoteEndnoteType.Normal;
            }
            else if (val == "separator")
            {
                return FootnoteEndnote.FootnoteEndnoteType.Separator;
            }

            return FootnoteEndnote.FootnoteEndnoteType.None;
        }

        /// <summary>
        /// Inverse of GetFootnoteEndnoteType; any member outside the four listed, including None,
        /// yields the StringTable fallback.
        /// </summary>
        internal static string GetString(FootnoteEndnote.FootnoteEndnoteType val)
        {
            switch (val)
            {
                case FootnoteEndnote.FootnoteEndnoteType.ContinuationNoticeSeparator:
                    return "continuationNotice";
                case FootnoteEndnote.FootnoteEndnoteType.ContinuationSeparator:
                    return "continuationSeparator";
                case FootnoteEndnote.FootnoteEndnoteType.Normal:
                    return "normal";
                case FootnoteEndnote.FootnoteEndnoteType.Separator:
                    return "separator";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Parses the list numbering structure; the token "hybridMultilevel" has a lowercase l
        /// while the member is HybridMultiLevel, and matching is case-sensitive, so
        /// "hybridMultiLevel" yields None.
        /// </summary>
        internal static Numbering.MultiLevelType GetMultiLevelType(string val)
        {
            if (val == "hybridMultilevel")
            {
                return Numbering.MultiLevelType.HybridMultiLevel;
            }
            else if (val == "multilevel")
            {
                return Numbering.MultiLevelType.MultiLevel;
            }
            else if (val == "singleLevel")
            {
                return Numbering.MultiLevelType.SingleLevel;
            }

            return Numbering.MultiLevelType.None;
        }

        /// <summary>
        /// Inverse of GetMultiLevelType; the tokens must keep the exact casing the parser compares
        /// against, or written values would not parse back.
        /// </summary>
        internal static string GetString(Numbering.MultiLevelType val)
        {
            switch (val)
            {
                case Numbering.MultiLevelType.HybridMultiLevel:
                    return "hybridMultilevel";
                case Numbering.MultiLevelType.MultiLevel:
                    return "multilevel";
                case Numbering.MultiLevelType.SingleLevel:
                    return "singleLevel";
                default:
                    return StringTable.Get(53194);
            }
        }

        /// <summary>
        /// Parses the marker type of a complex field; "begin" maps to Start and "separate" to
        /// Separator, so the tokens differ from the member names.
        /// </summary>
        internal static Fields.ComplexFieldCharacterType GetComplexFieldCharacterType(string val)
        {
            if (val == "begin")
            {
                return Fields.ComplexFieldCharacterType.Start;
            }
            else if (val == "end")
            {
                return Fields.ComplexFieldCharacterType.End;
            }
            else if (val == "separate")
            {
                return Fields.ComplexFieldCharacterType.Separator;
            }

            return Fields.ComplexFieldCharacterType.None;
        }

        /// <summary>
        /// Inverse of GetComplexFieldCharacterType; for example Separator is written as "separate"
        /// and parses back to Separator.
        /// </summary>
        internal static string GetString(Fields.ComplexFieldCharacterType val)
        {
            switch (val)
            {
                case Fields.ComplexFieldCharacterType.Start:
                    return "begin";
                case Fields.ComplexFieldCharacterType.End:
                    return "end";
                case Fields.ComplexFieldCharacterType.Separator:
                    return "separate";
                default:
                    return StringTable.Get(53194);
            }
        }
    }
}
