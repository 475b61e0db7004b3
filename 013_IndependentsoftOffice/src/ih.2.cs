/*
 * Converts between enum members from the Odf libraries and the lowercase, hyphenated keyword
 * strings that stand for them. Most types get a pair of static methods: a reader that switches on
 * a string and returns the matching member, and a writer that switches on the member and returns
 * the same keyword. Readers send any unlisted text, null included, to the enum's None member, and
 * writers return null for None or any unlisted value. No method shares state with another, so they
 * can be called in any order. Reading and then writing gives back every listed keyword, but
 * unrecognized text comes back as null.
 */
using Independentsoft.Office.Odf;
using Independentsoft.Office.Odf.Forms;
using Independentsoft.Office.Odf.Styles;
using Independentsoft.Office.Odf.Fields;

internal partial class ih
{
    /// <summary>
    /// Writes a label range orientation: Column gives "column" and Row gives "row". Any other
    /// value, including an integer cast to the enum outside its named members, gives null.
    /// </summary>
    internal static string poc(LabelRangeOrientation value)
    {
        switch (value)
        {
            case LabelRangeOrientation.Column:
                return "column";
            case LabelRangeOrientation.Row:
                return "row";
            default:
                return null;
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive, so "SQL-statement" gives None. A null string reaches
    /// default without throwing. The keyword "sql-statement" maps to the member named Sql.
    /// </summary>
    internal static ListSourceType pod(string value)
    {
        switch (value)
        {
            case "sql-statement":
                return ListSourceType.Sql;
            case "sql-pass-through":
                return ListSourceType.SqlPassThrough;
            case "table-fields":
                return ListSourceType.TableFields;
            case "table":
                return ListSourceType.Table;
            case "value-list":
                return ListSourceType.ValueList;
            case "query":
                return ListSourceType.Query;
            default:
                return ListSourceType.None;
        }
    }

    /// <summary>
    /// Inverse of pod, so poe(pod(s)) returns s for each of the six keywords. pod("view") gives
    /// None, and poe(None) gives null, so such text does not survive a read followed by a write.
    /// </summary>
    internal static string poe(ListSourceType value)
    {
        switch (value)
        {
            case ListSourceType.Sql:
                return "sql-statement";
            case ListSourceType.SqlPassThrough:
                return "sql-pass-through";
            case ListSourceType.TableFields:
                return "table-fields";
            case ListSourceType.Table:
                return "table";
            case ListSourceType.ValueList:
                return "value-list";
            case ListSourceType.Query:
                return "query";
            default:
                return null;
        }
    }

    /// <summary>
    /// "table" and "query" are also list source keywords in pod. The same text yields a CommandType
    /// here and a ListSourceType there, depending on which reader is called.
    /// </summary>
    internal static CommandType pof(string value)
    {
        switch (value)
        {
            case "table":
                return CommandType.Table;
            case "query":
                return CommandType.Query;
            case "command":
                return CommandType.Command;
            default:
                return CommandType.None;
        }
    }

    /// <summary>
    /// pog(CommandType.Command) returns "command", and pof("command") gives back Command, so all
    /// three named members round-trip.
    /// </summary>
    internal static string pog(CommandType value)
    {
        switch (value)
        {
            case CommandType.Table:
                return "table";
            case CommandType.Query:
                return "query";
            case CommandType.Command:
                return "command";
            default:
                return null;
        }
    }

    /// <summary>
    /// The keyword "form" maps to Submit, not to a member named after it. The text "submit" matches
    /// no case and gives None.
    /// </summary>
    internal static ButtonType poh(string value)
    {
        switch (value)
        {
            case "form":
                return ButtonType.Submit;
            case "reset":
                return ButtonType.Reset;
            case "push":
                return ButtonType.Push;
            case "url":
                return ButtonType.Url;
            default:
                return ButtonType.None;
        }
    }

    /// <summary>
    /// Mirrors poh: Submit is written as "form", so poh(poi(ButtonType.Submit)) is Submit again.
    /// </summary>
    internal static string poi(ButtonType value)
    {
        switch (value)
        {
            case ButtonType.Submit:
                return "form";
            case ButtonType.Reset:
                return "reset";
            case ButtonType.Push:
                return "push";
            case ButtonType.Url:
                return "url";
            default:
                return null;
        }
    }

    /// <summary>
    /// Unrecognized or null text gives None, which stays separate from the explicit Unknown member
    /// read from "unknown".
    /// </summary>
    internal static CheckBoxState poj(string value)
    {
        switch (value)
        {
            case "unchecked":
                return CheckBoxState.Unchecked;
            case "checked":
                return CheckBoxState.Checked;
            case "unknown":
                return CheckBoxState.Unknown;
            default:
                return CheckBoxState.None;
        }
    }

    /// <summary>
    /// pok(CheckBoxState.Unknown) yields the keyword "unknown" while pok(None) yields null, so the
    /// two cases stay distinct when written.
    /// </summary>
    internal static string pok(CheckBoxState value)
    {
        switch (value)
        {
            case CheckBoxState.Unchecked:
                return "unchecked";
            case CheckBoxState.Checked:
                return "checked";
            case CheckBoxState.Unknown:
                return "unknown";
            default:
                return null;
        }
    }

    /// <summary>
    /// Reads a tab stop entry type. The text "left" maps to the member named Left, and pom maps
    /// Left back to "left", so the pair is consistent with itself. Any other text, "center"
    /// included, gives None.
    /// </summary>
    internal static TabStopIndexEntryType pol(string value)
    {
        // String matching here is case-sensitive as well, so "Left" or "RIGHT" also give None.
        switch (value)
        {
            case "left":
                return TabStopIndexEntryType.Left;
            case "right":
                return TabStopIndexEntryType.Right;
            default:
                return TabStopIndexEntryType.None;
        }
    }

    /// <summary>
    /// Inverse of pol: Left is written as "left".
    /// </summary>
    internal static string pom(TabStopIndexEntryType value)
    {
        // None and any unlisted value give null, so pom(pol("center")) is null.
        switch (value)
        {
            case TabStopIndexEntryType.Left:
                return "left";
            case TabStopIndexEntryType.Right:
                return "right";
            default:
                return null;
        }
    }

    /// <summary>
    /// Accepts five keywords. ppb, which reads ChapterDisplayFormat, accepts only the first three,
    /// so "plain-number" gives PlainNumber here but None there.
    /// </summary>
    internal static ChapterDisplayType pon(string value)
    {
        switch (value)
        {
            case "name":
                return ChapterDisplayType.Name;
            case "number":
                return ChapterDisplayType.Number;
            case "number-and-name":
                return ChapterDisplayType.NumberAndName;
            case "plain-number-and-name":
                return ChapterDisplayType.PlainNumberAndName;
            case "plain-number":
                return ChapterDisplayType.PlainNumber;
            default:
                return ChapterDisplayType.None;
        }
    }

    /// <summary>
    /// poo(ChapterDisplayType.PlainNumberAndName) yields "plain-number-and-name", and each of the
    /// five members round-trips through pon.
    /// </summary>
    internal static string poo(ChapterDisplayType value)
    {
        switch (value)
        {
            case ChapterDisplayType.Name:
                return "name";
            case ChapterDisplayType.Number:
                return "number";
            case ChapterDisplayType.NumberAndName:
                return "number-and-name";
            case ChapterDisplayType.PlainNumberAndName:
                return "plain-number-and-name";
            case ChapterDisplayType.PlainNumber:
                return "plain-number";
            default:
                return null;
        }
    }

    /// <summary>
    /// Only the exact lowercase texts are accepted; "Visible" gives None.
    /// </summary>
    internal static ShadowVisibility pop(string value)
    {
        switch (value)
        {
            case "visible":
                return ShadowVisibility.Visible;
            case "hidden":
                return ShadowVisibility.Hidden;
            default:
                return ShadowVisibility.None;
        }
    }

    /// <summary>
    /// None maps to null rather than to "hidden", so a missing visibility is never written as
    /// hidden.
    /// </summary>
    internal static string poq(ShadowVisibility value)
    {
        switch (value)
        {
            case ShadowVisibility.Visible:
                return "visible";
            case ShadowVisibility.Hidden:
                return "hidden";
            default:
                return null;
        }
    }

    /// <summary>
    /// Only two scopes are recognized. A null value falls to default and yields None without an
    /// exception.
    /// </summary>
    internal static IndexScope por(string value)
    {
        switch (value)
        {
            case "document":
                return IndexScope.Document;
            case "chapter":
                return IndexScope.Chapter;
            default:
                return IndexScope.None;
        }
    }

    /// <summary>
    /// pos(por("chapter")) is "chapter", while pos(IndexScope.None) is null.
    /// </summary>
    internal static string pos(IndexScope value)
    {
        switch (value)
        {
            case IndexScope.Document:
                return "document";
            case IndexScope.Chapter:
                return "chapter";
            default:
                return null;
        }
    }

    /// <summary>
    /// "current" is also a NavigationMode keyword read by pov; here it yields TabCycle.Current.
    /// </summary>
    internal static TabCycle pot(string value)
    {
        switch (value)
        {
            case "records":
                return TabCycle.Records;
            case "current":
                return TabCycle.Current;
            case "page":
                return TabCycle.Page;
            default:
                return TabCycle.None;
        }
    }

    /// <summary>
    /// Each of Records, Current and Page writes back the exact text pot reads, so all three
    /// round-trip.
    /// </summary>
    internal static string pou(TabCycle value)
    {
        switch (value)
        {
            case TabCycle.Records:
                return "records";
            case TabCycle.Current:
                return "current";
            case TabCycle.Page:
                return "page";
            default:
                return null;
        }
    }

    /// <summary>
    /// "parent" is accepted only here; pot gives TabCycle.None for it.
    /// </summary>
    internal static NavigationMode pov(string value)
    {
        switch (value)
        {
            case "current":
                return NavigationMode.Current;
            case "parent":
                return NavigationMode.Parent;
            default:
                return NavigationMode.None;
        }
    }

    /// <summary>
    /// Writes Current and Parent with the keywords pov reads; None gives null.
    /// </summary>
    internal static string pow(NavigationMode value)
    {
        switch (value)
        {
            case NavigationMode.Current:
                return "current";
            case NavigationMode.Parent:
                return "parent";
            default:
                return null;
        }
    }

    /// <summary>
    /// Reads a caption angle type; any text other than "fixed" or "free" gives None.
    /// </summary>
    internal static CaptionAngleType pox(string value)
    {
        switch (value)
        {
            case "fixed":
                return CaptionAngleType.Fixed;
            case "free":
                return CaptionAngleType.Free;
            default:
                return CaptionAngleType.None;
        }
    }

    /// <summary>
    /// poy(pox("free")) is "free"; poy(CaptionAngleType.None) is null.
    /// </summary>
    internal static string poy(CaptionAngleType value)
    {
        switch (value)
        {
            case CaptionAngleType.Fixed:
                return "fixed";
            case CaptionAngleType.Free:
                return "free";
            default:
                return null;
        }
    }

    /// <summary>
    /// "category-and-value" is the only hyphenated keyword here; a spelling with spaces or capitals
    /// gives None.
    /// </summary>
    internal static CaptionSequenceFormat poz(string value)
    {
        switch (value)
        {
            case "text":
                return CaptionSequenceFormat.Text;
            case "category-and-value":
                return CaptionSequenceFormat.CategoryAndValue;
            case "caption":
                return CaptionSequenceFormat.Caption;
            default:
                return CaptionSequenceFormat.None;
        }
    }

    /// <summary>
    /// Inverse of poz for its three named members; other values give null.
    /// </summary>
    internal static string ppa(CaptionSequenceFormat value)
    {
        switch (value)
        {
            case CaptionSequenceFormat.Text:
                return "text";
            case CaptionSequenceFormat.CategoryAndValue:
                return "category-and-value";
            case CaptionSequenceFormat.Caption:
                return "caption";
            default:
                return null;
        }
    }

    /// <summary>
    /// Reads the three-member ChapterDisplayFormat. Its keywords are the first three that pon
    /// reads, but the results belong to a separate enum type.
    /// </summary>
    internal static ChapterDisplayFormat ppb(string value)
    {
        switch (value)
        {
            case "name":
                return ChapterDisplayFormat.Name;
            case "number":
                return ChapterDisplayFormat.Number;
            case "number-and-name":
                return ChapterDisplayFormat.NumberAndName;
            default:
                return ChapterDisplayFormat.None;
        }
    }

    /// <summary>
    /// ppc(ChapterDisplayFormat.NumberAndName) yields "number-and-name", the same text poo writes
    /// for ChapterDisplayType.NumberAndName.
    /// </summary>
    internal static string ppc(ChapterDisplayFormat value)
    {
        switch (value)
        {
            case ChapterDisplayFormat.Name:
                return "name";
            case ChapterDisplayFormat.Number:
                return "number";
            case ChapterDisplayFormat.NumberAndName:
                return "number-and-name";
            default:
                return null;
        }
    }

    /// <summary>
    /// "auto" is a keyword of its own, mapped to Auto; it is separate from None, which any unlisted
    /// text gives.
    /// </summary>
    internal static CaptionEscapeDirection ppd(string value)
    {
        switch (value)
        {
            case "horizontal":
                return CaptionEscapeDirection.Horizontal;
            case "vertical":
                return CaptionEscapeDirection.Vertical;
            case "auto":
                return CaptionEscapeDirection.Auto;
            default:
                return CaptionEscapeDirection.None;
        }
    }

    /// <summary>
    /// Auto is written as "auto" while None gives null, so an explicit automatic direction stays
    /// distinct from a missing one.
    /// </summary>
    internal static string ppe(CaptionEscapeDirection value)
    {
        switch (value)
        {
            case CaptionEscapeDirection.Horizontal:
                return "horizontal";
            case CaptionEscapeDirection.Vertical:
                return "vertical";
            case CaptionEscapeDirection.Auto:
                return "auto";
            default:
                return null;
        }
    }

    /// <summary>
    /// Each keyword is hyphenated lowercase; "angled-connector-line" gives AngledConnectorLine, and
    /// "angled connector line" gives None.
    /// </summary>
    internal static CaptionType ppf(string value)
    {
        switch (value)
        {
            case "straight-line":
                return CaptionType.StraightLine;
            case "angled-line":
                return CaptionType.AngledLine;
            case "angled-connector-line":
                return CaptionType.AngledConnectorLine;
            default:
                return CaptionType.None;
        }
    }

    /// <summary>
    /// Inverse of ppf for its three members; None and any unlisted value give null.
    /// </summary>
    internal static string ppg(CaptionType value)
    {
        switch (value)
        {
            case CaptionType.StraightLine:
                return "straight-line";
            case CaptionType.AngledLine:
                return "angled-line";
            case CaptionType.AngledConnectorLine:
                return "angled-connector-line";
            default:
                return null;
        }
    }

    /// <summary>
    /// "no-wrap" and "wrap" give different members. Text such as "nowrap" without the hyphen
    /// matches neither and gives None.
    /// </summary>
    internal static WordWrapType pph(string value)
    {
        switch (value)
        {
            case "no-wrap":
                return WordWrapType.NoWrap;
            case "wrap":
                return WordWrapType.Wrap;
            default:
                return WordWrapType.None;
        }
    }

    /// <summary>
    /// ppi(pph("no-wrap")) is "no-wrap"; ppi(WordWrapType.None) is null. Like every writer here, it
    /// never returns an empty string for an unmatched value.
    /// </summary>
    internal static string ppi(WordWrapType value)
    {
        switch (value)
        {
            case WordWrapType.NoWrap:
                return "no-wrap";
            case WordWrapType.Wrap:
                return "wrap";
            default:
                return null;
        }
    }
}
