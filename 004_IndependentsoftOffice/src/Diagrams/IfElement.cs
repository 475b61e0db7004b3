/*
 * Holds one if branch of a diagram layout definition. It carries the same iteration arrays as
 * forEach, plus a test made of a function, its argument, a comparison operator and a value, and an
 * ordered list of child layout elements. The internal constructor parses the element from an
 * InternalXmlReader on its start tag and builds each recognised child through that child's own
 * constructor. The public constructor starts empty. Clone copies the arrays and children, and
 * ToString writes the element back as dgm:if markup.
 */
using Independentsoft.Office.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents the element used to conditionally name certain branches of the layout definition and select a single branch at run time.
    /// </summary>
    public class IfElement
    {
        private AxisType[] axis;
        private int[] count;
        private bool[] hideLastTransition;
        private string name;
        private ElementType[] pointType;
        private int[] start;
        private int[] step;
        /// <summary>
        /// Null when the val attribute is absent. Unlike the enum fields, it is written whenever it
        /// is non-null.
        /// </summary>
        private string val;
        private IList<IElement> elements = new List<IElement>();
        /// <summary>
        /// The three test fields default to None, which stands for an absent attribute. Parse
        /// leaves a field at None when its attribute is missing or empty, and ToString skips any
        /// field that equals None.
        /// </summary>
        private VariableType argument = VariableType.None;
        private FunctionType function = FunctionType.None;
        private FunctionOperator functionOperator = FunctionOperator.None;

        /// <summary>
        /// Initializes a new instance of the IfElement class.
        /// </summary>
        public IfElement()
        {
        }

        /// <summary>
        /// Expects the reader on the if start tag. Parse returns with the reader on the first if
        /// end tag it meets, or still on the start tag when the element is empty.
        /// </summary>
        internal IfElement(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string ending = "if";

            // Attributes come from the if start tag and must be read before the loop's first Read
            // moves the reader away.
            name = reader.XmlReader.GetAttribute("name");
            val = reader.XmlReader.GetAttribute("val");

            string argString = reader.XmlReader.GetAttribute("arg");
            string axisString = reader.XmlReader.GetAttribute("axis");
            string countString = reader.XmlReader.GetAttribute("cnt");
            string functionString = reader.XmlReader.GetAttribute("func");
            string hideLastTransitionString = reader.XmlReader.GetAttribute("hideLastTrans");
            string operatorString = reader.XmlReader.GetAttribute("op");
            string typeString = reader.XmlReader.GetAttribute("ptType");
            string startString = reader.XmlReader.GetAttribute("st");
            string stepString = reader.XmlReader.GetAttribute("step");


            // Each attribute is parsed only when it is present and non-empty. A missing arg, func
            // or op keeps its None default, and a missing array attribute leaves its field null.
            if (argString != null && argString.Length > 0)
            {
                argument = DiagramsEnumUtil.ParseVariableType(argString);
            }


            if (axisString != null && axisString.Length > 0)
            {
                axis = DiagramsEnumUtil.ParseAxisTypes(axisString);
            }


            if (countString != null && countString.Length > 0)
            {
                count = DiagramsEnumUtil.ParseInts(countString);
            }


            if (functionString != null && functionString.Length > 0)
            {
                function = DiagramsEnumUtil.ParseFunctionType(functionString);
            }


            if (hideLastTransitionString != null && hideLastTransitionString.Length > 0)
            {
                hideLastTransition = DiagramsEnumUtil.ParseBooleans(hideLastTransitionString);
            }


            if (operatorString != null && operatorString.Length > 0)
            {
                functionOperator = DiagramsEnumUtil.ParseFunctionOperator(operatorString);
            }


            if (typeString != null && typeString.Length > 0)
            {
                pointType = DiagramsEnumUtil.ParseElementTypes(typeString);
            }


            if (startString != null && startString.Length > 0)
            {
                start = DiagramsEnumUtil.ParseInts(startString);
            }


            if (stepString != null && stepString.Length > 0)
            {
                step = DiagramsEnumUtil.ParseInts(stepString);
            }


            // No depth is recorded, so every node is examined, starting with the if start tag
            // itself. That tag matches no child branch because its name is if. After a child
            // constructor returns, the loop resumes from wherever that constructor left the
            // reader.
            while (true)
            {
                // LocalName is checked before IsStartElement, so end tags with these names fall
                // through to the end check and the next Read.
                if (reader.XmlReader.LocalName == "alg" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    Algorithm algorithm = new Algorithm(reader);
                    elements.Add(algorithm);
                }

                else if (reader.XmlReader.LocalName == "choose" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    Choose choose = new Choose(reader);
                    elements.Add(choose);
                }

                else if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    // The list is built inline, starting on the constrLst start tag. A Constraint
                    // is added for each constr start tag reached, and the loop stops on the
                    // constrLst end tag or an empty constrLst tag.
                    ConstraintList constraintList = new ConstraintList();

                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                        {
                            Constraint constraint = new Constraint(reader);
                            constraintList.Add(constraint);
                        }

                        // An empty constrLst tag breaks on the first pass, so an empty
                        // ConstraintList is still added to the children.
                        if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }

                    elements.Add(constraintList);
                }

                else if (reader.XmlReader.LocalName == "forEach" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    // The nested forEach constructor returns with the reader on that forEach's own
                    // end tag. That tag is not named if, so it does not end this loop.
                    ForEachElement forEachElement = new ForEachElement(reader);
                    elements.Add(forEachElement);
                }

                else if (reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    LayoutNode layoutNode = new LayoutNode(reader);
                    elements.Add(layoutNode);
                }

                else if (reader.XmlReader.LocalName == "presOf" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    PresentationOf presentationOf = new PresentationOf(reader);
                    elements.Add(presentationOf);
                }

                else if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    // Uses the same inline pattern as the constraint list: rule start tags become
                    // Rule objects until the ruleLst end tag, or an empty ruleLst tag, is reached.
                    RuleList ruleList = new RuleList();

                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "rule" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                        {
                            Rule rule = new Rule(reader);
                            ruleList.Add(rule);
                        }

                        if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }

                    elements.Add(ruleList);
                }

                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    Shape shape = new Shape(reader);
                    elements.Add(shape);
                }


                // Stops at the first node named if in the diagram namespace that is an end tag or
                // an empty element. Example: for an empty if tag, the first pass breaks here and
                // Elements stays empty. For an if holding one alg, the Algorithm is added, and
                // later Reads reach the if end tag, which ends the loop.
                if (reader.XmlReader.LocalName == ending && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a copy of the IfElement element.
        /// </summary>
        public IfElement Clone()
        {
            // Arrays get new copies and each child is replaced by its own Clone. The enums are
            // values and the strings cannot change, so assignment is enough for them. None of the
            // clone's arrays, and not its child list, are shared with this instance.
            IfElement clone = new IfElement();

            if (axis != null)
            {
                clone.axis = new AxisType[this.axis.Length];
                Array.Copy(this.axis, 0, clone.axis, 0, this.axis.Length);
            }

            if (count != null)
            {
                clone.count = new int[this.count.Length];
                Array.Copy(this.count, 0, clone.count, 0, this.count.Length);
            }

            if (hideLastTransition != null)
            {
                clone.hideLastTransition = new bool[this.hideLastTransition.Length];
                Array.Copy(this.hideLastTransition, 0, clone.hideLastTransition, 0, this.hideLastTransition.Length);
            }

            if (pointType != null)
            {
                clone.pointType = new ElementType[this.pointType.Length];
                Array.Copy(this.pointType, 0, clone.pointType, 0, this.pointType.Length);
            }

            if (start != null)
            {
                clone.start = new int[this.start.Length];
                Array.Copy(this.start, 0, clone.start, 0, this.start.Length);
            }

            if (step != null)
            {
                clone.step = new int[this.step.Length];
                Array.Copy(this.step, 0, clone.step, 0, this.step.Length);
            }

            foreach (IElement element in elements)
            {
                clone.elements.Add(element.Clone());
            }

            clone.argument = argument;
            clone.function = function;
            clone.name = name;
            clone.functionOperator = functionOperator;
            clone.val = val;
            return clone;
        }

        /// <summary>
        /// Writes name, then the six iteration arrays, then func, arg, op and val, in that fixed
        /// order whatever order the source used. Strings pass through Util.EncodeEscapeCharacters,
        /// and enums and arrays through the matching DiagramsEnumUtil overloads.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }


            if (axis != null && axis.Length != 0)
            {
                attributes = attributes + " axis=\"" + DiagramsEnumUtil.ParseAxisTypes(axis) + "\"";
            }

            if (pointType != null && pointType.Length != 0)
            {
                attributes = attributes + " ptType=\"" + DiagramsEnumUtil.ParseElementTypes(pointType) + "\"";
            }

            if (hideLastTransition != null && hideLastTransition.Length != 0)
            {
                attributes = attributes + " hideLastTrans=\"" + DiagramsEnumUtil.ParseBooleans(hideLastTransition) + "\"";
            }

            if (start != null && start.Length != 0)
            {
                attributes = attributes + " st=\"" + DiagramsEnumUtil.ParseInts(start) + "\"";
            }

            if (count != null && count.Length != 0)
            {
                attributes = attributes + " cnt=\"" + DiagramsEnumUtil.ParseInts(count) + "\"";
            }

            if (step != null && step.Length != 0)
            {
                attributes = attributes + " step=\"" + DiagramsEnumUtil.ParseInts(step) + "\"";
            }


            // None marks an unset function. No check ties Function, Argument and FunctionOperator
            // together, so any subset of them may be written.
            if (function != FunctionType.None)
            {
                attributes = attributes + " func=\"" + DiagramsEnumUtil.ParseFunctionType(function) + "\"";
            }


            if (argument != VariableType.None)
            {
                attributes = attributes + " arg=\"" + DiagramsEnumUtil.ParseVariableType(argument) + "\"";
            }


            if (functionOperator != FunctionOperator.None)
            {
                attributes = attributes + " op=\"" + DiagramsEnumUtil.ParseFunctionOperator(functionOperator) + "\"";
            }


            // Tested for null only, so an empty Value is still written as a val attribute.
            if (val != null)
            {
                attributes = attributes + " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
            }


            // Never self-closing: a new IfElement with nothing set yields <dgm:if></dgm:if>. The
            // dgm prefix must be declared by enclosing markup, as the Layout root does.
            string internalString = "<dgm:if" + attributes + ">";

            // Children are emitted in list order through their own ToString, so edits made through
            // Elements carry into the output.
            for (int i = 0; i < elements.Count; i++)
            {
                internalString += elements[i].ToString();
            }


            internalString += "</dgm:if>";

            return internalString;
        }

        /// <summary>
        /// A collection of elements { alg | choose | constrLst | forEach | layoutNode | presOf | ruleLst | shape }.
        /// </summary>
        public IList<IElement> Elements
        {
            get
            {
                // Returns the live list, not a copy. With no setter, children are changed only by
                // editing this list.
                return elements;
            }
        }

        /// <summary>
        /// Specifies the xml attribute to be queried.
        /// </summary>
        public VariableType Argument
        {
            get
            {
                return argument;
            }
            // Setting None removes the arg attribute from ToString output.
            set
            {
                argument = value;
            }
        }

        /// <summary>
        /// The "one step back" axis used to layout components.
        /// </summary>
        public AxisType[] Axis
        {
            get
            {
                return axis;
            }
            // Stores the caller's array reference without copying. An empty array is written as if
            // absent.
            set
            {
                axis = value;
            }
        }

        /// <summary>
        /// The maximum number of items to process.
        /// </summary>
        public int[] Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        /// <summary>
        /// The function to perform.
        /// </summary>
        public FunctionType Function
        {
            get
            {
                return function;
            }
            set
            {
                // Setting None removes the func attribute from ToString output.
                function = value;
            }
        }

        /// <summary>
        /// Array of boolean values representing items in the Count array with the corresponding values in this array specifying whether or not those items in the Counts array should return false on the last iteration to force a transition from the current node.
        /// </summary>
        public bool[] HideLastTransition
        {
            get
            {
                return hideLastTransition;
            }
            set
            {
                hideLastTransition = value;
            }
        }

        /// <summary>
        /// Specifies the name of the instance of the choose condition. 
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            // Null removes the name attribute from ToString output.
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// The operator to be used to compare the Value.
        /// </summary>
        public FunctionOperator FunctionOperator
        {
            get
            {
                return functionOperator;
            }
            set
            {
                // Setting None removes the op attribute from ToString output.
                functionOperator = value;
            }
        }

        /// <summary>
        /// This is the XML type that specifies the point type.
        /// </summary>
        public ElementType[] PointType
        {
            get
            {
                return pointType;
            }
            set
            {
                pointType = value;
            }
        }

        /// <summary>
        /// The index start value.
        /// </summary>
        public int[] Start
        {
            get
            {
                return start;
            }
            set
            {
                start = value;
            }
        }

        /// <summary>
        /// The incremental value between the indexes.
        /// </summary>
        public int[] Step
        {
            get
            {
                return step;
            }
            set
            {
                step = value;
            }
        }

        /// <summary>
        /// Specifies the value to compare the result of the Function.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                // Null removes the val attribute from ToString output.
                val = value;
            }
        }
    }
}
