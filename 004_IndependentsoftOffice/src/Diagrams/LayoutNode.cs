/*
 * Reads a diagram layoutNode element from an XML reader into four attributes plus an ordered list
 * of child elements, and writes it back out as a dgm:layoutNode string. The internal constructor
 * runs Parse, which walks the shared reader forward from the start tag. Each recognised child
 * start tag goes to that child's own constructor, and nested layout nodes are handled by
 * recursion. Constraint and rule lists are collected inline, and parsing stops at this node's
 * matching end tag. Clone deep-copies the children through their own Clone, and ToString writes
 * the attributes and then the children in stored order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class LayoutNode : IElement, ILayoutNodeElement
    {
        /// <summary>
        /// None stands for an absent chOrder attribute; ToString leaves the attribute out while the
        /// value is None.
        /// </summary>
        private ChildOrder childOrder = ChildOrder.None;
        private string moveWith;
        private string name;
        private string styleLabel;
        /// <summary>
        /// Children of mixed kinds are kept in document order, and ToString emits them in exactly
        /// this order.
        /// </summary>
        private IList<ILayoutNodeElement> elements = new List<ILayoutNodeElement>();

        public LayoutNode()
        {
        }

        internal LayoutNode(InternalXmlReader reader)
        {
            // The reader must be positioned on the layoutNode start tag, because Parse reads the
            // attributes and the depth from the current node.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "layoutNode";
            // Depth of this node's start tag. A nested layoutNode ends with a tag of the same
            // name, so the end check below also compares depth to find this node's own end tag.
            int depth = reader.XmlReader.Depth;
            moveWith = reader.XmlReader.GetAttribute("moveWith");
            name = reader.XmlReader.GetAttribute("name");
            styleLabel = reader.XmlReader.GetAttribute("styleLbl");

            string childOrderAttribute = reader.XmlReader.GetAttribute("chOrder");
            // A missing or empty chOrder leaves childOrder at None instead of calling the enum
            // parser.
            if (childOrderAttribute != null && childOrderAttribute.Length > 0)
            {
                childOrder = DiagramsEnumUtil.ParseChildOrder(childOrderAttribute);
            }

            while (true)
            {
                // Only nodes below this element's own depth are tested as children. Unrecognised
                // names, and names from other namespaces, fall through to the Read at the bottom
                // and are skipped.
                if (reader.XmlReader.Depth > depth)
                {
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
                        ConstraintList constraintList = new ConstraintList();

                        // Starts on the constrLst start tag, hands each constr start tag to
                        // Constraint, and ends on the constrLst end tag. A self-closing constrLst
                        // breaks on the first pass because IsEmptyElement is true, which yields an
                        // empty list.
                        while (true)
                        {
                            if (reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                            {
                                Constraint constraint = new Constraint(reader);
                                constraintList.Add(constraint);
                            }

                            // The break comes before Read, so the outer loop's own Read is what
                            // moves past the list's closing tag.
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
                        ForEachElement forEach = new ForEachElement(reader);
                        elements.Add(forEach);
                    }
                    else if (reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                    {
                        // Recursion: the nested node's Parse records its own, deeper depth, so its
                        // closing tag does not end this node.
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
                        RuleList ruleList = new RuleList();

                        // Same pattern as the constraint list: each rule start tag becomes a Rule,
                        // and the loop stops on the ruleLst end tag or a self-closing ruleLst.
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
                    else if (reader.XmlReader.LocalName == "varLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                    {
                        VariableList variableList = new VariableList(reader);
                        elements.Add(variableList);
                    }
                }

                // For a self-closing node such as <dgm:layoutNode name="a"/>, this matches on the
                // first pass at the start depth, so the node ends with no children.
                if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each child is copied through ILayoutNodeElement.Clone, so adding to or removing from the
        /// copy's list leaves the original's list unchanged.
        /// </summary>
        public LayoutNode Clone()
        {
            LayoutNode layoutNode = new LayoutNode();

            foreach (ILayoutNodeElement element in elements)
            {
                layoutNode.elements.Add(element.Clone());
            }

            layoutNode.childOrder = childOrder;
            layoutNode.moveWith = moveWith;
            layoutNode.name = name;
            layoutNode.styleLabel = styleLabel;

            return layoutNode;
        }

        /// <summary>
        /// Both explicit interface Clone methods forward to the typed Clone, so a call through
        /// either interface still returns a full LayoutNode copy.
        /// </summary>
        IElement IElement.Clone()
        {
            return this.Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Null string attributes are left out, and the others are escaped through Util. Example:
        /// name "a", chOrder None and no children give &lt;dgm:layoutNode
        /// name="a"&gt;&lt;/dgm:layoutNode&gt;. An explicit closing tag is written even when there
        /// are no children.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (styleLabel != null)
            {
                attributes += " styleLbl=\"" + Util.EncodeEscapeCharacters(styleLabel) + "\"";
            }

            if (childOrder != ChildOrder.None)
            {
                // The enum overload of ParseChildOrder turns the value back into the attribute
                // text that the string overload accepts when parsing.
                attributes += " chOrder=\"" + DiagramsEnumUtil.ParseChildOrder(childOrder) + "\"";
            }

            if (moveWith != null)
            {
                attributes += " moveWith=\"" + Util.EncodeEscapeCharacters(moveWith) + "\"";
            }

            string xml = "<dgm:layoutNode" + attributes + ">";

            for (int i = 0; i < elements.Count; i++)
            {
                // Each child supplies its own markup through its ToString override.
                xml += elements[i].ToString();
            }

            xml += "</dgm:layoutNode>";

            return xml;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers' edits change what ToString writes
        /// and what Clone copies.
        /// </summary>
        public IList<ILayoutNodeElement> Elements
        {
            get
            {
                return elements;
            }
        }

        public ChildOrder ChildOrder
        {
            get
            {
                return childOrder;
            }
            set
            {
                childOrder = value;
            }
        }

        /// <summary>
        /// Setting this to null removes the moveWith attribute from the ToString output.
        /// </summary>
        public string MoveWith
        {
            get
            {
                return moveWith;
            }
            set
            {
                moveWith = value;
            }
        }

        /// <summary>
        /// Setting this to null removes the name attribute from the ToString output.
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
        /// Written and read as the styleLbl attribute; null removes it from the output.
        /// </summary>
        public string StyleLabel
        {
            get
            {
                return styleLabel;
            }
            set
            {
                styleLabel = value;
            }
        }
    }
}
