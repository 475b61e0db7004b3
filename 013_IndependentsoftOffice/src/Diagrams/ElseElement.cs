/*
 * Reads a dgm else element of a diagram layout definition into an object model and writes it back
 * as XML. The internal constructor hands the reader to Parse, which takes the name attribute and
 * then walks forward node by node. Each recognized child start tag in the diagram namespace
 * becomes an IElement, appended in document order. Constraint and rule lists are gathered inline
 * here rather than by constructors of their own. Clone copies the children through their own Clone
 * methods, and ToString rebuilds the markup from the name and each child's ToString output.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{   
    public class ElseElement
    {
        /// <summary>
        /// Stays null when the attribute is absent, which makes ToString leave the name attribute
        /// out.
        /// </summary>
        private string name;
        /// <summary>
        /// Children are kept in the order they were met while parsing, and ToString writes them
        /// back in that order.
        /// </summary>
        private IList<IElement> elements = new List<IElement>();

        /// <summary>
        /// Starts with no name and no children; Clone uses it to build the copy.
        /// </summary>
        public ElseElement()
        { 
           
        }

        /// <summary>
        /// Expects the reader to be on the else start tag, since Parse reads the name attribute
        /// from the current node before moving.
        /// </summary>
        internal ElseElement(IXmlReader reader)
        {
            Parse(reader);           
        }

        private void Parse(IXmlReader reader)
        {
            this.name = reader.XmlReader.GetAttribute("name");

            // Each pass checks the current node against the child names, then runs the end test,
            // then advances with one Read. The end test runs after any child branch, so it sees
            // wherever that child's constructor left the reader.
            while (true)
            {
                if (reader.XmlReader.LocalName == "alg" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {                   
                    // Only a start tag creates a child; an end tag with the same local name, met
                    // later in the walk, falls through without adding anything.
                    if (reader.XmlReader.IsStartElement())
                    {
                        Algorithm algorithm = new Algorithm(reader);
                        elements.Add(algorithm);                       
                    }                   
                }
                else if (reader.XmlReader.LocalName == "choose" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Choose algorithm = new Choose(reader);
                        this.elements.Add(algorithm);
                    }                   
                }
                else if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        ConstraintList constraintList = new ConstraintList();

                        // The inner loop starts on the constrLst start tag itself and reads
                        // forward, collecting each constr start tag. It stops at the constrLst end
                        // tag, or at once on the first pass for a self-closing constrLst, which
                        // leaves an empty list.
                        while (true)
                        {
                            if (reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                            {
                                if (reader.XmlReader.IsStartElement())
                                {                                   
                                    Constraint constraint = new Constraint(reader);
                                    constraintList.Add(constraint);
                                }                                
                            }
                            
                            if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                            {
                                if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                {                                    
                                    break;
                                }
                            }
                            
                            reader.XmlReader.Read();
                        }

                        // The inner loop stops on the constrLst end tag, so the outer Read that
                        // follows moves past it.
                        this.elements.Add(constraintList);
                    }                    
                }
                else if (reader.XmlReader.LocalName == "forEach" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        ForEachElement forEach = new ForEachElement(reader);
                        elements.Add(forEach);
                    }
                }
                else if (reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        LayoutNode layoutNode = new LayoutNode(reader);
                        elements.Add(layoutNode);
                    }
                }
                else if (reader.XmlReader.LocalName == "presOf" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        PresentationOf presentationOf = new PresentationOf(reader);
                        elements.Add(presentationOf);
                    }
                }
                else if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        RuleList ruleList = new RuleList();

                        // Same inline scheme as the constraint list: rules are collected until the
                        // ruleLst end tag, and a self-closing ruleLst yields an empty RuleList.
                        while (true)
                        {
                            if (reader.XmlReader.LocalName == "rule" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                            {
                                if (reader.XmlReader.IsStartElement())
                                {                                   
                                    Rule rule = new Rule(reader);
                                    ruleList.Add(rule);
                                }                                
                            }                           
                            
                            if (reader.XmlReader.LocalName == "ruleLst" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                            {
                                if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                {                                    
                                    break;
                                }
                            }
                            
                            reader.XmlReader.Read();
                        }
                        
                        elements.Add(ruleList);
                    }                   
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Shape shape = new Shape(reader);
                        elements.Add(shape);                        
                    }
                }
                
                // Stops at the else end tag, or for a self-closing else on the very first pass,
                // before anything is read, leaving no children.
                if ((reader.XmlReader.LocalName == "else" && reader.XmlReader.NamespaceURI == DiagramConstants.DgmNamespace) && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                
                reader.XmlReader.Read();
            }           
        }       

        public ElseElement Clone()
        {
            // The copy gets its own new list, filled through each child's Clone; how deep each
            // child is copied depends on that type's Clone.
            ElseElement elseElement = new ElseElement();

            foreach (IElement element in elements)
            {
                elseElement.elements.Add(element.Clone());
            }

            elseElement.name = name;

            return elseElement;
        }

        public override string ToString()
        {
            // The closing tag is always written, so with a null name and no children the result is
            // <dgm:else></dgm:else>.
            string value = "<dgm:else";

            if (name != null)
            {
                // The name passes through XmlUtility.Encode before going inside the quotes. The
                // dgm prefix is written literally, so whatever holds this markup must bind it to
                // the diagram namespace.
                value += " name=\"" + XmlUtility.Encode(name) + "\"";
            }

            value += ">";

            for (int i = 0; i < elements.Count; i++)
            {
                value += elements[i].ToString();
            }

            value += "</dgm:else>";

            return value;
        }

        /// <summary>
        /// Returns the live list rather than a copy, so adding or removing through it changes what
        /// ToString and Clone produce.
        /// </summary>
        public IList<IElement> Elements
        {
            get
            {
                return elements;
            }
        }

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
    }
}
