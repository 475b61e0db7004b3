/*
 * Translates Presentation enum values for slide transitions, slide actions, print and web
 * settings, diagram builds and chart builds to and from their text keys, with one static Parse
 * method and one static Format method for each enum. Each key is fetched at call time through
 * jv.vtr by a numeric id. A Parse method and its Format partner look up the same ids, so the id is
 * what ties a member to its text. Parse methods compare the input against each key in turn with
 * ordinal, case-sensitive string equality and return the enum's None member when nothing matches.
 * Format methods switch on the member and fall back to the text of id 53194 for None and for any
 * member without a case.
 */
using System;

namespace Independentsoft.Office
{
    internal partial class EnumConverter
    {
        /// <summary>
        /// Maps text to a shred pattern by testing two keys in order, and the first exact match
        /// wins. Input equal to the text of id 148986 returns Strip, and input equal to the text of
        /// id 148988 returns Rectangle. Text that differs only in case or in surrounding whitespace
        /// matches neither key, so it also returns None, and a caller cannot tell an absent value
        /// from an unrecognised one.
        /// </summary>
        internal static Independentsoft.Office.Presentation.TransitionShredPattern ParseTransitionShredPattern(string value)
        {
            if (value == jv.vtr(148986))
            {
                return Independentsoft.Office.Presentation.TransitionShredPattern.Strip;
            }
            if (value == jv.vtr(148988))
            {
                return Independentsoft.Office.Presentation.TransitionShredPattern.Rectangle;
            }
            // None has no key of its own in this method and is reached only when both comparisons
            // fail.
            return Independentsoft.Office.Presentation.TransitionShredPattern.None;
        }

        /// <summary>
        /// Reverses ParseTransitionShredPattern using the same two ids, 148986 for Strip and 148988
        /// for Rectangle. Formatting Strip and parsing the result therefore goes through id 148986
        /// in both directions.
        /// </summary>
        internal static String FormatTransitionShredPattern(Independentsoft.Office.Presentation.TransitionShredPattern value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.TransitionShredPattern.Strip:
                    return jv.vtr(148986);
                case Independentsoft.Office.Presentation.TransitionShredPattern.Rectangle:
                    return jv.vtr(148988);
                // None, and any value outside the two named cases, including an integer cast to
                // the enum, lands here. It produces the fallback text of id 53194, which the other
                // Format methods here also use.
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Has the same shape as the shred-pattern parser: id 148938 maps to Diamond, id 148930
        /// maps to Hexagon, and any other input maps to None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.TransitionPattern ParseTransitionPattern(String value)
        {
            if (value == jv.vtr(148938))
            {
                return Independentsoft.Office.Presentation.TransitionPattern.Diamond;
            }
            if (value == jv.vtr(148930))
            {
                return Independentsoft.Office.Presentation.TransitionPattern.Hexagon;
            }
            return Independentsoft.Office.Presentation.TransitionPattern.None;
        }

        /// <summary>
        /// Uses the same two ids as ParseTransitionPattern. If a member is added to the enum, both
        /// this switch and the if-chain in the parser need a matching id. Otherwise the new member
        /// formats to the fallback text, and that text parses back as None.
        /// </summary>
        internal static String FormatTransitionPattern(Independentsoft.Office.Presentation.TransitionPattern value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.TransitionPattern.Diamond:
                    return jv.vtr(148938);
                case Independentsoft.Office.Presentation.TransitionPattern.Hexagon:
                    return jv.vtr(148930);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Left is read through id 82450 and Right through id 32593. Any other text yields None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.TransitionLeftRightDirection ParseTransitionLeftRightDirection(String value)
        {
            if (value == jv.vtr(82450))
            {
                return Independentsoft.Office.Presentation.TransitionLeftRightDirection.Left;
            }
            if (value == jv.vtr(32593))
            {
                return Independentsoft.Office.Presentation.TransitionLeftRightDirection.Right;
            }
            return Independentsoft.Office.Presentation.TransitionLeftRightDirection.None;
        }

        /// <summary>
        /// Writes Left and Right back through the same ids the parser reads. None and out-of-range
        /// values take the fallback branch.
        /// </summary>
        internal static String FormatTransitionLeftRightDirection(Independentsoft.Office.Presentation.TransitionLeftRightDirection value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.TransitionLeftRightDirection.Left:
                    return jv.vtr(82450);
                case Independentsoft.Office.Presentation.TransitionLeftRightDirection.Right:
                    return jv.vtr(32593);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// In is tested first through id 25201, then Out through id 148954. Because each branch
        /// returns at once, if the two ids ever produced the same text the earlier branch would win
        /// and Out could not be returned.
        /// </summary>
        internal static Independentsoft.Office.Presentation.TransitionInOutDirection ParseTransitionInOutDirection(String value)
        {
            if (value == jv.vtr(25201))
            {
                return Independentsoft.Office.Presentation.TransitionInOutDirection.In;
            }
            if (value == jv.vtr(148954))
            {
                return Independentsoft.Office.Presentation.TransitionInOutDirection.Out;
            }
            return Independentsoft.Office.Presentation.TransitionInOutDirection.None;
        }

        /// <summary>
        /// Counterpart of ParseTransitionInOutDirection, keyed on the same ids 25201 and 148954.
        /// </summary>
        internal static String FormatTransitionInOutDirection(Independentsoft.Office.Presentation.TransitionInOutDirection value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.TransitionInOutDirection.In:
                    return jv.vtr(25201);
                case Independentsoft.Office.Presentation.TransitionInOutDirection.Out:
                    return jv.vtr(148954);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Only one member can be parsed. Text equal to id 148958 yields SkipTimed. Everything else
        /// yields None, including keys that the other parsers in this class accept.
        /// </summary>
        internal static Independentsoft.Office.Presentation.PreviousActionType ParsePreviousActionType(String value)
        {
            if (value == jv.vtr(148958))
            {
                return Independentsoft.Office.Presentation.PreviousActionType.SkipTimed;
            }
            return Independentsoft.Office.Presentation.PreviousActionType.None;
        }

        /// <summary>
        /// Written as a negated test instead of a switch, so any value other than SkipTimed returns
        /// the fallback before the SkipTimed key is fetched. Adding a second named member would
        /// mean reshaping this check, not just adding one more branch.
        /// </summary>
        internal static String FormatPreviousActionType(Independentsoft.Office.Presentation.PreviousActionType value)
        {
            if (value != Independentsoft.Office.Presentation.PreviousActionType.SkipTimed)
            {
                return jv.vtr(53194);
            }
            return jv.vtr(148958);
        }

        /// <summary>
        /// Single-key parser like ParsePreviousActionType: text equal to id 148948 yields Seek, and
        /// all other input yields None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.NextActionType ParseNextActionType(String value)
        {
            if (value == jv.vtr(148948))
            {
                return Independentsoft.Office.Presentation.NextActionType.Seek;
            }
            return Independentsoft.Office.Presentation.NextActionType.None;
        }

        /// <summary>
        /// Uses the same negated shape as FormatPreviousActionType. Only Seek reaches the key of id
        /// 148948, and every other value gets the fallback text.
        /// </summary>
        internal static String FormatNextActionType(Independentsoft.Office.Presentation.NextActionType value)
        {
            if (value != Independentsoft.Office.Presentation.NextActionType.Seek)
            {
                return jv.vtr(53194);
            }
            return jv.vtr(148948);
        }

        /// <summary>
        /// Horizontal is matched through id 148911 and Vertical through id 18599, in that order.
        /// Unmatched text yields None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.Direction ParseDirection(String value)
        {
            if (value == jv.vtr(148911))
            {
                return Independentsoft.Office.Presentation.Direction.Horizontal;
            }
            if (value == jv.vtr(18599))
            {
                return Independentsoft.Office.Presentation.Direction.Vertical;
            }
            return Independentsoft.Office.Presentation.Direction.None;
        }

        /// <summary>
        /// Mirrors ParseDirection with the same two ids. None and undefined values produce the
        /// fallback text.
        /// </summary>
        internal static String FormatDirection(Independentsoft.Office.Presentation.Direction value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.Direction.Horizontal:
                    return jv.vtr(148911);
                case Independentsoft.Office.Presentation.Direction.Vertical:
                    return jv.vtr(18599);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Tests three keys in order: Version3 (148898), Version3And4 (148903) and Version4
        /// (148922). Version3And4 has its own key and is matched as one whole string. It is not
        /// assembled from the Version3 and Version4 keys, so the result is always a single named
        /// member or None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.WebBrowserSupport ParseWebBrowserSupport(String value)
        {
            if (value == jv.vtr(148898))
            {
                return Independentsoft.Office.Presentation.WebBrowserSupport.Version3;
            }
            if (value == jv.vtr(148903))
            {
                return Independentsoft.Office.Presentation.WebBrowserSupport.Version3And4;
            }
            if (value == jv.vtr(148922))
            {
                return Independentsoft.Office.Presentation.WebBrowserSupport.Version4;
            }
            return Independentsoft.Office.Presentation.WebBrowserSupport.None;
        }

        /// <summary>
        /// Each WebBrowserSupport member maps to exactly the id its parser tests. Version3And4 is
        /// written as its own key, not as two separate keys.
        /// </summary>
        internal static String FormatWebBrowserSupport(Independentsoft.Office.Presentation.WebBrowserSupport value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.WebBrowserSupport.Version3:
                    return jv.vtr(148898);
                case Independentsoft.Office.Presentation.WebBrowserSupport.Version3And4:
                    return jv.vtr(148903);
                case Independentsoft.Office.Presentation.WebBrowserSupport.Version4:
                    return jv.vtr(148922);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Maps BlackWhite, Color and Grayscale to ids 104033, 148927 and 60985. It sits before its
        /// parser, unlike the pairs above, and that order within the class has no effect on
        /// behaviour.
        /// </summary>
        internal static String FormatPrintColorMode(Independentsoft.Office.Presentation.PrintColorMode value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.PrintColorMode.BlackWhite:
                    return jv.vtr(104033);
                case Independentsoft.Office.Presentation.PrintColorMode.Color:
                    return jv.vtr(148927);
                case Independentsoft.Office.Presentation.PrintColorMode.Grayscale:
                    return jv.vtr(60985);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Example: input equal to the text of id 148927 fails the BlackWhite test, matches the
        /// Color test and returns Color, so the Grayscale test never runs. Input matching none of
        /// the three keys falls through to None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.PrintColorMode ParsePrintColorMode(String value)
        {
            if (value == jv.vtr(104033))
            {
                return Independentsoft.Office.Presentation.PrintColorMode.BlackWhite;
            }
            if (value == jv.vtr(148927))
            {
                return Independentsoft.Office.Presentation.PrintColorMode.Color;
            }
            if (value == jv.vtr(60985))
            {
                return Independentsoft.Office.Presentation.PrintColorMode.Grayscale;
            }
            return Independentsoft.Office.Presentation.PrintColorMode.None;
        }

        /// <summary>
        /// Covers seventeen named members, each with its own id. AllAtOnce uses id 148969, the same
        /// id that both chart build formatters use for their AllAtOnce members. Whole uses id
        /// 66698, which lies outside the block of ids used by the other build types.
        /// </summary>
        internal static String FormatDiagramBuildType(Independentsoft.Office.Presentation.DiagramBuildType value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.DiagramBuildType.AllAtOnce:
                    return jv.vtr(148969);
                case Independentsoft.Office.Presentation.DiagramBuildType.BreadthByLevel:
                    return jv.vtr(148915);
                case Independentsoft.Office.Presentation.DiagramBuildType.BreadthByNode:
                    return jv.vtr(148878);
                case Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwise:
                    return jv.vtr(148888);
                case Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwiseIn:
                    return jv.vtr(148892);
                case Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwiseOut:
                    return jv.vtr(148886);
                case Independentsoft.Office.Presentation.DiagramBuildType.Custom:
                    return jv.vtr(148967);
                case Independentsoft.Office.Presentation.DiagramBuildType.Clockwise:
                    return jv.vtr(148847);
                case Independentsoft.Office.Presentation.DiagramBuildType.ClockwiseIn:
                    return jv.vtr(148844);
                case Independentsoft.Office.Presentation.DiagramBuildType.ClockwiseOut:
                    return jv.vtr(148839);
                case Independentsoft.Office.Presentation.DiagramBuildType.DepthByBranch:
                    return jv.vtr(148857);
                case Independentsoft.Office.Presentation.DiagramBuildType.DepthByNode:
                    return jv.vtr(148811);
                case Independentsoft.Office.Presentation.DiagramBuildType.Down:
                    return jv.vtr(148807);
                case Independentsoft.Office.Presentation.DiagramBuildType.InByRing:
                    return jv.vtr(148826);
                case Independentsoft.Office.Presentation.DiagramBuildType.OutByRing:
                    return jv.vtr(148817);
                case Independentsoft.Office.Presentation.DiagramBuildType.Up:
                    return jv.vtr(148783);
                case Independentsoft.Office.Presentation.DiagramBuildType.Whole:
                    return jv.vtr(66698);
                // None, and any member not listed above, falls back to the text of id 53194, like
                // every other formatter here.
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Tests the seventeen keys in the same order as the cases in FormatDiagramBuildType. Each
        /// test calls jv.vtr again, so parsing AllAtOnce costs one lookup and one comparison.
        /// Unmatched input costs seventeen lookups and seventeen comparisons before it returns
        /// None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.DiagramBuildType ParseDiagramBuildType(String value)
        {
            // AllAtOnce's key 148969 is also tested first by the two chart build parsers, so one
            // text stands for that choice in all three enums.
            if (value == jv.vtr(148969))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.AllAtOnce;
            }
            if (value == jv.vtr(148915))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.BreadthByLevel;
            }
            if (value == jv.vtr(148878))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.BreadthByNode;
            }
            if (value == jv.vtr(148888))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwise;
            }
            if (value == jv.vtr(148892))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwiseIn;
            }
            if (value == jv.vtr(148886))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.CounterClockwiseOut;
            }
            if (value == jv.vtr(148967))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.Custom;
            }
            if (value == jv.vtr(148847))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.Clockwise;
            }
            if (value == jv.vtr(148844))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.ClockwiseIn;
            }
            if (value == jv.vtr(148839))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.ClockwiseOut;
            }
            if (value == jv.vtr(148857))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.DepthByBranch;
            }
            if (value == jv.vtr(148811))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.DepthByNode;
            }
            if (value == jv.vtr(148807))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.Down;
            }
            if (value == jv.vtr(148826))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.InByRing;
            }
            if (value == jv.vtr(148817))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.OutByRing;
            }
            if (value == jv.vtr(148783))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.Up;
            }
            // Whole is the last test. Any text that reaches this point and does not match its key
            // falls through to None.
            if (value == jv.vtr(66698))
            {
                return Independentsoft.Office.Presentation.DiagramBuildType.Whole;
            }
            return Independentsoft.Office.Presentation.DiagramBuildType.None;
        }

        /// <summary>
        /// Maps five web colour choices to ids 148780, 148787, 148747, 148760 and 148207. Unlisted
        /// values get the fallback text.
        /// </summary>
        internal static String FormatWebColorType(Independentsoft.Office.Presentation.WebColorType value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.WebColorType.BlackTextOnWhite:
                    return jv.vtr(148780);
                case Independentsoft.Office.Presentation.WebColorType.Browser:
                    return jv.vtr(148787);
                case Independentsoft.Office.Presentation.WebColorType.PresentationAccent:
                    return jv.vtr(148747);
                case Independentsoft.Office.Presentation.WebColorType.PresentationText:
                    return jv.vtr(148760);
                case Independentsoft.Office.Presentation.WebColorType.WhiteTextOnBlack:
                    return jv.vtr(148207);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Example: input equal to the text of id 148207 fails the BlackTextOnWhite, Browser,
        /// PresentationAccent and PresentationText tests in turn, then returns WhiteTextOnBlack on
        /// the fifth comparison.
        /// </summary>
        internal static Independentsoft.Office.Presentation.WebColorType ParseWebColorType(String value)
        {
            if (value == jv.vtr(148780))
            {
                return Independentsoft.Office.Presentation.WebColorType.BlackTextOnWhite;
            }
            if (value == jv.vtr(148787))
            {
                return Independentsoft.Office.Presentation.WebColorType.Browser;
            }
            if (value == jv.vtr(148747))
            {
                return Independentsoft.Office.Presentation.WebColorType.PresentationAccent;
            }
            if (value == jv.vtr(148760))
            {
                return Independentsoft.Office.Presentation.WebColorType.PresentationText;
            }
            if (value == jv.vtr(148207))
            {
                return Independentsoft.Office.Presentation.WebColorType.WhiteTextOnBlack;
            }
            return Independentsoft.Office.Presentation.WebColorType.None;
        }

        /// <summary>
        /// Shares its keys, branch for branch and in the same order, with
        /// ParseEmbeddedChartBuildType, so a given text maps to the same-named member in either
        /// chart enum. Category uses id 26693 and CategoryElement uses id 148222.
        /// </summary>
        internal static Independentsoft.Office.Presentation.AnimationChartBuildType ParseAnimationChartBuildType(String value)
        {
            // Reuses id 148969, the AllAtOnce key of the diagram build parser, so one text means
            // all-at-once for diagrams and for charts.
            if (value == jv.vtr(148969))
            {
                return Independentsoft.Office.Presentation.AnimationChartBuildType.AllAtOnce;
            }
            if (value == jv.vtr(26693))
            {
                return Independentsoft.Office.Presentation.AnimationChartBuildType.Category;
            }
            if (value == jv.vtr(148222))
            {
                return Independentsoft.Office.Presentation.AnimationChartBuildType.CategoryElement;
            }
            if (value == jv.vtr(148171))
            {
                return Independentsoft.Office.Presentation.AnimationChartBuildType.Series;
            }
            if (value == jv.vtr(148171))
            {
                return Independentsoft.Office.Presentation.AnimationChartBuildType.SeriesElement;
            }
            return Independentsoft.Office.Presentation.AnimationChartBuildType.None;
        }

        /// <summary>
        /// Uses the same id for each member as FormatEmbeddedChartBuildType. Changing an id in only
        /// one of the two methods would make the two chart enums write different text for the
        /// same-named member.
        /// </summary>
        internal static String FormatAnimationChartBuildType(Independentsoft.Office.Presentation.AnimationChartBuildType value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.AnimationChartBuildType.AllAtOnce:
                    return jv.vtr(148969);
                case Independentsoft.Office.Presentation.AnimationChartBuildType.Category:
                    return jv.vtr(26693);
                case Independentsoft.Office.Presentation.AnimationChartBuildType.CategoryElement:
                    return jv.vtr(148222);
                case Independentsoft.Office.Presentation.AnimationChartBuildType.Series:
                    return jv.vtr(148171);
                case Independentsoft.Office.Presentation.AnimationChartBuildType.SeriesElement:
                    return jv.vtr(148171);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Mirror of ParseAnimationChartBuildType for the embedded-chart enum, with the same ids
        /// tested in the same order. The first matching branch returns, and anything unmatched
        /// yields None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.EmbeddedChartBuildType ParseEmbeddedChartBuildType(String value)
        {
            if (value == jv.vtr(148969))
            {
                return Independentsoft.Office.Presentation.EmbeddedChartBuildType.AllAtOnce;
            }
            if (value == jv.vtr(26693))
            {
                return Independentsoft.Office.Presentation.EmbeddedChartBuildType.Category;
            }
            if (value == jv.vtr(148222))
            {
                return Independentsoft.Office.Presentation.EmbeddedChartBuildType.CategoryElement;
            }
            if (value == jv.vtr(148171))
            {
                return Independentsoft.Office.Presentation.EmbeddedChartBuildType.Series;
            }
            if (value == jv.vtr(148171))
            {
                return Independentsoft.Office.Presentation.EmbeddedChartBuildType.SeriesElement;
            }
            return Independentsoft.Office.Presentation.EmbeddedChartBuildType.None;
        }

        /// <summary>
        /// Writes each embedded-chart member through the same id that ParseEmbeddedChartBuildType
        /// tests for it. None and undefined values use the fallback id 53194.
        /// </summary>
        internal static String FormatEmbeddedChartBuildType(Independentsoft.Office.Presentation.EmbeddedChartBuildType value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.EmbeddedChartBuildType.AllAtOnce:
                    return jv.vtr(148969);
                case Independentsoft.Office.Presentation.EmbeddedChartBuildType.Category:
                    return jv.vtr(26693);
                case Independentsoft.Office.Presentation.EmbeddedChartBuildType.CategoryElement:
                    return jv.vtr(148222);
                case Independentsoft.Office.Presentation.EmbeddedChartBuildType.Series:
                    return jv.vtr(148171);
                case Independentsoft.Office.Presentation.EmbeddedChartBuildType.SeriesElement:
                    return jv.vtr(148171);
                default:
                    return jv.vtr(53194);
            }
        }

        /// <summary>
        /// Background is read through id 101814 and Shape through id 106585. Any other text,
        /// including keys that the chart or diagram parsers accept, yields None.
        /// </summary>
        internal static Independentsoft.Office.Presentation.DiagramAnimationBuildStep ParseDiagramAnimationBuildStep(String value)
        {
            if (value == jv.vtr(101814))
            {
                return Independentsoft.Office.Presentation.DiagramAnimationBuildStep.Background;
            }
            if (value == jv.vtr(106585))
            {
                return Independentsoft.Office.Presentation.DiagramAnimationBuildStep.Shape;
            }
            return Independentsoft.Office.Presentation.DiagramAnimationBuildStep.None;
        }

        /// <summary>
        /// Formats the two build steps through the same ids the parser reads. None and out-of-range
        /// values take the fallback text, as in every formatter in this class.
        /// </summary>
        internal static String FormatDiagramAnimationBuildStep(Independentsoft.Office.Presentation.DiagramAnimationBuildStep value)
        {
            switch (value)
            {
                case Independentsoft.Office.Presentation.DiagramAnimationBuildStep.Background:
                    return jv.vtr(101814);
                case Independentsoft.Office.Presentation.DiagramAnimationBuildStep.Shape:
                    return jv.vtr(106585);
                default:
                    return jv.vtr(53194);
            }
        }
    }
}
