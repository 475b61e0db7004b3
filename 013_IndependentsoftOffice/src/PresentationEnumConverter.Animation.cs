internal partial class PresentationEnumConverter {
    /// <summary>
    /// Maps attribute text to ChartAnimationBuildStep by comparing it with six strings fetched
    /// through jv.vtr, checked in order so that the first match wins. The comparison is the string
    /// == operator, which is ordinal and case-sensitive. Text that differs only in letter case, or
    /// that equals none of the six, falls through to None rather than throwing.
    /// </summary>
    internal static Independentsoft.Office.Presentation.ChartAnimationBuildStep ParseChartAnimationBuildStep(string value) {
        if (value == jv.vtr(148162))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.AllPoints;
        if (value == jv.vtr(26693))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.Category;
        if (value == jv.vtr(148187))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.GridLegend;
        if (value == jv.vtr(148176))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.CategoryPoints;
        if (value == jv.vtr(148131))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.SeriesPoints;
        if (value == jv.vtr(120623))
            return Independentsoft.Office.Presentation.ChartAnimationBuildStep.Series;
        // None is the shared fallback for any input with no match, so callers cannot tell an
        // unknown token apart from an absent one.
        return Independentsoft.Office.Presentation.ChartAnimationBuildStep.None;
    }
    /// <summary>
    /// Inverse of ParseChartAnimationBuildStep: each member returns the jv.vtr string for the same
    /// key that the parser compares against, so the text round-trips. For example, Category gives
    /// jv.vtr(26693), and parsing that text gives Category again. Adding a member means adding the
    /// same key to both methods.
    /// </summary>
    internal static string FormatChartAnimationBuildStep(Independentsoft.Office.Presentation.ChartAnimationBuildStep value) {
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.AllPoints)
            return jv.vtr(148162);
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.Category)
            return jv.vtr(26693);
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.GridLegend)
            return jv.vtr(148187);
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.CategoryPoints)
            return jv.vtr(148176);
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.SeriesPoints)
            return jv.vtr(148131);
        if (value == Independentsoft.Office.Presentation.ChartAnimationBuildStep.Series)
            return jv.vtr(120623);
        // Reached for None and for any numeric value cast to the enum that matches no member.
        // Every Format method in this class ends with the same key, 53194.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Recognises two direction strings and returns None for anything else, using the same ordinal,
    /// first-match comparison as the other Parse methods here.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationColorDirection ParseAnimationColorDirection(string value) {
        if (value == jv.vtr(148888))
            return Independentsoft.Office.Presentation.AnimationColorDirection.CounterClockwise;
        if (value == jv.vtr(148847))
            return Independentsoft.Office.Presentation.AnimationColorDirection.Clockwise;
        return Independentsoft.Office.Presentation.AnimationColorDirection.None;
    }
    /// <summary>
    /// Writes back keys 148888 and 148847, the same ones ParseAnimationColorDirection reads, so a
    /// Clockwise value survives a parse-then-format cycle unchanged.
    /// </summary>
    internal static string FormatAnimationColorDirection(Independentsoft.Office.Presentation.AnimationColorDirection value) {
        if (value == Independentsoft.Office.Presentation.AnimationColorDirection.CounterClockwise)
            return jv.vtr(148888);
        if (value == Independentsoft.Office.Presentation.AnimationColorDirection.Clockwise)
            return jv.vtr(148847);
        // Any member other than the two listed, including None, is written as the shared fallback
        // string.
        return jv.vtr(53194);
    }
    /// <summary>
    /// Hsl is checked before Rgb. The order matters only if the two looked-up strings were equal,
    /// in which case Hsl would always win.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationColorSpace ParseAnimationColorSpace(string value) {
        if (value == jv.vtr(101990))
            return Independentsoft.Office.Presentation.AnimationColorSpace.Hsl;
        if (value == jv.vtr(76062))
            return Independentsoft.Office.Presentation.AnimationColorSpace.Rgb;
        return Independentsoft.Office.Presentation.AnimationColorSpace.None;
    }
    /// <summary>
    /// Mirrors ParseAnimationColorSpace key for key (101990 and 76062). Keep the pairs aligned, or
    /// a saved value will read back as a different member or as None.
    /// </summary>
    internal static string FormatAnimationColorSpace(Independentsoft.Office.Presentation.AnimationColorSpace value) {
        if (value == Independentsoft.Office.Presentation.AnimationColorSpace.Hsl)
            return jv.vtr(101990);
        if (value == Independentsoft.Office.Presentation.AnimationColorSpace.Rgb)
            return jv.vtr(76062);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Two-way choice between In and Out. Unmatched text gives None, so a caller that needs a
    /// definite direction must check for None itself.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationEffectTransition ParseAnimationEffectTransition(string value) {
        if (value == jv.vtr(25201))
            return Independentsoft.Office.Presentation.AnimationEffectTransition.In;
        if (value == jv.vtr(148954))
            return Independentsoft.Office.Presentation.AnimationEffectTransition.Out;
        return Independentsoft.Office.Presentation.AnimationEffectTransition.None;
    }
    /// <summary>
    /// Returns the same jv.vtr keys (25201 and 148954) that the parser tests, so In and Out
    /// round-trip exactly.
    /// </summary>
    internal static string FormatAnimationEffectTransition(Independentsoft.Office.Presentation.AnimationEffectTransition value) {
        if (value == Independentsoft.Office.Presentation.AnimationEffectTransition.In)
            return jv.vtr(25201);
        if (value == Independentsoft.Office.Presentation.AnimationEffectTransition.Out)
            return jv.vtr(148954);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Maps the text to Layout or Parent by exact ordinal comparison. Case variants and unknown
    /// tokens become None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationMotionOrigin ParseAnimationMotionOrigin(string value) {
        if (value == jv.vtr(58061))
            return Independentsoft.Office.Presentation.AnimationMotionOrigin.Layout;
        if (value == jv.vtr(148152))
            return Independentsoft.Office.Presentation.AnimationMotionOrigin.Parent;
        return Independentsoft.Office.Presentation.AnimationMotionOrigin.None;
    }
    /// <summary>
    /// Inverse of ParseAnimationMotionOrigin. Layout uses key 58061 and Parent uses 148152, both
    /// matching the parser's keys.
    /// </summary>
    internal static string FormatAnimationMotionOrigin(Independentsoft.Office.Presentation.AnimationMotionOrigin value) {
        if (value == Independentsoft.Office.Presentation.AnimationMotionOrigin.Layout)
            return jv.vtr(58061);
        if (value == Independentsoft.Office.Presentation.AnimationMotionOrigin.Parent)
            return jv.vtr(148152);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Fixed is tested before Relative. Any other text, including padded text with extra
    /// whitespace, yields None, because no trimming is done.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationMotionPathEditMode ParseAnimationMotionPathEditMode(string value) {
        if (value == jv.vtr(51577))
            return Independentsoft.Office.Presentation.AnimationMotionPathEditMode.Fixed;
        if (value == jv.vtr(121894))
            return Independentsoft.Office.Presentation.AnimationMotionPathEditMode.Relative;
        return Independentsoft.Office.Presentation.AnimationMotionPathEditMode.None;
    }
    /// <summary>
    /// Keys 51577 and 121894 must stay identical to those in ParseAnimationMotionPathEditMode so
    /// that the edit mode written out is read back as the same member.
    /// </summary>
    internal static string FormatAnimationMotionPathEditMode(Independentsoft.Office.Presentation.AnimationMotionPathEditMode value) {
        if (value == Independentsoft.Office.Presentation.AnimationMotionPathEditMode.Fixed)
            return jv.vtr(51577);
        if (value == Independentsoft.Office.Presentation.AnimationMotionPathEditMode.Relative)
            return jv.vtr(121894);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Three-way lookup: key 148145 gives Call, 99244 gives Event, and 148148 gives Verb. Checks
    /// run top to bottom and stop at the first equal string. Anything else returns None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.CommandType ParseCommandType(string value) {
        if (value == jv.vtr(148145))
            return Independentsoft.Office.Presentation.CommandType.Call;
        if (value == jv.vtr(99244))
            return Independentsoft.Office.Presentation.CommandType.Event;
        if (value == jv.vtr(148148))
            return Independentsoft.Office.Presentation.CommandType.Verb;
        return Independentsoft.Office.Presentation.CommandType.None;
    }
    /// <summary>
    /// Emits the parser's keys for Call, Event and Verb. For example, Verb yields jv.vtr(148148),
    /// which ParseCommandType maps back to Verb.
    /// </summary>
    internal static string FormatCommandType(Independentsoft.Office.Presentation.CommandType value) {
        if (value == Independentsoft.Office.Presentation.CommandType.Call)
            return jv.vtr(148145);
        if (value == Independentsoft.Office.Presentation.CommandType.Event)
            return jv.vtr(99244);
        if (value == Independentsoft.Office.Presentation.CommandType.Verb)
            return jv.vtr(148148);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Selects Discrete, Formula or Linear by ordinal string equality. Unmatched input gives None
    /// rather than an exception, so bad data passes through silently.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationCalculationMode ParseAnimationCalculationMode(string value) {
        if (value == jv.vtr(148111))
            return Independentsoft.Office.Presentation.AnimationCalculationMode.Discrete;
        if (value == jv.vtr(148102))
            return Independentsoft.Office.Presentation.AnimationCalculationMode.Formula;
        if (value == jv.vtr(52209))
            return Independentsoft.Office.Presentation.AnimationCalculationMode.Linear;
        return Independentsoft.Office.Presentation.AnimationCalculationMode.None;
    }
    /// <summary>
    /// Each of the three modes returns the key its parser counterpart compares against. Any other
    /// value drops to the shared fallback.
    /// </summary>
    internal static string FormatAnimationCalculationMode(Independentsoft.Office.Presentation.AnimationCalculationMode value) {
        if (value == Independentsoft.Office.Presentation.AnimationCalculationMode.Discrete)
            return jv.vtr(148111);
        if (value == Independentsoft.Office.Presentation.AnimationCalculationMode.Formula)
            return jv.vtr(148102);
        if (value == Independentsoft.Office.Presentation.AnimationCalculationMode.Linear)
            return jv.vtr(52209);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Chooses Color, Number or String. The third branch returns the enum member named String, not
    /// the System.String type.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationValueType ParseAnimationValueType(string value) {
        if (value == jv.vtr(148927))
            return Independentsoft.Office.Presentation.AnimationValueType.Color;
        if (value == jv.vtr(51496))
            return Independentsoft.Office.Presentation.AnimationValueType.Number;
        if (value == jv.vtr(67264))
            return Independentsoft.Office.Presentation.AnimationValueType.String;
        return Independentsoft.Office.Presentation.AnimationValueType.None;
    }
    /// <summary>
    /// Keys 148927, 51496 and 67264 pair one-to-one with the parser's branches, so all three value
    /// types round-trip.
    /// </summary>
    internal static string FormatAnimationValueType(Independentsoft.Office.Presentation.AnimationValueType value) {
        if (value == Independentsoft.Office.Presentation.AnimationValueType.Color)
            return jv.vtr(148927);
        if (value == Independentsoft.Office.Presentation.AnimationValueType.Number)
            return jv.vtr(51496);
        if (value == Independentsoft.Office.Presentation.AnimationValueType.String)
            return jv.vtr(67264);
        return jv.vtr(53194);
    }
    /// <summary>
    /// All, First and Last are matched in that order. As in every Parse method here, only exact
    /// text matches, and everything else maps to None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TriggerRuntimeNode ParseTriggerRuntimeNode(string value) {
        if (value == jv.vtr(17174))
            return Independentsoft.Office.Presentation.TriggerRuntimeNode.All;
        if (value == jv.vtr(56442))
            return Independentsoft.Office.Presentation.TriggerRuntimeNode.First;
        if (value == jv.vtr(148121))
            return Independentsoft.Office.Presentation.TriggerRuntimeNode.Last;
        return Independentsoft.Office.Presentation.TriggerRuntimeNode.None;
    }
    /// <summary>
    /// Writes the keys that ParseTriggerRuntimeNode reads. For example, First returns
    /// jv.vtr(56442), which the parser maps back to First.
    /// </summary>
    internal static string FormatTriggerRuntimeNode(Independentsoft.Office.Presentation.TriggerRuntimeNode value) {
        if (value == Independentsoft.Office.Presentation.TriggerRuntimeNode.All)
            return jv.vtr(17174);
        if (value == Independentsoft.Office.Presentation.TriggerRuntimeNode.First)
            return jv.vtr(56442);
        if (value == Independentsoft.Office.Presentation.TriggerRuntimeNode.Last)
            return jv.vtr(148121);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Eleven sequential comparisons, so an unmatched input is compared against every string before
    /// it returns None. Begin and OnBegin, and End and OnEnd, use different keys and are separate
    /// members. The key used for each must not be swapped between the two methods.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TriggerEvent ParseTriggerEvent(string value) {
        if (value == jv.vtr(56523))
            return Independentsoft.Office.Presentation.TriggerEvent.Begin;
        if (value == jv.vtr(22753))
            return Independentsoft.Office.Presentation.TriggerEvent.End;
        if (value == jv.vtr(148124))
            return Independentsoft.Office.Presentation.TriggerEvent.OnBegin;
        if (value == jv.vtr(148116))
            return Independentsoft.Office.Presentation.TriggerEvent.OnClick;
        if (value == jv.vtr(148076))
            return Independentsoft.Office.Presentation.TriggerEvent.OnDoubleClick;
        if (value == jv.vtr(148089))
            return Independentsoft.Office.Presentation.TriggerEvent.OnEnd;
        if (value == jv.vtr(148083))
            return Independentsoft.Office.Presentation.TriggerEvent.OnMouseOut;
        if (value == jv.vtr(148040))
            return Independentsoft.Office.Presentation.TriggerEvent.OnMouseOver;
        if (value == jv.vtr(148036))
            return Independentsoft.Office.Presentation.TriggerEvent.OnNext;
        if (value == jv.vtr(148061))
            return Independentsoft.Office.Presentation.TriggerEvent.OnPrevious;
        if (value == jv.vtr(148054))
            return Independentsoft.Office.Presentation.TriggerEvent.OnStopAudio;
        return Independentsoft.Office.Presentation.TriggerEvent.None;
    }
    /// <summary>
    /// Mirrors ParseTriggerEvent branch for branch. A new TriggerEvent member needs a branch added
    /// here and in the parser with the same key. Otherwise it is written as the fallback and cannot
    /// be read back as itself.
    /// </summary>
    internal static string FormatTriggerEvent(Independentsoft.Office.Presentation.TriggerEvent value) {
        if (value == Independentsoft.Office.Presentation.TriggerEvent.Begin)
            return jv.vtr(56523);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.End)
            return jv.vtr(22753);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnBegin)
            return jv.vtr(148124);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnClick)
            return jv.vtr(148116);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnDoubleClick)
            return jv.vtr(148076);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnEnd)
            return jv.vtr(148089);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnMouseOut)
            return jv.vtr(148083);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnMouseOver)
            return jv.vtr(148040);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnNext)
            return jv.vtr(148036);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnPrevious)
            return jv.vtr(148061);
        if (value == Independentsoft.Office.Presentation.TriggerEvent.OnStopAudio)
            return jv.vtr(148054);
        return jv.vtr(53194);
    }
    /// <summary>
    /// Nine-way lookup of the node type. The keys are not in numeric order (for example 148459,
    /// then 148460, then 148473), so match each key to its member by branch, not by position.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodeType ParseTimeNodeType(string value) {
        if (value == jv.vtr(100300))
            return Independentsoft.Office.Presentation.TimeNodeType.AfterEffect;
        if (value == jv.vtr(148002))
            return Independentsoft.Office.Presentation.TimeNodeType.AfterGroup;
        if (value == jv.vtr(148031))
            return Independentsoft.Office.Presentation.TimeNodeType.ClickEffect;
        if (value == jv.vtr(147979))
            return Independentsoft.Office.Presentation.TimeNodeType.ClickParagraph;
        if (value == jv.vtr(147970))
            return Independentsoft.Office.Presentation.TimeNodeType.InteractiveSequence;
        if (value == jv.vtr(147987))
            return Independentsoft.Office.Presentation.TimeNodeType.MainSequence;
        if (value == jv.vtr(148459))
            return Independentsoft.Office.Presentation.TimeNodeType.TimingRoot;
        if (value == jv.vtr(148460))
            return Independentsoft.Office.Presentation.TimeNodeType.WithEffect;
        if (value == jv.vtr(148473))
            return Independentsoft.Office.Presentation.TimeNodeType.WithGroup;
        return Independentsoft.Office.Presentation.TimeNodeType.None;
    }
    /// <summary>
    /// Returns the key for each of the nine TimeNodeType members, identical to the keys in
    /// ParseTimeNodeType. For example, MainSequence yields jv.vtr(147987).
    /// </summary>
    internal static string FormatTimeNodeType(Independentsoft.Office.Presentation.TimeNodeType value) {
        if (value == Independentsoft.Office.Presentation.TimeNodeType.AfterEffect)
            return jv.vtr(100300);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.AfterGroup)
            return jv.vtr(148002);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.ClickEffect)
            return jv.vtr(148031);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.ClickParagraph)
            return jv.vtr(147979);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.InteractiveSequence)
            return jv.vtr(147970);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.MainSequence)
            return jv.vtr(147987);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.TimingRoot)
            return jv.vtr(148459);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.WithEffect)
            return jv.vtr(148460);
        if (value == Independentsoft.Office.Presentation.TimeNodeType.WithGroup)
            return jv.vtr(148473);
        return jv.vtr(53194);
    }
    /// <summary>
    /// CanSlip is matched by key 148471 and Locked by key 46276. Other text gives None, which is
    /// also what an unrecognised sync value becomes.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodeSyncType ParseTimeNodeSyncType(string value) {
        if (value == jv.vtr(148471))
            return Independentsoft.Office.Presentation.TimeNodeSyncType.CanSlip;
        if (value == jv.vtr(46276))
            return Independentsoft.Office.Presentation.TimeNodeSyncType.Locked;
        return Independentsoft.Office.Presentation.TimeNodeSyncType.None;
    }
    /// <summary>
    /// Inverse of ParseTimeNodeSyncType. None, or any undefined value, is written as the shared
    /// fallback, the same as in every other Format method in this class.
    /// </summary>
    internal static string FormatTimeNodeSyncType(Independentsoft.Office.Presentation.TimeNodeSyncType value) {
        if (value == Independentsoft.Office.Presentation.TimeNodeSyncType.CanSlip)
            return jv.vtr(148471);
        if (value == Independentsoft.Office.Presentation.TimeNodeSyncType.Locked)
            return jv.vtr(46276);
        return jv.vtr(53194);
    }
}
