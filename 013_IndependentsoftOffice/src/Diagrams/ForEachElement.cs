/*
 * Reads a diagram layout forEach element from an XmlReader, can deep-copy it, and writes it back
 * out as markup. Parsing stores six list-valued attributes as arrays and keeps name and ref as
 * strings. It builds each recognised nested element, including nested forEach elements by
 * recursion, into one ordered child list. Clone copies every array and clones each child, so the
 * copy shares no arrays or children with the source. ToString writes only the attributes that are
 * set, then the markup of each child in list order.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class ForEachElement : IElement, ILayoutNodeElement
    {
        /// <summary>
        /// Children are kept in document order. ToString and Clone both walk this list in order, so
        /// the order of adds decides the order of the output.
        /// </summary>
        private System.Collections.Generic.IList<IElement> childNodes = new System.Collections.Generic.List<IElement>();
        /// <summary>
        /// Each array field stays null when its attribute is absent or empty. ToString skips null
        /// and zero-length arrays alike.
        /// </summary>
        private AxisType[] axis;
        private int[] count;
        private bool[] hideLastTransition;
        private string name;
        private ElementType[] pointType;
        private string reference;
        private int[] start;
        private int[] step;
        public ForEachElement() { }
        /// <summary>
        /// The reader must be on the forEach start tag. Parse returns with the reader on this
        /// element's end tag, or still on the start tag if the element is self-closing. The caller
        /// must advance it.
        /// </summary>
        internal ForEachElement(XmlReader reader)
        {
            Parse(reader);
        }
        private void Parse(XmlReader reader)
        {
            // The starting depth separates this element's own end tag from the end tags of nested
            // forEach elements, which sit at a greater depth.
            int depth = reader.Depth;
            this.name = reader.GetAttribute("name");
            reference = reader.GetAttribute("ref");
            string axisValue = reader.GetAttribute("axis");
            string countValue = reader.GetAttribute("cnt");
            string hideLastTransitionValue = reader.GetAttribute("hideLastTrans");
            string pointTypeValue = reader.GetAttribute("ptType");
            string startValue = reader.GetAttribute("st");
            string stepValue = reader.GetAttribute("step");
            // An empty attribute counts as absent. For example, axis="" leaves axis null, so
            // ToString drops the attribute on output.
            if (axisValue != null && axisValue.Length > 0)
            {
                axis = Helper.ParseAxisTypeArray(axisValue);
            }

            if (countValue != null && countValue.Length > 0)
            {
                count = Helper.ParseIntArray(countValue);
            }

            if (hideLastTransitionValue != null && hideLastTransitionValue.Length > 0)
            {
                hideLastTransition = Helper.ParseBooleanArray(hideLastTransitionValue);
            }

            if (pointTypeValue != null && pointTypeValue.Length > 0)
            {
                pointType = Helper.ParseElementTypeArray(pointTypeValue);
            }

            if (startValue != null && startValue.Length > 0)
            {
                start = Helper.ParseIntArray(startValue);
            }

            if (stepValue != null && stepValue.Length > 0)
            {
                step = Helper.ParseIntArray(stepValue);
            }

            // The first pass runs on the start tag itself, at the recorded depth, so no child
            // dispatch happens. A self-closing element breaks out at once.
            while (true)
            {
                // Only nodes deeper than this element are treated as children. Unrecognised
                // elements fall through and are skipped by the Read at the bottom.
                if (reader.Depth > depth)
                {
                    if (reader.LocalName == "alg" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        Algorithm algorithn = new Algorithm(reader);
                        childNodes.Add(algorithn);
                    }
                    else if (reader.LocalName == "choose" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        Choose choose = new Choose(reader);
                        childNodes.Add(choose);
                    }
                    else if (reader.LocalName == "constrLst" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        // The constraint list is read inline rather than by its own constructor.
                        // This loop starts on the constrLst start tag and collects each constr
                        // start element. It then stops on the matching end tag, and the whole list
                        // becomes a single child.
                        ConstraintList constraintList = new ConstraintList();
                        while (true)
                        {
                            if (reader.LocalName == "constr" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                            {
                                Constraint constraint = new Constraint(reader);
                                constraintList.Add(constraint);
                            }

                            // Testing IsEmptyElement lets a self-closing constrLst end the loop
                            // while the reader is still on it. Without that test, Read would move
                            // past the list into the following siblings.
                            if (reader.LocalName == "constrLst" && reader.NamespaceURI == Namespace.Diagrams && ((reader.NodeType == XmlNodeType.EndElement) || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }

                        childNodes.Add(constraintList);
                    }
                    else if (reader.LocalName == "forEach" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        // Recursion: the nested constructor returns with the reader on the nested
                        // end tag, one level deeper. The depth check below therefore does not
                        // mistake that tag for this element's own end.
                        ForEachElement forEach = new ForEachElement(reader);
                        childNodes.Add(forEach);
                    }
                    else if (reader.LocalName == "layoutNode" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        LayoutNode layoutNode = new LayoutNode(reader);
                        childNodes.Add(layoutNode);
                    }
                    else if (reader.LocalName == "presOf" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        PresentationOf presentationOf = new PresentationOf(reader);
                        childNodes.Add(presentationOf);
                    }
                    else if (reader.LocalName == "ruleLst" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        // This follows the same inline pattern as constrLst. Rule start elements
                        // are gathered until the ruleLst end tag, or until a self-closing ruleLst
                        // is reached.
                        RuleList ruleList = new RuleList();
                        while (true)
                        {
                            if (reader.LocalName == "rule" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                            {
                                Rule rule = new Rule(reader);
                                ruleList.Add(rule);
                            }

                            if (reader.LocalName == "ruleLst" && reader.NamespaceURI == Namespace.Diagrams && ((reader.NodeType == XmlNodeType.EndElement) || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }

                        childNodes.Add(ruleList);
                    }
                    else if (reader.LocalName == "shape" && reader.NamespaceURI == Namespace.Diagrams && reader.IsStartElement())
                    {
                        Shape shape = new Shape(reader);
                        childNodes.Add(shape);
                    }
                }

                // Both the end-tag test and the empty-element test are needed. A self-closing
                // forEach has no end tag and would otherwise be read past.
                if (reader.Depth == depth && reader.LocalName == "forEach" && reader.NamespaceURI == Namespace.Diagrams && ((reader.NodeType == XmlNodeType.EndElement) || reader.IsEmptyElement))
                {
                    break;
                }

                // Each pass advances exactly one node. Nested element handlers leave the reader on
                // their last node, so this Read moves on to the next sibling.
                reader.Read();
            }
        }

        /// <summary>
        /// Arrays are copied element by element into new arrays, so changing the clone's arrays
        /// leaves the source untouched. Null arrays stay null in the clone. Each child is copied
        /// through its own Clone.
        /// </summary>
        public ForEachElement Clone()
        {
            ForEachElement clone = new ForEachElement();
            if (axis != null)
            {
                clone.axis = new AxisType[axis.Length];
                Array.Copy(axis, 0, clone.axis, 0, axis.Length);
            }

            if (count != null)
            {
                clone.count = new int[count.Length];
                Array.Copy(count, 0, clone.count, 0, count.Length);
            }

            if (hideLastTransition != null)
            {
                clone.hideLastTransition = new bool[hideLastTransition.Length];
                Array.Copy(hideLastTransition, 0, clone.hideLastTransition, 0, hideLastTransition.Length);
            }

            if (pointType != null)
            {
                clone.pointType = new ElementType[pointType.Length];
                Array.Copy(pointType, 0, clone.pointType, 0, pointType.Length);
            }

            if (start != null)
            {
                clone.start = new int[start.Length];
                Array.Copy(start, 0, clone.start, 0, start.Length);
            }

            if (step != null)
            {
                clone.step = new int[step.Length];
                Array.Copy(step, 0, clone.step, 0, step.Length);
            }

            foreach (IElement element in childNodes)
            {
                clone.childNodes.Add(element.Clone());
            }

            clone.name = name;
            clone.reference = reference;
            return clone;
        }

        /// <summary>
        /// Both explicit interface versions forward to the public Clone, so a copy made through
        /// either interface is the same full copy.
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
        /// The markup is built by string concatenation. Attributes come out in a fixed order: name,
        /// ref, axis, ptType, hideLastTrans, st, cnt, step. Only name and ref pass through
        /// EncodeXml. The dgm prefix is written literally. Start and end tags are always written,
        /// so an element with no attributes and no children gives
        /// "&lt;dgm:forEach&gt;&lt;/dgm:forEach&gt;".
        /// </summary>
        public override string ToString()
        {
            string att = "";
            if (name != null)
            {
                att = att + " name=\"" + Helper.EncodeXml(name) + "\"";
            }

            if (reference != null)
            {
                att = att + " ref=\"" + Helper.EncodeXml(reference) + "\"";
            }

            if (axis != null && axis.Length > 0)
            {
                att = att + " axis=\"" + Helper.ToString(axis) + "\"";
            }

            if (pointType != null && pointType.Length > 0)
            {
                att = att + " ptType=\"" + Helper.ToString(pointType) + "\"";
            }

            if (hideLastTransition != null && hideLastTransition.Length > 0)
            {
                att = att + " hideLastTrans=\"" + Helper.ToString(hideLastTransition) + "\"";
            }

            if (start != null && start.Length > 0)
            {
                att = att + " st=\"" + Helper.ToString(start) + "\"";
            }

            if (count != null && count.Length > 0)
            {
                att = att + " cnt=\"" + Helper.ToString(count) + "\"";
            }

            if (step != null && step.Length > 0)
            {
                att = att + " step=\"" + Helper.ToString(step) + "\"";
            }

            string elementString = "<dgm:forEach" + att + ">";
            for (int i = 0; i < childNodes.Count; i++)
            {
                elementString = elementString + childNodes[i].ToString();
            }

            elementString = elementString + "</dgm:forEach>";
            return elementString;
        }

        /// <summary>
        /// The live list is returned, not a copy. Adding or removing items here changes what
        /// ToString and Clone later produce.
        /// </summary>
        public System.Collections.Generic.IList<IElement> Elements => childNodes;
        /// <summary>
        /// The setter stores the caller's array reference as it is. Later changes the caller makes
        /// to that array appear in this element's output.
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
        /// A null name drops the attribute, but an empty string is still written as name="". This
        /// differs from parsing, where an empty attribute is read as null only for the array
        /// fields.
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
        /// Like name, a null reference is omitted on output. Any non-null value, empty included, is
        /// written through EncodeXml.
        /// </summary>
        public string Reference
        {
            get
            {
                return reference;
            }

            set
            {
                reference = value;
            }
        }

        /// <summary>
        /// Setting an empty array here has the same output effect as null, because ToString skips
        /// zero-length arrays.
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
