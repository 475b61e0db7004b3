/*
 * Converts between the short text tokens used in diagram markup and the diagram enums, in both
 * directions, and between whitespace-separated lists and arrays of ints, booleans, axes and
 * element types. Each enum parser compares its input against fixed, case-sensitive literals and
 * returns the matching member. Anything it does not recognise, including null and the empty
 * string, falls back to that enum's None member, so these single-token parsers never throw. Each
 * writer switches on the enum and returns the matching token, with a default of "none". The list
 * helpers cut the text with the private Split, call the single-token parser on every piece, and
 * write lists back joined by single spaces. All members are static and share no state, so calls
 * can be made in any order.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Holds only static conversion helpers and no fields. Being internal, it can only be called
    /// from code in the same assembly.
    /// </summary>
    internal class InternalEnumParse
    {
        /// <summary>
        /// Only the exact, case-sensitive strings "True", "true" and "1" give true. Everything else
        /// gives false, including "0" and "". A null argument also gives false, because == on
        /// strings does not throw.
        /// </summary>
        internal static bool StringToBool(string enumName)
        {
          

            // No trimming or case folding happens, so " true" or "TRUE" gives false.
            // StringToBooleanArray hands this method tokens that Split has already stripped of
            // whitespace.
            if (enumName == "True" || enumName == "true") 
            {
                return true;
            }
            else if (enumName == "1") 
            {
                return true;
            }
            else
            {
                return false; ;
            }
        }

        /// <summary>
        /// Reads a hue direction token: "ccw" gives Counterclockwise and "cw" gives Clockwise. Any
        /// other input, including "none", null and "", falls through to HueDirection.None rather
        /// than throwing, so a caller cannot tell an explicit "none" from a missing or unknown
        /// value.
        /// </summary>
        internal static HueDirection StringToHueDirection(string enumName)
        {
          
            if (enumName == "ccw") 
            {
                return HueDirection.Counterclockwise;
            }
            else if (enumName == "cw") 
            {
                return HueDirection.Clockwise;
            }
            else
            {
                return HueDirection.None; ;
            }
        }

        /// <summary>
        /// Reverses StringToHueDirection. HueDirection.None and any value without a case, such as a
        /// number cast to the enum, both write "none", which StringToHueDirection reads back as
        /// None. For example, Clockwise writes "cw" and reads back as Clockwise.
        /// </summary>
        internal static string HueDirectionToString(HueDirection value)
        {
            switch (value)
            {
                case HueDirection.Counterclockwise:
                    return "ccw";
                case HueDirection.Clockwise:
                    return "cw";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Recognises "cycle", "repeat" and "span". Every other input, including "none", null and
        /// other casing such as "Cycle", gives ColorApplicationMethod.None.
        /// </summary>
        internal static ColorApplicationMethod StringToColorApplicationMethod(string enumName)
        {
          
            if (enumName == "cycle") 
            {
                return ColorApplicationMethod.Cycle;
            }
			else if (enumName == "repeat") 
			{
				return ColorApplicationMethod.Repeat;
			}
			else if (enumName == "span") 
			{
				return ColorApplicationMethod.Span;
			}
            else
            {
                return ColorApplicationMethod.None; ;
            }
        }

        /// <summary>
        /// Writes the same tokens that StringToColorApplicationMethod reads, so the three named
        /// members round-trip. None and any unlisted value write "none", which reads back as None.
        /// </summary>
        internal static string ColorApplicationMethodToString(ColorApplicationMethod value)
        {
            switch (value)
            {
                case ColorApplicationMethod.Cycle:
                    return "cycle";
				case ColorApplicationMethod.Repeat:
					return "repeat";
				case ColorApplicationMethod.Span:
					return "span";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Takes single-letter tokens: "b" gives Bottom and "t" gives Top. Anything else, including
        /// "B", "bottom" or null, gives ChildOrder.None.
        /// </summary>
        internal static ChildOrder StringToChildOrder(string enumName)
        {

            if (enumName == "b")
            {
                return ChildOrder.Bottom;
            }
            else if (enumName == "t")
            {
                return ChildOrder.Top;
            }
            else
            {
                return ChildOrder.None; ;
            }
        }

        /// <summary>
        /// Writes "b" or "t" for the two named members and "none" otherwise. StringToChildOrder has
        /// no "none" branch, so "none" reads back through its else branch as ChildOrder.None.
        /// </summary>
        internal static string ChildOrderToString(ChildOrder value)
        {
            switch (value)
            {
                case ChildOrder.Bottom:
                    return "b";
                case ChildOrder.Top:
                    return "t";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Maps six comparison tokens to FunctionOperator members. Each comparison is ordinal and
        /// case-sensitive, and the order of the checks does not matter because the tokens all
        /// differ. Unrecognised input gives FunctionOperator.None.
        /// </summary>
        internal static FunctionOperator StringToFunctionOperator(string enumName)
        {
          
            if (enumName == "equ") 
            {
                return FunctionOperator.Equal;
            }
            else if (enumName == "gt") 
            {
                return FunctionOperator.GreaterThan;
            }
			else if (enumName == "gte")
			{
				return FunctionOperator.GreaterThanOrEqualTo;
			}
			else if (enumName == "lt")
			{
				return FunctionOperator.LessThan;
			}
			else if (enumName == "lte")
			{
				return FunctionOperator.LessThanOrEqualTo;
			}
			else if (enumName == "neq")
			{
				return FunctionOperator.NotEqual;
			}
			else
            {
                return FunctionOperator.None; ;
            }
        }

        /// <summary>
        /// Each of the six named members writes the token StringToFunctionOperator accepts, so
        /// GreaterThanOrEqualTo writes "gte" and reads back unchanged. None and unlisted values
        /// write "none".
        /// </summary>
        internal static string FunctionOperatorToString(FunctionOperator value)
        {
            switch (value)
            {
                case FunctionOperator.Equal:
                    return "equ";
				case FunctionOperator.GreaterThan:
					return "gt";
				case FunctionOperator.GreaterThanOrEqualTo:
					return "gte";
				case FunctionOperator.LessThan:
					return "lt";
				case FunctionOperator.LessThanOrEqualTo:
					return "lte";
				case FunctionOperator.NotEqual:
					return "neq";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Unlike most parsers here, this one treats the literal "none" as a recognised token and
        /// maps it to VariableType.Unknown. Only unrecognised input, null or "" fall through to
        /// VariableType.None, so any new branch must keep these two members apart.
        /// </summary>
        internal static VariableType StringToVariableType(string enumName)
        {
          
            if (enumName == "animLvl") 
            {
                return VariableType.AnimationLevel;
            }
			// This is a plain if rather than else if, but the branch before it returns, so the
			// chain behaves like the others.
			if (enumName == "animOne")
			{
				return VariableType.AnimateOne;
			}
			else if (enumName == "bulletEnabled")
			{
				return VariableType.BulletsEnabled;
			}
			else if (enumName == "chMax")
			{
				return VariableType.ChildMax;
			}
			else if (enumName == "chPref")
			{
				return VariableType.ChildPreference;
			}
			else if (enumName == "dir")
			{
				return VariableType.Direction;
			}
			else if (enumName == "hierBranch")
			{
				return VariableType.HierarchyBranch;
			}
			else if (enumName == "none")
			{
				// This is the only branch shown that produces VariableType.Unknown. An explicit
				// "none" ends here, not in the final else.
				return VariableType.Unknown;
			}
			else if (enumName == "orgChart")
			{
				return VariableType.OrganizationalChartAlgorithm;
			}
			else if (enumName == "resizeHandles")
			{
				return VariableType.ResizeHandles;
			}
			else
            {
                return VariableType.None; ;
            }
        }

        /// <summary>
        /// Unknown and the default branch both write "none", and StringToVariableType reads "none"
        /// as Unknown. So VariableType.None written out comes back as Unknown: None → "none" →
        /// Unknown. The other named members round-trip token for token.
        /// </summary>
        internal static string VariableTypeToString(VariableType value)
        {
            switch (value)
            {
                case VariableType.AnimationLevel:
                    return "animLvl";
				case VariableType.AnimateOne:
					return "animOne";
				case VariableType.BulletsEnabled:
					return "bulletEnabled";
				case VariableType.ChildMax:
					return "chMax";
				case VariableType.ChildPreference:
					return "chPref";
				case VariableType.Direction:
					return "dir";
				case VariableType.HierarchyBranch:
					return "hierBranch";
				case VariableType.Unknown:
					return "none";
				case VariableType.OrganizationalChartAlgorithm:
					return "orgChart";
				case VariableType.ResizeHandles:
					return "resizeHandles";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Maps eight function tokens, such as "cnt", "posEven" and "revPos", to FunctionType
        /// members. Matching is exact, so "Cnt", "count" and null all give FunctionType.None.
        /// </summary>
        internal static FunctionType StringToFunctionType(string enumName)
        {
          
            if (enumName == "cnt") 
            {
                return FunctionType.Count;
            }
            else if (enumName == "depth") 
            {
                return FunctionType.Depth;
            }
			else if (enumName == "maxDepth")
			{
				return FunctionType.MaxDepth;
			}
			else if (enumName == "pos")
			{
				return FunctionType.Position;
			}
			else if (enumName == "posEven")
			{
				return FunctionType.PositionEven;
			}
			else if (enumName == "posOdd")
			{
				return FunctionType.PositionOdd;
			}
			else if (enumName == "revPos")
			{
				return FunctionType.ReversePosition;
			}
			else if (enumName == "var")
			{
				return FunctionType.Variable;
			}
			else
            {
                return FunctionType.None; ;
            }
        }

        /// <summary>
        /// Writes the same tokens that StringToFunctionType accepts, so the named members
        /// round-trip. None and any unlisted value write "none", which reads back as None.
        /// </summary>
        internal static string FunctionTypeToString(FunctionType value)
        {
            switch (value)
            {
                case FunctionType.Count:
                    return "cnt";
				case FunctionType.Depth:
					return "depth";
				case FunctionType.MaxDepth:
					return "maxDepth";
				case FunctionType.Position:
					return "pos";
				case FunctionType.PositionEven:
					return "posEven";
				case FunctionType.PositionOdd:
					return "posOdd";
				case FunctionType.ReversePosition:
					return "revPos";
				case FunctionType.Variable:
					return "var";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Accepts two tokens for PresentationOf: "presOf" and "pres". The tokens "parOf",
        /// "presParOf" and "unknownRelationship" map to their own members, and everything else
        /// gives ConnectionType.None.
        /// </summary>
        internal static ConnectionType StringToConnectionType(string enumName)
        {
          
            if (enumName == "presOf") 
            {
                return ConnectionType.PresentationOf;
            }
			else if (enumName == "parOf")
			{
				return ConnectionType.ParentOf;
			}
			else if (enumName == "pres")
			{
				// "pres" lands on the same member as "presOf", so which of the two spellings was
				// read is not kept after parsing.
				return ConnectionType.PresentationOf;
			}
			else if (enumName == "presParOf")
			{
				return ConnectionType.PresentationParentOf;
			}
			else if (enumName == "unknownRelationship")
			{
				return ConnectionType.UnknownRelationship;
			}
			else
            {
                return ConnectionType.None; ;
            }
        }

        /// <summary>
        /// PresentationOf always writes "presOf", so text that held "pres" is written back as
        /// "presOf": "pres" → PresentationOf → "presOf". None and unlisted values write "none".
        /// </summary>
        internal static string ConnectionTypeToString(ConnectionType value)
        {
            switch (value)
            {
                case ConnectionType.ParentOf:
                    return "parOf";
				case ConnectionType.PresentationOf:
					return "presOf";
				case ConnectionType.PresentationParentOf:
					return "presParOf";
				case ConnectionType.UnknownRelationship:
					return "unknownRelationship";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Several tokens here ("asst", "doc", "node", "parTrans", "pres", "sibTrans") are also
        /// accepted by StringToType. They map into the separate PointType enum, so the two parsers
        /// cannot be swapped. Unknown input gives PointType.None.
        /// </summary>
        internal static PointType StringToPointType(string enumName)
        {
          
            if (enumName == "asst") 
            {
                return PointType.AssistantElement;
            }
            else if (enumName == "doc") 
            {
                return PointType.Document;
            }
			else if (enumName == "node")
			{
				return PointType.Node;
			}
			else if (enumName == "parTrans")
			{
				return PointType.ParentTransition;
			}
			else if (enumName == "pres")
			{
				return PointType.Presentation;
			}
			else if (enumName == "sibTrans")
			{
				return PointType.SiblingTransition;
			}
			else
            {
                return PointType.None; ;
            }
        }

        /// <summary>
        /// Each of the six named members writes its StringToPointType token and reads back
        /// unchanged. None and unlisted values write "none".
        /// </summary>
        internal static string PointTypeToString(PointType value)
        {
            switch (value)
            {
                case PointType.AssistantElement:
                    return "asst";
				case PointType.Document:
					return "doc";
				case PointType.Node:
					return "node";
				case PointType.ParentTransition:
					return "parTrans";
				case PointType.Presentation:
					return "pres";
				case PointType.SiblingTransition:
					return "sibTrans";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// "ctr" and "lvl" map to FromCenter and ByLevel, and the literal "none" maps to
        /// DisableLevelAtOnce rather than to None. Only unrecognised input, null or "" give
        /// AnimationLevel.None.
        /// </summary>
        internal static AnimationLevel StringToAnimationLevel(string enumName)
        {
          
            if (enumName == "ctr") 
            {
                return AnimationLevel.FromCenter;
            }
            else if (enumName == "lvl") 
            {
                return AnimationLevel.ByLevel;
            }
            else if (enumName == "none")
            {
                // Because of this branch, an explicit "none" parses to DisableLevelAtOnce and
                // stays distinguishable from a missing or unknown value.
                return AnimationLevel.DisableLevelAtOnce;
            }
            else
            {
                return AnimationLevel.None; ;
            }
        }

        /// <summary>
        /// DisableLevelAtOnce has no case here, so it writes "none" through the default, and
        /// StringToAnimationLevel reads that back as DisableLevelAtOnce. AnimationLevel.None also
        /// writes "none", so it comes back as DisableLevelAtOnce: None → "none" →
        /// DisableLevelAtOnce.
        /// </summary>
        internal static string AnimationLevelToString(AnimationLevel value)
        {
            switch (value)
            {
                case AnimationLevel.FromCenter:
                    return "ctr";
                case AnimationLevel.ByLevel:
                    return "lvl";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Accepts only "equ", "gte" and "lte". Tokens that StringToFunctionOperator accepts, such
        /// as "gt", "lt" or "neq", give BooleanOperator.None here.
        /// </summary>
        internal static BooleanOperator StringToBooleanOperator(string enumName)
        {
          
            if (enumName == "equ") 
            {
                return BooleanOperator.Equal;
            }
            else if (enumName == "gte") 
            {
                return BooleanOperator.GreaterThanOrEqualTo;
            }
			else if (enumName == "lte")
			{
				return BooleanOperator.LessThanOrEqualTo;
			}
			else
            {
                return BooleanOperator.None; ;
            }
        }

        /// <summary>
        /// Writes the three tokens StringToBooleanOperator reads, so the named members round-trip.
        /// None and anything else write "none".
        /// </summary>
        internal static string BooleanOperatorToString(BooleanOperator value)
        {
            switch (value)
            {
                case BooleanOperator.Equal:
                    return "equ";
				case BooleanOperator.GreaterThanOrEqualTo:
					return "gte";
				case BooleanOperator.LessThanOrEqualTo:
					return "lte";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// "one" gives OneByOne, "branch" gives ByBranchOneByOne and the literal "none" gives
        /// DisableOneByOne. Only other input, null or "" give OneByOneAnimation.None.
        /// </summary>
        internal static OneByOneAnimation StringToOneByOneAnimation(string enumName)
        {
          
            if (enumName == "one") 
            {
                return OneByOneAnimation.OneByOne;
            }
			// This is a plain if after a branch that returns, so it acts the same as else if.
			if (enumName == "branch")
			{
				return OneByOneAnimation.ByBranchOneByOne;
			}
			else if (enumName == "none")
			{
				return OneByOneAnimation.DisableOneByOne;
			}
			else
            {
                return OneByOneAnimation.None; ;
            }
        }

        /// <summary>
        /// DisableOneByOne has no case, so it writes "none" via the default, and
        /// StringToOneByOneAnimation reads that back as DisableOneByOne. OneByOneAnimation.None
        /// also writes "none" and therefore comes back as DisableOneByOne.
        /// </summary>
        internal static string OneByOneAnimationToString(OneByOneAnimation value)
        {
            switch (value)
            {
                case OneByOneAnimation.OneByOne:
                    return "one";
				case OneByOneAnimation.ByBranchOneByOne:
					return "branch";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Maps axis tokens, such as "ancst", "descOrSelf" and "precedSib", to AxisType members.
        /// The literal "none" is a recognised token and gives NoNode; only unrecognised input, null
        /// or "" give AxisType.None. StringToAxisArray calls this once per token.
        /// </summary>
        internal static AxisType StringToAxis(string enumName)
        {
          
            if (enumName == "ancst") 
            {
                return AxisType.Ancestor;
            }
            else if (enumName == "ancstOrSelf") 
            {
                return AxisType.AncestorOrSelf;
            }
			else if (enumName == "ch")
			{
				return AxisType.Child;
			}
			else if (enumName == "desc")
			{
				return AxisType.Descendant;
			}
			else if (enumName == "descOrSelf")
			{
				return AxisType.DescendantOrSelf;
			}
			else if (enumName == "fol")
			{
				return AxisType.Follow;
			}
			else if (enumName == "folSib")
			{
				return AxisType.FollowSibling;
			}
			else if (enumName == "none")
			{
				// Because of this branch, an explicit "none" in an axis list parses to NoNode
				// rather than None and stays a distinct entry.
				return AxisType.NoNode;
			}
			else if (enumName == "par")
			{
				return AxisType.Parent;
			}
			else if (enumName == "preced")
			{
				return AxisType.Preceding;
			}
			else if (enumName == "precedSib")
			{
				return AxisType.PrecedingSibling;
			}
			else if (enumName == "root")
			{
				return AxisType.Root;
			}
			else if (enumName == "self")
			{
				return AxisType.Self;
			}
			else
            {
                return AxisType.None; ;
            }
        }

        /// <summary>
        /// NoNode and the default both write "none", so AxisType.None written out reads back as
        /// NoNode: None → "none" → NoNode. Every other named member writes the token StringToAxis
        /// accepts. AxisArrayToString calls this for each element.
        /// </summary>
        internal static string AxisToString(AxisType value)
        {
            switch (value)
            {
                case AxisType.Ancestor:
                    return "ancst";
				case AxisType.AncestorOrSelf:
					return "ancstOrSelf";
				case AxisType.Child:
					return "ch";
				case AxisType.Descendant:
					return "desc";
				case AxisType.DescendantOrSelf:
					return "descOrSelf";
				case AxisType.Follow:
					return "fol";
				case AxisType.FollowSibling:
					return "folSib";
				case AxisType.NoNode:
					return "none";
				case AxisType.Parent:
					return "par";
				case AxisType.Preceding:
					return "preced";
				case AxisType.PrecedingSibling:
					return "precedSib";
				case AxisType.Root:
					return "root";
				case AxisType.Self:
					return "self";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Reads element types with exact, case-sensitive matching, so "nonasst" gives
        /// ElementType.None. The tokens "all", "nonAsst", "nonNorm" and "norm" have no counterpart
        /// in StringToPointType. StringToElementArray calls this once per token.
        /// </summary>
        internal static ElementType StringToType(string enumName)
        {
          
            if (enumName == "all") 
            {
                return ElementType.All;
            }
            else if (enumName == "asst") 
            {
                return ElementType.Assistant;
            }
			else if (enumName == "doc")
			{
				return ElementType.Document;
			}
			else if (enumName == "node")
			{
				return ElementType.Node;
			}
			else if (enumName == "nonAsst")
			{
				return ElementType.NonAssistant;
			}
			else if (enumName == "nonNorm")
			{
				return ElementType.NonNormal;
			}
			else if (enumName == "norm")
			{
				return ElementType.Normal;
			}
			else if (enumName == "parTrans")
			{
				return ElementType.ParentTransition;
			}
			else if (enumName == "pres")
			{
				return ElementType.Presentation;
			}
			else if (enumName == "sibTrans")
			{
				return ElementType.SiblingTransition;
			}
			else
            {
                return ElementType.None; ;
            }
        }

        /// <summary>
        /// Each named member writes the token StringToType accepts, so NonAssistant → "nonAsst" →
        /// NonAssistant. None and unlisted values write "none", which reads back as None.
        /// </summary>
        internal static string ElementTypeToString(ElementType value)
        {
            switch (value)
            {
                case ElementType.All:
                    return "all";
				case ElementType.Assistant:
					return "asst";
				case ElementType.Document:
					return "doc";
				case ElementType.Node:
					return "node";
				case ElementType.NonAssistant:
					return "nonAsst";
				case ElementType.NonNormal:
					return "nonNorm";
				case ElementType.Normal:
					return "norm";
				case ElementType.ParentTransition:
					return "parTrans";
				case ElementType.Presentation:
					return "pres";
				case ElementType.SiblingTransition:
					return "sibTrans";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// "ch", "desc" and "self" map to Child, Descendant and Self. These three tokens are also
        /// AxisType tokens but produce a different enum here. Other input gives
        /// ConstraintRelationship.None.
        /// </summary>
        internal static ConstraintRelationship StringToConstraintRelationship(string enumName)
        {
          
            if (enumName == "ch") 
            {
                return ConstraintRelationship.Child;
            }
            else if (enumName == "desc") 
            {
                return ConstraintRelationship.Descendant;
            }
            else if (enumName == "self")
            {
                return ConstraintRelationship.Self;
            }
            else
            {
                return ConstraintRelationship.None; ;
            }
        }

        /// <summary>
        /// Writes the tokens that StringToConstraintRelationship reads. None and unlisted values
        /// write "none", which reads back as None because that parser has no "none" branch.
        /// </summary>
        internal static string ConstraintRelationshipToString(ConstraintRelationship value)
        {
            switch (value)
            {
                case ConstraintRelationship.Child:
                    return "ch";
                case ConstraintRelationship.Descendant:
                    return "desc";
                case ConstraintRelationship.Self:
                    return "self";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// "norm" gives Normal and "rev" gives Reversed. Any other input, null included, gives
        /// Direction.None.
        /// </summary>
        internal static Direction StringToDirection(string enumName)
        {
          
            if (enumName == "norm") 
            {
                return Direction.Normal;
            }
            else if (enumName == "rev") 
            {
                return Direction.Reversed;
            }
            else
            {
                return Direction.None; ;
            }
        }

        /// <summary>
        /// Normal and Reversed round-trip through "norm" and "rev". None and unlisted values write
        /// "none", which StringToDirection reads as None.
        /// </summary>
        internal static string DirectionToString(Direction value)
        {
            switch (value)
            {
                case Direction.Normal:
                    return "norm";
                case Direction.Reversed:
                    return "rev";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Takes five branch style tokens, two of them single letters ("l" and "r"). Other input,
        /// including "left" or "L", gives HierarchyBranchStyle.None.
        /// </summary>
        internal static HierarchyBranchStyle StringToHierarchyBranchStyle(string enumName)
        {
          
            if (enumName == "hang") 
            {
                return HierarchyBranchStyle.Hanging;
            }
            else if (enumName == "init") 
            {
                return HierarchyBranchStyle.Initial;
            }
			else if (enumName == "l")
			{
				return HierarchyBranchStyle.Left;
			}
			else if (enumName == "r")
			{
				return HierarchyBranchStyle.Right;
			}
			else if (enumName == "std")
			{
				return HierarchyBranchStyle.Standard;
			}
			else
            {
                return HierarchyBranchStyle.None; ;
            }
        }

        /// <summary>
        /// Writes the tokens that StringToHierarchyBranchStyle reads, so each named member
        /// round-trips. None and unlisted values write "none".
        /// </summary>
        internal static string HierarchyBranchStyleToString(HierarchyBranchStyle value)
        {
            switch (value)
            {
                case HierarchyBranchStyle.Hanging:
                    return "hang";
				case HierarchyBranchStyle.Initial:
					return "init";
				case HierarchyBranchStyle.Left:
					return "l";
				case HierarchyBranchStyle.Right:
					return "r";
				case HierarchyBranchStyle.Standard:
					return "std";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// "exact" gives Exact and "rel" gives Relative. "relative" or any other input gives
        /// ShapeResizeStyle.None.
        /// </summary>
        internal static ShapeResizeStyle StringToShapeResizeStyle(string enumName)
        {
          
            if (enumName == "exact") 
            {
                return ShapeResizeStyle.Exact;
            }
            else if (enumName == "rel") 
            {
                return ShapeResizeStyle.Relative;
            }
            else
            {
                return ShapeResizeStyle.None; ;
            }
        }

        /// <summary>
        /// Exact and Relative round-trip through "exact" and "rel". None and unlisted values write
        /// "none".
        /// </summary>
        internal static string ShapeResizeStyleToString(ShapeResizeStyle value)
        {
            switch (value)
            {
                case ShapeResizeStyle.Exact:
                    return "exact";
                case ShapeResizeStyle.Relative:
                    return "rel";
                default:
                    return "none";
            }
        }

        /// <summary>
        /// Maps algorithm tokens, such as "hierChild", "lin" and "tx", to AlgorithmType members.
        /// The checks are independent exact comparisons, so their order does not matter.
        /// Unrecognised input gives AlgorithmType.None.
        /// </summary>
        internal static AlgorithmType StringToAlgorithmType(string enumName)
        {
          
            if (enumName == "composite") 
            {
                return AlgorithmType.Composite;
            }
			else if (enumName == "conn")
			{
				return AlgorithmType.Connector;
			}
			else if (enumName == "cycle")
			{
				return AlgorithmType.Cycle;
			}
			else if (enumName == "hierChild")
			{
				return AlgorithmType.HierarchyChild;
			}
			else if (enumName == "hierRoot")
			{
				return AlgorithmType.HierarchyRoot;
			}
			else if (enumName == "lin")
			{
				return AlgorithmType.Linear;
			}
			else if (enumName == "pyra")
			{
				return AlgorithmType.Pyramid;
			}
			else if (enumName == "snake")
			{
				return AlgorithmType.Snake;
			}
			else if (enumName == "sp")
			{
				return AlgorithmType.Space;
			}
			else if (enumName == "tx")
			{
				return AlgorithmType.Text;
			}
			else
            {
                return AlgorithmType.None; ;
            }
        }

        /// <summary>
        /// Every named member writes the token StringToAlgorithmType accepts, so Linear → "lin" →
        /// Linear. None and unlisted values write "none", which reads back as None.
        /// </summary>
        internal static string AlgorithmTypeToString(AlgorithmType value)
        {
            switch (value)
            {
                case AlgorithmType.Composite:
                    return "composite";
				case AlgorithmType.Connector:
					return "conn";
				case AlgorithmType.Cycle:
					return "cycle";
				case AlgorithmType.HierarchyChild:
					return "hierChild";
				case AlgorithmType.HierarchyRoot:
					return "hierRoot";
				case AlgorithmType.Linear:
					return "lin";
				case AlgorithmType.Pyramid:
					return "pyra";
				case AlgorithmType.Snake:
					return "snake";
				case AlgorithmType.Space:
					return "sp";
				case AlgorithmType.Text:
					return "tx";
				default:
                    return "none";
            }
        }

         /// <summary>
         /// This is the longest chain here. Each call compares the input against the literals one
         /// by one until one matches, so a late token such as "vertAlign" is reached only after
         /// every earlier check fails. Unrecognised input gives ParameterType.None. A token added
         /// here needs a matching case in ParameterTypeToString, or its member will be written as
         /// "none".
         /// </summary>
         internal static ParameterType StringToParameterType(string enumName)
        {
          
            if (enumName == "alignTx") 
            {
                return ParameterType.TextAlignment;
            }
			else if (enumName == "ar")
			{
				return ParameterType.AspectRatio;
			}
			else if (enumName == "autoTxRot")
			{
				return ParameterType.AutoTextRotation;
			}
			else if (enumName == "begPts")
			{
				return ParameterType.BeginningPoints;
			}
			else if (enumName == "begSty")
			{
				return ParameterType.BeginningArrowheadStyle;
			}
			else if (enumName == "bendPt")
			{
				return ParameterType.BendPoint;
			}
			else if (enumName == "bkpt")
			{
				return ParameterType.Breakpoint;
			}
			else if (enumName == "bkPtFixedVal")
			{
				return ParameterType.BreakpointFixedValue;
			}
			else if (enumName == "chAlignTx")
			{
				return ParameterType.ChildAlignment;
			}
			else if (enumName == "chDir")
			{
				return ParameterType.ChildDirection;
			}
			else if (enumName == "connRout")
			{
				return ParameterType.ConnectionRoute;
			}
			else if (enumName == "contDir")
			{
				return ParameterType.ContinueDirection;
			}
			else if (enumName == "ctrShpMap")
			{
				return ParameterType.CenterShapeMapping;
			}
			else if (enumName == "dim")
			{
				return ParameterType.ConnectorDimension;
			}
			else if (enumName == "dstNode")
			{
				return ParameterType.DestinationNode;
			}
			else if (enumName == "endPts")
			{
				return ParameterType.EndPoints;
			}
			else if (enumName == "endSty")
			{
				return ParameterType.EndStyle;
			}
			else if (enumName == "fallback")
			{
				return ParameterType.FallbackScale;
			}
			else if (enumName == "flowDir")
			{
				return ParameterType.FlowDirection;
			}
			else if (enumName == "grDir")
			{
				return ParameterType.GrowDirection;
			}
			else if (enumName == "hierAlign")
			{
				return ParameterType.HierarchyAlignment;
			}
			else if (enumName == "horzAlign")
			{
				return ParameterType.HorizontalAlignment;
			}
			else if (enumName == "linDir")
			{
				return ParameterType.LinearDirection;
			}
			else if (enumName == "linSpaceAftChP")
			{
				return ParameterType.LineSpacingAfterChildrenParagraph;
			}
			else if (enumName == "linSpaceAftParP")
			{
				return ParameterType.LineSpacingAfterParentParagraph;
			}
			else if (enumName == "linSpaceChild")
			{
				return ParameterType.LineSpacingChildren;
			}
			else if (enumName == "linSpaceParent")
			{
				return ParameterType.LineSpacingParent;
			}
			else if (enumName == "nodeHorzAlign")
			{
				return ParameterType.NodeHorizontalAlignment;
			}
			else if (enumName == "nodeVertAlign")
			{
				return ParameterType.NodeVerticalAlignment;
			}
			else if (enumName == "off")
			{
				return ParameterType.Offset;
			}
			else if (enumName == "parTxLTRAlign")
			{
				return ParameterType.ParentTextLeftToRightAlignment;
			}
			else if (enumName == "parTxRTLAlign")
			{
				return ParameterType.ParentTextRightToLeftAlignment;
			}
			else if (enumName == "pyraAcctBkgdNode")
			{
				return ParameterType.PyramidAccentBackgroundNode;
			}
			else if (enumName == "pyraAcctPos")
			{
				return ParameterType.PyramidAccentPosition;
			}
			else if (enumName == "pyraAcctTxMar")
			{
				return ParameterType.PyramidAccentTextMargin;
			}
			else if (enumName == "pyraAcctTxNode")
			{
				return ParameterType.PyramidAccentTextNode;
			}
			else if (enumName == "pyraLvlNode")
			{
				return ParameterType.PyramidLevelNode;
			}
			else if (enumName == "rotPath")
			{
				return ParameterType.RotationPath;
			}
			else if (enumName == "rtShortDist")
			{
				return ParameterType.RouteShortestDistance;
			}
			else if (enumName == "secChAlignTx")
			{
				return ParameterType.SecondaryChildAlignment;
			}
			else if (enumName == "secLinDir")
			{
				return ParameterType.SecondaryLinearDirection;
			}
			else if (enumName == "shpTxLTRAlignCh")
			{
				return ParameterType.ShapeTextLeftToRightAlignment;
			}
			else if (enumName == "shpTxRTLAlignCh")
			{
				return ParameterType.ShapeTextRightToLeftAlignment;
			}
			else if (enumName == "spanAng")
			{
				return ParameterType.SpanAngle;
			}
			else if (enumName == "srcNode")
			{
				return ParameterType.SourceNode;
			}
			else if (enumName == "stAng")
			{
				return ParameterType.StartAngle;
			}
			else if (enumName == "stBulletLvl")
			{
				return ParameterType.StartBulletsAtLevel;
			}
			else if (enumName == "stElem")
			{
				return ParameterType.StartElement;
			}
			else if (enumName == "txAnchorHorz")
			{
				return ParameterType.TextAnchorHorizontal;
			}
			else if (enumName == "txAnchorHorzCh")
			{
				return ParameterType.TextAnchorHorizontalWithChildren;
			}
			else if (enumName == "txAnchorVert")
			{
				return ParameterType.TextAnchorVertical;
			}
			else if (enumName == "txAnchorVertCh")
			{
				return ParameterType.TextAnchorVerticalWithChildren;
			}
			else if (enumName == "txBlDir")
			{
				return ParameterType.TextBlockDirection;
			}
			else if (enumName == "txDir")
			{
				return ParameterType.TextDirection;
			}
			else if (enumName == "vertAlign")
			{
				return ParameterType.VerticalAlignment;
			}
			else
            {
                return ParameterType.None; ;
            }
        }

        /// <summary>
        /// Mirrors StringToParameterType case for case, so each named member round-trips; for
        /// example, SecondaryLinearDirection → "secLinDir" → SecondaryLinearDirection. None and
        /// unlisted values write "none", which reads back as None because the parser has no "none"
        /// branch.
        /// </summary>
        internal static string ParameterTypeToString(ParameterType value)
        {
            switch (value)
            {
                case ParameterType.TextAlignment:
                    return "alignTx";
				case ParameterType.AspectRatio:
					return "ar";
				case ParameterType.AutoTextRotation:
					return "autoTxRot";
				case ParameterType.BeginningPoints:
					return "begPts";
				case ParameterType.BeginningArrowheadStyle:
					return "begSty";
				case ParameterType.BendPoint:
					return "bendPt";
				case ParameterType.Breakpoint:
					return "bkpt";
				case ParameterType.BreakpointFixedValue:
					return "bkPtFixedVal";
				case ParameterType.ChildAlignment:
					return "chAlignTx";
				case ParameterType.ChildDirection:
					return "chDir";
				case ParameterType.ConnectionRoute:
					return "connRout";
				case ParameterType.ContinueDirection:
					return "contDir";
				case ParameterType.CenterShapeMapping:
					return "ctrShpMap";
				case ParameterType.ConnectorDimension:
					return "dim";
				case ParameterType.DestinationNode:
					return "dstNode";
				case ParameterType.EndPoints:
					return "endPts";
				case ParameterType.EndStyle:
					return "endSty";
				case ParameterType.FallbackScale:
					return "fallback";
				case ParameterType.FlowDirection:
					return "flowDir";
				case ParameterType.GrowDirection:
					return "grDir";
				case ParameterType.HierarchyAlignment:
					return "hierAlign";
				case ParameterType.HorizontalAlignment:
					return "horzAlign";
				case ParameterType.LinearDirection:
					return "linDir";
				case ParameterType.LineSpacingAfterChildrenParagraph:
					return "linSpaceAftChP";
				case ParameterType.LineSpacingAfterParentParagraph:
					return "linSpaceAftParP";
				case ParameterType.LineSpacingChildren:
					return "linSpaceChild";
				case ParameterType.LineSpacingParent:
					return "linSpaceParent";
				case ParameterType.NodeHorizontalAlignment:
					return "nodeHorzAlign";
				case ParameterType.NodeVerticalAlignment:
					return "nodeVertAlign";
				case ParameterType.Offset:
					return "off";
				case ParameterType.ParentTextLeftToRightAlignment:
					return "parTxLTRAlign";
				case ParameterType.ParentTextRightToLeftAlignment:
					return "parTxRTLAlign";
				case ParameterType.PyramidAccentBackgroundNode:
					return "pyraAcctBkgdNode";
				case ParameterType.PyramidAccentPosition:
					return "pyraAcctPos";
				case ParameterType.PyramidAccentTextMargin:
					return "pyraAcctTxMar";
				case ParameterType.PyramidAccentTextNode:
					return "pyraAcctTxNode";
				case ParameterType.PyramidLevelNode:
					return "pyraLvlNode";
				case ParameterType.RotationPath:
					return "rotPath";
				case ParameterType.RouteShortestDistance:
					return "rtShortDist";
				case ParameterType.SecondaryChildAlignment:
					return "secChAlignTx";
				case ParameterType.SecondaryLinearDirection:
					return "secLinDir";
				case ParameterType.ShapeTextLeftToRightAlignment:
					return "shpTxLTRAlignCh";
				case ParameterType.ShapeTextRightToLeftAlignment:
					return "shpTxRTLAlignCh";
				case ParameterType.SpanAngle:
					return "spanAng";
				case ParameterType.SourceNode:
					return "srcNode";
				case ParameterType.StartAngle:
					return "stAng";
				case ParameterType.StartBulletsAtLevel:
					return "stBulletLvl";
				case ParameterType.StartElement:
					return "stElem";
				case ParameterType.TextAnchorHorizontal:
					return "txAnchorHorz";
				case ParameterType.TextAnchorHorizontalWithChildren:
					return "txAnchorHorzCh";
				case ParameterType.TextAnchorVertical:
					return "txAnchorVert";
				case ParameterType.TextAnchorVerticalWithChildren:
					return "txAnchorVertCh";
				case ParameterType.TextBlockDirection:
					return "txBlDir";
				case ParameterType.TextDirection:
					return "txDir";
				case ParameterType.VerticalAlignment:
					return "vertAlign";
				default:
                    return "none";
            }
        }

        /// <summary>
        /// Maps constraint tokens to ConstraintType members, from single letters such as "b", "h",
        /// "l", "r", "t" and "w" to the twenty-six slots "userA" to "userZ". The literal "none"
        /// maps to Unknown; only unrecognised input, null or "" give ConstraintType.None.
        /// </summary>
        internal static ConstraintType StringToConstraintType(string enumName)
        {
          
            if (enumName == "alignOff") 
            {
                return ConstraintType.AlignmentOffset;
            }
			else if (enumName == "b")
			{
				// "b" matches only the whole string "b". Longer tokens such as "bMarg" and "bOff"
				// never reach this branch, because == compares the full text, not a prefix.
				return ConstraintType.Bottom;
			}
			else if (enumName == "begMarg")
			{
				return ConstraintType.BeginningMargin;
			}
			else if (enumName == "begPad")
			{
				return ConstraintType.BeginningPadding;
			}
			else if (enumName == "bendDist")
			{
				return ConstraintType.BendingDistance;
			}
			else if (enumName == "bMarg")
			{
				return ConstraintType.BottomMargin;
			}
			else if (enumName == "bOff")
			{
				return ConstraintType.BottomOffset;
			}
			else if (enumName == "connDist")
			{
				return ConstraintType.ConnectionDistance;
			}
			else if (enumName == "ctrX")
			{
				return ConstraintType.CenterHeight;
			}
			else if (enumName == "ctrXOff")
			{
				return ConstraintType.CenterXOffset;
			}
			else if (enumName == "ctrY")
			{
				return ConstraintType.CenterWidth;
			}
			else if (enumName == "ctrYOff")
			{
				return ConstraintType.CenterYOffset;
			}
			else if (enumName == "diam")
			{
				return ConstraintType.Diameter;
			}
			else if (enumName == "endMarg")
			{
				return ConstraintType.EndMargin;
			}
			else if (enumName == "endPad")
			{
				return ConstraintType.EndPadding;
			}
			else if (enumName == "h")
			{
				return ConstraintType.Height;
			}
			else if (enumName == "hArH")
			{
				return ConstraintType.ArrowheadHeight;
			}
			else if (enumName == "hOff")
			{
				return ConstraintType.HeightOffset;
			}
			else if (enumName == "l")
			{
				return ConstraintType.Left;
			}
			else if (enumName == "lMarg")
			{
				return ConstraintType.LeftMargin;
			}
			else if (enumName == "lOff")
			{
				return ConstraintType.LeftOffset;
			}
			else if (enumName == "none")
			{
				// "none" lands on Unknown, not None, so an explicit "none" stays distinguishable
				// from a missing or unrecognised token.
				return ConstraintType.Unknown;
			}
			else if (enumName == "primFontSz")
			{
				return ConstraintType.PrimaryFontSize;
			}
			else if (enumName == "pyraAcctRatio")
			{
				return ConstraintType.PyramidAccentRatio;
			}
			else if (enumName == "r")
			{
				return ConstraintType.Right;
			}
			else if (enumName == "rMarg")
			{
				return ConstraintType.RightMargin;
			}
			else if (enumName == "rOff")
			{
				return ConstraintType.RightOffset;
			}
			else if (enumName == "secFontSz")
			{
				return ConstraintType.SecondaryFontSize;
			}
			else if (enumName == "secSibSp")
			{
				return ConstraintType.SecondarySiblingSpacing;
			}
			else if (enumName == "sibSp")
			{
				return ConstraintType.SiblingSpacing;
			}
			else if (enumName == "sp")
			{
				return ConstraintType.Spacing;
			}
			else if (enumName == "stemThick")
			{
				return ConstraintType.StemThickness;
			}
			else if (enumName == "t")
			{
				return ConstraintType.Top;
			}
			else if (enumName == "tMarg")
			{
				return ConstraintType.TopMargin;
			}
			else if (enumName == "tOff")
			{
				return ConstraintType.TopOffset;
			}
			else if (enumName == "userA")
			{
				return ConstraintType.UserDefinedA;
			}
			else if (enumName == "userB")
			{
				return ConstraintType.UserDefinedB;
			}
			else if (enumName == "userC")
			{
				return ConstraintType.UserDefinedC;
			}
			else if (enumName == "userD")
			{
				return ConstraintType.UserDefinedD;
			}
			else if (enumName == "userE")
			{
				return ConstraintType.UserDefinedE;
			}
			else if (enumName == "userF")
			{
				return ConstraintType.UserDefinedF;
			}
			else if (enumName == "userG")
			{
				return ConstraintType.UserDefinedG;
			}
			else if (enumName == "userH")
			{
				return ConstraintType.UserDefinedH;
			}
			else if (enumName == "userI")
			{
				return ConstraintType.UserDefinedI;
			}
			else if (enumName == "userJ")
			{
				return ConstraintType.UserDefinedJ;
			}
			else if (enumName == "userK")
			{
				return ConstraintType.UserDefinedK;
			}
			else if (enumName == "userL")
			{
				return ConstraintType.UserDefinedL;
			}
			else if (enumName == "userM")
			{
				return ConstraintType.UserDefinedM;
			}
			else if (enumName == "userN")
			{
				return ConstraintType.UserDefinedN;
			}
			else if (enumName == "userO")
			{
				return ConstraintType.UserDefinedO;
			}
			else if (enumName == "userP")
			{
				return ConstraintType.UserDefinedP;
			}
			else if (enumName == "userQ")
			{
				return ConstraintType.UserDefinedQ;
			}
			else if (enumName == "userR")
			{
				return ConstraintType.UserDefinedR;
			}
			else if (enumName == "userS")
			{
				return ConstraintType.UserDefinedS;
			}
			else if (enumName == "userT")
			{
				return ConstraintType.UserDefinedT;
			}
			else if (enumName == "userU")
			{
				return ConstraintType.UserDefinedU;
			}
			else if (enumName == "userV")
			{
				return ConstraintType.UserDefinedV;
			}
			else if (enumName == "userW")
			{
				return ConstraintType.UserDefinedW;
			}
			else if (enumName == "userX")
			{
				return ConstraintType.UserDefinedX;
			}
			else if (enumName == "userY")
			{
				return ConstraintType.UserDefinedY;
			}
			else if (enumName == "userZ")
			{
				return ConstraintType.UserDefinedZ;
			}
			else if (enumName == "w")
			{
				return ConstraintType.Width;
			}
			else if (enumName == "wArH")
			{
				return ConstraintType.ArrowheadWidth;
			}
			else if (enumName == "wOff")
			{
				return ConstraintType.WidthOffset;
			}
			else
            {
                return ConstraintType.None; ;
            }
        }

        /// <summary>
        /// Unknown and the default both write "none", which StringToConstraintType reads as
        /// Unknown. So ConstraintType.None written out returns as Unknown: None → "none" → Unknown.
        /// All other named members write their parser token and round-trip.
        /// </summary>
        internal static string ConstraintTypeToString(ConstraintType value)
        {
            switch (value)
            {
                case ConstraintType.AlignmentOffset:
                    return "alignOff";
				case ConstraintType.Bottom:
					return "b";
				case ConstraintType.BeginningMargin:
					return "begMarg";
				case ConstraintType.BeginningPadding:
					return "begPad";
				case ConstraintType.BendingDistance:
					return "bendDist";
				case ConstraintType.BottomMargin:
					return "bMarg";
				case ConstraintType.BottomOffset:
					return "bOff";
				case ConstraintType.ConnectionDistance:
					return "connDist";
				case ConstraintType.CenterHeight:
					return "ctrX";
				case ConstraintType.CenterXOffset:
					return "ctrXOff";
				case ConstraintType.CenterWidth:
					return "ctrY";
				case ConstraintType.CenterYOffset:
					return "ctrYOff";
				case ConstraintType.Diameter:
					return "diam";
				case ConstraintType.EndMargin:
					return "endMarg";
				case ConstraintType.EndPadding:
					return "endPad";
				case ConstraintType.Height:
					return "h";
				case ConstraintType.ArrowheadHeight:
					return "hArH";
				case ConstraintType.HeightOffset:
					return "hOff";
				case ConstraintType.Left:
					return "l";
				case ConstraintType.LeftMargin:
					return "lMarg";
				case ConstraintType.LeftOffset:
					return "lOff";
				case ConstraintType.Unknown:
					return "none";
				case ConstraintType.PrimaryFontSize:
					return "primFontSz";
				case ConstraintType.PyramidAccentRatio:
					return "pyraAcctRatio";
				case ConstraintType.Right:
					return "r";
				case ConstraintType.RightMargin:
					return "rMarg";
				case ConstraintType.RightOffset:
					return "rOff";
				case ConstraintType.SecondaryFontSize:
					return "secFontSz";
				case ConstraintType.SecondarySiblingSpacing:
					return "secSibSp";
				case ConstraintType.SiblingSpacing:
					return "sibSp";
				case ConstraintType.Spacing:
					return "sp";
				case ConstraintType.StemThickness:
					return "stemThick";
				case ConstraintType.Top:
					return "t";
				case ConstraintType.TopMargin:
					return "tMarg";
				case ConstraintType.TopOffset:
					return "tOff";
				case ConstraintType.UserDefinedA:
					return "userA";
				case ConstraintType.UserDefinedB:
					return "userB";
				case ConstraintType.UserDefinedC:
					return "userC";
				case ConstraintType.UserDefinedD:
					return "userD";
				case ConstraintType.UserDefinedE:
					return "userE";
				case ConstraintType.UserDefinedF:
					return "userF";
				case ConstraintType.UserDefinedG:
					return "userG";
				case ConstraintType.UserDefinedH:
					return "userH";
				case ConstraintType.UserDefinedI:
					return "userI";
				case ConstraintType.UserDefinedJ:
					return "userJ";
				case ConstraintType.UserDefinedK:
					return "userK";
				case ConstraintType.UserDefinedL:
					return "userL";
				case ConstraintType.UserDefinedM:
					return "userM";
				case ConstraintType.UserDefinedN:
					return "userN";
				case ConstraintType.UserDefinedO:
					return "userO";
				case ConstraintType.UserDefinedP:
					return "userP";
				case ConstraintType.UserDefinedQ:
					return "userQ";
				case ConstraintType.UserDefinedR:
					return "userR";
				case ConstraintType.UserDefinedS:
					return "userS";
				case ConstraintType.UserDefinedT:
					return "userT";
				case ConstraintType.UserDefinedU:
					return "userU";
				case ConstraintType.UserDefinedV:
					return "userV";
				case ConstraintType.UserDefinedW:
					return "userW";
				case ConstraintType.UserDefinedX:
					return "userX";
				case ConstraintType.UserDefinedY:
					return "userY";
				case ConstraintType.UserDefinedZ:
					return "userZ";
				case ConstraintType.Width:
					return "w";
				case ConstraintType.ArrowheadWidth:
					return "wArH";
				case ConstraintType.WidthOffset:
					return "wOff";
				default:
                    return "none";
            }
        }
        /// <summary>
        /// Cuts a list attribute into tokens for the array parsers. It throws
        /// NullReferenceException on a null string, so callers must pass text. An empty string is
        /// fine and yields an empty list.
        /// </summary>
        private static IList<string> Split(string s)
        {
            IList<string> array = new List<string>();

            // With no arguments, string.Split breaks on every whitespace character, including
            // spaces, tabs and newlines. Adjacent separators, and leading or trailing whitespace,
            // produce empty pieces.
            string[] subStrings = s.Split();

            for (int i = 0; i < subStrings.Length; i++)
            {
                // Dropping the empty pieces turns "  1   2 " into ["1", "2"] rather than ["", "",
                // "1", "", "", "2", ""].
                if (subStrings[i].Length > 0)
                {
                    array.Add(subStrings[i]);
                }
            }

            return array;
        }

        /// <summary>
        /// Parses a whitespace-separated list of integers. The array length equals the number of
        /// non-empty tokens, so "" gives an empty array and "3  -1" gives [3, -1].
        /// </summary>
        internal static int[] StringToIntArray(string s)
        {
            IList<string> subStrings = Split(s);

            // The array is sized from the tokens left after Split, so the loop fills every slot.
            // If a parse fails, the method exits by exception rather than returning a partly
            // filled array.
            int[] array = new int[subStrings.Count];

            for (int i = 0; i < array.Length; i++)
            {
                // int.Parse uses the current culture. It throws FormatException for a token such
                // as "1.5" or "x", and OverflowException for one outside the int range, so unlike
                // the enum parsers, one bad token aborts the whole list.
                array[i] = int.Parse(subStrings[i]);
            }

            return array;
        }

        /// <summary>
        /// Writes integers with single spaces between them and none at either end, so [3, -1] gives
        /// "3 -1" and an empty array gives "". StringToIntArray reads that output back to the same
        /// values. A null array throws.
        /// </summary>
        internal static string IntArrayToString(int[] array)
        {
            string s = "";

            for (int i = 0; i < array.Length; i++)
            {
                s += array[i].ToString();

                // The separator is added only when another element follows, which keeps a trailing
                // space off the end.
                if (i < array.Length - 1)
                {
                    s += " ";
                }
            }

            return s;
        }

        /// <summary>
        /// Each token goes through StringToBool, so only "True", "true" and "1" become true. Every
        /// other token, including "0" and "false", becomes false, and none of them
        /// throws.
        /// </summary>
        internal static bool[] StringToBooleanArray(string s)
        {
            IList<string> subStrings = Split(s);

            // The array is sized from the token count, so an empty or all-whitespace string gives
            // a zero-length array.
            bool[] array = new bool[subStrings.Count];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = StringToBool(subStrings[i]);
            }

            return array;
        }

        /// <summary>
        /// Writes each element as "1" or "0", separated by single spaces, so [true, false] gives "1
        /// 0". StringToBooleanArray reads "1" as true and "0" as false, so the output round-trips;
        /// an empty array gives "".
        /// </summary>
        internal static string BooleanArrayToString(bool[] array)
        {
            string s = "";

            for (int i = 0; i < array.Length; i++)
            {
                if (array[i])
                {
                    // "1" is one of the literals StringToBool accepts as true. Any other token,
                    // including the "0" written below, reads back as false.
                    s += "1";
                }
                else
                {
                    s += "0";
                }

                if (i < array.Length - 1)
                {
                    s += " ";
                }
            }

            return s;
        }

        /// <summary>
        /// Parses each whitespace-separated token with StringToAxis, so "ch none bogus" gives
        /// [Child, NoNode, None]. Unknown tokens do not throw; they become None entries at their
        /// own positions.
        /// </summary>
        internal static AxisType[] StringToAxisArray(string s)
        {
            IList<string> subStrings = Split(s);

            AxisType[] array = new AxisType[subStrings.Count];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = StringToAxis(subStrings[i]);
            }

            return array;
        }

        /// <summary>
        /// Writes each element through AxisToString, separated by single spaces. Because None and
        /// NoNode both write "none", [None] reads back through StringToAxisArray as [NoNode].
        /// </summary>
        internal static string AxisArrayToString(AxisType[] array)
        {
            string s = "";

            for (int i = 0; i < array.Length; i++)
            {
                s += AxisToString(array[i]);

                if (i < array.Length - 1)
                {
                    s += " ";
                }
            }

            return s;
        }

        /// <summary>
        /// Parses each token with StringToType, so "node pres x" gives [Node, Presentation, None].
        /// Unknown tokens are kept as None at the same index rather than removed.
        /// </summary>
        internal static ElementType[] StringToElementArray(string s)
        {
            IList<string> subStrings = Split(s);

            ElementType[] array = new ElementType[subStrings.Count];

            for (int i = 0; i < array.Length; i++)
            {
                array[i] = StringToType(subStrings[i]);
            }

            return array;
        }

        /// <summary>
        /// Writes each element through ElementTypeToString, with single spaces between them.
        /// ElementType.None and unlisted values appear as "none", which StringToElementArray reads
        /// back as None, so the array keeps its length.
        /// </summary>
        internal static string ElementArrayToString(ElementType[] array)
        {
            string s = "";

            for (int i = 0; i < array.Length; i++)
            {
                s += ElementTypeToString(array[i]);

                if (i < array.Length - 1)
                {
                    s += " ";
                }
            }

            return s;
        }
    }
}
