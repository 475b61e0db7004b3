/*
 * Converts between the library's style and field enums and their lowercase, mostly hyphenated
 * token strings. Most enums get two overloads with the same name, one per direction, and the
 * argument type picks which one runs. String-to-enum overloads use C# string equality, which is
 * ordinal and case-sensitive. So "Stop", " stop", an empty string and null all fall to the enum's
 * NotSet member, and only the literal "none" yields None. Enum-to-string overloads return "none"
 * for None, for NotSet and for any value outside their listed cases, so NotSet read back after
 * writing becomes None. The methods hold no state and may be called in any order.
 */
#pragma warning disable
using System;
using System.Linq;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    internal partial class EnumUtil
    {
        /// <summary>
        /// Maps TableCentering to its token. Horizontal, Vertical and Both each get their own word.
        /// Every other value, None or an undefined cast such as (TableCentering)7, reaches the
        /// final return.
        /// </summary>
        internal static string ParseTableCentering(TableCentering centering)
        {
            if (centering == TableCentering.Horizontal)
            {
                return "horizontal";
            }
            else if (centering == TableCentering.Vertical)
            {
                return "vertical";
            }
            else if (centering == TableCentering.Both)
            {
                return "both";
            }

            // Shared fallback: from the output alone, a caller cannot tell None apart from a value
            // that matched no branch.
            return "none";
        }

        /// <summary>
        /// Reads a token into MessageType by exact match: "warning" gives Warning, while "Warning",
        /// "warn" or null give NotSet. NotSet therefore marks a token that was absent or
        /// unrecognised, which is a different case from an explicit "none".
        /// </summary>
        internal static MessageType ParseMessageType(string type)
        {
            if (type == "stop")
            {
                return MessageType.Stop;
            }
            else if (type == "warning")
            {
                return MessageType.Warning;
            }
            else if (type == "information")
            {
                return MessageType.Information;
            }
            else if (type == "none")
            {
                // An explicit "none" is kept as None rather than NotSet, so callers can still tell
                // a stated "none" from an unrecognised token.
                return MessageType.None;
            }
            else
            {
                return MessageType.NotSet;
            }
        }

        /// <summary>
        /// Writes Stop, Warning and Information back as the same tokens the overload above accepts.
        /// None and NotSet both produce "none", so NotSet → "none" → ParseMessageType("none") ends
        /// as None.
        /// </summary>
        internal static string ParseMessageType(MessageType type)
        {
            if (type == MessageType.Stop)
            {
                return "stop";
            }
            else if (type == MessageType.Warning)
            {
                return "warning";
            }
            else if (type == MessageType.Information)
            {
                return "information";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "sort-ascending" is hyphenated while the member is SortAscending, so only that exact
        /// spelling is accepted. "sorted", "Sort-Ascending" or null give NotSet.
        /// </summary>
        internal static DisplayListType ParseDisplayListType(string type)
        {
            if (type == "unsorted")
            {
                return DisplayListType.Unsorted;
            }
            else if (type == "sort-ascending")
            {
                return DisplayListType.SortAscending;
            }
            else if (type == "none")
            {
                return DisplayListType.None;
            }
            else
            {
                return DisplayListType.NotSet;
            }
        }

        /// <summary>
        /// Unsorted and SortAscending round-trip exactly. Every other value, including NotSet and
        /// any undefined cast, is written as "none" and reads back as None.
        /// </summary>
        internal static string ParseDisplayListType(DisplayListType type)
        {
            if (type == DisplayListType.Unsorted)
            {
                return "unsorted";
            }
            else if (type == DisplayListType.SortAscending)
            {
                return "sort-ascending";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "short", "medium" and "long" map to the like-named members. ParseDisplayFormat accepts
        /// "short" and "long" for a different enum, so the caller must choose the overload by the
        /// attribute being read, not by the token text.
        /// </summary>
        internal static TransliterationStyle ParseTransliterationStyle(string style)
        {
            if (style == "short")
            {
                return TransliterationStyle.Short;
            }
            else if (style == "medium")
            {
                return TransliterationStyle.Medium;
            }
            else if (style == "long")
            {
                return TransliterationStyle.Long;
            }
            else if (style == "none")
            {
                return TransliterationStyle.None;
            }
            else
            {
                return TransliterationStyle.NotSet;
            }
        }

        /// <summary>
        /// The final else covers None, NotSet and undefined casts. For example,
        /// (TransliterationStyle)42 is written as "none" instead of throwing.
        /// </summary>
        internal static string ParseTransliterationStyle(TransliterationStyle style)
        {
            if (style == TransliterationStyle.Short)
            {
                return "short";
            }
            else if (style == TransliterationStyle.Medium)
            {
                return "medium";
            }
            else if (style == TransliterationStyle.Long)
            {
                return "long";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Collapse, Filter and Visible keep their own tokens. Every other value becomes "none", so
        /// NotSet does not survive a write and read through the overload below.
        /// </summary>
        internal static string ParseVisibility(Visibility visibility)
        {
            if (visibility == Visibility.Collapse)
            {
                return "collapse";
            }
            else if (visibility == Visibility.Filter)
            {
                return "filter";
            }
            else if (visibility == Visibility.Visible)
            {
                return "visible";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Exact, case-sensitive match over four tokens. "Visible" with a capital, or "hidden",
        /// returns NotSet, not None.
        /// </summary>
        internal static Visibility ParseVisibility(string visibility)
        {
            if (visibility == "collapse")
            {
                return Visibility.Collapse;
            }
            else if (visibility == "filter")
            {
                return Visibility.Filter;
            }
            else if (visibility == "visible")
            {
                return Visibility.Visible;
            }
            else if (visibility == "none")
            {
                return Visibility.None;
            }
            else
            {
                return Visibility.NotSet;
            }
        }

        /// <summary>
        /// Each hyphenated token maps to the member with the hyphen dropped and both words
        /// capitalised, e.g. "semi-condensed" → SemiCondensed. The checks cannot overlap because
        /// whole strings are compared, so their order only affects how many comparisons run.
        /// </summary>
        internal static FontStretch ParseFontStretch(string stretch)
        {
            if (stretch == "normal")
            {
                return FontStretch.Normal;
            }
            else if (stretch == "ultra-condensed")
            {
                return FontStretch.UltraCondensed;
            }
            else if (stretch == "extra-condensed")
            {
                return FontStretch.ExtraCondensed;
            }
            else if (stretch == "condensed")
            {
                return FontStretch.Condensed;
            }
            else if (stretch == "semi-condensed")
            {
                return FontStretch.SemiCondensed;
            }
            else if (stretch == "semi-expanded")
            {
                return FontStretch.SemiExpanded;
            }
            else if (stretch == "expanded")
            {
                return FontStretch.Expanded;
            }
            else if (stretch == "extra-expanded")
            {
                return FontStretch.ExtraExpanded;
            }
            else if (stretch == "ultra-expanded")
            {
                return FontStretch.UltraExpanded;
            }
            else if (stretch == "none")
            {
                return FontStretch.None;
            }
            else
            {
                // Reached for null, for the empty string and for any spelling not listed, such as
                // "semicondensed" without the hyphen.
                return FontStretch.NotSet;
            }
        }

        /// <summary>
        /// Mirrors the parser above for its nine width members from UltraCondensed to
        /// UltraExpanded, plus Normal. None, NotSet and undefined values all become "none".
        /// </summary>
        internal static string ParseFontStretch(FontStretch stretch)
        {
            if (stretch == FontStretch.Normal)
            {
                return "normal";
            }
            else if (stretch == FontStretch.UltraCondensed)
            {
                return "ultra-condensed";
            }
            else if (stretch == FontStretch.ExtraCondensed)
            {
                return "extra-condensed";
            }
            else if (stretch == FontStretch.Condensed)
            {
                return "condensed";
            }
            else if (stretch == FontStretch.SemiCondensed)
            {
                return "semi-condensed";
            }
            else if (stretch == FontStretch.SemiExpanded)
            {
                return "semi-expanded";
            }
            else if (stretch == FontStretch.Expanded)
            {
                return "expanded";
            }
            else if (stretch == FontStretch.ExtraExpanded)
            {
                return "extra-expanded";
            }
            else if (stretch == FontStretch.UltraExpanded)
            {
                return "ultra-expanded";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Accepts the four page-usage tokens plus "none". "Left" or "both" fall to NotSet because
        /// comparison is ordinal and exact.
        /// </summary>
        internal static PageUsage ParsePageUsage(string pageUsage)
        {
            if (pageUsage == "all")
            {
                return PageUsage.All;
            }
            else if (pageUsage == "left")
            {
                return PageUsage.Left;
            }
            else if (pageUsage == "mirrored")
            {
                return PageUsage.Mirrored;
            }
            else if (pageUsage == "right")
            {
                return PageUsage.Right;
            }
            else if (pageUsage == "none")
            {
                return PageUsage.None;
            }
            else
            {
                return PageUsage.NotSet;
            }
        }

        /// <summary>
        /// All, Left, Mirrored and Right round-trip. The else branch turns None and NotSet alike
        /// into "none".
        /// </summary>
        internal static string ParsePageUsage(PageUsage pageUsage)
        {
            if (pageUsage == PageUsage.All)
            {
                return "all";
            }
            else if (pageUsage == PageUsage.Left)
            {
                return "left";
            }
            else if (pageUsage == PageUsage.Mirrored)
            {
                return "mirrored";
            }
            else if (pageUsage == PageUsage.Right)
            {
                return "right";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "line-height" is the only hyphenated token here and maps to LineHeight. A caller passing
        /// "lineheight" or "line_height" gets NotSet.
        /// </summary>
        internal static TextRotationScale ParseTextRotationScale(string scale)
        {
            if (scale == "fixed")
            {
                return TextRotationScale.Fixed;
            }
            else if (scale == "line-height")
            {
                return TextRotationScale.LineHeight;
            }
            else if (scale == "none")
            {
                return TextRotationScale.None;
            }
            else
            {
                return TextRotationScale.NotSet;
            }
        }

        /// <summary>
        /// Fixed and LineHeight are written as their tokens. Any other value, None or NotSet
        /// included, is written as "none".
        /// </summary>
        internal static string ParseTextRotationScale(TextRotationScale scale)
        {
            if (scale == TextRotationScale.Fixed)
            {
                return "fixed";
            }
            else if (scale == TextRotationScale.LineHeight)
            {
                return "line-height";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "letters" and "lines" map to Letters and Lines, "none" to None, and every other string,
        /// null included, to NotSet.
        /// </summary>
        internal static TextCombine ParseTextCombine(string combine)
        {
            if (combine == "letters")
            {
                return TextCombine.Letters;
            }
            else if (combine == "lines")
            {
                return TextCombine.Lines;
            }
            else if (combine == "none")
            {
                return TextCombine.None;
            }
            else
            {
                return TextCombine.NotSet;
            }
        }

        /// <summary>
        /// Reverse of the overload above, with NotSet collapsing into "none" like None does.
        /// </summary>
        internal static string ParseTextCombine(TextCombine combine)
        {
            if (combine == TextCombine.Letters)
            {
                return "letters";
            }
            else if (combine == TextCombine.Lines)
            {
                return "lines";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// The token is "skip-white-space" with two hyphens even though the member is
        /// SkipWhitespace. A token built from the member name, such as "skip-whitespace", does not
        /// match and gives NotSet.
        /// </summary>
        internal static LineMode ParseLineMode(string mode)
        {
            if (mode == "continuous")
            {
                return LineMode.Continuous;
            }
            else if (mode == "skip-white-space")
            {
                return LineMode.SkipWhitespace;
            }
            else if (mode == "none")
            {
                return LineMode.None;
            }
            else
            {
                return LineMode.NotSet;
            }
        }

        /// <summary>
        /// Must emit "skip-white-space" exactly as the parser above expects, so that SkipWhitespace
        /// survives a write and read. Other values become "none".
        /// </summary>
        internal static string ParseLineMode(LineMode mode)
        {
            if (mode == LineMode.Continuous)
            {
                return "continuous";
            }
            else if (mode == LineMode.SkipWhitespace)
            {
                return "skip-white-space";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "collapsing" and "separating" map to their members. Any other input yields NotSet, never
        /// an exception.
        /// </summary>
        internal static BorderModel ParseBorderModel(string model)
        {
            if (model == "collapsing")
            {
                return BorderModel.Collapsing;
            }
            else if (model == "separating")
            {
                return BorderModel.Separating;
            }
            else if (model == "none")
            {
                return BorderModel.None;
            }
            else
            {
                return BorderModel.NotSet;
            }
        }

        /// <summary>
        /// Collapsing and Separating round-trip. None and NotSet both come out as "none".
        /// </summary>
        internal static string ParseBorderModel(BorderModel model)
        {
            if (model == BorderModel.Collapsing)
            {
                return "collapsing";
            }
            else if (model == BorderModel.Separating)
            {
                return "separating";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Combined tokens like "lr-tb" and bare ones like "lr" map to different members. Since
        /// whole strings are compared, "lr" never matches "lr-tb" and the branch order is
        /// irrelevant. The Styles qualification selects the enum in that namespace.
        /// </summary>
        internal static Styles.WritingMode ParseWritingMode(string mode)
        {
            if (mode == "lr-tb")
            {
                return Styles.WritingMode.LeftRightTopBottom;
            }
            else if (mode == "rl-tb")
            {
                return Styles.WritingMode.RightLeftTopBottom;
            }
            else if (mode == "tb-rl")
            {
                return Styles.WritingMode.TopBottomRightLeft;
            }
            else if (mode == "tb-lr")
            {
                return Styles.WritingMode.TopBottomLeftRight;
            }
            else if (mode == "lr")
            {
                return Styles.WritingMode.LeftRight;
            }
            else if (mode == "rl")
            {
                return Styles.WritingMode.RightLeft;
            }
            else if (mode == "tb")
            {
                return Styles.WritingMode.TopBottom;
            }
            else if (mode == "page")
            {
                return Styles.WritingMode.Page;
            }
            else if (mode == "none")
            {
                return Styles.WritingMode.None;
            }
            else
            {
                // Covers null and any unlisted token, including an upper-case form such as
                // "LR-TB".
                return Styles.WritingMode.NotSet;
            }
        }

        /// <summary>
        /// Each of the eight direction members returns the exact token its parser branch accepts.
        /// For example, TopBottomRightLeft → "tb-rl" → TopBottomRightLeft. None and NotSet give
        /// "none".
        /// </summary>
        internal static string ParseWritingMode(Styles.WritingMode mode)
        {
            if (mode == Styles.WritingMode.LeftRightTopBottom)
            {
                return "lr-tb";
            }
            else if (mode == Styles.WritingMode.RightLeftTopBottom)
            {
                return "rl-tb";
            }
            else if (mode == Styles.WritingMode.TopBottomRightLeft)
            {
                return "tb-rl";
            }
            else if (mode == Styles.WritingMode.TopBottomLeftRight)
            {
                return "tb-lr";
            }
            else if (mode == Styles.WritingMode.LeftRight)
            {
                return "lr";
            }
            else if (mode == Styles.WritingMode.RightLeft)
            {
                return "rl";
            }
            else if (mode == Styles.WritingMode.TopBottom)
            {
                return "tb";
            }
            else if (mode == Styles.WritingMode.Page)
            {
                return "page";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Accepts five alignment tokens, two of them hyphenated ("distribute-letter",
        /// "distribute-space"). A token such as "distribute" matches neither and returns NotSet.
        /// </summary>
        internal static RubyAlignment ParseRubyAlignment(string alignment)
        {
            if (alignment == "left")
            {
                return RubyAlignment.Left;
            }
            else if (alignment == "center")
            {
                return RubyAlignment.Center;
            }
            else if (alignment == "right")
            {
                return RubyAlignment.Right;
            }
            else if (alignment == "distribute-letter")
            {
                return RubyAlignment.DistributeLetter;
            }
            else if (alignment == "distribute-space")
            {
                return RubyAlignment.DistributeSpace;
            }
            else if (alignment == "none")
            {
                return RubyAlignment.None;
            }
            else
            {
                return RubyAlignment.NotSet;
            }
        }

        /// <summary>
        /// Reverse mapping: the five named alignments keep their tokens, while None, NotSet and
        /// undefined values become "none".
        /// </summary>
        internal static string ParseRubyAlignment(RubyAlignment alignment)
        {
            if (alignment == RubyAlignment.Left)
            {
                return "left";
            }
            else if (alignment == RubyAlignment.Center)
            {
                return "center";
            }
            else if (alignment == RubyAlignment.Right)
            {
                return "right";
            }
            else if (alignment == RubyAlignment.DistributeLetter)
            {
                return "distribute-letter";
            }
            else if (alignment == RubyAlignment.DistributeSpace)
            {
                return "distribute-space";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "above" and "below" map to their members, "none" to None, and anything else to NotSet.
        /// </summary>
        internal static RubyPosition ParseRubyPosition(string position)
        {
            if (position == "above")
            {
                return RubyPosition.Above;
            }
            else if (position == "below")
            {
                return RubyPosition.Below;
            }
            else if (position == "none")
            {
                return RubyPosition.None;
            }
            else
            {
                return RubyPosition.NotSet;
            }
        }

        /// <summary>
        /// Above and Below round-trip. Every other value is written as "none" and so reads back as
        /// None.
        /// </summary>
        internal static string ParseRubyPosition(RubyPosition position)
        {
            if (position == RubyPosition.Above)
            {
                return "above";
            }
            else if (position == RubyPosition.Below)
            {
                return "below";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "short" and "long" become Short and Long. These are the same strings
        /// ParseTransliterationStyle reads, but the result here is a DisplayFormat.
        /// </summary>
        internal static DisplayFormat ParseDisplayFormat(string format)
        {
            if (format == "short")
            {
                return DisplayFormat.Short;
            }
            else if (format == "long")
            {
                return DisplayFormat.Long;
            }
            else if (format == "none")
            {
                return DisplayFormat.None;
            }
            else
            {
                return DisplayFormat.NotSet;
            }
        }

        /// <summary>
        /// Short and Long keep their tokens, while None, NotSet and undefined values all produce
        /// "none".
        /// </summary>
        internal static string ParseDisplayFormat(DisplayFormat format)
        {
            if (format == DisplayFormat.Short)
            {
                return "short";
            }
            else if (format == DisplayFormat.Long)
            {
                return "long";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Current, Next and Previous are written as their tokens. Everything else falls to "none",
        /// matching the "none" branch of the string overload below.
        /// </summary>
        internal static string ParseSelectPage(SelectPage page)
        {
            if (page == SelectPage.Current)
            {
                return "current";
            }
            else if (page == SelectPage.Next)
            {
                return "next";
            }
            else if (page == SelectPage.Previous)
            {
                return "previous";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Exact, case-sensitive lookup. "Next" or "following" return NotSet, while "none" returns
        /// None.
        /// </summary>
        internal static SelectPage ParseSelectPage(string page)
        {
            if (page == "current")
            {
                return SelectPage.Current;
            }
            else if (page == "next")
            {
                return SelectPage.Next;
            }
            else if (page == "previous")
            {
                return SelectPage.Previous;
            }
            else if (page == "none")
            {
                return SelectPage.None;
            }
            else
            {
                return SelectPage.NotSet;
            }
        }

        /// <summary>
        /// Fix → "fix" and ValueType → "value-type". Any other value, NotSet included, is written
        /// as "none".
        /// </summary>
        internal static string ParseTextAlignmentSource(TextAlignmentSource source)
        {
            if (source == TextAlignmentSource.Fix)
            {
                return "fix";
            }
            else if (source == TextAlignmentSource.ValueType)
            {
                return "value-type";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// "value-type" must keep its hyphen to reach ValueType, so "valuetype" gives NotSet. The
        /// other branches accept "fix" and "none".
        /// </summary>
        internal static TextAlignmentSource ParseTextAlignmentSource(string source)
        {
            if (source == "fix")
            {
                return TextAlignmentSource.Fix;
            }
            else if (source == "value-type")
            {
                return TextAlignmentSource.ValueType;
            }
            else if (source == "none")
            {
                return TextAlignmentSource.None;
            }
            else
            {
                return TextAlignmentSource.NotSet;
            }
        }

        /// <summary>
        /// Shares "top", "middle" and "bottom" with ParseVerticalLineAlignment, and adds "from-top"
        /// and "below". The same text can therefore map to different enums depending on which
        /// method is called.
        /// </summary>
        internal static VerticalPosition ParseVerticalPosition(string type)
        {
            if (type == "top")
            {
                return VerticalPosition.Top;
            }
            else if (type == "middle")
            {
                return VerticalPosition.Middle;
            }
            else if (type == "bottom")
            {
                return VerticalPosition.Bottom;
            }
            else if (type == "from-top")
            {
                return VerticalPosition.FromTop;
            }
            else if (type == "below")
            {
                return VerticalPosition.Below;
            }
            else if (type == "none")
            {
                return VerticalPosition.None;
            }
            else
            {
                return VerticalPosition.NotSet;
            }
        }

        /// <summary>
        /// Five positions keep their tokens. The else branch writes "none" for None, NotSet and
        /// undefined casts.
        /// </summary>
        internal static string ParseVerticalPosition(VerticalPosition type)
        {
            if (type == VerticalPosition.Top)
            {
                return "top";
            }
            else if (type == VerticalPosition.Middle)
            {
                return "middle";
            }
            else if (type == VerticalPosition.Bottom)
            {
                return "bottom";
            }
            else if (type == VerticalPosition.FromTop)
            {
                return "from-top";
            }
            else if (type == VerticalPosition.Below)
            {
                return "below";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Ten relation tokens plus "none". "baseline" is a single word mapping to BaseLine.
        /// "base-line" would fall to NotSet.
        /// </summary>
        internal static VerticalRelation ParseVerticalRelation(string relation)
        {
            if (relation == "page")
            {
                return VerticalRelation.Page;
            }
            else if (relation == "page-content")
            {
                return VerticalRelation.PageContent;
            }
            else if (relation == "frame")
            {
                return VerticalRelation.Frame;
            }
            else if (relation == "frame-content")
            {
                return VerticalRelation.FrameContent;
            }
            else if (relation == "paragraph")
            {
                return VerticalRelation.Paragraph;
            }
            else if (relation == "paragraph-content")
            {
                return VerticalRelation.ParagraphContent;
            }
            else if (relation == "char")
            {
                return VerticalRelation.Char;
            }
            else if (relation == "line")
            {
                return VerticalRelation.Line;
            }
            else if (relation == "baseline")
            {
                return VerticalRelation.BaseLine;
            }
            else if (relation == "text")
            {
                return VerticalRelation.Text;
            }
            else if (relation == "none")
            {
                return VerticalRelation.None;
            }
            else
            {
                // Reached for null, for the empty string and for unlisted tokens. "page" itself is
                // matched earlier, even though ParseWritingMode and ParseHorizontalRelation also
                // accept it.
                return VerticalRelation.NotSet;
            }
        }

        /// <summary>
        /// Every named relation returns the exact token its parser branch accepts, so Page through
        /// Text round-trip. None and NotSet become "none".
        /// </summary>
        internal static string ParseVerticalRelation(VerticalRelation relation)
        {
            if (relation == VerticalRelation.Page)
            {
                return "page";
            }
            else if (relation == VerticalRelation.PageContent)
            {
                return "page-content";
            }
            else if (relation == VerticalRelation.Frame)
            {
                return "frame";
            }
            else if (relation == VerticalRelation.FrameContent)
            {
                return "frame-content";
            }
            else if (relation == VerticalRelation.Paragraph)
            {
                return "paragraph";
            }
            else if (relation == VerticalRelation.ParagraphContent)
            {
                return "paragraph-content";
            }
            else if (relation == VerticalRelation.Char)
            {
                return "char";
            }
            else if (relation == VerticalRelation.Line)
            {
                return "line";
            }
            else if (relation == VerticalRelation.BaseLine)
            {
                return "baseline";
            }
            else if (relation == VerticalRelation.Text)
            {
                return "text";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Thirteen relation tokens. Page, frame and paragraph each come as a plain form, a
        /// "-content" form and "-start-margin" and "-end-margin" forms, and "char" stands alone. A
        /// misspelled margin token such as "page-left-margin" yields NotSet.
        /// </summary>
        internal static HorizontalRelation ParseHorizontalRelation(string relation)
        {
            if (relation == "page")
            {
                return HorizontalRelation.Page;
            }
            else if (relation == "page-content")
            {
                return HorizontalRelation.PageContent;
            }
            else if (relation == "page-start-margin")
            {
                return HorizontalRelation.PageStartMargin;
            }
            else if (relation == "page-end-margin")
            {
                return HorizontalRelation.PageEndMargin;
            }
            else if (relation == "frame")
            {
                return HorizontalRelation.Frame;
            }
            else if (relation == "frame-content")
            {
                return HorizontalRelation.FrameContent;
            }
            else if (relation == "frame-start-margin")
            {
                return HorizontalRelation.FrameStartMargin;
            }
            else if (relation == "frame-end-margin")
            {
                return HorizontalRelation.FrameEndMargin;
            }
            else if (relation == "paragraph")
            {
                return HorizontalRelation.Paragraph;
            }
            else if (relation == "paragraph-content")
            {
                return HorizontalRelation.ParagraphContent;
            }
            else if (relation == "paragraph-start-margin")
            {
                return HorizontalRelation.ParagraphStartMargin;
            }
            else if (relation == "paragraph-end-margin")
            {
                return HorizontalRelation.ParagraphEndMargin;
            }
            else if (relation == "char")
            {
                return HorizontalRelation.Char;
            }
            else if (relation == "none")
            {
                return HorizontalRelation.None;
            }
            else
            {
                return HorizontalRelation.NotSet;
            }
        }

        /// <summary>
        /// Mirrors the parser above member by member. For example, FrameEndMargin →
        /// "frame-end-margin" → FrameEndMargin. Values with no branch are written as "none".
        /// </summary>
        internal static string ParseHorizontalRelation(HorizontalRelation relation)
        {
            if (relation == HorizontalRelation.Page)
            {
                return "page";
            }
            else if (relation == HorizontalRelation.PageContent)
            {
                return "page-content";
            }
            else if (relation == HorizontalRelation.PageStartMargin)
            {
                return "page-start-margin";
            }
            else if (relation == HorizontalRelation.PageEndMargin)
            {
                return "page-end-margin";
            }
            else if (relation == HorizontalRelation.Frame)
            {
                return "frame";
            }
            else if (relation == HorizontalRelation.FrameContent)
            {
                return "frame-content";
            }
            else if (relation == HorizontalRelation.FrameStartMargin)
            {
                return "frame-start-margin";
            }
            else if (relation == HorizontalRelation.FrameEndMargin)
            {
                return "frame-end-margin";
            }
            else if (relation == HorizontalRelation.Paragraph)
            {
                return "paragraph";
            }
            else if (relation == HorizontalRelation.ParagraphContent)
            {
                return "paragraph-content";
            }
            else if (relation == HorizontalRelation.ParagraphStartMargin)
            {
                return "paragraph-start-margin";
            }
            else if (relation == HorizontalRelation.ParagraphEndMargin)
            {
                return "paragraph-end-margin";
            }
            else if (relation == HorizontalRelation.Char)
            {
                return "char";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Seven position tokens. "from-left" and "from-inside" are hyphenated, and "inside" and
        /// "outside" are separate whole-word tokens, so exact matching keeps "inside" from matching
        /// "from-inside".
        /// </summary>
        internal static HorizontalPosition ParseHorizontalPosition(string type)
        {
            if (type == "left")
            {
                return HorizontalPosition.Left;
            }
            else if (type == "center")
            {
                return HorizontalPosition.Center;
            }
            else if (type == "right")
            {
                return HorizontalPosition.Right;
            }
            else if (type == "from-left")
            {
                return HorizontalPosition.FromLeft;
            }
            else if (type == "inside")
            {
                return HorizontalPosition.Inside;
            }
            else if (type == "outside")
            {
                return HorizontalPosition.Outside;
            }
            else if (type == "from-inside")
            {
                return HorizontalPosition.FromInside;
            }
            else if (type == "none")
            {
                return HorizontalPosition.None;
            }
            else
            {
                return HorizontalPosition.NotSet;
            }
        }

        /// <summary>
        /// Left through FromInside keep their tokens. None, NotSet and undefined values all
        /// collapse to "none".
        /// </summary>
        internal static string ParseHorizontalPosition(HorizontalPosition type)
        {
            if (type == HorizontalPosition.Left)
            {
                return "left";
            }
            else if (type == HorizontalPosition.Center)
            {
                return "center";
            }
            else if (type == HorizontalPosition.Right)
            {
                return "right";
            }
            else if (type == HorizontalPosition.FromLeft)
            {
                return "from-left";
            }
            else if (type == HorizontalPosition.Inside)
            {
                return "inside";
            }
            else if (type == HorizontalPosition.Outside)
            {
                return "outside";
            }
            else if (type == HorizontalPosition.FromInside)
            {
                return "from-inside";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Four line-style tokens. "dot-dashed" maps to DotDashed and needs its hyphen. "dotdashed"
        /// or "Solid" gives NotSet.
        /// </summary>
        internal static ColumnSeparatorLineStyle ParseColumnSeparatorLineStyle(string style)
        {
            if (style == "solid")
            {
                return ColumnSeparatorLineStyle.Solid;
            }
            else if (style == "dotted")
            {
                return ColumnSeparatorLineStyle.Dotted;
            }
            else if (style == "dashed")
            {
                return ColumnSeparatorLineStyle.Dashed;
            }
            else if (style == "dot-dashed")
            {
                return ColumnSeparatorLineStyle.DotDashed;
            }
            else if (style == "none")
            {
                return ColumnSeparatorLineStyle.None;
            }
            else
            {
                return ColumnSeparatorLineStyle.NotSet;
            }
        }

        /// <summary>
        /// Solid, Dotted, Dashed and DotDashed round-trip. The fallback "none" reads back as None
        /// whatever value produced it.
        /// </summary>
        internal static string ParseColumnSeparatorLineStyle(ColumnSeparatorLineStyle style)
        {
            if (style == ColumnSeparatorLineStyle.Solid)
            {
                return "solid";
            }
            else if (style == ColumnSeparatorLineStyle.Dotted)
            {
                return "dotted";
            }
            else if (style == ColumnSeparatorLineStyle.Dashed)
            {
                return "dashed";
            }
            else if (style == ColumnSeparatorLineStyle.DotDashed)
            {
                return "dot-dashed";
            }
            else
            {
                return "none";
            }
        }

        /// <summary>
        /// Accepts only "top", "middle", "bottom" and "none". Tokens that ParseVerticalPosition
        /// accepts, such as "from-top" or "below", give NotSet here.
        /// </summary>
        internal static VerticalLineAlignment ParseVerticalLineAlignment(string alignment)
        {
            if (alignment == "top")
            {
                return VerticalLineAlignment.Top;
            }
            else if (alignment == "middle")
            {
                return VerticalLineAlignment.Middle;
            }
            else if (alignment == "bottom")
            {
                return VerticalLineAlignment.Bottom;
            }
            else if (alignment == "none")
            {
                return VerticalLineAlignment.None;
            }
            else
            {
                return VerticalLineAlignment.NotSet;
            }
        }
    }
}
#pragma warning restore
