/*
 * Declares the chart option sets as plain enums, plus the IAxis interface, whose only member is a
 * Clone method that returns IAxis. Every enum here ends with a None member and none sets explicit
 * values, so each member's integer is its position in the list. The first member is 0, which is
 * also what default(T) and an unassigned field give, so an unset value never reads as None.
 * Nothing in this file converts, parses or checks these values; reordering or inserting members
 * changes the integers behind every later member.
 */
using System;

namespace Independentsoft.Office.Charts
{
    /// <summary>
    /// Bottom is 0 and None is 4, so an AxisPosition field that is never assigned reads as Bottom
    /// rather than None.
    /// </summary>
    public enum AxisPosition
    {
        Bottom,
        Left,
        Right,
        Top,
        None
    }

    public enum BarDirection
    {
        Bar,
        Column,
        None
    }

    /// <summary>
    /// The integers differ from Grouping below even where names match: here Stacked is 2 and
    /// Standard is 3, there Stacked is 1 and Standard is 2. Convert between the two types by name,
    /// not by casting the number.
    /// </summary>
    public enum BarGrouping
    {
        Clustered,
        PercentStacked,
        Stacked,
        Standard,
        None
    }

    /// <summary>
    /// Members are in alphabetical order, not order of size, so comparing their integers says
    /// nothing about magnitude: Billions is 0 and Hundreds is 2.
    /// </summary>
    public enum BuiltInUnit
    {
        Billions,
        HundredMillions,
        Hundreds,
        HundredThousands,
        Millions,
        TenMillions,
        TenThousands,
        Thousands,
        Trillions,
        None
    }

    public enum CrossBetween
    {
        Between,
        MidpointOfCategory,
        None
    }

    /// <summary>
    /// Here Zero is the first member, value 0, and so also the default. In DisplayBlanksAs below,
    /// Zero is the third member, value 2.
    /// </summary>
    public enum Crosses
    {
        Zero,
        Minimum,
        Maximum,
        None
    }

    public enum DataLabelPosition
    {
        Bottom,
        BestFit,
        Center,
        InsideBase,
        InsideEnd,
        Left,
        OutsideEnd,
        Right,
        Top,
        None
    }

    public enum DisplayBlanksAs
    {
        Gap,
        Span,
        Zero,
        None
    }

    public enum ErrorBarDirection
    {
        X,
        Y,
        None
    }

    public enum ErrorBarType
    {
        Both,
        Minus,
        Plus,
        None
    }

    public enum ErrorValueType
    {
        Custom,
        Fixed,
        Percentage,
        StandardDeviation,
        StandardError,
        None
    }

    public enum Grouping
    {
        PercentStacked,
        Stacked,
        Standard,
        None
    }

    /// <summary>
    /// Because Clone returns the interface type, a caller holding any axis can copy it without
    /// knowing its concrete class, but must cast the result to reach members that IAxis does not
    /// declare.
    /// </summary>
    public interface IAxis
    {
        IAxis Clone();
    }

    public enum LabelAlignment
    {
        Center,
        Left,
        Right,
        None
    }

    public enum LayoutMode
    {
        Edge,
        Factor,
        None
    }

    public enum LayoutTarget
    {
        Inner,
        Outer,
        None
    }

    public enum LegendPosition
    {
        Bottom,
        Left,
        Right,
        Top,
        TopRight,
        None
    }

    public enum MarkerStyle
    {
        Circle,
        Dash,
        Diamond,
        Dot,
        Picture,
        Plus,
        Square,
        Star,
        Triangle,
        X,
        None
    }

    public enum OfPieType
    {
        Bar,
        Pie,
        None
    }

    public enum Orientation
    {
        MaximumToMinimum,
        MinimumToMaximum,
        None
    }

    /// <summary>
    /// There are 66 paper and envelope sizes before None, so None is 66. LetterPaper is 0 and is
    /// what an unset field holds. A4Paper, as one example, is 13.
    /// </summary>
    public enum PaperSize
    {
        LetterPaper,
        LegalPaper,
        StandardPaper10x11,
        StandardPaper10x14,
        StandardPaper11x17,
        StandardPaper15x11,
        StandardPaper9x11,
        SuperAPaper,
        A2Paper,
        A3Paper,
        A3ExtraPaper,
        A3ExtraTransversePaper,
        A3TransversePaper,
        A4Paper,
        A4ExtraPaper,
        A4PlusPaper,
        A4TransversePaper,
        A4SmallPaper,
        A5Paper,
        A5ExtraPaper,
        A5TransversePaper,
        SuperBPaper,
        B4Paper,
        B5Paper,
        ISOB5ExtraPaper,
        JISB5TransversePaper,
        CPaper,
        DPaper,
        Pound10Envelope,
        Pound11Envelope,
        Pound12Envelope,
        Pound14Envelope,
        Pound9Envelope,
        B4Envelope,
        B5Envelope,
        B6Envelope,
        C3Envelope,
        C4Envelope,
        C5Envelope,
        C6Envelope,
        C65Envelope,
        DLEnvelope,
        InviteEnvelope,
        ItalyEnvelope,
        MonarchEnvelope,
        Envelope634,
        EPaper,
        ExecutivePaper,
        GermanLegalFanfold,
        GermanStandardFanfold,
        USStandardFanfold,
        FolioPaper,
        ISOB4,
        JapaneseDoublePostcard,
        LedgerPaper,
        LegalExtraPaper,
        LetterExtraPaper,
        LetterExtraTransversePaper,
        LetterPlusPaper,
        LetterTransversePaper,
        LetterSmallPaper,
        NotePaper,
        QuartoPaper,
        StatementPaper,
        TabloidPaper,
        TabloidExtraPaper,
        None
    }

    public enum PictureFormat
    {
        Stack,
        StackScale,
        Stretch,
        None
    }
    
    /// <summary>
    /// Default and None are separate values, 0 and 3, so code that tests for "not set" must pick
    /// which of the two it means.
    /// </summary>
    public enum PrintedPageOrientation
    {
        Default,
        Landscape,
        Portrait,
        None
    }

    public enum RadarStyle
    {
        Filled,
        Marker,
        Standard,
        None
    }

    public enum ScatterStyle
    {
        Line,
        LineMarker,
        Marker,
        Smooth,
        SmoothMarker,
        None
    }

    public enum ShapeType
    {
        Box,
        Cone,
        ConeToMax,
        Cylinder,
        Pyramid,
        PyramidToMax,
        None
    }

    public enum SizeRepresents
    {
        Area,
        Width,
        None
    }

    /// <summary>
    /// Auto (0) is a separate value from None (5), and Auto is what an unassigned field holds.
    /// </summary>
    public enum SplitType
    {
        Auto,
        Custom,
        Percent,
        Position,
        Value,
        None
    }

    public enum TickLabelPosition
    {
        High,
        Low,
        NextTo,
        None
    }

    public enum TickMark
    {
        Cross,
        Inside,
        Outside,
        None
    }

    public enum TimeUnit
    {
        Days,
        Months,
        Years,
        None
    }

    /// <summary>
    /// Exponential is 0, so a trendline type that is never set reads as Exponential.
    /// </summary>
    public enum TrendlineType
    {
        Exponential,
        Linear,
        Logarithmic,
        MovingAverage,
        Polynomial,
        Power,
        None
    }
}
