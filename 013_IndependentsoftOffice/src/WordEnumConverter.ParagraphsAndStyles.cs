/*
 * Converts Word enumeration values to and from their string forms, mostly in matched pairs where a
 * Parse method maps text to a member and a ToString method maps the member back. Each method is a
 * chain of equality tests that returns at the first match, and every string comes from a jv.vtr
 * call with a numeric key. A member and its text are tied only by both methods of a pair using the
 * same key for it. Parsing falls back to the enum's None member, and formatting falls back to key
 * 53194, except for editing groups, which fall back to key 52536. The methods touch no fields, so
 * they need no call order.
 */
using System;

internal partial class WordEnumConverter {
    /// <summary>
    /// Maps seven named editing groups to their keys. NoUsers uses key 53194, the key the other
    /// formatters here use for unmatched values. Values listed here, for example an integer cast to
    /// the enum that names no member, get key 52536 instead.
    /// </summary>
    internal static string EditingGroupToString(Independentsoft.Office.Word.RangePermisionEditingGroup value) {
        // Each test returns at once, so a later comparison runs only after every earlier one
        // fails.
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.AdministratorsGroup) {
            return jv.vtr(52604);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.ContributorsGroup) {
            return jv.vtr(52557);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.CurrentGroup) {
            return jv.vtr(52568);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.EditorsGroup) {
            return jv.vtr(52560);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.AllUsers) {
            return jv.vtr(52520);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.NoUsers) {
            return jv.vtr(53194);
        }
        if (value == Independentsoft.Office.Word.RangePermisionEditingGroup.OwnersGroup) {
            return jv.vtr(52519);
        }
        // The fallback key 52536 differs from the NoUsers key 53194, so an unlisted group is not
        // written with the NoUsers key.
        return jv.vtr(52536);
    }

    /// <summary>
    /// Uses string ==, which compares ordinally and is case-sensitive, so text that differs from a
    /// key's string only in case or surrounding spaces matches nothing and yields
    /// ChapterSeparator.None instead of an exception.
    /// </summary>
    internal static Independentsoft.Office.Word.ChapterSeparator ParseChapterSeparator(string value) {
        if (value == jv.vtr(52533)) {
            return Independentsoft.Office.Word.ChapterSeparator.Colon;
        }
        if (value == jv.vtr(52495)) {
            return Independentsoft.Office.Word.ChapterSeparator.EmDash;
        }
        if (value == jv.vtr(52480)) {
            return Independentsoft.Office.Word.ChapterSeparator.EnDash;
        }
        if (value == jv.vtr(52505)) {
            return Independentsoft.Office.Word.ChapterSeparator.Hyphen;
        }
        if (value == jv.vtr(52498)) {
            return Independentsoft.Office.Word.ChapterSeparator.Period;
        }
        // Reached for any text that equals none of keys 52533, 52495, 52480, 52505 and 52498.
        return Independentsoft.Office.Word.ChapterSeparator.None;
    }

    /// <summary>
    /// Inverse of ParseChapterSeparator with the same key per member. For example, Period uses
    /// 52498 in both, so formatting Period and parsing the result gives Period as long as jv.vtr
    /// yields the same string for the same key.
    /// </summary>
    internal static string ChapterSeparatorToString(Independentsoft.Office.Word.ChapterSeparator value) {
        if (value == Independentsoft.Office.Word.ChapterSeparator.Colon) {
            return jv.vtr(52533);
        }
        if (value == Independentsoft.Office.Word.ChapterSeparator.EmDash) {
            return jv.vtr(52495);
        }
        if (value == Independentsoft.Office.Word.ChapterSeparator.EnDash) {
            return jv.vtr(52480);
        }
        if (value == Independentsoft.Office.Word.ChapterSeparator.Hyphen) {
            return jv.vtr(52505);
        }
        if (value == Independentsoft.Office.Word.ChapterSeparator.Period) {
            return jv.vtr(52498);
        }
        // None and any unlisted member reach the shared key 53194. No parser in this part compares
        // against that key, so parsing this output gives None unless its string happens to equal a
        // listed key's string.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Keys 32000 and 32027 are the same ones ParseJustification uses for Left and Right, so one
    /// input string picks the left or right member in either enum.
    /// </summary>
    internal static Independentsoft.Office.Word.CaptionPosition ParseCaptionPosition(string value) {
        if (value == jv.vtr(51947)) {
            return Independentsoft.Office.Word.CaptionPosition.Above;
        }
        if (value == jv.vtr(51949)) {
            return Independentsoft.Office.Word.CaptionPosition.Below;
        }
        if (value == jv.vtr(32000)) {
            return Independentsoft.Office.Word.CaptionPosition.Left;
        }
        if (value == jv.vtr(32027)) {
            return Independentsoft.Office.Word.CaptionPosition.Right;
        }
        // Any other text, including the fallback string CaptionPositionToString writes for None,
        // ends here.
        return Independentsoft.Office.Word.CaptionPosition.None;
    }

    /// <summary>
    /// Uses the same four keys as ParseCaptionPosition, member for member, so Above, Below, Left
    /// and Right round-trip.
    /// </summary>
    internal static string CaptionPositionToString(Independentsoft.Office.Word.CaptionPosition value) {
        if (value == Independentsoft.Office.Word.CaptionPosition.Above) {
            return jv.vtr(51947);
        }
        if (value == Independentsoft.Office.Word.CaptionPosition.Below) {
            return jv.vtr(51949);
        }
        if (value == Independentsoft.Office.Word.CaptionPosition.Left) {
            return jv.vtr(32000);
        }
        if (value == Independentsoft.Office.Word.CaptionPosition.Right) {
            return jv.vtr(32027);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Checks Print, Outline, MasterPages, Draft and Web in that order and returns at the first
    /// equal string. Unmatched text yields DocumentView.None, the member that DocumentViewToString
    /// writes with key 53194.
    /// </summary>
    internal static Independentsoft.Office.Word.DocumentView ParseDocumentView(string value) {
        if (value == jv.vtr(51943)) {
            return Independentsoft.Office.Word.DocumentView.Print;
        }
        if (value == jv.vtr(20666)) {
            return Independentsoft.Office.Word.DocumentView.Outline;
        }
        if (value == jv.vtr(51961)) {
            return Independentsoft.Office.Word.DocumentView.MasterPages;
        }
        if (value == jv.vtr(51957)) {
            return Independentsoft.Office.Word.DocumentView.Draft;
        }
        if (value == jv.vtr(51918)) {
            return Independentsoft.Office.Word.DocumentView.Web;
        }
        return Independentsoft.Office.Word.DocumentView.None;
    }

    /// <summary>
    /// Mirrors ParseDocumentView. Outline uses key 20666 in both directions, so changing a key on
    /// one side alone breaks the round trip for that view.
    /// </summary>
    internal static string DocumentViewToString(Independentsoft.Office.Word.DocumentView value) {
        if (value == Independentsoft.Office.Word.DocumentView.Print) {
            return jv.vtr(51943);
        }
        if (value == Independentsoft.Office.Word.DocumentView.Outline) {
            return jv.vtr(20666);
        }
        if (value == Independentsoft.Office.Word.DocumentView.MasterPages) {
            return jv.vtr(51961);
        }
        if (value == Independentsoft.Office.Word.DocumentView.Draft) {
            return jv.vtr(51957);
        }
        if (value == Independentsoft.Office.Word.DocumentView.Web) {
            return jv.vtr(51918);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Uses keys 32491, 51906 and 51930, which HeightRuleToString also uses. Auto, Minimum and
    /// Exact are therefore written the same for line spacing and for height rules.
    /// </summary>
    internal static string LineSpacingRuleToString(Independentsoft.Office.Word.LineSpacingRule value) {
        if (value == Independentsoft.Office.Word.LineSpacingRule.Auto) {
            return jv.vtr(32491);
        }
        if (value == Independentsoft.Office.Word.LineSpacingRule.Minimum) {
            return jv.vtr(51906);
        }
        if (value == Independentsoft.Office.Word.LineSpacingRule.Exact) {
            return jv.vtr(51930);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Checks the three keys LineSpacingRuleToString writes, in the same order. Any other string
    /// gives LineSpacingRule.None, so a bad attribute value produces a default instead of an error.
    /// </summary>
    internal static Independentsoft.Office.Word.LineSpacingRule ParseLineSpacingRule(string value) {
        if (value == jv.vtr(32491)) {
            return Independentsoft.Office.Word.LineSpacingRule.Auto;
        }
        if (value == jv.vtr(51906)) {
            return Independentsoft.Office.Word.LineSpacingRule.Minimum;
        }
        if (value == jv.vtr(51930)) {
            return Independentsoft.Office.Word.LineSpacingRule.Exact;
        }
        return Independentsoft.Office.Word.LineSpacingRule.None;
    }

    /// <summary>
    /// Recognises four style kinds. Text equal to none of keys 53125, 51932, 53169 or 4571 returns
    /// StyleType.None.
    /// </summary>
    internal static Independentsoft.Office.Word.Styles.StyleType ParseStyleType(string value) {
        if (value == jv.vtr(53125)) {
            return Independentsoft.Office.Word.Styles.StyleType.Character;
        }
        if (value == jv.vtr(51932)) {
            return Independentsoft.Office.Word.Styles.StyleType.Numbering;
        }
        if (value == jv.vtr(53169)) {
            return Independentsoft.Office.Word.Styles.StyleType.Paragraph;
        }
        if (value == jv.vtr(4571)) {
            return Independentsoft.Office.Word.Styles.StyleType.Table;
        }
        return Independentsoft.Office.Word.Styles.StyleType.None;
    }

    /// <summary>
    /// Key for key the reverse of ParseStyleType. For example, Table uses key 4571 both ways. Other
    /// members get key 53194.
    /// </summary>
    internal static string StyleTypeToString(Independentsoft.Office.Word.Styles.StyleType value) {
        if (value == Independentsoft.Office.Word.Styles.StyleType.Character) {
            return jv.vtr(53125);
        }
        if (value == Independentsoft.Office.Word.Styles.StyleType.Numbering) {
            return jv.vtr(51932);
        }
        if (value == Independentsoft.Office.Word.Styles.StyleType.Paragraph) {
            return jv.vtr(53169);
        }
        if (value == Independentsoft.Office.Word.Styles.StyleType.Table) {
            return jv.vtr(4571);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Formats with the LineSpacingRule keys. Its parser, ParseHeightRule, appears further down and
    /// checks the same three keys in the same order.
    /// </summary>
    internal static string HeightRuleToString(Independentsoft.Office.Word.HeightRule value) {
        if (value == Independentsoft.Office.Word.HeightRule.Auto) {
            return jv.vtr(32491);
        }
        if (value == Independentsoft.Office.Word.HeightRule.Minimum) {
            return jv.vtr(51906);
        }
        if (value == Independentsoft.Office.Word.HeightRule.Exact) {
            return jv.vtr(51930);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Center uses key 4364 and CenterGroup uses key 51882, so each has its own string. Left and
    /// Right reuse the CaptionPosition keys 32000 and 32027.
    /// </summary>
    internal static Independentsoft.Office.Word.Math.Justification ParseJustification(string value) {
        if (value == jv.vtr(4364)) {
            return Independentsoft.Office.Word.Math.Justification.Center;
        }
        if (value == jv.vtr(51882)) {
            return Independentsoft.Office.Word.Math.Justification.CenterGroup;
        }
        if (value == jv.vtr(32000)) {
            return Independentsoft.Office.Word.Math.Justification.Left;
        }
        if (value == jv.vtr(32027)) {
            return Independentsoft.Office.Word.Math.Justification.Right;
        }
        // Unmatched input yields Justification.None, which JustificationToString writes with key
        // 53194.
        return Independentsoft.Office.Word.Math.Justification.None;
    }

    /// <summary>
    /// Reverse of ParseJustification. Keep the two in step when adding a member, or that member
    /// will format as key 53194 or parse as None.
    /// </summary>
    internal static string JustificationToString(Independentsoft.Office.Word.Math.Justification value) {
        if (value == Independentsoft.Office.Word.Math.Justification.Center) {
            return jv.vtr(4364);
        }
        if (value == Independentsoft.Office.Word.Math.Justification.CenterGroup) {
            return jv.vtr(51882);
        }
        if (value == Independentsoft.Office.Word.Math.Justification.Left) {
            return jv.vtr(32000);
        }
        if (value == Independentsoft.Office.Word.Math.Justification.Right) {
            return jv.vtr(32027);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Same keys and order as ParseLineSpacingRule, but returns HeightRule members. For example,
    /// the string for key 51930 becomes HeightRule.Exact here and LineSpacingRule.Exact there.
    /// </summary>
    internal static Independentsoft.Office.Word.HeightRule ParseHeightRule(string value) {
        if (value == jv.vtr(32491)) {
            return Independentsoft.Office.Word.HeightRule.Auto;
        }
        if (value == jv.vtr(51906)) {
            return Independentsoft.Office.Word.HeightRule.Minimum;
        }
        if (value == jv.vtr(51930)) {
            return Independentsoft.Office.Word.HeightRule.Exact;
        }
        return Independentsoft.Office.Word.HeightRule.None;
    }

    /// <summary>
    /// Maps three restart modes from keys 51878, 51891 and 51851. Any other text gives
    /// LineNumberRestart.None.
    /// </summary>
    internal static Independentsoft.Office.Word.Sections.LineNumberRestart ParseLineNumberRestart(string value) {
        if (value == jv.vtr(51878)) {
            return Independentsoft.Office.Word.Sections.LineNumberRestart.Continuous;
        }
        if (value == jv.vtr(51891)) {
            return Independentsoft.Office.Word.Sections.LineNumberRestart.NewPage;
        }
        if (value == jv.vtr(51851)) {
            return Independentsoft.Office.Word.Sections.LineNumberRestart.NewSection;
        }
        return Independentsoft.Office.Word.Sections.LineNumberRestart.None;
    }

    /// <summary>
    /// Reverse of ParseLineNumberRestart. None and undefined values fall back to key 53194.
    /// </summary>
    internal static string LineNumberRestartToString(Independentsoft.Office.Word.Sections.LineNumberRestart value) {
        if (value == Independentsoft.Office.Word.Sections.LineNumberRestart.Continuous) {
            return jv.vtr(51878);
        }
        if (value == Independentsoft.Office.Word.Sections.LineNumberRestart.NewPage) {
            return jv.vtr(51891);
        }
        if (value == Independentsoft.Office.Word.Sections.LineNumberRestart.NewSection) {
            return jv.vtr(51851);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Margin uses key 53163, which ParseDropCap also maps to its own Margin member, so one string
    /// reads as Margin in both enums.
    /// </summary>
    internal static Independentsoft.Office.Word.AnchorLocation ParseAnchorLocation(string value) {
        if (value == jv.vtr(53163)) {
            return Independentsoft.Office.Word.AnchorLocation.Margin;
        }
        if (value == jv.vtr(53182)) {
            return Independentsoft.Office.Word.AnchorLocation.Page;
        }
        if (value == jv.vtr(65188)) {
            return Independentsoft.Office.Word.AnchorLocation.Text;
        }
        return Independentsoft.Office.Word.AnchorLocation.None;
    }

    /// <summary>
    /// Margin, Page and Text take the same keys ParseAnchorLocation checks. Everything else falls
    /// back to key 53194.
    /// </summary>
    internal static string AnchorLocationToString(Independentsoft.Office.Word.AnchorLocation value) {
        if (value == Independentsoft.Office.Word.AnchorLocation.Margin) {
            return jv.vtr(53163);
        }
        if (value == Independentsoft.Office.Word.AnchorLocation.Page) {
            return jv.vtr(53182);
        }
        if (value == Independentsoft.Office.Word.AnchorLocation.Text) {
            return jv.vtr(65188);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only Drop and Margin have keys. Margin shares key 53163 with AnchorLocation.Margin, and None
    /// or undefined values fall back to key 53194.
    /// </summary>
    internal static string DropCapToString(Independentsoft.Office.Word.DropCap value) {
        if (value == Independentsoft.Office.Word.DropCap.Drop) {
            return jv.vtr(51840);
        }
        if (value == Independentsoft.Office.Word.DropCap.Margin) {
            return jv.vtr(53163);
        }
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only two strings are recognised here. All other text, including the key-53194 fallback
    /// string, becomes DropCap.None.
    /// </summary>
    internal static Independentsoft.Office.Word.DropCap ParseDropCap(string value) {
        if (value == jv.vtr(51840)) {
            return Independentsoft.Office.Word.DropCap.Drop;
        }
        if (value == jv.vtr(53163)) {
            return Independentsoft.Office.Word.DropCap.Margin;
        }
        return Independentsoft.Office.Word.DropCap.None;
    }

    /// <summary>
    /// Gives each of sixteen named colors its own key, tested in the same order as
    /// ParseHighlightColor. For example, DarkRed writes key 51786, and ParseHighlightColor turns
    /// that key's string back into DarkRed.
    /// </summary>
    internal static string HighlightColorToString(Independentsoft.Office.Word.HighlightColor value) {
        if (value == Independentsoft.Office.Word.HighlightColor.Black) {
            return jv.vtr(60999);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Blue) {
            return jv.vtr(60963);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Cyan) {
            return jv.vtr(60966);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkBlue) {
            return jv.vtr(51867);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkCyan) {
            return jv.vtr(51858);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkGray) {
            return jv.vtr(51817);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkGreen) {
            return jv.vtr(51808);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkMagenta) {
            return jv.vtr(51838);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkRed) {
            return jv.vtr(51786);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.DarkYellow) {
            return jv.vtr(51778);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Green) {
            return jv.vtr(61011);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.LightGray) {
            return jv.vtr(51807);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Magenta) {
            return jv.vtr(60957);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Red) {
            return jv.vtr(60975);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.White) {
            return jv.vtr(61017);
        }
        if (value == Independentsoft.Office.Word.HighlightColor.Yellow) {
            return jv.vtr(60938);
        }
        // Unlisted colors, None among them, get the shared key 53194.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Runs up to sixteen comparisons, so an unknown color goes through every test before returning
    /// HighlightColor.None. A miss is never reported as an error.
    /// </summary>
    internal static Independentsoft.Office.Word.HighlightColor ParseHighlightColor(string value) {
        if (value == jv.vtr(60999)) {
            return Independentsoft.Office.Word.HighlightColor.Black;
        }
        if (value == jv.vtr(60963)) {
            return Independentsoft.Office.Word.HighlightColor.Blue;
        }
        if (value == jv.vtr(60966)) {
            return Independentsoft.Office.Word.HighlightColor.Cyan;
        }
        if (value == jv.vtr(51867)) {
            return Independentsoft.Office.Word.HighlightColor.DarkBlue;
        }
        if (value == jv.vtr(51858)) {
            return Independentsoft.Office.Word.HighlightColor.DarkCyan;
        }
        if (value == jv.vtr(51817)) {
            return Independentsoft.Office.Word.HighlightColor.DarkGray;
        }
        if (value == jv.vtr(51808)) {
            return Independentsoft.Office.Word.HighlightColor.DarkGreen;
        }
        if (value == jv.vtr(51838)) {
            return Independentsoft.Office.Word.HighlightColor.DarkMagenta;
        }
        if (value == jv.vtr(51786)) {
            return Independentsoft.Office.Word.HighlightColor.DarkRed;
        }
        if (value == jv.vtr(51778)) {
            return Independentsoft.Office.Word.HighlightColor.DarkYellow;
        }
        if (value == jv.vtr(61011)) {
            return Independentsoft.Office.Word.HighlightColor.Green;
        }
        if (value == jv.vtr(51807)) {
            return Independentsoft.Office.Word.HighlightColor.LightGray;
        }
        if (value == jv.vtr(60957)) {
            return Independentsoft.Office.Word.HighlightColor.Magenta;
        }
        if (value == jv.vtr(60975)) {
            return Independentsoft.Office.Word.HighlightColor.Red;
        }
        if (value == jv.vtr(61017)) {
            return Independentsoft.Office.Word.HighlightColor.White;
        }
        if (value == jv.vtr(60938)) {
            return Independentsoft.Office.Word.HighlightColor.Yellow;
        }
        return Independentsoft.Office.Word.HighlightColor.None;
    }

    /// <summary>
    /// Writes one of eight keys for the major and minor theme font slots. Values listed here fall
    /// back to key 53194 like the other formatters in this part.
    /// </summary>
    internal static string ThemeFontToString(Independentsoft.Office.Word.Fonts.ThemeFont value) {
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MajorComplexScript) {
            return jv.vtr(51797);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MajorAscii) {
            return jv.vtr(51746);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MajorEastAsia) {
            return jv.vtr(51768);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MajorHighAnsi) {
            return jv.vtr(51722);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MinorAscii) {
            return jv.vtr(51719);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MinorComplexScript) {
            return jv.vtr(51740);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MinorEastAsia) {
            return jv.vtr(52202);
        }
        if (value == Independentsoft.Office.Word.Fonts.ThemeFont.MinorHighAnsi) {
            return jv.vtr(52196);
        }
        return jv.vtr(53194);
    }
}
