/*
 * Holds one conditional branch of a diagram layout definition: a set of optional test attributes
 * plus an ordered list of child layout elements. The internal constructor fills it by reading
 * attributes from the reader's current start tag, then walks forward through child elements until
 * the matching end tag. Clone builds a copy with its own arrays and cloned children. ToString
 * writes the same data back out as dgm:if markup. Unset arrays stay null and unset enums stay at
 * None; Read and ToString both treat these as absent, so such an attribute missing on input stays
 * missing on output.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents a condition in a diagram layout definition.
    /// </summary>
    public class IfElement
    {
        /// <summary>
        /// Child elements in document order. The list is created here and the field is never
        /// reassigned, so the Elements property hands out this live list and callers add or remove
        /// children through it.
        /// </summary>
        private IList<IElement> elements = new List<IElement>();
        /// <summary>
        /// None marks the argument as unset, and ToString omits arg while it holds None; function
        /// and functionOperator below follow the same rule.
        /// </summary>
        private VariableType argument = VariableType.None;
        /// <summary>
        /// Array fields stay null until set or parsed. ToString writes one only when it is non-null
        /// with at least one item, and Clone gives the copy its own array.
        /// </summary>
        private AxisType[] axis;
        private int[] count;
        private FunctionType function = FunctionType.None;
        private bool[] hideLastTransition;
        /// <summary>
        /// A null name or val means absent and suppresses the attribute in ToString, while an empty
        /// string still writes it as an empty attribute.
        /// </summary>
        private string name;
        private FunctionOperator functionOperator = FunctionOperator.None;
        private ElementType[] pointType;
        private int[] start;
        private int[] step;
        private string val;

        /// <summary>
        /// Leaves every array null, every enum at None and the child list empty, so ToString of a
        /// fresh instance produces just an empty dgm:if start and end tag pair.
        /// </summary>
        public IfElement()
        {
            
        }

        /// <summary>
        /// Expects the reader to be positioned on the if start tag, because Read takes attributes
        /// from the current node before advancing. On return the reader sits on an if end tag, or
        /// still on the start tag when the element is self-closing.
        /// </summary>
        internal IfElement(Paget reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Gets the list of child elements.
        /// </summary>
        public IList<IElement> Elements
        {
            get
            {
                return elements;
            }
        }      

        /// <summary>
        /// Gets or sets a VariableType enum value that specifies the argument of the condition.
        /// </summary>
        public VariableType Argument
        {
            get
            {
                return argument;
            }
            set
            {
                argument = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of AxisType enum values that specifies between the two axes of the diagram in terms of the branches of a visualization a layout algorithm operates on.
        /// </summary>
        public AxisType[] Axis
        {
            get
            {
                return axis;
            }
            set
            {
                axis = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of integers that specifies the count values.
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
        /// Gets or sets a FunctionType enum value that specifies the function of the condition.
        /// </summary>
        public FunctionType Function
        {
            get
            {
                return function;
            }
            set
            {
                function = value;
            }
        }

        /// <summary>
        /// Parsed from the hideLastTrans attribute as a list of booleans and written back to the
        /// same attribute. Like the other arrays, it is omitted from output when null or empty.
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
        /// Gets or sets a string that specifies the name of this element.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets a FunctionOperator enum value that specifies the operator type to use for this constraint expression.
        /// </summary>
        public FunctionOperator FunctionOperator
        {
            get
            {
                return functionOperator;
            }
            set
            {
                functionOperator = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of ElementType enum values that specifies the element type of the point to which the current layout definition is being applied.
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
        /// Gets or sets a list of integer values that specifies the 0-based starting index at which to begin enumerating nodes this layout algorithm applies to.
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
        /// Gets or sets a list of integer values that specifies the interval between data model nodes that this layout algorithm is applied to.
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
        /// Gets or sets a string that specifies the value of the condition.
        /// </summary>
        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
        
        /// <summary>
        /// Fills the fields from the current start tag and then consumes the child content.
        /// Attributes must come first, because each later reader.Read call moves the reader off
        /// this tag.
        /// </summary>
        private void Read(Paget reader)
        {
            // The name is stored from the "name" attribute and the value from
            // "val". ToString writes them back to the same attributes, so a read
            // followed by a write keeps them in place.
            name = reader.GetAttribute("name", "");
            val = reader.GetAttribute("val", "");

            // Each of these is parsed only when it is present and non-empty. A missing or blank
            // attribute leaves the field at its null or None default rather than passing an empty
            // string to DiagramHelper.
            string argumentValue = reader.GetAttribute("arg", "");
            string axisValue = reader.GetAttribute("axis", "");
            string countValue = reader.GetAttribute("cnt", "");
            string functionValue = reader.GetAttribute("func", "");
            string hideLastTransitionValue = reader.GetAttribute("hideLastTrans", "");
            string operatorValue = reader.GetAttribute("op", "");
            string pointTypeValue = reader.GetAttribute("ptType", "");
            string startValue = reader.GetAttribute("st", "");
            string stepValue = reader.GetAttribute("step", "");

            if (argumentValue != null && argumentValue.Length > 0)
            {
                argument = DiagramHelper.ParseArgumentType(argumentValue);
            }

            if (axisValue != null && axisValue.Length > 0)
            {
                axis = DiagramHelper.ParseAxisTypes(axisValue);
            }

            if (countValue != null && countValue.Length > 0)
            {
                count = DiagramHelper.ParseIntegerArray(countValue);
            }

            if (functionValue != null && functionValue.Length > 0)
            {
                function = DiagramHelper.ParseFunctionType(functionValue);
            }

            if (hideLastTransitionValue != null && hideLastTransitionValue.Length > 0)
            {
                hideLastTransition = DiagramHelper.ParseBooleanArray(hideLastTransitionValue);
            }

            if (operatorValue != null && operatorValue.Length > 0)
            {
                functionOperator = DiagramHelper.ParseFunctionOperator(operatorValue);
            }

            if (pointTypeValue != null && pointTypeValue.Length > 0)
            {
                pointType = DiagramHelper.ParseElementTypes(pointTypeValue);
            }

            if (startValue != null && startValue.Length > 0)
            {
                start = DiagramHelper.ParseIntegerArray(startValue);
            }

            if (stepValue != null && stepValue.Length > 0)
            {
                step = DiagramHelper.ParseIntegerArray(stepValue);
            }

            // Walks forward one node per pass. Each pass first tries to recognise a known child in
            // the diagram namespace by local name and hands the reader to that child's constructor
            // or to an inner loop. It then checks whether the reader is on the closing if node.
            // Nodes in other namespaces, or with other names, are stepped over by the Read at the
            // bottom.
            while (true)
            {
                if (reader.LocalName == "alg" && reader.NamespaceURI == Namespace.Diagram)
                {
                    // IsStartElement keeps the code from acting on a child's end tag, which has
                    // the same local name and would otherwise produce a second, separate object.
                    if (reader.IsStartElement())
                    {
                        Algorithm item = new Algorithm(reader);
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "choose" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        Choose item = new Choose(reader);
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "constrLst" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        // The list is built in place. This inner loop collects each constr child
                        // until the reader reaches the constrLst end tag, or stops at once when
                        // the list is self-closing; in that case an empty list is still added to
                        // elements.
                        ConstraintList item = new ConstraintList();
                        while (true)
                        {
                            if (reader.LocalName == "constr" && reader.NamespaceURI == Namespace.Diagram)
                            {
                                if (reader.IsStartElement())
                                {
                                    Constraint constraint = new Constraint(reader);
                                    item.Add(constraint);
                                }
                            }

                            // On the first pass the reader is still on the constrLst start tag, so
                            // this test catches a self-closing list before any Read moves past it.
                            if (reader.LocalName == "constrLst" && reader.NamespaceURI == Namespace.Diagram)
                            {
                                if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }
                                else if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "forEach" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        ForEachElement item = new ForEachElement(reader);
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "layoutNode" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        LayoutNode item = new LayoutNode(reader);
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "presOf" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        PresentationOf item = new PresentationOf(reader);
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "ruleLst" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        // Same pattern as the constraint list: rule children are gathered until
                        // the ruleLst end tag or a self-closing ruleLst, and the list is added
                        // even when it holds no rules.
                        RuleList item = new RuleList();
                        while (true)
                        {
                            if (reader.LocalName == "rule" && reader.NamespaceURI == Namespace.Diagram)
                            {
                                if (reader.IsStartElement())
                                {
                                    Rule rule = new Rule(reader);
                                    item.Add(rule);
                                }
                            }

                            if (reader.LocalName == "ruleLst" && reader.NamespaceURI == Namespace.Diagram)
                            {
                                if (reader.NodeType == XmlNodeType.EndElement)
                                {
                                    break;
                                }
                                else if (reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                        elements.Add(item);
                    }
                }
                else if (reader.LocalName == "shape" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.IsStartElement())
                    {
                        Shape item = new Shape(reader);
                        elements.Add(item);
                    }
                }

                // The loop ends only on an if node in the diagram namespace, either its end tag or
                // a self-closing if start tag. A self-closing if is caught on the very first pass,
                // before any child is read, so it yields no children.
                if (reader.LocalName == "if" && reader.NamespaceURI == Namespace.Diagram)
                {
                    if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances past whatever node the reader is on. For the constraint and rule lists,
                // this is what moves the reader off their end tag, where the inner loops stopped.
                reader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of this object.
        /// </summary>
        public IfElement Clone()
        {
            // Arrays are copied into new arrays and each child is replaced by the result of its
            // own Clone. Changing the copy's arrays or its child list therefore leaves this
            // instance's arrays and list untouched. Strings and enum values are assigned directly.
            IfElement clone = new IfElement();

            // A null array stays null in the copy, so an unset attribute remains unset and is
            // still omitted by the copy's ToString.
            if (this.axis != null)
            {
                clone.axis = new AxisType[this.axis.Length];
                Array.Copy(this.axis, clone.axis, this.axis.Length);
            }

            if (this.count != null)
            {
                clone.count = new int[this.count.Length];
                Array.Copy(this.count, clone.count, this.count.Length);
            }

            if (this.hideLastTransition != null)
            {
                clone.hideLastTransition = new bool[this.hideLastTransition.Length];
                Array.Copy(this.hideLastTransition, clone.hideLastTransition, this.hideLastTransition.Length);
            }

            if (this.pointType != null)
            {
                clone.pointType = new ElementType[this.pointType.Length];
                Array.Copy(this.pointType, clone.pointType, this.pointType.Length);
            }

            if (this.start != null)
            {
                clone.start = new int[this.start.Length];
                Array.Copy(this.start, clone.start, this.start.Length);
            }

            if (this.step != null)
            {
                clone.step = new int[this.step.Length];
                Array.Copy(this.step, clone.step, this.step.Length);
            }

            // Children are cloned in list order, so the copy's ToString emits them in the same
            // order as the original's.
            foreach (IElement item in this.elements)
            {
                clone.elements.Add(item.Clone());
            }

            clone.argument = this.argument;
            clone.function = this.function;
            clone.name = this.name;
            clone.functionOperator = this.functionOperator;
            clone.val = this.val;

            return clone;
        }

        /// <summary>
        /// Builds the markup as a string: attributes first, then each child's own ToString output,
        /// then the closing tag. A separate start and end tag are always written, even with no
        /// children, never a self-closing tag.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // SecurityElement.Escape turns characters such as ampersands and quotes into entities,
            // so a name a&b becomes name="a&amp;b" and cannot end the attribute early.
            if (name != null)
            {
                attributes += " name=\"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            // Attributes are emitted in a fixed order that differs from the order Read takes them
            // in; XML gives attribute order no meaning, so a read followed by a write keeps the
            // same content.
            if (axis != null && axis.Length > 0)
            {
                attributes += " axis=\"" + DiagramHelper.ToString(axis) + "\"";
            }

            if (pointType != null && pointType.Length > 0)
            {
                attributes += " ptType=\"" + DiagramHelper.ToString(pointType) + "\"";
            }

            if (hideLastTransition != null && hideLastTransition.Length > 0)
            {
                attributes += " hideLastTrans=\"" + DiagramHelper.ToString(hideLastTransition) + "\"";
            }

            if (start != null && start.Length > 0)
            {
                attributes += " st=\"" + DiagramHelper.ToString(start) + "\"";
            }

            if (count != null && count.Length > 0)
            {
                attributes += " cnt=\"" + DiagramHelper.ToString(count) + "\"";
            }

            if (step != null && step.Length > 0)
            {
                attributes += " step=\"" + DiagramHelper.ToString(step) + "\"";
            }

            // Enum attributes are skipped while at None. This matches Read, which leaves them at
            // None when the attribute is absent or empty.
            if (function != FunctionType.None)
            {
                attributes += " func=\"" + DiagramHelper.ToString(function) + "\"";
            }

            if (argument != VariableType.None)
            {
                attributes += " arg=\"" + DiagramHelper.ToString(argument) + "\"";
            }

            if (functionOperator != Independentsoft.Office.Diagrams.FunctionOperator.None)
            {
                attributes += " op=\"" + DiagramHelper.ToString(functionOperator) + "\"";
            }

            if (val != null)
            {
                attributes += " val=\"" + System.Security.SecurityElement.Escape(val) + "\"";
            }

            // The element is written with the dgm prefix, so the markup only reads correctly
            // if that prefix is bound to the diagram namespace in the markup around it.
            string str = "<dgm:if" + attributes + ">";

            // Children are appended in list order, so their position in Elements is their position
            // in the output.
            for (int i = 0; i < elements.Count; i++)
            {
                str += elements[i].ToString();
            }

            str += "</dgm:if>";

            return str;
        }
    }
}
