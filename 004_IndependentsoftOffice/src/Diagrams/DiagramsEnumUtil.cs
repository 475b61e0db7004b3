/*
 * Converts between short text tokens and the enum values of the diagram model, in both directions,
 * and between whitespace-separated token lists and arrays. Each enum has a pair of overloads under
 * one name. The string overload compares the token exactly and case-sensitively and falls back to
 * the enum's None member. The enum overload writes the token back and falls back to "none", or to
 * "None" for connection and point types. The list readers split text with ParseValues and run a
 * single-token reader on each piece, while the list writers join single-token results with one
 * space. No state is kept, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Holds only static methods and no fields, so each result depends only on the argument passed
    /// in.
    /// </summary>
    internal class DiagramsEnumUtil
    {
        /// <summary>
        /// Returns true only for the exact strings "1" and "true". The comparison is ordinal and
        /// case-sensitive, so "True", "TRUE", " 1", "yes", an empty string and null all give false
        /// instead of raising an error. "0" and "false" also give false, through the same fallback
        /// as any misspelled value.
        /// </summary>
        internal static bool ParseBoolean(string booleanString)
        {
            if (booleanString == "1" || booleanString == "true")
            {
                return true;
            }

            // Every input that is not one of the two accepted strings lands here, so a caller
            // cannot tell a written false from malformed text.
            return false;
        }

        /// <summary>
        /// Only "ccw" and "cw" are recognised. Anything else, including "none", null or a
        /// differently cased "CW", becomes HueDirection.None, so the token that the writer below
        /// produces for None reads back to None.
        /// </summary>
        internal static HueDirection ParseHueDirection(string direction)
        {
            if (direction == "ccw")
            {
                return HueDirection.Counterclockwise;
            }

            if (direction == "cw")
            {
                return HueDirection.Clockwise;
            }

            // The literal "none" also reaches this fallback, because it has no branch of its own.
            return HueDirection.None;
        }

        /// <summary>
        /// Counterclockwise gives "ccw", Clockwise gives "cw", and every other value gives "none".
        /// Because the checks are plain equality tests, an integer cast to HueDirection that
        /// matches no named member also falls to "none". Round trip: Clockwise → "cw" → Clockwise,
        /// and None → "none" → None.
        /// </summary>
        internal static string ParseHueDirection(HueDirection direction)
        {
            if (direction == HueDirection.Counterclockwise)
            {
                return "ccw";
            }

            if (direction == HueDirection.Clockwise)
            {
                return "cw";
            }

            return "none";
        }

        /// <summary>
        /// Recognises "cycle", "repeat" and "span". The input is not trimmed, so " span" with a
        /// leading space falls through to ColorApplicationMethod.None, as do null and "none".
        /// </summary>
        internal static ColorApplicationMethod ParseColorApplicationMethod(string type)
        {
            if (type == "cycle")
            {
                return ColorApplicationMethod.Cycle;
            }

            if (type == "repeat")
            {
                return ColorApplicationMethod.Repeat;
            }

            if (type == "span")
            {
                return ColorApplicationMethod.Span;
            }

            return ColorApplicationMethod.None;
        }

        /// <summary>
        /// Writes the token that the reader above accepts for each of the three named methods. None
        /// and unnamed values become "none", which reads back as None, so Cycle, Repeat, Span and
        /// None each survive a round trip unchanged.
        /// </summary>
        internal static string ParseColorApplicationMethod(ColorApplicationMethod type)
        {
            if (type == ColorApplicationMethod.Cycle)
            {
                return "cycle";
            }

            if (type == ColorApplicationMethod.Repeat)
            {
                return "repeat";
            }

            if (type == ColorApplicationMethod.Span)
            {
                return "span";
            }

            return "none";
        }

        /// <summary>
        /// Uses single-letter tokens: "b" is Bottom and "t" is Top. Uppercase "B" or "T", longer
        /// words such as "top", and null all give ChildOrder.None.
        /// </summary>
        internal static ChildOrder ParseChildOrder(string order)
        {
            if (order == "b")
            {
                return ChildOrder.Bottom;
            }

            if (order == "t")
            {
                return ChildOrder.Top;
            }

            return ChildOrder.None;
        }

        /// <summary>
        /// Bottom gives "b" and Top gives "t". Any other order, ChildOrder.None included, is
        /// written as "none", which the reader returns as None.
        /// </summary>
        internal static string ParseChildOrder(ChildOrder order)
        {
            if (order == ChildOrder.Bottom)
            {
                return "b";
            }

            if (order == ChildOrder.Top)
            {
                return "t";
            }

            return "none";
        }

        /// <summary>
        /// Maps six comparison tokens to operators: "equ", "gt", "gte", "lt", "lte" and "neq". Each
        /// test compares the whole string, so "gt" never captures "gte" and the order of the checks
        /// does not change the result. Unknown input gives FunctionOperator.None.
        /// </summary>
        internal static FunctionOperator ParseFunctionOperator(string op)
        {
            if (op == "equ")
            {
                return FunctionOperator.Equal;
            }

            if (op == "gt")
            {
                return FunctionOperator.GreaterThan;
            }

            if (op == "gte")
            {
                return FunctionOperator.GreaterThanOrEqualTo;
            }

            if (op == "lt")
            {
                return FunctionOperator.LessThan;
            }

            if (op == "lte")
            {
                return FunctionOperator.LessThanOrEqualTo;
            }

            if (op == "neq")
            {
                return FunctionOperator.NotEqual;
            }

            // Reached for null, for the empty string, for unknown tokens and for "none" itself.
            return FunctionOperator.None;
        }

        /// <summary>
        /// Emits the same six tokens that the reader accepts. Every other value, including
        /// FunctionOperator.None, becomes "none". Example: LessThanOrEqualTo → "lte" →
        /// LessThanOrEqualTo.
        /// </summary>
        internal static string ParseFunctionOperator(FunctionOperator op)
        {
            if (op == FunctionOperator.Equal)
            {
                return "equ";
            }

            if (op == FunctionOperator.GreaterThan)
            {
                return "gt";
            }

            if (op == FunctionOperator.GreaterThanOrEqualTo)
            {
                return "gte";
            }

            if (op == FunctionOperator.LessThan)
            {
                return "lt";
            }

            if (op == FunctionOperator.LessThanOrEqualTo)
            {
                return "lte";
            }

            if (op == FunctionOperator.NotEqual)
            {
                return "neq";
            }

            return "none";
        }

        /// <summary>
        /// Recognises ten tokens. Here "none" is not the fallback: it maps to VariableType.Unknown,
        /// while text that matches nothing, such as null, "" or "None", maps to VariableType.None.
        /// A caller can therefore tell an explicit "none" apart from a missing or unrecognised
        /// token.
        /// </summary>
        internal static VariableType ParseVariableType(string type)
        {
            if (type == "animLvl")
            {
                return VariableType.AnimationLevel;
            }

            if (type == "animOne")
            {
                return VariableType.AnimateOne;
            }

            if (type == "bulEnabled")
            {
                return VariableType.BulletsEnabled;
            }

            if (type == "chMax")
            {
                return VariableType.ChildMax;
            }

            if (type == "chPref")
            {
                return VariableType.ChildPreference;
            }

            if (type == "dir")
            {
                return VariableType.Direction;
            }

            if (type == "hierBranch")
            {
                return VariableType.HierarchyBranch;
            }

            // The explicit "none" gets a member of its own, separate from the final fallback
            // below.
            if (type == "none")
            {
                return VariableType.Unknown;
            }

            if (type == "orgChart")
            {
                return VariableType.OrganizationalChartAlgorithm;
            }

            if (type == "resizeHandles")
            {
                return VariableType.ResizeHandles;
            }

            return VariableType.None;
        }

        /// <summary>
        /// Writes each of the ten members that the reader produces back to its token.
        /// VariableType.Unknown and VariableType.None are both written as "none", and reading that
        /// token gives Unknown. So None → "none" → Unknown, while every other named member survives
        /// the round trip unchanged.
        /// </summary>
        internal static string ParseVariableType(VariableType type)
        {
            if (type == VariableType.AnimationLevel)
            {
                return "animLvl";
            }

            if (type == VariableType.AnimateOne)
            {
                return "animOne";
            }

            if (type == VariableType.BulletsEnabled)
            {
                return "bulEnabled";
            }

            if (type == VariableType.ChildMax)
            {
                return "chMax";
            }

            if (type == VariableType.ChildPreference)
            {
                return "chPref";
            }

            if (type == VariableType.Direction)
            {
                return "dir";
            }

            if (type == VariableType.HierarchyBranch)
            {
                return "hierBranch";
            }

            // Produces the same "none" as the final return, so Unknown and None look the same once
            // written.
            if (type == VariableType.Unknown)
            {
                return "none";
            }

            if (type == VariableType.OrganizationalChartAlgorithm)
            {
                return "orgChart";
            }

            if (type == VariableType.ResizeHandles)
            {
                return "resizeHandles";
            }

            return "none";
        }

        /// <summary>
        /// Reads one of eight function tokens: "cnt", "depth", "maxDepth", "pos", "posEven",
        /// "posOdd", "revPos" and "var". Matching is case-sensitive, so "maxdepth" or "MaxDepth"
        /// give FunctionType.None, as do null and "none".
        /// </summary>
        internal static FunctionType ParseFunctionType(string type)
        {
            if (type == "cnt")
            {
                return FunctionType.Count;
            }

            if (type == "depth")
            {
                return FunctionType.Depth;
            }

            if (type == "maxDepth")
            {
                return FunctionType.MaxDepth;
            }

            if (type == "pos")
            {
                return FunctionType.Position;
            }

            if (type == "posEven")
            {
                return FunctionType.PositionEven;
            }

            if (type == "posOdd")
            {
                return FunctionType.PositionOdd;
            }

            if (type == "revPos")
            {
                return FunctionType.ReversePosition;
            }

            if (type == "var")
            {
                return FunctionType.Variable;
            }

            return FunctionType.None;
        }

        /// <summary>
        /// Each of the eight members gives its token, and FunctionType.None or an unnamed value
        /// gives "none". Example: PositionOdd → "posOdd" → PositionOdd.
        /// </summary>
        internal static string ParseFunctionType(FunctionType type)
        {
            if (type == FunctionType.Count)
            {
                return "cnt";
            }

            if (type == FunctionType.Depth)
            {
                return "depth";
            }

            if (type == FunctionType.MaxDepth)
            {
                return "maxDepth";
            }

            if (type == FunctionType.Position)
            {
                return "pos";
            }

            if (type == FunctionType.PositionEven)
            {
                return "posEven";
            }

            if (type == FunctionType.PositionOdd)
            {
                return "posOdd";
            }

            if (type == FunctionType.ReversePosition)
            {
                return "revPos";
            }

            if (type == FunctionType.Variable)
            {
                return "var";
            }

            return "none";
        }

        /// <summary>
        /// Recognises "parOf", "presOf", "presParOf" and "unknownRelationship". There is no
        /// separate member for "none"; it falls through with every other unmatched string to
        /// ConnectionType.None.
        /// </summary>
        internal static ConnectionType ParseConnectionType(string type)
        {
            if (type == "parOf")
            {
                return ConnectionType.ParentOf;
            }

            if (type == "presOf")
            {
                return ConnectionType.PresentationOf;
            }

            if (type == "presParOf")
            {
                return ConnectionType.PresentationParentOf;
            }

            if (type == "unknownRelationship")
            {
                return ConnectionType.UnknownRelationship;
            }

            return ConnectionType.None;
        }

        /// <summary>
        /// Writes the four named members as the tokens that the reader accepts.
        /// </summary>
        internal static string ParseConnectionType(ConnectionType type)
        {
            if (type == ConnectionType.ParentOf)
            {
                return "parOf";
            }

            if (type == ConnectionType.PresentationOf)
            {
                return "presOf";
            }

            if (type == ConnectionType.PresentationParentOf)
            {
                return "presParOf";
            }

            if (type == ConnectionType.UnknownRelationship)
            {
                return "unknownRelationship";
            }

            // Returns "None" with a capital N, where most writers in this class return lowercase
            // "none". The reader has no branch for "None", but the string still reaches the
            // reader's fallback, so ConnectionType.None round-trips to None.
            return "None";
        }

        /// <summary>
        /// Recognises six tokens: "asst", "doc", "node", "parTrans", "pres" and "sibTrans". Several
        /// of these are also accepted by ParseElementType, but the two readers return different
        /// enum types and work independently. For example, "all" or "norm" are valid for
        /// ElementType but give PointType.None here.
        /// </summary>
        internal static PointType ParsePointType(string type)
        {
            if (type == "asst")
            {
                return PointType.AssistantElement;
            }

            if (type == "doc")
            {
                return PointType.Document;
            }

            if (type == "node")
            {
                return PointType.Node;
            }

            if (type == "parTrans")
            {
                return PointType.ParentTransition;
            }

            if (type == "pres")
            {
                return PointType.Presentation;
            }

            if (type == "sibTrans")
            {
                return PointType.SiblingTransition;
            }

            return PointType.None;
        }

        /// <summary>
        /// Writes the six named members as the tokens that the reader accepts.
        /// </summary>
        internal static string ParsePointType(PointType type)
        {
            if (type == PointType.AssistantElement)
            {
                return "asst";
            }

            if (type == PointType.Document)
            {
                return "doc";
            }

            if (type == PointType.Node)
            {
                return "node";
            }

            if (type == PointType.ParentTransition)
            {
                return "parTrans";
            }

            if (type == PointType.Presentation)
            {
                return "pres";
            }

            if (type == PointType.SiblingTransition)
            {
                return "sibTrans";
            }

            // Capitalised "None", the same as the connection-type writer. Reading it back gives
            // PointType.None through the reader's fallback.
            return "None";
        }

        /// <summary>
        /// Reads "ctr" as FromCenter and "lvl" as ByLevel. The explicit token "none" maps to
        /// DisableLevelAtOnce instead of AnimationLevel.None, which is kept for null and
        /// unrecognised text.
        /// </summary>
        internal static AnimationLevel ParseAnimationLevel(string level)
        {
            if (level == "ctr")
            {
                return AnimationLevel.FromCenter;
            }

            if (level == "lvl")
            {
                return AnimationLevel.ByLevel;
            }

            // The explicit "none" is matched before the fallback, so it means disabled and not
            // unset.
            if (level == "none")
            {
                return AnimationLevel.DisableLevelAtOnce;
            }

            return AnimationLevel.None;
        }

        /// <summary>
        /// Only FromCenter and ByLevel have branches here.
        /// </summary>
        internal static string ParseAnimationLevel(AnimationLevel level)
        {
            if (level == AnimationLevel.FromCenter)
            {
                return "ctr";
            }

            if (level == AnimationLevel.ByLevel)
            {
                return "lvl";
            }

            // DisableLevelAtOnce, None and unnamed values all end up as "none". Reading that back
            // gives DisableLevelAtOnce, so DisableLevelAtOnce round-trips and None becomes
            // DisableLevelAtOnce.
            return "none";
        }

        /// <summary>
        /// Recognises "equ", "gte" and "lte". There are no strict "gt" or "lt" branches, so those
        /// tokens give BooleanOperator.None, as do null and unknown text.
        /// </summary>
        internal static BooleanOperator ParseBooleanOperator(string value)
        {
            if (value == "equ")
            {
                return BooleanOperator.Equal;
            }

            if (value == "gte")
            {
                return BooleanOperator.GreaterThanOrEqualTo;
            }

            if (value == "lte")
            {
                return BooleanOperator.LessThanOrEqualTo;
            }

            // This explicit branch returns the same member as the fallback below, so removing or
            // keeping it does not change any result.
            if (value == "none")
            {
                return BooleanOperator.None;
            }

            return BooleanOperator.None;
        }

        /// <summary>
        /// Equal, GreaterThanOrEqualTo and LessThanOrEqualTo give their tokens, and everything else
        /// gives "none". Since "none" reads back as BooleanOperator.None, all four of these values
        /// round-trip.
        /// </summary>
        internal static string ParseBooleanOperator(BooleanOperator value)
        {
            if (value == BooleanOperator.Equal)
            {
                return "equ";
            }

            if (value == BooleanOperator.GreaterThanOrEqualTo)
            {
                return "gte";
            }

            if (value == BooleanOperator.LessThanOrEqualTo)
            {
                return "lte";
            }

            return "none";
        }

        /// <summary>
        /// Reads "branch" as ByBranchOneByOne and "one" as OneByOne. As in the animation-level
        /// reader, an explicit "none" means DisableOneByOne, which is distinct from
        /// OneByOneAnimation.None, the result for null and unknown tokens.
        /// </summary>
        internal static OneByOneAnimation ParseOneByOneAnimation(string value)
        {
            if (value == "branch")
            {
                return OneByOneAnimation.ByBranchOneByOne;
            }

            if (value == "one")
            {
                return OneByOneAnimation.OneByOne;
            }

            // Keeps a written "none" apart from a missing token, which reaches the fallback below.
            if (value == "none")
            {
                return OneByOneAnimation.DisableOneByOne;
            }

            return OneByOneAnimation.None;
        }

        /// <summary>
        /// Only the two enabled modes get tokens of their own here.
        /// </summary>
        internal static string ParseOneByOneAnimation(OneByOneAnimation value)
        {
            if (value == OneByOneAnimation.ByBranchOneByOne)
            {
                return "branch";
            }

            if (value == OneByOneAnimation.OneByOne)
            {
                return "one";
            }

            // DisableOneByOne, None and unnamed values all produce "none", and that token reads
            // back as DisableOneByOne.
            return "none";
        }

        /// <summary>
        /// Recognises thirteen axis tokens. As with variable types, the explicit "none" has its own
        /// member, NoNode, while AxisType.None is the result for anything unmatched. Each token is
        /// compared whole, so "ancst" does not match "ancstOrSelf" and the order of the tests does
        /// not matter.
        /// </summary>
        internal static AxisType ParseAxisType(string type)
        {
            if (type == "ancst")
            {
                return AxisType.Ancestor;
            }

            if (type == "ancstOrSelf")
            {
                return AxisType.AncestorOrSelf;
            }

            if (type == "ch")
            {
                return AxisType.Child;
            }

            if (type == "des")
            {
                return AxisType.Descendant;
            }

            if (type == "desOrSelf")
            {
                return AxisType.DescendantOrSelf;
            }

            if (type == "follow")
            {
                return AxisType.Follow;
            }

            if (type == "followSib")
            {
                return AxisType.FollowSibling;
            }

            // Maps "none" to NoNode instead of to the fallback, so a written "none" is treated as
            // a real axis value.
            if (type == "none")
            {
                return AxisType.NoNode;
            }

            if (type == "par")
            {
                return AxisType.Parent;
            }

            if (type == "preced")
            {
                return AxisType.Preceding;
            }

            if (type == "precedSib")
            {
                return AxisType.PrecedingSibling;
            }

            if (type == "root")
            {
                return AxisType.Root;
            }

            if (type == "self")
            {
                return AxisType.Self;
            }

            return AxisType.None;
        }

        /// <summary>
        /// Writes all thirteen named axes. Example: FollowSibling → "followSib" → FollowSibling.
        /// </summary>
        internal static string ParseAxisType(AxisType type)
        {
            if (type == AxisType.Ancestor)
            {
                return "ancst";
            }

            if (type == AxisType.AncestorOrSelf)
            {
                return "ancstOrSelf";
            }

            if (type == AxisType.Child)
            {
                return "ch";
            }

            if (type == AxisType.Descendant)
            {
                return "des";
            }

            if (type == AxisType.DescendantOrSelf)
            {
                return "desOrSelf";
            }

            if (type == AxisType.Follow)
            {
                return "follow";
            }

            if (type == AxisType.FollowSibling)
            {
                return "followSib";
            }

            // NoNode is written as "none", and so is AxisType.None through the final return.
            // Reading "none" yields NoNode, so None changes to NoNode on a round trip.
            if (type == AxisType.NoNode)
            {
                return "none";
            }

            if (type == AxisType.Parent)
            {
                return "par";
            }

            if (type == AxisType.Preceding)
            {
                return "preced";
            }

            if (type == AxisType.PrecedingSibling)
            {
                return "precedSib";
            }

            if (type == AxisType.Root)
            {
                return "root";
            }

            if (type == AxisType.Self)
            {
                return "self";
            }

            return "none";
        }

        /// <summary>
        /// Recognises ten tokens, from "all" to "sibTrans". Here "none" has no member of its own
        /// and falls to ElementType.None together with null and unknown text.
        /// </summary>
        internal static ElementType ParseElementType(string type)
        {
            if (type == "all")
            {
                return ElementType.All;
            }

            if (type == "asst")
            {
                return ElementType.Assistant;
            }

            if (type == "doc")
            {
                return ElementType.Document;
            }

            if (type == "node")
            {
                return ElementType.Node;
            }

            if (type == "nonAsst")
            {
                return ElementType.NonAssistant;
            }

            if (type == "nonNorm")
            {
                return ElementType.NonNormal;
            }

            if (type == "norm")
            {
                return ElementType.Normal;
            }

            if (type == "parTrans")
            {
                return ElementType.ParentTransition;
            }

            if (type == "pres")
            {
                return ElementType.Presentation;
            }

            if (type == "sibTrans")
            {
                return ElementType.SiblingTransition;
            }

            return ElementType.None;
        }

        /// <summary>
        /// Emits the ten tokens that the reader accepts, and "none" for ElementType.None and
        /// unnamed values. Every named member, None included, round-trips unchanged.
        /// </summary>
        internal static string ParseElementType(ElementType type)
        {
            if (type == ElementType.All)
            {
                return "all";
            }

            if (type == ElementType.Assistant)
            {
                return "asst";
            }

            if (type == ElementType.Document)
            {
                return "doc";
            }

            if (type == ElementType.Node)
            {
                return "node";
            }

            if (type == ElementType.NonAssistant)
            {
                return "nonAsst";
            }

            if (type == ElementType.NonNormal)
            {
                return "nonNorm";
            }

            if (type == ElementType.Normal)
            {
                return "norm";
            }

            if (type == ElementType.ParentTransition)
            {
                return "parTrans";
            }

            if (type == ElementType.Presentation)
            {
                return "pres";
            }

            if (type == ElementType.SiblingTransition)
            {
                return "sibTrans";
            }

            return "none";
        }

        /// <summary>
        /// Recognises three tokens: "ch", "des" and "self". They are spelled like some axis tokens
        /// but produce a ConstraintRelationship, so "par" or "ancst" give
        /// ConstraintRelationship.None here.
        /// </summary>
        internal static ConstraintRelationship ParseConstraintRelationship(string relationship)
        {
            if (relationship == "ch")
            {
                return ConstraintRelationship.Child;
            }

            if (relationship == "des")
            {
                return ConstraintRelationship.Descendant;
            }

            if (relationship == "self")
            {
                return ConstraintRelationship.Self;
            }

            return ConstraintRelationship.None;
        }

        /// <summary>
        /// Child, Descendant and Self give their tokens. None and unnamed values give "none", which
        /// the reader returns as None.
        /// </summary>
        internal static string ParseConstraintRelationship(ConstraintRelationship relationship)
        {
            if (relationship == ConstraintRelationship.Child)
            {
                return "ch";
            }

            if (relationship == ConstraintRelationship.Descendant)
            {
                return "des";
            }

            if (relationship == ConstraintRelationship.Self)
            {
                return "self";
            }

            return "none";
        }

        /// <summary>
        /// "norm" is Normal and "rev" is Reversed. Everything else, "none" and null included, is
        /// Direction.None.
        /// </summary>
        internal static Direction ParseDirection(string direction)
        {
            if (direction == "norm")
            {
                return Direction.Normal;
            }

            if (direction == "rev")
            {
                return Direction.Reversed;
            }

            return Direction.None;
        }

        /// <summary>
        /// Normal → "norm" and Reversed → "rev". Any other value is written as "none", which reads
        /// back as Direction.None, so all three of these values round-trip.
        /// </summary>
        internal static string ParseDirection(Direction direction)
        {
            if (direction == Direction.Normal)
            {
                return "norm";
            }

            if (direction == Direction.Reversed)
            {
                return "rev";
            }

            return "none";
        }

        /// <summary>
        /// Recognises five tokens: "hang", "init", "l", "r" and "std". The single letters "l" and
        /// "r" match only as whole strings, so "left" or "L" give HierarchyBranchStyle.None.
        /// </summary>
        internal static HierarchyBranchStyle ParseHierarchyBranchStyle(string style)
        {
            if (style == "hang")
            {
                return HierarchyBranchStyle.Hanging;
            }

            if (style == "init")
            {
                return HierarchyBranchStyle.Initial;
            }

            if (style == "l")
            {
                return HierarchyBranchStyle.Left;
            }

            if (style == "r")
            {
                return HierarchyBranchStyle.Right;
            }

            if (style == "std")
            {
                return HierarchyBranchStyle.Standard;
            }

            return HierarchyBranchStyle.None;
        }

        /// <summary>
        /// Writes each of the five named styles as the token that the reader accepts. Any other
        /// value becomes "none", which reads back as HierarchyBranchStyle.None.
        /// </summary>
        internal static string ParseHierarchyBranchStyle(HierarchyBranchStyle style)
        {
            if (style == HierarchyBranchStyle.Hanging)
            {
                return "hang";
            }

            if (style == HierarchyBranchStyle.Initial)
            {
                return "init";
            }

            if (style == HierarchyBranchStyle.Left)
            {
                return "l";
            }

            if (style == HierarchyBranchStyle.Right)
            {
                return "r";
            }

            if (style == HierarchyBranchStyle.Standard)
            {
                return "std";
            }

            return "none";
        }

        /// <summary>
        /// Recognises only "exact" and "rel". The longer word "relative" does not match and gives
        /// ShapeResizeStyle.None.
        /// </summary>
        internal static ShapeResizeStyle ParseShapeResizeStyle(string style)
        {
            if (style == "exact")
            {
                return ShapeResizeStyle.Exact;
            }

            if (style == "rel")
            {
                return ShapeResizeStyle.Relative;
            }

            return ShapeResizeStyle.None;
        }

        /// <summary>
        /// Exact → "exact" and Relative → "rel". Anything else, None included, is written as "none"
        /// and reads back as None.
        /// </summary>
        internal static string ParseShapeResizeStyle(ShapeResizeStyle style)
        {
            if (style == ShapeResizeStyle.Exact)
            {
                return "exact";
            }

            if (style == ShapeResizeStyle.Relative)
            {
                return "rel";
            }

            return "none";
        }

        /// <summary>
        /// Recognises ten algorithm tokens. "cycle" is also accepted by
        /// ParseColorApplicationMethod, so the same text gives different enums depending on which
        /// reader is called. Unknown text gives AlgorithmType.None.
        /// </summary>
        internal static AlgorithmType ParseAlgorithmType(string type)
        {
            if (type == "composite")
            {
                return AlgorithmType.Composite;
            }

            if (type == "conn")
            {
                return AlgorithmType.Connector;
            }

            if (type == "cycle")
            {
                return AlgorithmType.Cycle;
            }

            if (type == "hierChild")
            {
                return AlgorithmType.HierarchyChild;
            }

            if (type == "hierRoot")
            {
                return AlgorithmType.HierarchyRoot;
            }

            if (type == "lin")
            {
                return AlgorithmType.Linear;
            }

            if (type == "pyra")
            {
                return AlgorithmType.Pyramid;
            }

            if (type == "snake")
            {
                return AlgorithmType.Snake;
            }

            if (type == "sp")
            {
                return AlgorithmType.Space;
            }

            if (type == "tx")
            {
                return AlgorithmType.Text;
            }

            return AlgorithmType.None;
        }

        /// <summary>
        /// Writes each of the ten algorithm types as the token that the reader accepts.
        /// AlgorithmType.None and unnamed values give "none". Example: HierarchyRoot → "hierRoot" →
        /// HierarchyRoot.
        /// </summary>
        internal static string ParseAlgorithmType(AlgorithmType type)
        {
            if (type == AlgorithmType.Composite)
            {
                return "composite";
            }

            if (type == AlgorithmType.Connector)
            {
                return "conn";
            }

            if (type == AlgorithmType.Cycle)
            {
                return "cycle";
            }

            if (type == AlgorithmType.HierarchyChild)
            {
                return "hierChild";
            }

            if (type == AlgorithmType.HierarchyRoot)
            {
                return "hierRoot";
            }

            if (type == AlgorithmType.Linear)
            {
                return "lin";
            }

            if (type == AlgorithmType.Pyramid)
            {
                return "pyra";
            }

            if (type == AlgorithmType.Snake)
            {
                return "snake";
            }

            if (type == AlgorithmType.Space)
            {
                return "sp";
            }

            if (type == AlgorithmType.Text)
            {
                return "tx";
            }

            return "none";
        }

        /// <summary>
        /// Tests the token against a long chain of whole-string comparisons and returns the first
        /// match. No token appears twice, so the order of the checks only affects how many
        /// comparisons run; an unknown name passes through every test before reaching
        /// ParameterType.None. Casing must match exactly, for example "ar" but not "AR".
        /// </summary>
        internal static ParameterType ParseParameterType(string type)
        {
            if (type == "alignTx")
            {
                return ParameterType.TextAlignment;
            }

            if (type == "ar")
            {
                return ParameterType.AspectRatio;
            }

            if (type == "autoTxRot")
            {
                return ParameterType.AutoTextRotation;
            }

            if (type == "begPts")
            {
                return ParameterType.BeginningPoints;
            }

            if (type == "begSty")
            {
                return ParameterType.BeginningArrowheadStyle;
            }

            if (type == "bendPt")
            {
                return ParameterType.BendPoint;
            }

            // Lowercase "bkpt". The fixed-value token just below has a capital P, so "bkPt"
            // matches neither branch and gives None.
            if (type == "bkpt")
            {
                return ParameterType.Breakpoint;
            }

            if (type == "bkPtFixedVal")
            {
                return ParameterType.BreakpointFixedValue;
            }

            if (type == "chAlign")
            {
                return ParameterType.ChildAlignment;
            }

            if (type == "chDir")
            {
                return ParameterType.ChildDirection;
            }

            if (type == "connRout")
            {
                return ParameterType.ConnectionRoute;
            }

            if (type == "contDir")
            {
                return ParameterType.ContinueDirection;
            }

            if (type == "ctrShpMap")
            {
                return ParameterType.CenterShapeMapping;
            }

            if (type == "dim")
            {
                return ParameterType.ConnectorDimension;
            }

            if (type == "dstNode")
            {
                return ParameterType.DestinationNode;
            }

            if (type == "endPts")
            {
                return ParameterType.EndPoints;
            }

            if (type == "endSty")
            {
                return ParameterType.EndStyle;
            }

            if (type == "fallback")
            {
                return ParameterType.FallbackScale;
            }

            if (type == "flowDir")
            {
                return ParameterType.FlowDirection;
            }

            if (type == "grDir")
            {
                return ParameterType.GrowDirection;
            }

            if (type == "hierAlign")
            {
                return ParameterType.HierarchyAlignment;
            }

            if (type == "horzAlign")
            {
                return ParameterType.HorizontalAlignment;
            }

            if (type == "linDir")
            {
                return ParameterType.LinearDirection;
            }

            if (type == "lnSpAfChP")
            {
                return ParameterType.LineSpacingAfterChildrenParagraph;
            }

            if (type == "lnSpAfParP")
            {
                return ParameterType.LineSpacingAfterParentParagraph;
            }

            if (type == "lnSpCh")
            {
                return ParameterType.LineSpacingChildren;
            }

            if (type == "lnSpPar")
            {
                return ParameterType.LineSpacingParent;
            }

            if (type == "nodeHorzAlign")
            {
                return ParameterType.NodeHorizontalAlignment;
            }

            if (type == "nodeVertAlign")
            {
                return ParameterType.NodeVerticalAlignment;
            }

            // The token "off" is a parameter name here and has nothing to do with a boolean;
            // ParseBoolean would read it as false.
            if (type == "off")
            {
                return ParameterType.Offset;
            }

            if (type == "parTxLTRAlign")
            {
                return ParameterType.ParentTextLeftToRightAlignment;
            }

            if (type == "parTxRTLAlign")
            {
                return ParameterType.ParentTextRightToLeftAlignment;
            }

            if (type == "pyraAcctBkgdNode")
            {
                return ParameterType.PyramidAccentBackgroundNode;
            }

            if (type == "pyraAcctPos")
            {
                return ParameterType.PyramidAccentPosition;
            }

            if (type == "pyraAcctTxMar")
            {
                return ParameterType.PyramidAccentTextMargin;
            }

            if (type == "pyraAcctTxNode")
            {
                return ParameterType.PyramidAccentTextNode;
            }

            if (type == "pyraLvlNode")
            {
                return ParameterType.PyramidLevelNode;
            }

            if (type == "rotPath")
            {
                return ParameterType.RotationPath;
            }

            if (type == "rtShortDist")
            {
                return ParameterType.RouteShortestDistance;
            }

            if (type == "secChAlign")
            {
                return ParameterType.SecondaryChildAlignment;
            }

            if (type == "secLinDir")
            {
                return ParameterType.SecondaryLinearDirection;
            }

            if (type == "shpTxLTRAlignCh")
            {
                return ParameterType.ShapeTextLeftToRightAlignment;
            }

            if (type == "shpTxRTLAlignCh")
            {
                return ParameterType.ShapeTextRightToLeftAlignment;
            }

            if (type == "spanAng")
            {
                return ParameterType.SpanAngle;
            }

            if (type == "srcNode")
            {
                return ParameterType.SourceNode;
            }

            if (type == "stAng")
            {
                return ParameterType.StartAngle;
            }

            if (type == "stBulletLvl")
            {
                return ParameterType.StartBulletsAtLevel;
            }

            if (type == "stElem")
            {
                return ParameterType.StartElement;
            }

            if (type == "txAnchorHorz")
            {
                return ParameterType.TextAnchorHorizontal;
            }

            if (type == "txAnchorHorzCh")
            {
                return ParameterType.TextAnchorHorizontalWithChildren;
            }

            if (type == "txAnchorVert")
            {
                return ParameterType.TextAnchorVertical;
            }

            if (type == "txAnchorVertCh")
            {
                return ParameterType.TextAnchorVerticalWithChildren;
            }

            if (type == "txBlDir")
            {
                return ParameterType.TextBlockDirection;
            }

            if (type == "txDir")
            {
                return ParameterType.TextDirection;
            }

            if (type == "vertAlign")
            {
                return ParameterType.VerticalAlignment;
            }

            // Also the result for null and for "none", since neither has a branch above.
            return ParameterType.None;
        }

        /// <summary>
        /// Writes each parameter type back as the token that the reader accepts for it, so every
        /// named member round-trips. ParameterType.None and unnamed values give "none". A new
        /// member needs a branch in both methods; otherwise this writer emits "none" for it and the
        /// reader returns None.
        /// </summary>
        internal static string ParseParameterType(ParameterType type)
        {
            if (type == ParameterType.TextAlignment)
            {
                return "alignTx";
            }

            if (type == ParameterType.AspectRatio)
            {
                return "ar";
            }

            if (type == ParameterType.AutoTextRotation)
            {
                return "autoTxRot";
            }

            if (type == ParameterType.BeginningPoints)
            {
                return "begPts";
            }

            if (type == ParameterType.BeginningArrowheadStyle)
            {
                return "begSty";
            }

            if (type == ParameterType.BendPoint)
            {
                return "bendPt";
            }

            if (type == ParameterType.Breakpoint)
            {
                return "bkpt";
            }

            if (type == ParameterType.BreakpointFixedValue)
            {
                return "bkPtFixedVal";
            }

            if (type == ParameterType.ChildAlignment)
            {
                return "chAlign";
            }

            if (type == ParameterType.ChildDirection)
            {
                return "chDir";
            }

            if (type == ParameterType.ConnectionRoute)
            {
                return "connRout";
            }

            if (type == ParameterType.ContinueDirection)
            {
                return "contDir";
            }

            if (type == ParameterType.CenterShapeMapping)
            {
                return "ctrShpMap";
            }

            if (type == ParameterType.ConnectorDimension)
            {
                return "dim";
            }

            if (type == ParameterType.DestinationNode)
            {
                return "dstNode";
            }

            if (type == ParameterType.EndPoints)
            {
                return "endPts";
            }

            if (type == ParameterType.EndStyle)
            {
                return "endSty";
            }

            if (type == ParameterType.FallbackScale)
            {
                return "fallback";
            }

            if (type == ParameterType.FlowDirection)
            {
                return "flowDir";
            }

            if (type == ParameterType.GrowDirection)
            {
                return "grDir";
            }

            if (type == ParameterType.HierarchyAlignment)
            {
                return "hierAlign";
            }

            if (type == ParameterType.HorizontalAlignment)
            {
                return "horzAlign";
            }

            if (type == ParameterType.LinearDirection)
            {
                return "linDir";
            }

            if (type == ParameterType.LineSpacingAfterChildrenParagraph)
            {
                return "lnSpAfChP";
            }

            if (type == ParameterType.LineSpacingAfterParentParagraph)
            {
                return "lnSpAfParP";
            }

            if (type == ParameterType.LineSpacingChildren)
            {
                return "lnSpCh";
            }

            if (type == ParameterType.LineSpacingParent)
            {
                return "lnSpPar";
            }

            if (type == ParameterType.NodeHorizontalAlignment)
            {
                return "nodeHorzAlign";
            }

            if (type == ParameterType.NodeVerticalAlignment)
            {
                return "nodeVertAlign";
            }

            if (type == ParameterType.Offset)
            {
                return "off";
            }

            if (type == ParameterType.ParentTextLeftToRightAlignment)
            {
                return "parTxLTRAlign";
            }

            if (type == ParameterType.ParentTextRightToLeftAlignment)
            {
                return "parTxRTLAlign";
            }

            if (type == ParameterType.PyramidAccentBackgroundNode)
            {
                return "pyraAcctBkgdNode";
            }

            if (type == ParameterType.PyramidAccentPosition)
            {
                return "pyraAcctPos";
            }

            if (type == ParameterType.PyramidAccentTextMargin)
            {
                return "pyraAcctTxMar";
            }

            if (type == ParameterType.PyramidAccentTextNode)
            {
                return "pyraAcctTxNode";
            }

            if (type == ParameterType.PyramidLevelNode)
            {
                return "pyraLvlNode";
            }

            if (type == ParameterType.RotationPath)
            {
                return "rotPath";
            }

            if (type == ParameterType.RouteShortestDistance)
            {
                return "rtShortDist";
            }

            if (type == ParameterType.SecondaryChildAlignment)
            {
                return "secChAlign";
            }

            if (type == ParameterType.SecondaryLinearDirection)
            {
                return "secLinDir";
            }

            if (type == ParameterType.ShapeTextLeftToRightAlignment)
            {
                return "shpTxLTRAlignCh";
            }

            if (type == ParameterType.ShapeTextRightToLeftAlignment)
            {
                return "shpTxRTLAlignCh";
            }

            if (type == ParameterType.SpanAngle)
            {
                return "spanAng";
            }

            if (type == ParameterType.SourceNode)
            {
                return "srcNode";
            }

            if (type == ParameterType.StartAngle)
            {
                return "stAng";
            }

            if (type == ParameterType.StartBulletsAtLevel)
            {
                return "stBulletLvl";
            }

            if (type == ParameterType.StartElement)
            {
                return "stElem";
            }

            if (type == ParameterType.TextAnchorHorizontal)
            {
                return "txAnchorHorz";
            }

            if (type == ParameterType.TextAnchorHorizontalWithChildren)
            {
                return "txAnchorHorzCh";
            }

            if (type == ParameterType.TextAnchorVertical)
            {
                return "txAnchorVert";
            }

            if (type == ParameterType.TextAnchorVerticalWithChildren)
            {
                return "txAnchorVertCh";
            }

            if (type == ParameterType.TextBlockDirection)
            {
                return "txBlDir";
            }

            if (type == ParameterType.TextDirection)
            {
                return "txDir";
            }

            if (type == ParameterType.VerticalAlignment)
            {
                return "vertAlign";
            }

            return "none";
        }

        /// <summary>
        /// The largest mapping in the class. Besides the layout tokens, it accepts "userA" through
        /// "userZ" for twenty-six user-defined constraints. An explicit "none" maps to
        /// ConstraintType.Unknown, while null or any unmatched string gives ConstraintType.None,
        /// the same split used for variable types.
        /// </summary>
        internal static ConstraintType ParseConstraintType(string type)
        {
            if (type == "alignOff")
            {
                return ConstraintType.AlignmentOffset;
            }

            // Single letters such as "b" match only as whole tokens. "bMarg" and "bOff" further
            // down are separate entries, not prefixes of this one.
            if (type == "b")
            {
                return ConstraintType.Bottom;
            }

            if (type == "begMarg")
            {
                return ConstraintType.BeginningMargin;
            }

            if (type == "begPad")
            {
                return ConstraintType.BeginningPadding;
            }

            if (type == "bendDist")
            {
                return ConstraintType.BendingDistance;
            }

            if (type == "bMarg")
            {
                return ConstraintType.BottomMargin;
            }

            if (type == "bOff")
            {
                return ConstraintType.BottomOffset;
            }

            if (type == "connDist")
            {
                return ConstraintType.ConnectionDistance;
            }

            if (type == "ctrX")
            {
                return ConstraintType.CenterHeight;
            }

            if (type == "ctrXOff")
            {
                return ConstraintType.CenterXOffset;
            }

            if (type == "ctrY")
            {
                return ConstraintType.CenterWidth;
            }

            if (type == "ctrYOff")
            {
                return ConstraintType.CenterYOffset;
            }

            if (type == "diam")
            {
                return ConstraintType.Diameter;
            }

            if (type == "endMarg")
            {
                return ConstraintType.EndMargin;
            }

            if (type == "endPad")
            {
                return ConstraintType.EndPadding;
            }

            if (type == "h")
            {
                return ConstraintType.Height;
            }

            if (type == "hArH")
            {
                return ConstraintType.ArrowheadHeight;
            }

            if (type == "hOff")
            {
                return ConstraintType.HeightOffset;
            }

            if (type == "l")
            {
                return ConstraintType.Left;
            }

            if (type == "lMarg")
            {
                return ConstraintType.LeftMargin;
            }

            if (type == "lOff")
            {
                return ConstraintType.LeftOffset;
            }

            // The explicit "none" is kept apart from the final fallback by mapping it to Unknown.
            if (type == "none")
            {
                return ConstraintType.Unknown;
            }

            if (type == "primFontSz")
            {
                return ConstraintType.PrimaryFontSize;
            }

            if (type == "pyraAcctRatio")
            {
                return ConstraintType.PyramidAccentRatio;
            }

            if (type == "r")
            {
                return ConstraintType.Right;
            }

            if (type == "rMarg")
            {
                return ConstraintType.RightMargin;
            }

            if (type == "rOff")
            {
                return ConstraintType.RightOffset;
            }

            if (type == "secFontSz")
            {
                return ConstraintType.SecondaryFontSize;
            }

            if (type == "secSibSp")
            {
                return ConstraintType.SecondarySiblingSpacing;
            }

            if (type == "sibSp")
            {
                return ConstraintType.SiblingSpacing;
            }

            if (type == "sp")
            {
                return ConstraintType.Spacing;
            }

            if (type == "stemThick")
            {
                return ConstraintType.StemThickness;
            }

            if (type == "t")
            {
                return ConstraintType.Top;
            }

            if (type == "tMarg")
            {
                return ConstraintType.TopMargin;
            }

            if (type == "tOff")
            {
                return ConstraintType.TopOffset;
            }

            // Twenty-six consecutive branches, one for each letter from "userA" to "userZ".
            // Lowercase forms such as "usera" are not accepted and give None.
            if (type == "userA")
            {
                return ConstraintType.UserDefinedA;
            }

            if (type == "userB")
            {
                return ConstraintType.UserDefinedB;
            }

            if (type == "userC")
            {
                return ConstraintType.UserDefinedC;
            }

            if (type == "userD")
            {
                return ConstraintType.UserDefinedD;
            }

            if (type == "userE")
            {
                return ConstraintType.UserDefinedE;
            }

            if (type == "userF")
            {
                return ConstraintType.UserDefinedF;
            }

            if (type == "userG")
            {
                return ConstraintType.UserDefinedG;
            }

            if (type == "userH")
            {
                return ConstraintType.UserDefinedH;
            }

            if (type == "userI")
            {
                return ConstraintType.UserDefinedI;
            }

            if (type == "userJ")
            {
                return ConstraintType.UserDefinedJ;
            }

            if (type == "userK")
            {
                return ConstraintType.UserDefinedK;
            }

            if (type == "userL")
            {
                return ConstraintType.UserDefinedL;
            }

            if (type == "userM")
            {
                return ConstraintType.UserDefinedM;
            }

            if (type == "userN")
            {
                return ConstraintType.UserDefinedN;
            }

            if (type == "userO")
            {
                return ConstraintType.UserDefinedO;
            }

            if (type == "userP")
            {
                return ConstraintType.UserDefinedP;
            }

            if (type == "userQ")
            {
                return ConstraintType.UserDefinedQ;
            }

            if (type == "userR")
            {
                return ConstraintType.UserDefinedR;
            }

            if (type == "userS")
            {
                return ConstraintType.UserDefinedS;
            }

            if (type == "userT")
            {
                return ConstraintType.UserDefinedT;
            }

            if (type == "userU")
            {
                return ConstraintType.UserDefinedU;
            }

            if (type == "userV")
            {
                return ConstraintType.UserDefinedV;
            }

            if (type == "userW")
            {
                return ConstraintType.UserDefinedW;
            }

            if (type == "userX")
            {
                return ConstraintType.UserDefinedX;
            }

            if (type == "userY")
            {
                return ConstraintType.UserDefinedY;
            }

            if (type == "userZ")
            {
                return ConstraintType.UserDefinedZ;
            }

            if (type == "w")
            {
                return ConstraintType.Width;
            }

            if (type == "wArH")
            {
                return ConstraintType.ArrowheadWidth;
            }

            if (type == "wOff")
            {
                return ConstraintType.WidthOffset;
            }

            // Reached by null, the empty string and every unmatched token, but not by "none".
            return ConstraintType.None;
        }

        /// <summary>
        /// Writes each constraint type back as the token that the reader accepts for it.
        /// </summary>
        internal static string ParseConstraintType(ConstraintType type)
        {
            if (type == ConstraintType.AlignmentOffset)
            {
                return "alignOff";
            }

            if (type == ConstraintType.Bottom)
            {
                return "b";
            }

            if (type == ConstraintType.BeginningMargin)
            {
                return "begMarg";
            }

            if (type == ConstraintType.BeginningPadding)
            {
                return "begPad";
            }

            if (type == ConstraintType.BendingDistance)
            {
                return "bendDist";
            }

            if (type == ConstraintType.BottomMargin)
            {
                return "bMarg";
            }

            if (type == ConstraintType.BottomOffset)
            {
                return "bOff";
            }

            if (type == ConstraintType.ConnectionDistance)
            {
                return "connDist";
            }

            if (type == ConstraintType.CenterHeight)
            {
                return "ctrX";
            }

            if (type == ConstraintType.CenterXOffset)
            {
                return "ctrXOff";
            }

            if (type == ConstraintType.CenterWidth)
            {
                return "ctrY";
            }

            if (type == ConstraintType.CenterYOffset)
            {
                return "ctrYOff";
            }

            if (type == ConstraintType.Diameter)
            {
                return "diam";
            }

            if (type == ConstraintType.EndMargin)
            {
                return "endMarg";
            }

            if (type == ConstraintType.EndPadding)
            {
                return "endPad";
            }

            if (type == ConstraintType.Height)
            {
                return "h";
            }

            if (type == ConstraintType.ArrowheadHeight)
            {
                return "hArH";
            }

            if (type == ConstraintType.HeightOffset)
            {
                return "hOff";
            }

            if (type == ConstraintType.Left)
            {
                return "l";
            }

            if (type == ConstraintType.LeftMargin)
            {
                return "lMarg";
            }

            if (type == ConstraintType.LeftOffset)
            {
                return "lOff";
            }

            // Unknown gets its own branch here, but the final return produces the same token.
            // Reading "none" gives Unknown, so ConstraintType.None does not survive a round trip,
            // while every other named member does.
            if (type == ConstraintType.Unknown)
            {
                return "none";
            }

            if (type == ConstraintType.PrimaryFontSize)
            {
                return "primFontSz";
            }

            if (type == ConstraintType.PyramidAccentRatio)
            {
                return "pyraAcctRatio";
            }

            if (type == ConstraintType.Right)
            {
                return "r";
            }

            if (type == ConstraintType.RightMargin)
            {
                return "rMarg";
            }

            if (type == ConstraintType.RightOffset)
            {
                return "rOff";
            }

            if (type == ConstraintType.SecondaryFontSize)
            {
                return "secFontSz";
            }

            if (type == ConstraintType.SecondarySiblingSpacing)
            {
                return "secSibSp";
            }

            if (type == ConstraintType.SiblingSpacing)
            {
                return "sibSp";
            }

            if (type == ConstraintType.Spacing)
            {
                return "sp";
            }

            if (type == ConstraintType.StemThickness)
            {
                return "stemThick";
            }

            if (type == ConstraintType.Top)
            {
                return "t";
            }

            if (type == ConstraintType.TopMargin)
            {
                return "tMarg";
            }

            if (type == ConstraintType.TopOffset)
            {
                return "tOff";
            }

            // The user-defined members map one-to-one, letter for letter, to "userA" through
            // "userZ", matching the reader.
            if (type == ConstraintType.UserDefinedA)
            {
                return "userA";
            }

            if (type == ConstraintType.UserDefinedB)
            {
                return "userB";
            }

            if (type == ConstraintType.UserDefinedC)
            {
                return "userC";
            }

            if (type == ConstraintType.UserDefinedD)
            {
                return "userD";
            }

            if (type == ConstraintType.UserDefinedE)
            {
                return "userE";
            }

            if (type == ConstraintType.UserDefinedF)
            {
                return "userF";
            }

            if (type == ConstraintType.UserDefinedG)
            {
                return "userG";
            }

            if (type == ConstraintType.UserDefinedH)
            {
                return "userH";
            }

            if (type == ConstraintType.UserDefinedI)
            {
                return "userI";
            }

            if (type == ConstraintType.UserDefinedJ)
            {
                return "userJ";
            }

            if (type == ConstraintType.UserDefinedK)
            {
                return "userK";
            }

            if (type == ConstraintType.UserDefinedL)
            {
                return "userL";
            }

            if (type == ConstraintType.UserDefinedM)
            {
                return "userM";
            }

            if (type == ConstraintType.UserDefinedN)
            {
                return "userN";
            }

            if (type == ConstraintType.UserDefinedO)
            {
                return "userO";
            }

            if (type == ConstraintType.UserDefinedP)
            {
                return "userP";
            }

            if (type == ConstraintType.UserDefinedQ)
            {
                return "userQ";
            }

            if (type == ConstraintType.UserDefinedR)
            {
                return "userR";
            }

            if (type == ConstraintType.UserDefinedS)
            {
                return "userS";
            }

            if (type == ConstraintType.UserDefinedT)
            {
                return "userT";
            }

            if (type == ConstraintType.UserDefinedU)
            {
                return "userU";
            }

            if (type == ConstraintType.UserDefinedV)
            {
                return "userV";
            }

            if (type == ConstraintType.UserDefinedW)
            {
                return "userW";
            }

            if (type == ConstraintType.UserDefinedX)
            {
                return "userX";
            }

            if (type == ConstraintType.UserDefinedY)
            {
                return "userY";
            }

            if (type == ConstraintType.UserDefinedZ)
            {
                return "userZ";
            }

            if (type == ConstraintType.Width)
            {
                return "w";
            }

            if (type == ConstraintType.ArrowheadWidth)
            {
                return "wArH";
            }

            if (type == ConstraintType.WidthOffset)
            {
                return "wOff";
            }

            return "none";
        }

        /// <summary>
        /// Splits text into non-empty tokens on whitespace. Example: " 1  2\t3 " becomes the list
        /// 1, 2, 3. An empty or all-whitespace string gives an empty list. A null argument throws
        /// NullReferenceException at the Split call.
        /// </summary>
        private static IList<string> ParseValues(string value)
        {
            IList<string> valueList = new List<string>();

            // Split with no separators breaks on every character for which Char.IsWhiteSpace is
            // true. It keeps the empty strings between adjacent separators, so " 1  2\t3 " first
            // becomes "", "1", "", "2", "3", "".
            string[] elements = value.Split();

            for (int counter = 0; counter < elements.Length; counter++)
            {
                // Drops the empty pieces left by leading, trailing or repeated whitespace, so the
                // list length equals the number of real tokens.
                if (elements[counter].Length > 0)
                {
                    valueList.Add(elements[counter]);
                }
            }

            return valueList;
        }

        /// <summary>
        /// Reads a whitespace-separated list of integers. Example: "10 -3  7" gives [10, -3, 7],
        /// and "" gives an empty array.
        /// </summary>
        internal static int[] ParseInts(string value)
        {
            IList<string> valueList = ParseValues(value);

            // The array is sized from the filtered token count, so extra spaces never turn into
            // zero entries.
            int[] resultArray = new int[valueList.Count];

            for (int counter = 0; counter < resultArray.Length; counter++)
            {
                // Int32.Parse uses the current culture. It throws FormatException for text such as
                // "1.5" or "x", and OverflowException beyond the Int32 range. One bad token fails
                // the whole call, and no partial array is returned.
                resultArray[counter] = Int32.Parse(valueList[counter]);
            }

            return resultArray;
        }

        /// <summary>
        /// Writes integers separated by single spaces, with no leading or trailing space. [10, -3,
        /// 7] gives "10 -3 7", and an empty array gives the empty string, which the reader turns
        /// back into an empty array. A null array throws NullReferenceException at value.Length.
        /// </summary>
        internal static string ParseInts(int[] value)
        {
            string resultString = "";

            for (int counter = 0; counter < value.Length; counter++)
            {
                // ToString uses the current culture, the same culture that Int32.Parse uses in the
                // reader.
                resultString = resultString + value[counter].ToString();

                // Adds a separator only between elements. For three values it is added after
                // indices 0 and 1 but not after index 2.
                if (counter < value.Length - 1)
                {
                    resultString = resultString + " ";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Reads a whitespace-separated list of booleans, one entry per non-empty token. Example:
        /// "1 0 true yes" gives [true, false, true, false]. Null input throws inside ParseValues.
        /// </summary>
        internal static bool[] ParseBooleans(string value)
        {
            IList<string> valueList = ParseValues(value);

            bool[] resultArray = new bool[valueList.Count];

            for (int counter = 0; counter < resultArray.Length; counter++)
            {
                // ParseBoolean never throws, so an unrecognised token becomes false in its slot
                // and the call does not fail.
                resultArray[counter] = ParseBoolean(valueList[counter]);
            }

            return resultArray;
        }

        /// <summary>
        /// Writes "true" and "false" rather than "1" and "0". ParseBoolean reads both correctly, so
        /// [true, false] becomes "true false" and reads back unchanged. An empty array gives the
        /// empty string.
        /// </summary>
        internal static string ParseBooleans(bool[] value)
        {
            string resultString = "";

            for (int counter = 0; counter < value.Length; counter++)
            {
                if (value[counter])
                {
                    resultString = resultString + "true";
                }
                else
                {
                    resultString = resultString + "false";
                }

                // The same separator rule as the integer writer: a single space between values and
                // none after the last.
                if (counter < value.Length - 1)
                {
                    resultString = resultString + " ";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Maps each token through ParseAxisType, keeping the order and the count. Example: "ch par
        /// bogus none" gives [Child, Parent, None, NoNode].
        /// </summary>
        internal static AxisType[] ParseAxisTypes(string value)
        {
            IList<string> valueList = ParseValues(value);

            AxisType[] resultArray = new AxisType[valueList.Count];

            for (int counter = 0; counter < resultArray.Length; counter++)
            {
                // An unrecognised token does not throw; it becomes AxisType.None in its slot, so
                // the array length always equals the token count.
                resultArray[counter] = ParseAxisType(valueList[counter]);
            }

            return resultArray;
        }

        /// <summary>
        /// Joins the results of ParseAxisType with single spaces. Example: [Ancestor, Self] gives
        /// "ancst self".
        /// </summary>
        internal static string ParseAxisTypes(AxisType[] value)
        {
            string resultString = "";

            for (int counter = 0; counter < value.Length; counter++)
            {
                // AxisType.None in the array is written as "none" and reads back as NoNode, so the
                // count is kept but that slot changes.
                resultString = resultString + ParseAxisType(value[counter]);

                if (counter < value.Length - 1)
                {
                    resultString = resultString + " ";
                }
            }

            return resultString;
        }

        /// <summary>
        /// Uses the same scheme for element types. Example: "node  asst" gives [Node, Assistant].
        /// An unknown token or "none" gives ElementType.None in its slot, and an empty string gives
        /// an empty array.
        /// </summary>
        internal static ElementType[] ParseElementTypes(string value)
        {
            IList<string> valueList = ParseValues(value);

            ElementType[] resultArray = new ElementType[valueList.Count];

            for (int counter = 0; counter < resultArray.Length; counter++)
            {
                resultArray[counter] = ParseElementType(valueList[counter]);
            }

            return resultArray;
        }

        /// <summary>
        /// Writes one token per element, with single spaces between them. ElementType.None becomes
        /// "none" and reads back as None, so any array of named members round-trips. An empty array
        /// gives the empty string.
        /// </summary>
        internal static string ParseElementTypes(ElementType[] value)
        {
            string resultString = "";

            for (int counter = 0; counter < value.Length; counter++)
            {
                resultString = resultString + ParseElementType(value[counter]);

                if (counter < value.Length - 1)
                {
                    resultString = resultString + " ";
                }
            }

            return resultString;
        }
    }
}
