/*
 * Converts between style enum values and the lowercase, hyphenated strings that stand for them,
 * with one Parse method per enum and a ToString overload for every enum except
 * TextAlignmentSource. Each Parse method needs an exact, case-sensitive match and falls back to
 * the enum's None member for anything else, including null, the empty string or text with padding,
 * so it never throws. Each ToString overload maps the other way and returns an empty string for
 * None or for any value that has no case. For each member named in a ToString switch, parsing its
 * string gives the same member back, and None round-trips through the empty string. The methods
 * are static, keep no state and can be called in any order.
 */
using System;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
    internal partial class EnumExtension
    {
        /// <summary>
        /// Reads a text-alignment source keyword, so "fix" gives Fix and "value-type" gives
        /// ValueType. Any other input, such as "Fix" or "value_type", gives None. No ToString
        /// overload takes this type, so a caller that writes this value builds the string itself.
        /// </summary>
        internal static TextAlignmentSource ParseTextAlignmentSource(string s)
        {
            switch (s)
            {
                case "fix":
                    return TextAlignmentSource.Fix;
                case "value-type":
                    return TextAlignmentSource.ValueType;
                // A null string also reaches this branch, because a switch on a null string
                // matches none of the constant cases.
                default:
                    return TextAlignmentSource.None;
            }
        }

        /// <summary>
        /// Reads five vertical position keywords. "top", "middle" and "bottom" are also accepted by
        /// ParseVerticalLineAlignment, so the caller's choice of method, not the text, decides
        /// which enum comes back.
        /// </summary>
        internal static VerticalPosition ParseVerticalPosition(string s)
        {
            switch (s)
            {
                case "top":
                    return VerticalPosition.Top;
                case "middle":
                    return VerticalPosition.Middle;
                case "bottom":
                    return VerticalPosition.Bottom;
                case "from-top":
                    return VerticalPosition.FromTop;
                case "below":
                    return VerticalPosition.Below;
                // For example, "center" is not in this list, so it gives None here even though
                // ParseHorizontalPosition accepts it.
                default:
                    return VerticalPosition.None;
            }
        }

        /// <summary>
        /// The inverse of ParseVerticalPosition. Overload resolution picks this ToString from the
        /// static type of the argument, so it has to be called through the class name, as in
        /// EnumExtension.ToString(position).
        /// </summary>
        internal static string ToString(VerticalPosition position)
        {
            switch (position)
            {
                case VerticalPosition.Top:
                    return "top";
                case VerticalPosition.Middle:
                    return "middle";
                case VerticalPosition.Bottom:
                    return "bottom";
                case VerticalPosition.FromTop:
                    return "from-top";
                case VerticalPosition.Below:
                    return "below";
                // None, or an integer cast to VerticalPosition that no case names, comes out as
                // "". Feeding that back into ParseVerticalPosition gives None, so an unnamed value
                // does not survive the round trip.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Maps ten vertical anchor keywords to VerticalRelation members. The match is on the whole
        /// string, so "paragraph" and "paragraph-content" are separate cases and neither one is a
        /// prefix match for the other.
        /// </summary>
        internal static VerticalRelation ParseVerticalRelation(string s)
        {
            switch (s)
            {
                case "page":
                    return VerticalRelation.Page;
                case "page-content":
                    return VerticalRelation.PageContent;
                case "frame":
                    return VerticalRelation.Frame;
                case "frame-content":
                    return VerticalRelation.FrameContent;
                case "paragraph":
                    return VerticalRelation.Paragraph;
                case "paragraph-content":
                    return VerticalRelation.ParagraphContent;
                case "char":
                    return VerticalRelation.Char;
                case "line":
                    return VerticalRelation.Line;
                // The keyword is one lowercase word, while the member name is written BaseLine.
                // The two spellings differ only here.
                case "baseline":
                    return VerticalRelation.BaseLine;
                case "text":
                    return VerticalRelation.Text;
                default:
                    return VerticalRelation.None;
            }
        }

        /// <summary>
        /// The inverse of ParseVerticalRelation. Each of the ten named members returns exactly the
        /// keyword its parser accepts, so parsing then writing gives back the same text.
        /// </summary>
        internal static string ToString(VerticalRelation relation)
        {
            switch (relation)
            {
                case VerticalRelation.Page:
                    return "page";
                case VerticalRelation.PageContent:
                    return "page-content";
                case VerticalRelation.Frame:
                    return "frame";
                case VerticalRelation.FrameContent:
                    return "frame-content";
                case VerticalRelation.Paragraph:
                    return "paragraph";
                case VerticalRelation.ParagraphContent:
                    return "paragraph-content";
                case VerticalRelation.Char:
                    return "char";
                case VerticalRelation.Line:
                    return "line";
                case VerticalRelation.BaseLine:
                    return "baseline";
                case VerticalRelation.Text:
                    return "text";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Horizontal counterpart of ParseVerticalRelation with thirteen keywords. It adds start
        /// and end margin variants for page, frame and paragraph. It does not accept the
        /// vertical-only keywords "line", "baseline" and "text", which give None here.
        /// </summary>
        internal static HorizontalRelation ParseHorizontalRelation(string s)
        {
            switch (s)
            {
                // "page" is also accepted by ParseVerticalRelation. Which enum comes back depends
                // only on which parser the caller uses.
                case "page":
                    return HorizontalRelation.Page;
                case "page-content":
                    return HorizontalRelation.PageContent;
                case "page-start-margin":
                    return HorizontalRelation.PageStartMargin;
                case "page-end-margin":
                    return HorizontalRelation.PageEndMargin;
                case "frame":
                    return HorizontalRelation.Frame;
                case "frame-content":
                    return HorizontalRelation.FrameContent;
                case "frame-start-margin":
                    return HorizontalRelation.FrameStartMargin;
                case "frame-end-margin":
                    return HorizontalRelation.FrameEndMargin;
                case "paragraph":
                    return HorizontalRelation.Paragraph;
                case "paragraph-content":
                    return HorizontalRelation.ParagraphContent;
                case "paragraph-start-margin":
                    return HorizontalRelation.ParagraphStartMargin;
                case "paragraph-end-margin":
                    return HorizontalRelation.ParagraphEndMargin;
                case "char":
                    return HorizontalRelation.Char;
                default:
                    return HorizontalRelation.None;
            }
        }

        /// <summary>
        /// The inverse of ParseHorizontalRelation. When adding a member to HorizontalRelation, add
        /// a case here and a case in the parser, or the new value is written as "" and read back as
        /// None.
        /// </summary>
        internal static string ToString(HorizontalRelation relation)
        {
            switch (relation)
            {
                case HorizontalRelation.Page:
                    return "page";
                case HorizontalRelation.PageContent:
                    return "page-content";
                case HorizontalRelation.PageStartMargin:
                    return "page-start-margin";
                case HorizontalRelation.PageEndMargin:
                    return "page-end-margin";
                case HorizontalRelation.Frame:
                    return "frame";
                case HorizontalRelation.FrameContent:
                    return "frame-content";
                case HorizontalRelation.FrameStartMargin:
                    return "frame-start-margin";
                case HorizontalRelation.FrameEndMargin:
                    return "frame-end-margin";
                case HorizontalRelation.Paragraph:
                    return "paragraph";
                case HorizontalRelation.ParagraphContent:
                    return "paragraph-content";
                case HorizontalRelation.ParagraphStartMargin:
                    return "paragraph-start-margin";
                case HorizontalRelation.ParagraphEndMargin:
                    return "paragraph-end-margin";
                case HorizontalRelation.Char:
                    return "char";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads seven horizontal position keywords. Note "from-left" and "from-inside", which have
        /// no "from-right" or "from-outside" cases, so those strings give None.
        /// </summary>
        internal static HorizontalPosition ParseHorizontalPosition(string s)
        {
            switch (s)
            {
                case "left":
                    return HorizontalPosition.Left;
                case "center":
                    return HorizontalPosition.Center;
                case "right":
                    return HorizontalPosition.Right;
                case "from-left":
                    return HorizontalPosition.FromLeft;
                case "inside":
                    return HorizontalPosition.Inside;
                case "outside":
                    return HorizontalPosition.Outside;
                case "from-inside":
                    return HorizontalPosition.FromInside;
                default:
                    return HorizontalPosition.None;
            }
        }

        /// <summary>
        /// The inverse of ParseHorizontalPosition. Every named member maps back to the keyword its
        /// parser accepts, for example FromInside gives "from-inside".
        /// </summary>
        internal static string ToString(HorizontalPosition position)
        {
            switch (position)
            {
                case HorizontalPosition.Left:
                    return "left";
                case HorizontalPosition.Center:
                    return "center";
                case HorizontalPosition.Right:
                    return "right";
                case HorizontalPosition.FromLeft:
                    return "from-left";
                case HorizontalPosition.Inside:
                    return "inside";
                case HorizontalPosition.Outside:
                    return "outside";
                case HorizontalPosition.FromInside:
                    return "from-inside";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads the line style for a column separator. "dot-dashed" is matched as one token and is
        /// not split into parts, so "dot dashed" or "dotdashed" gives None.
        /// </summary>
        internal static ColumnSeparatorLineStyle ParseColumnSeparatorLineStyle(string s)
        {
            switch (s)
            {
                case "solid":
                    return ColumnSeparatorLineStyle.Solid;
                case "dotted":
                    return ColumnSeparatorLineStyle.Dotted;
                case "dashed":
                    return ColumnSeparatorLineStyle.Dashed;
                case "dot-dashed":
                    return ColumnSeparatorLineStyle.DotDashed;
                default:
                    return ColumnSeparatorLineStyle.None;
            }
        }

        /// <summary>
        /// The inverse of ParseColumnSeparatorLineStyle. None gives "" and not a keyword for no
        /// line.
        /// </summary>
        internal static string ToString(ColumnSeparatorLineStyle style)
        {
            switch (style)
            {
                case ColumnSeparatorLineStyle.Solid:
                    return "solid";
                case ColumnSeparatorLineStyle.Dotted:
                    return "dotted";
                case ColumnSeparatorLineStyle.Dashed:
                    return "dashed";
                case ColumnSeparatorLineStyle.DotDashed:
                    return "dot-dashed";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads three line alignment keywords. They are the same spellings ParseVerticalPosition
        /// accepts for Top, Middle and Bottom, but the result has a different enum type.
        /// </summary>
        internal static VerticalLineAlignment ParseVerticalLineAlignment(string s)
        {
            switch (s)
            {
                case "top":
                    return VerticalLineAlignment.Top;
                case "middle":
                    return VerticalLineAlignment.Middle;
                case "bottom":
                    return VerticalLineAlignment.Bottom;
                default:
                    return VerticalLineAlignment.None;
            }
        }

        /// <summary>
        /// The inverse of ParseVerticalLineAlignment. Any other value, including None, gives "".
        /// </summary>
        internal static string ToString(VerticalLineAlignment alignment)
        {
            switch (alignment)
            {
                case VerticalLineAlignment.Top:
                    return "top";
                case VerticalLineAlignment.Middle:
                    return "middle";
                case VerticalLineAlignment.Bottom:
                    return "bottom";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads page orientation. Only the two exact keywords are recognised, so "Portrait" or
        /// "PORTRAIT" gives None.
        /// </summary>
        internal static PrintOrientation ParsePrintOrientation(string s)
        {
            switch (s)
            {
                case "portrait":
                    return PrintOrientation.Portrait;
                case "landscape":
                    return PrintOrientation.Landscape;
                default:
                    return PrintOrientation.None;
            }
        }

        /// <summary>
        /// The inverse of ParsePrintOrientation. None gives "".
        /// </summary>
        internal static string ToString(PrintOrientation orientation)
        {
            switch (orientation)
            {
                case PrintOrientation.Portrait:
                    return "portrait";
                case PrintOrientation.Landscape:
                    return "landscape";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads a text grid direction in its short form. "ltr" gives LeftToRight and "ttb" gives
        /// TopToBottom, and the long names such as "left-to-right" give None. The Styles prefix
        /// ties the return type to the Styles namespace.
        /// </summary>
        internal static Styles.Direction ParseTextGridDirection(string s)
        {
            switch (s)
            {
                case "ltr":
                    return Styles.Direction.LeftToRight;
                case "ttb":
                    return Styles.Direction.TopToBottom;
                default:
                    return Styles.Direction.None;
            }
        }

        /// <summary>
        /// The inverse of ParseTextGridDirection. It writes the short forms "ltr" and "ttb", so its
        /// output is accepted by that parser.
        /// </summary>
        internal static string ToString(Styles.Direction direction)
        {
            switch (direction)
            {
                case Styles.Direction.LeftToRight:
                    return "ltr";
                case Styles.Direction.TopToBottom:
                    return "ttb";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads the note kind. Only the singular keywords "endnote" and "footnote" are matched, so
        /// "footnotes" or "foot-note" gives None.
        /// </summary>
        internal static NoteClass ParseNoteClass(string s)
        {
            switch (s)
            {
                case "endnote":
                    return NoteClass.Endnote;
                case "footnote":
                    return NoteClass.Footnote;
                default:
                    return NoteClass.None;
            }
        }

        /// <summary>
        /// The inverse of ParseNoteClass. None gives "".
        /// </summary>
        internal static string ToString(NoteClass noteClass)
        {
            switch (noteClass)
            {
                case NoteClass.Endnote:
                    return "endnote";
                case NoteClass.Footnote:
                    return "footnote";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads four script type keywords. "ignore" maps to a named member, Ignore, which is a
        /// different value from the None that unknown text gives. A caller can therefore tell an
        /// explicit "ignore" apart from an unrecognised string.
        /// </summary>
        internal static ScriptType ParseScriptType(string s)
        {
            switch (s)
            {
                case "latin":
                    return ScriptType.Latin;
                case "asian":
                    return ScriptType.Asian;
                case "complex":
                    return ScriptType.Complex;
                case "ignore":
                    return ScriptType.Ignore;
                default:
                    return ScriptType.None;
            }
        }

        /// <summary>
        /// The inverse of ParseScriptType. Ignore is written as "ignore", and only None or an
        /// unnamed value gives "".
        /// </summary>
        internal static string ToString(ScriptType type)
        {
            switch (type)
            {
                case ScriptType.Latin:
                    return "latin";
                case ScriptType.Asian:
                    return "asian";
                case ScriptType.Complex:
                    return "complex";
                case ScriptType.Ignore:
                    return "ignore";
                default:
                    return "";
            }
        }
    }
}
