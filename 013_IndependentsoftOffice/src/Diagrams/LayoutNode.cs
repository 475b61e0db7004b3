/*
 * Reads a diagram layoutNode element from an XML reader into four attributes and an ordered list
 * of child items, deep-copies it, and writes it back as XML text. The internal constructor runs
 * Load while the reader sits on the layoutNode start tag. Load reads the attributes first, then
 * walks forward, passing each recognised child element to that child type's constructor, and
 * collects constr and rule elements into list objects inline. Parsing stops on the matching end
 * tag, or on the start tag itself when the element is empty, so the reader is left on that node
 * for the caller to advance. Children keep document order, and ToString writes them in that order.
 */
using System.Collections.Generic;
using System.Xml;


using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
    /// Represents layout node.
	/// </summary>
	public class LayoutNode : IElement, ILayoutNodeElement
	{
        /// <summary>
        /// Holds children of mixed types in the order they were read or added, and ToString emits
        /// them in this same order.
        /// </summary>
        private IList<ILayoutNodeElement> elements = new List<ILayoutNodeElement>();
        /// <summary>
        /// None means no chOrder attribute: Load replaces it only for a non-empty attribute, and
        /// ToString writes the attribute only when the value is not None.
        /// </summary>
        private ChildOrder childOrder = ChildOrder.None;
        private string moveWith;
        private string name;
        private string styleLabel;

        /// <summary>
        /// Initializes a new instance of the LayoutNode class.
        /// </summary>
        public LayoutNode()
        {
        }

        /// <summary>
        /// The reader must be positioned on the layoutNode start tag, because Load reads the
        /// attributes from the current node before moving.
        /// </summary>
        internal LayoutNode(AttributeReader reader)
        {
            Load(reader);
        }

        private void Load(AttributeReader reader)
        {
            string elementName = "layoutNode";
            // The start depth tells this node's own end tag apart from the end tags of nested
            // layoutNode elements, which have the same name but sit deeper.
            int depth = reader.XmlReader.Depth;

            // GetAttribute yields null for an absent attribute, and a null value later keeps that
            // attribute out of ToString.
            moveWith = reader.XmlReader.GetAttribute("moveWith");
            name = reader.XmlReader.GetAttribute("name");
            styleLabel = reader.XmlReader.GetAttribute("styleLbl");
            string childOrderAttribute = reader.XmlReader.GetAttribute("chOrder");
            // A missing or empty chOrder leaves childOrder at None.
            if(childOrderAttribute != null && childOrderAttribute.Length > 0)
            {
                childOrder = EnumConverter.ParseChildOrder(childOrderAttribute);
            }

            while (true)
            {
                // Only nodes deeper than the start tag count as children, so the layoutNode start
                // tag itself is never mistaken for a nested layoutNode.
                if (reader.XmlReader.Depth > depth)
                {
                    if (reader.XmlReader.LocalName == "alg" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // End tags share the element name, so this check keeps an end tag from
                        // creating a second item.
                        if (reader.XmlReader.IsStartElement())
                        {
                            // Each child constructor is handed the shared reader and works from
                            // its current position; the outer loop then resumes from wherever the
                            // reader is left.
                            Algorithm algorithm = new Algorithm(reader);
                            elements.Add(algorithm);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "choose" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            Choose choose = new Choose(reader);
                            elements.Add(choose);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            // The constraint list is built here rather than by a constructor, and
                            // it is added even when it holds no constr elements.
                            ConstraintList constraintList = new ConstraintList();
                            while(true)
                            {
                                if(reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    if (reader.XmlReader.IsStartElement())
                                    {
                                        Constraint constraint = new Constraint(reader);
                                        constraintList.Add(constraint);
                                    }
                                }

                                // This check runs after the constr test, so an empty constrLst
                                // element ends the inner loop on its first pass without reading
                                // past it.
                                if(reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    if((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                                    {
                                        break;
                                    }
                                }
                            
                                // After the break the reader rests on the constrLst end or empty
                                // tag, and the outer loop's Read moves past it.
                                reader.XmlReader.Read();
                            }

                            elements.Add(constraintList);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "forEach" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            ForEachElement forEachElement = new ForEachElement(reader);
                            elements.Add(forEachElement);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            // Recursion handles nested nodes, and each nested node stops only at
                            // its own depth, so the outer loop continues from that point.
                            LayoutNode layoutNode = new LayoutNode(reader);
                            elements.Add(layoutNode);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "presOf" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            PresentationOf libraryPresentationOf = new PresentationOf(reader);
                            elements.Add(libraryPresentationOf);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            // Same inline pattern as the constraint list: each rule becomes a Rule
                            // until the ruleLst end tag or empty tag is reached.
                            RuleList ruleList = new RuleList();
                            while (true)
                            {
                                if (reader.XmlReader.LocalName == "rule" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    if (reader.XmlReader.IsStartElement())
                                    {
                                        Rule rule = new Rule(reader);
                                        ruleList.Add(rule);
                                    }
                                }

                                if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                                    {
                                        break;
                                    }
                                }

                                reader.XmlReader.Read();
                            }

                            elements.Add(ruleList);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            Shape shape = new Shape(reader);
                            elements.Add(shape);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "varLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        if (reader.XmlReader.IsStartElement())
                        {
                            VariableList variableList = new VariableList(reader);
                            elements.Add(variableList);
                        }
                    }
                }

                // For an empty layoutNode element this matches on the first pass, so the node gets
                // its attributes and no children, and the reader stays put.
                if (reader.XmlReader.Depth == depth && reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
                    {
                        break;
                    }
                }

                // Advances one node, and each step tests it against the child names above.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of the LayoutNode
        /// </summary>
        /// <returns>A copy of the LayoutNode</returns>
        public LayoutNode Clone()
        {
            // Deep copy: every child is cloned through its own Clone, so editing the copy's
            // Elements list or children leaves the original unchanged.
            LayoutNode copy = new LayoutNode();

            foreach (ILayoutNodeElement element in elements)
            {
                copy.elements.Add(element.Clone());
            }

            copy.childOrder = childOrder;
            copy.moveWith = moveWith;
            copy.name = name;
            copy.styleLabel = styleLabel;

            return copy;
        }

        /// <summary>
        /// Explicit interface versions forward to the typed Clone, so a copy made through either
        /// interface is still a full LayoutNode.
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
        /// Returns the XML representation of the LayoutNode element.
        /// </summary>
        /// <returns>XML representation of the LayoutNode element</returns>
        public override string ToString()
        {
            // Attributes are added only when set, in the fixed order name, styleLbl, chOrder,
            // moveWith; Escape turns XML special characters into entities, so a name of a<b is
            // written as name="a&lt;b".
            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " name=\"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            if (styleLabel != null)
            {
                attributes = attributes + " styleLbl=\"" + System.Security.SecurityElement.Escape(styleLabel) + "\"";
            }

            if (childOrder != ChildOrder.None)
            {
                attributes = attributes + " chOrder=\"" + EnumConverter.ParseChildOrder(childOrder) + "\"";
            }

            if (moveWith != null)
            {
                attributes = attributes + " moveWith=\"" + System.Security.SecurityElement.Escape(moveWith) + "\"";
            }

            // Always written as a start and end pair with the dgm prefix, even when there are no
            // children, so the surrounding XML must declare that prefix.
            string stringValue = " <dgm:layoutNode" + attributes + ">";

            for (int i = 0; i < elements.Count; i++)
            {
                // Each child serialises itself, so the output nests exactly as the Elements list
                // does.
                stringValue += elements[i].ToString();
            }

            stringValue += "</dgm:layoutNode>";

            return stringValue;
        }

        /// <summary>
        /// Gets a collection that contains all Algorithm, Choose, ConstraintList, ForEachElement, LayoutNode, PresentationOf, RuleList, Shape and VariableList items.
        /// </summary>
        public IList<ILayoutNodeElement> Elements
        {
            get
            {
                // Returns the live list rather than a copy, so items added or removed through it
                // show up in ToString and Clone.
                return elements;
            }
        }

        /// <summary>
        /// Gets or sets the order in which children are to be added to this node.
        /// </summary>
        public ChildOrder ChildOrder
        {
            get { return childOrder; }
            set { childOrder = value; }
        }

        /// <summary>
        /// Gets or sets the name of another layout node to move with this one.
        /// </summary>
        public string MoveWith
        {
            get { return moveWith; }
            set { moveWith = value; }
        }

        /// <summary>
        /// Gets or sets the name of this node.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the style to associate with any shape created for this node.
        /// </summary>
        public string StyleLabel
        {
            get { return styleLabel; }
            set { styleLabel = value; }
        }
	}
}
