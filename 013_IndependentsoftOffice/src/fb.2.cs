/*
 * Converts spreadsheet enum values to and from their stored text, with each recognised member tied
 * to one numbered jv.vtr key that is used in both directions. The ToString methods test members
 * one at a time and return the text for the first match; when none matches, every one of them
 * returns the text for key 53194. The Parse methods compare the input against the same keys with
 * ordinary string equality, which is ordinal and case-sensitive, and return the enum's None member
 * when no key matches. All methods are static and keep no state, so they can be called in any
 * order.
 */
using Independentsoft.Office.Spreadsheet;

internal partial class SpreadsheetEnumConverter
{
    /// <summary>
    /// BeginsWith, ContainsText and DoesNotContain have no FilterOperator counterpart. The six
    /// comparison members use the same keys as FilterOperatorToString, so both enums write
    /// identical text for them.
    /// </summary>
    internal static string ConditionalFormatOperatorToString(ConditionalFormatOperator value)
    {
        if (value == ConditionalFormatOperator.BeginsWith) return jv.vtr(67073);
        if (value == ConditionalFormatOperator.Between) return jv.vtr(31269);
        if (value == ConditionalFormatOperator.ContainsText) return jv.vtr(67102);
        if (value == ConditionalFormatOperator.EndsWith) return jv.vtr(67561);
        if (value == ConditionalFormatOperator.Equal) return jv.vtr(42888);
        if (value == ConditionalFormatOperator.GreaterThan) return jv.vtr(67552);
        if (value == ConditionalFormatOperator.GreaterThanOrEqual) return jv.vtr(67580);
        if (value == ConditionalFormatOperator.LessThan) return jv.vtr(67521);
        if (value == ConditionalFormatOperator.LessThanOrEqual) return jv.vtr(67544);
        if (value == ConditionalFormatOperator.NotBetween) return jv.vtr(67496);
        // The order of the tests does not affect the result, because each test checks a different
        // member.
        if (value == ConditionalFormatOperator.DoesNotContain) return jv.vtr(67493);
        if (value == ConditionalFormatOperator.NotEqual) return jv.vtr(67505);
        // This fallback is returned for None and for any integer cast to the enum that is not one
        // of the listed members.
        return jv.vtr(53194);
    }

    /// <summary>
    /// A worked round trip: FilterOperatorToString(LessThan) returns the text for key 67521, and
    /// parsing that text reaches the test on key 67521 and gives LessThan back.
    /// </summary>
    internal static FilterOperator ParseFilterOperator(string value)
    {
        // Every test calls jv.vtr again, so input that comes late in the list or matches nothing
        // costs one call per test, six here.
        if (value == jv.vtr(42888)) return FilterOperator.Equal;
        if (value == jv.vtr(67552)) return FilterOperator.GreaterThan;
        if (value == jv.vtr(67580)) return FilterOperator.GreaterThanOrEqual;
        if (value == jv.vtr(67521)) return FilterOperator.LessThan;
        if (value == jv.vtr(67544)) return FilterOperator.LessThanOrEqual;
        if (value == jv.vtr(67505)) return FilterOperator.NotEqual;
        // Text that differs from a key only in letter case, or that matches no key at all, falls
        // through to here.
        return FilterOperator.None;
    }

    /// <summary>
    /// This mirrors ParseFilterOperator key for key, so every member other than None survives a
    /// write followed by a read.
    /// </summary>
    internal static string FilterOperatorToString(FilterOperator value)
    {
        if (value == FilterOperator.Equal) return jv.vtr(42888);
        if (value == FilterOperator.GreaterThan) return jv.vtr(67552);
        if (value == FilterOperator.GreaterThanOrEqual) return jv.vtr(67580);
        if (value == FilterOperator.LessThan) return jv.vtr(67521);
        if (value == FilterOperator.LessThanOrEqual) return jv.vtr(67544);
        if (value == FilterOperator.NotEqual) return jv.vtr(67505);
        // None is written with the shared fallback key, the same one used by
        // ConditionalFormatOperatorToString.
        return jv.vtr(53194);
    }

    /// <summary>
    /// Reading a value written by RunVerticalAlignmentToString returns the same member for
    /// Baseline, Subscript and Superscript.
    /// </summary>
    internal static RunVerticalAlignment ParseRunVerticalAlignment(string value)
    {
        if (value == jv.vtr(56848)) return RunVerticalAlignment.Baseline;
        if (value == jv.vtr(4517)) return RunVerticalAlignment.Subscript;
        if (value == jv.vtr(4521)) return RunVerticalAlignment.Superscript;
        return RunVerticalAlignment.None;
    }

    /// <summary>
    /// Uses keys 56848, 4517 and 4521, which are the same keys ParseRunVerticalAlignment matches.
    /// </summary>
    internal static string RunVerticalAlignmentToString(RunVerticalAlignment value)
    {
        if (value == RunVerticalAlignment.Baseline) return jv.vtr(56848);
        if (value == RunVerticalAlignment.Subscript) return jv.vtr(4517);
        if (value == RunVerticalAlignment.Superscript) return jv.vtr(4521);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Only PinYin and Stroke have their own text. Any other SortMethod value is written with the
    /// fallback key.
    /// </summary>
    internal static string SortMethodToString(SortMethod value)
    {
        if (value == SortMethod.PinYin) return jv.vtr(67464);
        if (value == SortMethod.Stroke) return jv.vtr(32161);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Inverse of SortMethodToString. Unmatched input gives SortMethod.None.
    /// </summary>
    internal static SortMethod ParseSortMethod(string value)
    {
        if (value == jv.vtr(67464)) return SortMethod.PinYin;
        if (value == jv.vtr(32161)) return SortMethod.Stroke;
        return SortMethod.None;
    }

    /// <summary>
    /// Auto, AutoNoTable and Manual are matched against keys 32491, 67457 and 67240. Anything else
    /// gives None.
    /// </summary>
    internal static CalculationMode ParseCalculationMode(string value)
    {
        if (value == jv.vtr(32491)) return CalculationMode.Auto;
        if (value == jv.vtr(67457)) return CalculationMode.AutoNoTable;
        if (value == jv.vtr(67240)) return CalculationMode.Manual;
        return CalculationMode.None;
    }

    /// <summary>
    /// Uses the same three keys as ParseCalculationMode, so writing a recognised mode and reading
    /// it back returns that mode.
    /// </summary>
    internal static string CalculationModeToString(CalculationMode value)
    {
        if (value == CalculationMode.Auto) return jv.vtr(32491);
        if (value == CalculationMode.AutoNoTable) return jv.vtr(67457);
        if (value == CalculationMode.Manual) return jv.vtr(67240);
        return jv.vtr(53194);
    }

    /// <summary>
    /// A1 and R1C1 are the only recognised texts.
    /// </summary>
    internal static ReferenceMode ParseReferenceMode(string value)
    {
        if (value == jv.vtr(67485)) return ReferenceMode.A1;
        if (value == jv.vtr(67474)) return ReferenceMode.R1C1;
        return ReferenceMode.None;
    }

    /// <summary>
    /// Paired with ParseReferenceMode through keys 67485 and 67474.
    /// </summary>
    internal static string ReferenceModeToString(ReferenceMode value)
    {
        if (value == ReferenceMode.A1) return jv.vtr(67485);
        if (value == ReferenceMode.R1C1) return jv.vtr(67474);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Each of the four positions has its own key, the same key that ParsePaneType tests.
    /// </summary>
    internal static string PaneTypeToString(PaneType value)
    {
        if (value == PaneType.BottomLeft) return jv.vtr(67477);
        if (value == PaneType.BottomRight) return jv.vtr(67426);
        if (value == PaneType.TopLeft) return jv.vtr(67454);
        if (value == PaneType.TopRight) return jv.vtr(67446);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Unrecognised or absent pane text becomes PaneType.None, matching the enum's own summary.
    /// </summary>
    internal static PaneType ParsePaneType(string value)
    {
        if (value == jv.vtr(67477)) return PaneType.BottomLeft;
        if (value == jv.vtr(67426)) return PaneType.BottomRight;
        if (value == jv.vtr(67454)) return PaneType.TopLeft;
        if (value == jv.vtr(67446)) return PaneType.TopRight;
        return PaneType.None;
    }

    /// <summary>
    /// Always and OnCall use keys 67405 and 67420. These differ from the keys UpdateLinksType uses
    /// for its own Always member.
    /// </summary>
    internal static OleUpdateType ParseOleUpdateType(string value)
    {
        if (value == jv.vtr(67405)) return OleUpdateType.Always;
        if (value == jv.vtr(67420)) return OleUpdateType.OnCall;
        return OleUpdateType.None;
    }

    /// <summary>
    /// Paired with ParseOleUpdateType. Any other value is written with the fallback key.
    /// </summary>
    internal static string OleUpdateTypeToString(OleUpdateType value)
    {
        if (value == OleUpdateType.Always) return jv.vtr(67405);
        if (value == OleUpdateType.OnCall) return jv.vtr(67420);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Content and Icon are the only recognised texts. Anything else gives None.
    /// </summary>
    internal static DataViewAspectType ParseDataViewAspectType(string value)
    {
        if (value == jv.vtr(67363)) return DataViewAspectType.Content;
        if (value == jv.vtr(67378)) return DataViewAspectType.Icon;
        return DataViewAspectType.None;
    }

    /// <summary>
    /// Uses the same keys as ParseDataViewAspectType.
    /// </summary>
    internal static string DataViewAspectTypeToString(DataViewAspectType value)
    {
        if (value == DataViewAspectType.Content) return jv.vtr(67363);
        if (value == DataViewAspectType.Icon) return jv.vtr(67378);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Never uses key 56424, and Always and UserSet use keys 67340 and 67333.
    /// </summary>
    internal static UpdateLinksType ParseUpdateLinksType(string value)
    {
        if (value == jv.vtr(67340)) return UpdateLinksType.Always;
        if (value == jv.vtr(56424)) return UpdateLinksType.Never;
        if (value == jv.vtr(67333)) return UpdateLinksType.UserSet;
        return UpdateLinksType.None;
    }

    /// <summary>
    /// Paired with ParseUpdateLinksType key for key.
    /// </summary>
    internal static string UpdateLinksTypeToString(UpdateLinksType value)
    {
        if (value == UpdateLinksType.Always) return jv.vtr(67340);
        if (value == UpdateLinksType.Never) return jv.vtr(56424);
        if (value == UpdateLinksType.UserSet) return jv.vtr(67333);
        return jv.vtr(53194);
    }

    /// <summary>
    /// Eleven modes each have their own key. Their order here matches ParseDataValidationImeMode,
    /// although the order does not change which member a key maps to.
    /// </summary>
    internal static string DataValidationImeModeToString(DataValidationImeMode value)
    {
        if (value == DataValidationImeMode.Disabled) return jv.vtr(67357);
        if (value == DataValidationImeMode.FullWidthAlphaNumeric) return jv.vtr(67348);
        if (value == DataValidationImeMode.FullWidthHangul) return jv.vtr(66786);
        if (value == DataValidationImeMode.FullKatakana) return jv.vtr(66815);
        if (value == DataValidationImeMode.HalfAlpha) return jv.vtr(66762);
        if (value == DataValidationImeMode.HalfWidthHangul) return jv.vtr(66752);
        if (value == DataValidationImeMode.HalfWidthKatakana) return jv.vtr(66781);
        if (value == DataValidationImeMode.Hiragana) return jv.vtr(66728);
        if (value == DataValidationImeMode.NoControl) return jv.vtr(67083);
        if (value == DataValidationImeMode.Off) return jv.vtr(25211);
        if (value == DataValidationImeMode.On) return jv.vtr(53225);
        return jv.vtr(53194);
    }

    /// <summary>
    /// An input that matches no key gives None, after up to eleven jv.vtr calls.
    /// </summary>
    internal static DataValidationImeMode ParseDataValidationImeMode(string value)
    {
        if (value == jv.vtr(67357)) return DataValidationImeMode.Disabled;
        if (value == jv.vtr(67348)) return DataValidationImeMode.FullWidthAlphaNumeric;
        if (value == jv.vtr(66786)) return DataValidationImeMode.FullWidthHangul;
        if (value == jv.vtr(66815)) return DataValidationImeMode.FullKatakana;
        if (value == jv.vtr(66762)) return DataValidationImeMode.HalfAlpha;
        if (value == jv.vtr(66752)) return DataValidationImeMode.HalfWidthHangul;
        if (value == jv.vtr(66781)) return DataValidationImeMode.HalfWidthKatakana;
        if (value == jv.vtr(66728)) return DataValidationImeMode.Hiragana;
        if (value == jv.vtr(67083)) return DataValidationImeMode.NoControl;
        if (value == jv.vtr(25211)) return DataValidationImeMode.Off;
        if (value == jv.vtr(53225)) return DataValidationImeMode.On;
        return DataValidationImeMode.None;
    }

    /// <summary>
    /// Seven validation types are recognised. Unmatched text gives DataValidationType.None.
    /// </summary>
    internal static DataValidationType ParseDataValidationType(string value)
    {
        if (value == jv.vtr(67992)) return DataValidationType.Custom;
        if (value == jv.vtr(30694)) return DataValidationType.Date;
        if (value == jv.vtr(915)) return DataValidationType.Decimal;
        if (value == jv.vtr(66727)) return DataValidationType.List;
        if (value == jv.vtr(66746)) return DataValidationType.TextLength;
        if (value == jv.vtr(66743)) return DataValidationType.Time;
        if (value == jv.vtr(66698)) return DataValidationType.WholeNumber;
        return DataValidationType.None;
    }

    /// <summary>
    /// Eleven screen sizes each map to their own key. Any other ScreenSize value is written with
    /// the fallback key.
    /// </summary>
    internal static string ScreenSizeToString(ScreenSize value)
    {
        if (value == ScreenSize.Size1024x768) return jv.vtr(55834);
        if (value == ScreenSize.Size1152x882) return jv.vtr(55825);
        if (value == ScreenSize.Size1152x900) return jv.vtr(56296);
        if (value == ScreenSize.Size1280x1024) return jv.vtr(56295);
        if (value == ScreenSize.Size1600x1200) return jv.vtr(56317);
        if (value == ScreenSize.Size1800x1440) return jv.vtr(56267);
        if (value == ScreenSize.Size1920x1200) return jv.vtr(56257);
        if (value == ScreenSize.Size544x376) return jv.vtr(56287);
        if (value == ScreenSize.Size640x480) return jv.vtr(56279);
        if (value == ScreenSize.Size720x512) return jv.vtr(56239);
        if (value == ScreenSize.Size800x600) return jv.vtr(56231);
        return jv.vtr(53194);
    }
}
