/*
 * Declares the diagram option sets as enums, plus the IElement and ILayoutNodeElement interfaces,
 * each of which has only a Clone method typed to itself. No enum sets explicit values, so each
 * integer is the member's position in the list, and the first member is both 0 and the default.
 * Each enum ends with None. Several enums also have a separate Unknown, UnknownRelationship or
 * NoNode member with its own value, so "not set" and "unrecognised" stay distinct. Some names
 * recur across types with different integers, such as Node in ElementType and PointType, so values
 * must be converted by name.
 */
using System;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Composite is 0, so an unassigned AlgorithmType reads as Composite, not None.
    /// </summary>
    public enum AlgorithmType
    {
        Composite,

        Connector,
        Cycle,

        HierarchyChild,

        HierarchyRoot,

        Linear,

        Pyramid,
        Snake,

        Space,

        Text,

        None
    }

    public enum AnimationLevel
    {
        FromCenter,

        ByLevel,

        DisableLevelAtOnce,

        None
    }

    /// <summary>
    /// NoNode (7) and None (13) are different values. Only None is at the end of the list.
    /// </summary>
    public enum AxisType
    {
        Ancestor,
        AncestorOrSelf,

        Child,

        Descendant,

        DescendantOrSelf,

        Follow,
        FollowSibling,

        NoNode,

        Parent,
        Preceding,

        PrecedingSibling,

        Root,
        Self,

        None
    }

    /// <summary>
    /// This type has only Equal (0), GreaterThanOrEqualTo (1) and LessThanOrEqualTo (2).
    /// FunctionOperator below puts GreaterThanOrEqualTo at 2, so an integer cast between the two
    /// types maps operators wrongly.
    /// </summary>
    public enum BooleanOperator
    {
        Equal,
        GreaterThanOrEqualTo,

        LessThanOrEqualTo,

        None
    }

    public enum ChildOrder
    {
        Bottom,
        Top,

        None
    }

    public enum ColorApplicationMethod
    {
        Cycle,

        Repeat,

        Span,

        None
    }

    /// <summary>
    /// UnknownRelationship (3) sits just before None (4) and is a separate value from it.
    /// </summary>
    public enum ConnectionType
    {
        ParentOf,
        PresentationOf,

        PresentationParentOf,

        UnknownRelationship,
        None
    }

    public enum ConstraintRelationship
    {
        Child,

        Descendant,

        Self,
        None
    }

    /// <summary>
    /// Unknown is not at either end: it is 21, between LeftOffset (20) and PrimaryFontSize (22).
    /// None is the last member, at 64.
    /// </summary>
    public enum ConstraintType
    {
        AlignmentOffset,

        Bottom,
        BeginningMargin,
        BeginningPadding,
        BendingDistance,
        BottomMargin,
        BottomOffset,
        ConnectionDistance,
        CenterHeight,

        CenterXOffset,

        CenterWidth,

        CenterYOffset,

        Diameter,

        EndMargin,
        EndPadding,

        Height,

        ArrowheadHeight,
        HeightOffset,

        Left,

        LeftMargin,

        LeftOffset,
        Unknown,
        PrimaryFontSize,

        PyramidAccentRatio,

        Right,

        RightMargin,

        RightOffset,

        SecondaryFontSize,

        SecondarySiblingSpacing,

        SiblingSpacing,

        Spacing,

        StemThickness,

        Top,

        TopMargin,

        TopOffset,

        /// <summary>
        /// The 26 UserDefined members run in a single block, from UserDefinedA at 35 to
        /// UserDefinedZ at 60. Inserting any member above them shifts all 26.
        /// </summary>
        UserDefinedA,

        UserDefinedB,

        UserDefinedC,

        UserDefinedD,

        UserDefinedE,

        UserDefinedF,

        UserDefinedG,

        UserDefinedH,

        UserDefinedI,

        UserDefinedJ,

        UserDefinedK,

        UserDefinedL,

        UserDefinedM,

        UserDefinedN,

        UserDefinedO,

        UserDefinedP,

        UserDefinedQ,

        UserDefinedR,

        UserDefinedS,

        UserDefinedT,

        UserDefinedU,

        UserDefinedV,

        UserDefinedW,

        UserDefinedX,

        UserDefinedY,

        UserDefinedZ,
        Width,

        ArrowheadWidth,
        WidthOffset,

        None
    }

    /// <summary>
    /// This type is separate from the Direction member of VariableType, which is a plain enum value
    /// (5) with no link to this type.
    /// </summary>
    public enum Direction
    {
        Normal,

        Reversed,

        None
    }

    /// <summary>
    /// Node is 3 here but 2 in PointType, because this list adds All and starts with Assistant
    /// rather than AssistantElement.
    /// </summary>
    public enum ElementType
    {
        All,

        Assistant,
        Document,
        Node,

        NonAssistant,

        NonNormal,

        Normal,

        ParentTransition,

        Presentation,

        SiblingTransition,

        None
    }

    /// <summary>
    /// This type has six comparisons before None (6). Equal is 0, so an unset operator reads as
    /// Equal.
    /// </summary>
    public enum FunctionOperator
    {
        Equal,
        GreaterThan,
        GreaterThanOrEqualTo,
        LessThan,
        LessThanOrEqualTo,
        NotEqual,
        None
    }

    public enum FunctionType
    {
        Count,
        Depth,
        MaxDepth,
        Position,

        PositionEven,

        PositionOdd,

        ReversePosition,

        Variable,

        None
    }

    public enum HierarchyBranchStyle
    {
        Hanging,

        Initial,

        Left,

        Right,

        Standard,

        None
    }

    public enum HueDirection
    {
        Counterclockwise,

        Clockwise,

        None
    }

    /// <summary>
    /// Each Clone here returns its own interface type, so callers can copy an element through the
    /// interface and cast the result to reach members that the interface does not declare.
    /// </summary>
    public interface IElement
    {
        IElement Clone();
    }

    public interface ILayoutNodeElement
    {
        ILayoutNodeElement Clone();
    }

    public enum PointType
    {
        AssistantElement,

        Document,
        Node,
        ParentTransition,

        Presentation,

        SiblingTransition,

        None
    }

    public enum OneByOneAnimation
    {
        ByBranchOneByOne,

        DisableOneByOne,

        OneByOne,
        None
    }

    /// <summary>
    /// TextAlignment is 0 and the default. The remaining members are not in alphabetical order, so
    /// do not assume that the integers follow the names.
    /// </summary>
    public enum ParameterType
    {
        TextAlignment,
        AspectRatio,

        AutoTextRotation,

        BeginningPoints,

        BeginningArrowheadStyle,

        BendPoint,

        Breakpoint,

        BreakpointFixedValue,
        ChildAlignment,

        ChildDirection,

        ConnectionRoute,

        ContinueDirection,

        CenterShapeMapping,

        ConnectorDimension,

        DestinationNode,

        EndPoints,
        EndStyle,

        FallbackScale,

        FlowDirection,

        GrowDirection,

        HierarchyAlignment,

        HorizontalAlignment,

        LinearDirection,

        LineSpacingAfterChildrenParagraph,

        LineSpacingAfterParentParagraph,

        LineSpacingChildren,
        LineSpacingParent,

        NodeHorizontalAlignment,

        NodeVerticalAlignment,

        Offset,

        ParentTextLeftToRightAlignment,
        ParentTextRightToLeftAlignment,
        PyramidAccentBackgroundNode,
        PyramidAccentPosition,
        PyramidAccentTextMargin,
        PyramidAccentTextNode,
        PyramidLevelNode,
        RotationPath,
        RouteShortestDistance,
        SecondaryChildAlignment,
        SecondaryLinearDirection,
        ShapeTextLeftToRightAlignment,
        ShapeTextRightToLeftAlignment,

        SpanAngle,

        SourceNode,
        StartAngle,

        StartBulletsAtLevel,
        StartElement,
        TextAnchorHorizontal,

        TextAnchorHorizontalWithChildren,

        TextAnchorVertical,
        TextAnchorVerticalWithChildren,

        TextBlockDirection,

        TextDirection,
        VerticalAlignment,
        None
    }

    public enum ShapeResizeStyle
    {
        Exact,

        Relative,

        None
    }

    /// <summary>
    /// Unknown is 7, between HierarchyBranch (6) and OrganizationalChartAlgorithm (8), and None is
    /// 10. The AnimationLevel member is only a value of this enum and is unrelated to the
    /// AnimationLevel enum type.
    /// </summary>
    public enum VariableType
    {
        AnimationLevel,

        AnimateOne,

        BulletsEnabled,
        ChildMax,

        ChildPreference,
        Direction,

        HierarchyBranch,

        Unknown,

        OrganizationalChartAlgorithm,

        ResizeHandles,

        None
    }
}
