internal partial class EnumConverter
{
    /// <summary>
    /// Turns a string into a TimeNodePresetClassType by testing it, in the order shown, against the
    /// strings that jv.vtr returns for six fixed keys; the first equal one decides the result. C#
    /// string == compares ordinally and case-sensitively, so text that differs only in letter case
    /// or surrounding spaces matches no branch. The keys are the same ones
    /// FormatTimeNodePresetClassType returns. For example, Exit formats to jv.vtr(148421), and that
    /// text parses back to Exit.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodePresetClassType ParseTimeNodePresetClassType(string value)
    {
        // jv.vtr is called again in every condition rather than once up front, so an input that
        // matches only the last branch, or none, costs six lookups.
        if (value == jv.vtr(148431))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.Emphasis;
        }
        else if (value == jv.vtr(148418))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.Entrance;
        }
        else if (value == jv.vtr(148421))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.Exit;
        }
        else if (value == jv.vtr(148440))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.MediaCall;
        }
        else if (value == jv.vtr(32237))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.Path;
        }
        else if (value == jv.vtr(148148))
        {
            return Independentsoft.Office.Presentation.TimeNodePresetClassType.Verb;
        }

        // Any text not tested above ends here. This includes the key-53194 text that the formatter
        // writes for None, so None written out and read back stays None.
        return Independentsoft.Office.Presentation.TimeNodePresetClassType.None;
    }


    /// <summary>
    /// Inverse of ParseTimeNodePresetClassType. Each named member returns the string for the same
    /// key that its parser branch tests, so the six members survive a write followed by a read.
    /// </summary>
    internal static string FormatTimeNodePresetClassType(Independentsoft.Office.Presentation.TimeNodePresetClassType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.Emphasis:
                return jv.vtr(148431);
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.Entrance:
                return jv.vtr(148418);
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.Exit:
                return jv.vtr(148421);
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.MediaCall:
                return jv.vtr(148440);
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.Path:
                return jv.vtr(32237);
            case Independentsoft.Office.Presentation.TimeNodePresetClassType.Verb:
                return jv.vtr(148148);
            // Covers None and any other value, such as an integer cast to the enum. All of them
            // give the key-53194 text, which the parser does not test, so they read back as None.
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Maps a string to TimeNodeRestartType through three keys and falls back to None. Key 67340 is
    /// also the key that ParseBehaviorAccumulateType tests for Always, so the same text means
    /// Always in both places.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodeRestartType ParseTimeNodeRestartType(string value)
    {
        if (value == jv.vtr(67340))
        {
            return Independentsoft.Office.Presentation.TimeNodeRestartType.Always;
        }
        else if (value == jv.vtr(56424))
        {
            return Independentsoft.Office.Presentation.TimeNodeRestartType.Never;
        }
        else if (value == jv.vtr(148438))
        {
            return Independentsoft.Office.Presentation.TimeNodeRestartType.WhenNotActive;
        }

        return Independentsoft.Office.Presentation.TimeNodeRestartType.None;
    }


    /// <summary>
    /// Writes the key of each of the three restart members. A value outside them falls to the
    /// default text, which ParseTimeNodeRestartType does not test and so turns back into None.
    /// </summary>
    internal static string FormatTimeNodeRestartType(Independentsoft.Office.Presentation.TimeNodeRestartType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.TimeNodeRestartType.Always:
                return jv.vtr(67340);
            case Independentsoft.Office.Presentation.TimeNodeRestartType.Never:
                return jv.vtr(56424);
            case Independentsoft.Office.Presentation.TimeNodeRestartType.WhenNotActive:
                return jv.vtr(148438);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Compares the input with the texts of three keys in the order LastClick, NextClick,
    /// SameClick. Anything that equals none of them yields None rather than an error, so callers
    /// cannot tell a missing value from an unknown one.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodeMasterRelation ParseTimeNodeMasterRelation(string value)
    {
        if (value == jv.vtr(148384))
        {
            return Independentsoft.Office.Presentation.TimeNodeMasterRelation.LastClick;
        }
        else if (value == jv.vtr(148414))
        {
            return Independentsoft.Office.Presentation.TimeNodeMasterRelation.NextClick;
        }
        else if (value == jv.vtr(148404))
        {
            return Independentsoft.Office.Presentation.TimeNodeMasterRelation.SameClick;
        }

        return Independentsoft.Office.Presentation.TimeNodeMasterRelation.None;
    }


    /// <summary>
    /// Uses the same three keys as the parser, so each click relation round-trips. None and
    /// undeclared values both produce the key-53194 text.
    /// </summary>
    internal static string FormatTimeNodeMasterRelation(Independentsoft.Office.Presentation.TimeNodeMasterRelation value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.TimeNodeMasterRelation.LastClick:
                return jv.vtr(148384);
            case Independentsoft.Office.Presentation.TimeNodeMasterRelation.NextClick:
                return jv.vtr(148414);
            case Independentsoft.Office.Presentation.TimeNodeMasterRelation.SameClick:
                return jv.vtr(148404);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Four fill modes are recognised, with Transition tied to key 102380. Every other input,
    /// including the formatter's key-53194 default, becomes None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.TimeNodeFillType ParseTimeNodeFillType(string value)
    {
        if (value == jv.vtr(148354))
        {
            return Independentsoft.Office.Presentation.TimeNodeFillType.Freeze;
        }
        else if (value == jv.vtr(148379))
        {
            return Independentsoft.Office.Presentation.TimeNodeFillType.Hold;
        }
        else if (value == jv.vtr(148382))
        {
            return Independentsoft.Office.Presentation.TimeNodeFillType.Remove;
        }
        else if (value == jv.vtr(102380))
        {
            return Independentsoft.Office.Presentation.TimeNodeFillType.Transition;
        }

        return Independentsoft.Office.Presentation.TimeNodeFillType.None;
    }


    /// <summary>
    /// Mirror of ParseTimeNodeFillType, key for key. Freeze, for instance, writes jv.vtr(148354),
    /// and the parser's first branch maps that text back to Freeze.
    /// </summary>
    internal static string FormatTimeNodeFillType(Independentsoft.Office.Presentation.TimeNodeFillType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.TimeNodeFillType.Freeze:
                return jv.vtr(148354);
            case Independentsoft.Office.Presentation.TimeNodeFillType.Hold:
                return jv.vtr(148379);
            case Independentsoft.Office.Presentation.TimeNodeFillType.Remove:
                return jv.vtr(148382);
            case Independentsoft.Office.Presentation.TimeNodeFillType.Transition:
                return jv.vtr(102380);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Unlike the time-node converters above, here None is a real member with its own key, 53194,
    /// and the fallback is a separate NotDefined member. So the key-53194 text parses to None here,
    /// while in the time-node parsers it only reaches None by falling through.
    /// </summary>
    internal static Independentsoft.Office.Presentation.BehaviorAccumulateType ParseBehaviorAccumulateType(string value)
    {
        // Key 67340 is the same key that ParseTimeNodeRestartType tests for its own Always.
        if (value == jv.vtr(67340))
        {
            return Independentsoft.Office.Presentation.BehaviorAccumulateType.Always;
        }
        else if (value == jv.vtr(53194))
        {
            return Independentsoft.Office.Presentation.BehaviorAccumulateType.None;
        }

        // Reached for every text except the two keys above. This includes the key-52536 text that
        // FormatBehaviorAccumulateType emits for NotDefined, which keeps that member stable across
        // a write and read.
        return Independentsoft.Office.Presentation.BehaviorAccumulateType.NotDefined;
    }


    /// <summary>
    /// Always and None each get the key that the parser tests. Everything else, NotDefined
    /// included, falls to the default branch.
    /// </summary>
    internal static string FormatBehaviorAccumulateType(Independentsoft.Office.Presentation.BehaviorAccumulateType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.BehaviorAccumulateType.Always:
                return jv.vtr(67340);
            case Independentsoft.Office.Presentation.BehaviorAccumulateType.None:
                return jv.vtr(53194);
            // Key 52536 is the fallback text for all three behavior enums in this file that have a
            // NotDefined member. It is never tested by their parsers, so it always reads back as
            // NotDefined.
            default:
                return jv.vtr(52536);
        }
    }

    /// <summary>
    /// Checks five keys in turn and returns the first member whose text equals the input. None is a
    /// matchable value here, tested third, and anything unmatched becomes NotDefined.
    /// </summary>
    internal static Independentsoft.Office.Presentation.BehaviorAdditiveType ParseBehaviorAdditiveType(string value)
    {
        if (value == jv.vtr(63819))
        {
            return Independentsoft.Office.Presentation.BehaviorAdditiveType.Base;
        }
        else if (value == jv.vtr(148375))
        {
            return Independentsoft.Office.Presentation.BehaviorAdditiveType.Multiply;
        }
        else if (value == jv.vtr(53194))
        {
            return Independentsoft.Office.Presentation.BehaviorAdditiveType.None;
        }
        else if (value == jv.vtr(148330))
        {
            return Independentsoft.Office.Presentation.BehaviorAdditiveType.Replace;
        }
        else if (value == jv.vtr(67985))
        {
            return Independentsoft.Office.Presentation.BehaviorAdditiveType.Sum;
        }

        return Independentsoft.Office.Presentation.BehaviorAdditiveType.NotDefined;
    }


    /// <summary>
    /// Each of the five named members writes the same key that ParseBehaviorAdditiveType tests for
    /// it. Sum, for example, writes jv.vtr(67985), which that parser's last branch turns back into
    /// Sum.
    /// </summary>
    internal static string FormatBehaviorAdditiveType(Independentsoft.Office.Presentation.BehaviorAdditiveType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.BehaviorAdditiveType.Base:
                return jv.vtr(63819);
            case Independentsoft.Office.Presentation.BehaviorAdditiveType.Multiply:
                return jv.vtr(148375);
            case Independentsoft.Office.Presentation.BehaviorAdditiveType.None:
                return jv.vtr(53194);
            case Independentsoft.Office.Presentation.BehaviorAdditiveType.Replace:
                return jv.vtr(148330);
            case Independentsoft.Office.Presentation.BehaviorAdditiveType.Sum:
                return jv.vtr(67985);
            // NotDefined and any undeclared value share the key-52536 text, which the parser maps
            // back to NotDefined.
            default:
                return jv.vtr(52536);
        }
    }

    /// <summary>
    /// Only ChildStyle and Normal are recognised. Every other input returns None, the same member
    /// that the formatter's default produces.
    /// </summary>
    internal static Independentsoft.Office.Presentation.BehaviorOverrideType ParseBehaviorOverrideType(string value)
    {
        if (value == jv.vtr(148333))
        {
            return Independentsoft.Office.Presentation.BehaviorOverrideType.ChildStyle;
        }
        else if (value == jv.vtr(51957))
        {
            return Independentsoft.Office.Presentation.BehaviorOverrideType.Normal;
        }

        return Independentsoft.Office.Presentation.BehaviorOverrideType.None;
    }


    /// <summary>
    /// Inverse of ParseBehaviorOverrideType. An unlisted value writes key 53194, which that parser
    /// leaves to its None fallback.
    /// </summary>
    internal static string FormatBehaviorOverrideType(Independentsoft.Office.Presentation.BehaviorOverrideType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.BehaviorOverrideType.ChildStyle:
                return jv.vtr(148333);
            case Independentsoft.Office.Presentation.BehaviorOverrideType.Normal:
                return jv.vtr(51957);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Recognises two transform kinds by keys 4593 and 25212. Anything else, the formatter's
    /// default included, is None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.BehaviorTransformType ParseBehaviorTransformType(string value)
    {
        if (value == jv.vtr(4593))
        {
            return Independentsoft.Office.Presentation.BehaviorTransformType.Image;
        }
        else if (value == jv.vtr(25212))
        {
            return Independentsoft.Office.Presentation.BehaviorTransformType.Point;
        }

        return Independentsoft.Office.Presentation.BehaviorTransformType.None;
    }


    /// <summary>
    /// Returns the parser's key for Image and Point, so both round-trip. All other values share the
    /// key-53194 text.
    /// </summary>
    internal static string FormatBehaviorTransformType(Independentsoft.Office.Presentation.BehaviorTransformType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.BehaviorTransformType.Image:
                return jv.vtr(4593);
            case Independentsoft.Office.Presentation.BehaviorTransformType.Point:
                return jv.vtr(25212);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Three iteration units are tested in the order Element, Letter, Word. Any other text gives
    /// None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.IterateType ParseIterateType(string value)
    {
        if (value == jv.vtr(148346))
        {
            return Independentsoft.Office.Presentation.IterateType.Element;
        }
        else if (value == jv.vtr(148351))
        {
            return Independentsoft.Office.Presentation.IterateType.Letter;
        }
        else if (value == jv.vtr(148348))
        {
            return Independentsoft.Office.Presentation.IterateType.Word;
        }

        return Independentsoft.Office.Presentation.IterateType.None;
    }


    /// <summary>
    /// Uses the parser's keys member for member. None and any cast value produce key 53194, which
    /// ParseIterateType answers with None.
    /// </summary>
    internal static string FormatIterateType(Independentsoft.Office.Presentation.IterateType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.IterateType.Element:
                return jv.vtr(148346);
            case Independentsoft.Office.Presentation.IterateType.Letter:
                return jv.vtr(148351);
            case Independentsoft.Office.Presentation.IterateType.Word:
                return jv.vtr(148348);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Five chart sub-element kinds are matched against their keys in the order shown. Any other
    /// string returns None, so a misspelt or unrecognised value is silently mapped to None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.ChartSubElementType ParseChartSubElementType(string value)
    {
        if (value == jv.vtr(26693))
        {
            return Independentsoft.Office.Presentation.ChartSubElementType.Category;
        }
        else if (value == jv.vtr(148187))
        {
            return Independentsoft.Office.Presentation.ChartSubElementType.GridLegend;
        }
        else if (value == jv.vtr(148176))
        {
            return Independentsoft.Office.Presentation.ChartSubElementType.PointInCategory;
        }
        else if (value == jv.vtr(148131))
        {
            return Independentsoft.Office.Presentation.ChartSubElementType.PointInSeries;
        }
        else if (value == jv.vtr(120623))
        {
            return Independentsoft.Office.Presentation.ChartSubElementType.Series;
        }

        return Independentsoft.Office.Presentation.ChartSubElementType.None;
    }


    /// <summary>
    /// Writes the key of each of the five sub-element members. The default key 53194 is not among
    /// those the parser tests, so a formatted None parses back to None.
    /// </summary>
    internal static string FormatChartSubElementType(Independentsoft.Office.Presentation.ChartSubElementType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.ChartSubElementType.Category:
                return jv.vtr(26693);
            case Independentsoft.Office.Presentation.ChartSubElementType.GridLegend:
                return jv.vtr(148187);
            case Independentsoft.Office.Presentation.ChartSubElementType.PointInCategory:
                return jv.vtr(148176);
            case Independentsoft.Office.Presentation.ChartSubElementType.PointInSeries:
                return jv.vtr(148131);
            case Independentsoft.Office.Presentation.ChartSubElementType.Series:
                return jv.vtr(120623);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Four build modes are recognised. Note that ElementsOneByOne uses key 42956, while the other
    /// three use keys in the 148000 range. Unmatched input returns None.
    /// </summary>
    internal static Independentsoft.Office.Presentation.AnimationDiagramBuildType ParseAnimationDiagramBuildType(string value)
    {
        if (value == jv.vtr(148969))
        {
            return Independentsoft.Office.Presentation.AnimationDiagramBuildType.AllAtOnce;
        }
        else if (value == jv.vtr(148337))
        {
            return Independentsoft.Office.Presentation.AnimationDiagramBuildType.EachLevelAtOnce;
        }
        else if (value == jv.vtr(148303))
        {
            return Independentsoft.Office.Presentation.AnimationDiagramBuildType.LevelOneByOne;
        }
        else if (value == jv.vtr(42956))
        {
            return Independentsoft.Office.Presentation.AnimationDiagramBuildType.ElementsOneByOne;
        }

        return Independentsoft.Office.Presentation.AnimationDiagramBuildType.None;
    }


    /// <summary>
    /// Mirror of ParseAnimationDiagramBuildType. For example, LevelOneByOne writes jv.vtr(148303),
    /// and the parser's third branch reads it back as LevelOneByOne.
    /// </summary>
    internal static string FormatAnimationDiagramBuildType(Independentsoft.Office.Presentation.AnimationDiagramBuildType value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.AnimationDiagramBuildType.AllAtOnce:
                return jv.vtr(148969);
            case Independentsoft.Office.Presentation.AnimationDiagramBuildType.EachLevelAtOnce:
                return jv.vtr(148337);
            case Independentsoft.Office.Presentation.AnimationDiagramBuildType.LevelOneByOne:
                return jv.vtr(148303);
            case Independentsoft.Office.Presentation.AnimationDiagramBuildType.ElementsOneByOne:
                return jv.vtr(42956);
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Here the formatter comes before its parser, unlike the pairs above. It maps each of the nine
    /// named print outputs (six handout layouts, Notes, Outline and Slides) to a fixed key.
    /// ParseDefaultPrintOutput tests those same keys, so each named member round-trips.
    /// </summary>
    internal static string FormatDefaultPrintOutput(Independentsoft.Office.Presentation.DefaultPrintOutput value)
    {
        switch (value)
        {
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts1:
                return jv.vtr(148288);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts2:
                return jv.vtr(148318);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts3:
                return jv.vtr(148308);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts4:
                return jv.vtr(148258);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts6:
                return jv.vtr(148280);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts9:
                return jv.vtr(148278);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Notes:
                return jv.vtr(148236);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Outline:
                return jv.vtr(20666);
            case Independentsoft.Office.Presentation.DefaultPrintOutput.Slides:
                return jv.vtr(148230);
            // Catches None and any value outside the nine cases. Their key-53194 text is not
            // tested by ParseDefaultPrintOutput and so reads back as None.
            default:
                return jv.vtr(53194);
        }
    }

    /// <summary>
    /// Walks nine keys in the same order as the formatter's switch and returns the member of the
    /// first whose text equals the input. In the worst case that is nine jv.vtr lookups.
    /// </summary>
    internal static Independentsoft.Office.Presentation.DefaultPrintOutput ParseDefaultPrintOutput(string value)
    {
        if (value == jv.vtr(148288))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts1;
        }
        else if (value == jv.vtr(148318))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts2;
        }
        else if (value == jv.vtr(148308))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts3;
        }
        else if (value == jv.vtr(148258))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts4;
        }
        else if (value == jv.vtr(148280))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts6;
        }
        else if (value == jv.vtr(148278))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Handouts9;
        }
        else if (value == jv.vtr(148236))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Notes;
        }
        else if (value == jv.vtr(20666))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Outline;
        }
        else if (value == jv.vtr(148230))
        {
            return Independentsoft.Office.Presentation.DefaultPrintOutput.Slides;
        }

        // Fallback for every text not listed, so an unrecognised print-output value becomes None
        // instead of raising an error.
        return Independentsoft.Office.Presentation.DefaultPrintOutput.None;
    }
}
