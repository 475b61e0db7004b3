/*
 * Converts between enum values from the Odf, Odf.Fields and Odf.Styles namespaces and their
 * lowercase, hyphenated string tokens. Each enum gets a pair of static methods, one per direction,
 * and every method is a single switch with no shared state, so they can be called in any order and
 * from any thread. Parse methods match the exact string and fall back to the enum's None member
 * for anything unrecognised. ToString methods do the reverse and return null for None or any
 * member they do not list. For every member listed in both directions, parsing the ToString result
 * gives back the same member, so a value read in can be written back out unchanged.
 */
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;

internal partial class EnumUtil {

    /// <summary>
    /// Maps each of the three listed message types to its lowercase name. Any other value,
    /// including a cast integer that names no member, falls to the default branch and yields null,
    /// so null here means the value has no token rather than an error.
    /// </summary>
    internal static string MessageTypeToString(Independentsoft.Office.Odf.MessageType value) {
        switch (value) {
            case MessageType.Error: {
                    return "error";
                }

            case MessageType.Warning: {
                    return "warning";
                }

            case MessageType.Information: {
                    return "information";
                }

            // Null, not an empty string, so a caller can tell "no token" apart from a real value.
            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// A C# switch on a string compares ordinally and case-sensitively, and a null argument matches
    /// no case. So "Unsorted", " unsorted", "" and null all return DisplayListType.None rather than
    /// throwing.
    /// </summary>
    internal static Independentsoft.Office.Odf.DisplayListType ParseDisplayListType(string value) {
        switch (value) {
            case "unsorted": {
                    return DisplayListType.Unsorted;
                }

            case "sort-ascending": {
                    return DisplayListType.SortAscending;
                }

            // None is the catch-all for unknown input, which means a bad token and a missing one
            // cannot be told apart after parsing.
            default: {
                    return DisplayListType.None;
                }

        }

    }


    /// <summary>
    /// Inverse of ParseDisplayListType for its two real members. SortAscending becomes
    /// "sort-ascending", and feeding that back into the parser yields SortAscending again; None
    /// becomes null.
    /// </summary>
    internal static string DisplayListTypeToString(Independentsoft.Office.Odf.DisplayListType value) {
        switch (value) {
            case DisplayListType.Unsorted: {
                    return "unsorted";
                }

            case DisplayListType.SortAscending: {
                    return "sort-ascending";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// The tokens "short" and "long" are also accepted by ParseDisplayFormat, so the string alone
    /// does not identify its enum. The caller decides which parser applies.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.TransliterationStyle ParseTransliterationStyle(string value) {
        switch (value) {
            case "short": {
                    return TransliterationStyle.Short;
                }

            case "medium": {
                    return TransliterationStyle.Medium;
                }

            case "long": {
                    return TransliterationStyle.Long;
                }

            // Any token outside short, medium and long, including null, becomes
            // TransliterationStyle.None.
            default: {
                    return TransliterationStyle.None;
                }

        }

    }


    /// <summary>
    /// Writes the three transliteration styles as the same words the parser accepts, so each of
    /// them round-trips. None and unlisted values give null.
    /// </summary>
    internal static string TransliterationStyleToString(Independentsoft.Office.Odf.Styles.TransliterationStyle value) {
        switch (value) {
            case TransliterationStyle.Short: {
                    return "short";
                }

            case TransliterationStyle.Medium: {
                    return "medium";
                }

            case TransliterationStyle.Long: {
                    return "long";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Covers collapse, filter and visible. The token for Visible is "visible", matching
    /// ParseVisibility, so all three members round-trip.
    /// </summary>
    internal static string VisibilityToString(Independentsoft.Office.Odf.Visibility value) {
        switch (value) {
            case Visibility.Collapse: {
                    return "collapse";
                }

            case Visibility.Filter: {
                    return "filter";
                }

            case Visibility.Visible: {
                    return "visible";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Case-sensitive exact match. For example, "Visible" with a capital V is not a case and
    /// returns Visibility.None, not Visibility.Visible.
    /// </summary>
    internal static Independentsoft.Office.Odf.Visibility ParseVisibility(string value) {
        switch (value) {
            case "collapse": {
                    return Visibility.Collapse;
                }

            case "filter": {
                    return Visibility.Filter;
                }

            case "visible": {
                    return Visibility.Visible;
                }

            default: {
                    return Visibility.None;
                }

        }

    }


    /// <summary>
    /// Recognises nine stretch tokens. "normal" is a real member here and is distinct from None:
    /// parsing "normal" gives FontStretch.Normal, whereas "" or "wide" gives FontStretch.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.FontStretch ParseFontStretch(string value) {
        switch (value) {
            case "normal": {
                    return FontStretch.Normal;
                }

            case "ultra-condensed": {
                    return FontStretch.UltraCondensed;
                }

            case "extra-condensed": {
                    return FontStretch.ExtraCondensed;
                }

            case "condensed": {
                    return FontStretch.Condensed;
                }

            case "semi-condensed": {
                    return FontStretch.SemiCondensed;
                }

            case "semi-expanded": {
                    return FontStretch.SemiExpanded;
                }

            case "expanded": {
                    return FontStretch.Expanded;
                }

            case "extra-expanded": {
                    return FontStretch.ExtraExpanded;
                }

            case "ultra-expanded": {
                    return FontStretch.UltraExpanded;
                }

            // Reached for null, the empty string and any unlisted word.
            default: {
                    return FontStretch.None;
                }

        }

    }


    /// <summary>
    /// Because Normal has its own token, FontStretchToString(FontStretch.Normal) returns "normal"
    /// while FontStretch.None returns null. Treating the two as the same would change what gets
    /// written.
    /// </summary>
    internal static string FontStretchToString(Independentsoft.Office.Odf.Styles.FontStretch value) {
        switch (value) {
            case FontStretch.Normal: {
                    return "normal";
                }

            case FontStretch.UltraCondensed: {
                    return "ultra-condensed";
                }

            case FontStretch.ExtraCondensed: {
                    return "extra-condensed";
                }

            case FontStretch.Condensed: {
                    return "condensed";
                }

            case FontStretch.SemiCondensed: {
                    return "semi-condensed";
                }

            case FontStretch.SemiExpanded: {
                    return "semi-expanded";
                }

            case FontStretch.Expanded: {
                    return "expanded";
                }

            case FontStretch.ExtraExpanded: {
                    return "extra-expanded";
                }

            case FontStretch.UltraExpanded: {
                    return "ultra-expanded";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// "left" and "right" are also tokens of ParseRubyAlignment. The same text parses to
    /// PageUsage.Left here and RubyAlignment.Left there, depending only on which method the caller
    /// uses.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.PageUsage ParsePageUsage(string value) {
        switch (value) {
            case "all": {
                    return PageUsage.All;
                }

            case "left": {
                    return PageUsage.Left;
                }

            case "mirrored": {
                    return PageUsage.Mirrored;
                }

            case "right": {
                    return PageUsage.Right;
                }

            default: {
                    return PageUsage.None;
                }

        }

    }


    /// <summary>
    /// Emits the four page-usage tokens. Each result fed back into ParsePageUsage returns the
    /// original member.
    /// </summary>
    internal static string PageUsageToString(Independentsoft.Office.Odf.Styles.PageUsage value) {
        switch (value) {
            case PageUsage.All: {
                    return "all";
                }

            case PageUsage.Left: {
                    return "left";
                }

            case PageUsage.Mirrored: {
                    return "mirrored";
                }

            case PageUsage.Right: {
                    return "right";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Only the exact hyphenated form maps to LineHeight. "lineheight" or "line_height" falls
    /// through to TextRotationScale.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.TextRotationScale ParseTextRotationScale(string value) {
        switch (value) {
            case "fixed": {
                    return TextRotationScale.Fixed;
                }

            case "line-height": {
                    return TextRotationScale.LineHeight;
                }

            default: {
                    return TextRotationScale.None;
                }

        }

    }


    /// <summary>
    /// LineHeight is written as "line-height", the only form ParseTextRotationScale accepts, so the
    /// pair stays symmetric.
    /// </summary>
    internal static string TextRotationScaleToString(Independentsoft.Office.Odf.Styles.TextRotationScale value) {
        switch (value) {
            case TextRotationScale.Fixed: {
                    return "fixed";
                }

            case TextRotationScale.LineHeight: {
                    return "line-height";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Two tokens, "letters" and "lines"; everything else, null included, becomes TextCombine.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.TextCombine ParseTextCombine(string value) {
        switch (value) {
            case "letters": {
                    return TextCombine.Letters;
                }

            case "lines": {
                    return TextCombine.Lines;
                }

            default: {
                    return TextCombine.None;
                }

        }

    }


    /// <summary>
    /// Mirrors ParseTextCombine; None yields null.
    /// </summary>
    internal static string TextCombineToString(Independentsoft.Office.Odf.Styles.TextCombine value) {
        switch (value) {
            case TextCombine.Letters: {
                    return "letters";
                }

            case TextCombine.Lines: {
                    return "lines";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// The token is hyphenated between "white" and "space" even though the member is named
    /// SkipWhitespace. Parsing "skip-whitespace" therefore returns LineMode.None, not
    /// SkipWhitespace.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.LineMode ParseLineMode(string value) {
        switch (value) {
            case "continuous": {
                    return LineMode.Continuous;
                }

            // The exact token spelling is what matches here; the member name is no guide to it.
            case "skip-white-space": {
                    return LineMode.SkipWhitespace;
                }

            default: {
                    return LineMode.None;
                }

        }

    }


    /// <summary>
    /// Writes SkipWhitespace back as "skip-white-space", keeping the hyphen the parser needs.
    /// Renaming the string in only one of the two methods would stop the value from round-tripping.
    /// </summary>
    internal static string LineModeToString(Independentsoft.Office.Odf.Styles.LineMode value) {
        switch (value) {
            case LineMode.Continuous: {
                    return "continuous";
                }

            case LineMode.SkipWhitespace: {
                    return "skip-white-space";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Two border models plus the None fallback.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.BorderModel ParseBorderModel(string value) {
        switch (value) {
            case "collapsing": {
                    return BorderModel.Collapsing;
                }

            case "separating": {
                    return BorderModel.Separating;
                }

            default: {
                    return BorderModel.None;
                }

        }

    }


    /// <summary>
    /// Returns the same two tokens ParseBorderModel accepts, and null otherwise.
    /// </summary>
    internal static string BorderModelToString(Independentsoft.Office.Odf.Styles.BorderModel value) {
        switch (value) {
            case BorderModel.Collapsing: {
                    return "collapsing";
                }

            case BorderModel.Separating: {
                    return "separating";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Tokens are direction codes: four-part codes such as "lr-tb", the bare directions "lr", "rl"
    /// and "tb", and "page". Because the switch compares whole strings, "lr" matches only the exact
    /// text "lr" and never the prefix of "lr-tb", so case order does not matter.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.WritingMode ParseWritingMode(string value) {
        switch (value) {
            case "lr-tb": {
                    return WritingMode.LeftRightTopBottom;
                }

            case "rl-tb": {
                    return WritingMode.RightLeftTopBottom;
                }

            case "tb-rl": {
                    return WritingMode.TopBottomRightLeft;
                }

            case "tb-lr": {
                    return WritingMode.TopBottomLeftRight;
                }

            // The two-part codes are separate members, not shorthand for the four-part ones. "lr"
            // gives LeftRight, while "lr-tb" gives LeftRightTopBottom.
            case "lr": {
                    return WritingMode.LeftRight;
                }

            case "rl": {
                    return WritingMode.RightLeft;
                }

            case "tb": {
                    return WritingMode.TopBottom;
                }

            // "page" is a mode of its own rather than a direction pair.
            case "page": {
                    return WritingMode.Page;
                }

            default: {
                    return WritingMode.None;
                }

        }

    }


    /// <summary>
    /// Each of the eight members maps back to exactly the code the parser reads. For example,
    /// TopBottomRightLeft yields "tb-rl", and ParseWritingMode("tb-rl") returns TopBottomRightLeft.
    /// </summary>
    internal static string WritingModeToString(Independentsoft.Office.Odf.Styles.WritingMode value) {
        switch (value) {
            case WritingMode.LeftRightTopBottom: {
                    return "lr-tb";
                }

            case WritingMode.RightLeftTopBottom: {
                    return "rl-tb";
                }

            case WritingMode.TopBottomRightLeft: {
                    return "tb-rl";
                }

            case WritingMode.TopBottomLeftRight: {
                    return "tb-lr";
                }

            case WritingMode.LeftRight: {
                    return "lr";
                }

            case WritingMode.RightLeft: {
                    return "rl";
                }

            case WritingMode.TopBottom: {
                    return "tb";
                }

            case WritingMode.Page: {
                    return "page";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Five ruby alignments, two of them hyphenated ("distribute-letter", "distribute-space").
    /// Unhyphenated spellings such as "distributeletter" give RubyAlignment.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.RubyAlignment ParseRubyAlignment(string value) {
        switch (value) {
            case "left": {
                    return RubyAlignment.Left;
                }

            case "center": {
                    return RubyAlignment.Center;
                }

            case "right": {
                    return RubyAlignment.Right;
                }

            case "distribute-letter": {
                    return RubyAlignment.DistributeLetter;
                }

            case "distribute-space": {
                    return RubyAlignment.DistributeSpace;
                }

            default: {
                    return RubyAlignment.None;
                }

        }

    }


    /// <summary>
    /// Inverse of ParseRubyAlignment; all five listed members round-trip and None yields null.
    /// </summary>
    internal static string RubyAlignmentToString(Independentsoft.Office.Odf.Styles.RubyAlignment value) {
        switch (value) {
            case RubyAlignment.Left: {
                    return "left";
                }

            case RubyAlignment.Center: {
                    return "center";
                }

            case RubyAlignment.Right: {
                    return "right";
                }

            case RubyAlignment.DistributeLetter: {
                    return "distribute-letter";
                }

            case RubyAlignment.DistributeSpace: {
                    return "distribute-space";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// "above" and "below" are the only accepted tokens.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.RubyPosition ParseRubyPosition(string value) {
        switch (value) {
            case "above": {
                    return RubyPosition.Above;
                }

            case "below": {
                    return RubyPosition.Below;
                }

            default: {
                    return RubyPosition.None;
                }

        }

    }


    /// <summary>
    /// Mirrors ParseRubyPosition.
    /// </summary>
    internal static string RubyPositionToString(Independentsoft.Office.Odf.Styles.RubyPosition value) {
        switch (value) {
            case RubyPosition.Above: {
                    return "above";
                }

            case RubyPosition.Below: {
                    return "below";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Shares the "short" and "long" tokens with ParseTransliterationStyle; the caller's choice of
    /// parser decides the resulting enum.
    /// </summary>
    internal static Independentsoft.Office.Odf.Styles.DisplayFormat ParseDisplayFormat(string value) {
        switch (value) {
            case "short": {
                    return DisplayFormat.Short;
                }

            case "long": {
                    return DisplayFormat.Long;
                }

            default: {
                    return DisplayFormat.None;
                }

        }

    }


    /// <summary>
    /// Writes Short and Long as "short" and "long"; None gives null.
    /// </summary>
    internal static string DisplayFormatToString(Independentsoft.Office.Odf.Styles.DisplayFormat value) {
        switch (value) {
            case DisplayFormat.Short: {
                    return "short";
                }

            case DisplayFormat.Long: {
                    return "long";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Writes the three page selections as lowercase words matching ParseSelectPage.
    /// </summary>
    internal static string SelectPageToString(Independentsoft.Office.Odf.Fields.SelectPage value) {
        switch (value) {
            case SelectPage.Current: {
                    return "current";
                }

            case SelectPage.Next: {
                    return "next";
                }

            case SelectPage.Previous: {
                    return "previous";
                }

            default: {
                    return null;
                }

        }

    }


    /// <summary>
    /// Exact, case-sensitive match. "Next" or null returns SelectPage.None.
    /// </summary>
    internal static Independentsoft.Office.Odf.Fields.SelectPage ParseSelectPage(string value) {
        switch (value) {
            case "current": {
                    return SelectPage.Current;
                }

            case "next": {
                    return SelectPage.Next;
                }

            case "previous": {
                    return SelectPage.Previous;
                }

            default: {
                    return SelectPage.None;
                }

        }

    }


    /// <summary>
    /// The member name and the token differ for FixedValue, which is written as "fixed", while
    /// ValueType is written as "value-type". Any other value, None included, returns null.
    /// </summary>
    internal static string TextAlignmentSourceToString(Independentsoft.Office.Odf.Styles.TextAlignmentSource value) {
        switch (value) {
            case TextAlignmentSource.FixedValue: {
                    return "fixed";
                }

            case TextAlignmentSource.ValueType: {
                    return "value-type";
                }

            default: {
                    return null;
                }

        }

    }
}
