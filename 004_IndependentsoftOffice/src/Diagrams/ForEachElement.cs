/*
 * Holds one forEach element of a diagram layout definition: its repeat attributes as parallel
 * arrays, an optional name and ref, and an ordered list of child layout elements. The internal
 * constructor parses the element from an InternalXmlReader positioned on its start tag. It hands
 * each recognised child to that child type's own constructor and recurses for nested forEach
 * elements. The public constructor starts empty, for building a layout in code. Clone produces an
 * independent copy, and ToString writes the element back as dgm:forEach markup, with each child's
 * own ToString output nested in list order.
 */
using Independentsoft.Office.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents the element used to repeat elements of the layout until structural contraints are reached.
    /// </summary>
    public class ForEachElement : IElement, ILayoutNodeElement
    {
        /// <summary>
        /// Each array field stays null until its attribute is parsed with a non-empty value or a
        /// caller sets it. ToString omits both null and zero-length arrays, so either state means
        /// the attribute is absent.
        /// </summary>
        private AxisType[] axis;
        private int[] count;
        private bool[] hideLastTransition;
        private string name;
        private ElementType[] pointType;
        private string reference;
        private int[] start;
        private int[] step;
        /// <summary>
        /// Children in document order. The list is created once here and never replaced, so the
        /// Elements getter, Parse and ToString all work on this same instance.
        /// </summary>
        private IList<IElement> elements = new List<IElement>();

        /// <summary>
        /// Initializes a new instance of the ForEachElement class.
        /// </summary>
        public ForEachElement()
        {
        }

        /// <summary>
        /// Expects the reader to be on the forEach start tag, because Parse reads attributes before
        /// it moves. On return the reader is on this element's end tag, or still on the start tag
        /// when the element is empty.
        /// </summary>
        internal ForEachElement(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string ending = "forEach";
            // Depth of the forEach start tag. Children sit deeper, and the first forEach end tag
            // met back at this depth is this element's own. This is how a nested forEach's closing
            // tag is kept from ending the loop early.
            int depth = reader.XmlReader.Depth;

            name = reader.XmlReader.GetAttribute("name");

            reference = reader.XmlReader.GetAttribute("ref");

            // All attributes are read while the reader still sits on the start tag. Once Read
            // moves on, GetAttribute would query some other node.
            string axisString = reader.XmlReader.GetAttribute("axis");
            string countString = reader.XmlReader.GetAttribute("cnt");
            string hideLastTransitionString = reader.XmlReader.GetAttribute("hideLastTrans");
            string typeString = reader.XmlReader.GetAttribute("ptType");
            string startString = reader.XmlReader.GetAttribute("st");
            string stepString = reader.XmlReader.GetAttribute("step");


            // An absent or empty attribute leaves the array null instead of being parsed, so
            // ToString later omits it as well.
            if (axisString != null && axisString.Length > 0)
            {
                axis = DiagramsEnumUtil.ParseAxisTypes(axisString);
            }


            if (countString != null && countString.Length > 0)
            {
                count = DiagramsEnumUtil.ParseInts(countString);
            }


            if (hideLastTransitionString != null && hideLastTransitionString.Length > 0)
            {
                hideLastTransition = DiagramsEnumUtil.ParseBooleans(hideLastTransitionString);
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


            // Advances one node per iteration. The child checks run before the end check, so an
            // empty forEach (same depth, IsEmptyElement true) is handled on the first pass with no
            // children added.
            while (true)
            {
                // Only nodes below the forEach tag count as children. The forEach start tag
                // itself, met on the first pass, therefore never reaches the nested forEach branch
                // and cannot recurse into itself.
                if (reader.XmlReader.Depth > depth)
                {

                    // LocalName is tested before IsStartElement, so end tags with these names fall
                    // through to the end check. After a child constructor returns, the loop
                    // resumes from wherever that constructor left the reader.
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
                        // The list is built inline, starting on the constrLst start tag. A
                        // Constraint is added for each constr start tag reached. The loop stops on
                        // the constrLst end tag, or at once if the list tag is empty, and the
                        // outer Read then moves past it.
                        ConstraintList constraintList = new ConstraintList();

                        while (true)
                        {
                            if (reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                            {
                                Constraint constraint = new Constraint(reader);
                                constraintList.Add(constraint);
                            }

                            // An empty constrLst tag meets IsEmptyElement on the first pass, so an
                            // empty ConstraintList is still added to the children.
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
                        // The recursive constructor returns with the reader on the nested
                        // forEach's own end tag. That tag is deeper than depth, so it fails the
                        // end check below and this loop keeps going.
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
                        // Uses the same inline pattern as the constraint list: each rule start tag
                        // becomes a Rule until the ruleLst end tag, or an empty ruleLst tag, is
                        // reached.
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
                }


                // Example: for a forEach at depth 2 holding an empty forEach, the inner tag sits
                // at depth 3 and is parsed by the recursive branch. Back here its Depth of 3 fails
                // the first test, so only the outer end tag at depth 2 ends the loop.
                if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == ending && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a copy of the ForEachElement element.
        /// </summary>
        public ForEachElement Clone()
        {
            // Each array is copied into a new array, so edits to the clone's arrays never reach
            // this instance. Name and reference are shared because strings cannot change, and each
            // child is replaced by the result of its own Clone.
            ForEachElement clone = new ForEachElement();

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

            clone.name = name;
            clone.reference = reference;
            return clone;
        }

        /// <summary>
        /// These explicit implementations let callers that hold the element as IElement or
        /// ILayoutNodeElement still get a full ForEachElement copy through the typed Clone.
        /// </summary>
        IElement IElement.Clone()
        {
            return Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes are written in a fixed order (name, ref, axis, ptType, hideLastTrans, st,
        /// cnt, step), whatever order the source used. String values pass through
        /// Util.EncodeEscapeCharacters. Arrays are formatted by the DiagramsEnumUtil overloads
        /// whose names match the parsing calls.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (reference != null)
            {
                attributes = attributes + " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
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


            // The tag is never self-closing: a new ForEachElement with nothing set yields
            // <dgm:forEach></dgm:forEach>. The dgm prefix is not declared here, so the output
            // relies on enclosing markup to declare it, as Layout.ToString does on its root.
            string internalString = "<dgm:forEach" + attributes + ">";

            // Children are emitted in list order through their own ToString, so reordering done
            // through Elements carries into the output.
            for (int i = 0; i < elements.Count; i++)
            {
                internalString += elements[i].ToString();
            }


            internalString += "</dgm:forEach>";

            return internalString;
        }

        /// <summary>
        /// A collection of elements { alg | choose | constrLst | forEach | layoutNode | presOf | ruleLst | shape }.
        /// </summary>
        public IList<IElement> Elements
        {
            // Returns the live list, not a copy. There is no setter, so callers change children by
            // adding to or removing from this list.
            get
            {
                return elements;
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
            // Stores the caller's array reference as is, so later changes to that array show up
            // here and in ToString. An empty array is treated as absent when writing.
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
            // Count, HideLastTransition, Start and Step are separate arrays with no length check
            // between them, and ToString writes each one independently.
            set
            {
                count = value;
            }
        }

        /// <summary>
        /// A list of boolean values representing items in the Count array with the corresponding values in this array specifying whether or not those elements in the Counts array should return false on the last iteration to force a transition from the current node.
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
        /// Specifies the name of the instance of this section of the layout definition.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            // Null removes the name attribute from ToString output, while an empty string is still
            // written.
            set
            {
                name = value;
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
        /// Specifies the name of the node to position relative to.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }
            // Null removes the ref attribute from ToString output. The value is escaped when
            // written.
            set
            {
                reference = value;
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
    }
}
