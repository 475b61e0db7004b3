/*
 * Models the dgm:else branch of a diagram layout choice: an optional name and an ordered list of
 * layout children. Parse maps each known child element in the diagram namespace to its type and
 * appends it to the shared elements list. Constraint and rule lists are gathered in nested loops
 * inside Parse. ToString writes the children back in list order, and Clone clones each child.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
	public class ElseElement
	{
		/// <summary>
		/// Stays null when the attribute is absent. ToString then writes no name attribute, which
		/// keeps a missing name apart from an empty one.
		/// </summary>
		private string					name;		
		/// <summary>
		/// Holds mixed child kinds in document order. Both ToString and Clone walk this same list.
		/// </summary>
		private IList<IElement>			elements		= new List<IElement>();

        public ElseElement()
        {
        
        }

        /// <summary>
        /// Precondition: the reader is on the dgm:else start element, because the name attribute is
        /// read from the current node.
        /// </summary>
        internal ElseElement(InternalXmlReader reader)
        {
            Parse(reader);
        }
		
        private void Parse(InternalXmlReader reader)
        {
            string localName = "else";

            name = reader.XmlReader.GetAttribute("name");

            // Each recognised start element becomes one entry in elements, so children of
            // different kinds stay interleaved exactly as they were read.
            do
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
                    // Parsed here rather than by a reader constructor. The inner loop starts on
                    // the constrLst start tag, adds each constr child, and stops on the constrLst
                    // end tag or a self-closing constrLst. A self-closing one adds an empty list.
                    // After that the outer exit test sees constrLst rather than else, so reading
                    // goes on.
                    ConstraintList constraintList = new ConstraintList();

                    do
                    {
                        if (reader.XmlReader.LocalName == "constr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                        {
                            Constraint constraint = new Constraint(reader);

                            constraintList.Add(constraint);
                        }

                        if (reader.XmlReader.LocalName == "constrLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    } while (true);

                    elements.Add(constraintList);
                }
                else if (reader.XmlReader.LocalName == "forEach" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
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
                    // Follows the same nested pattern as constrLst, collecting rule children until
                    // the ruleLst end tag or a self-closing ruleLst.
                    RuleList ruleList = new RuleList();

                    do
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
                    } while (true);

                    elements.Add(ruleList);
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && reader.XmlReader.IsStartElement())
                {
                    Shape shape = new Shape(reader);

                    elements.Add(shape);
                }

                // The loop ends only on the else end tag or a self-closing else, which leaves the
                // elements list empty.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            } while (true);
        }
        
        /// <summary>
        /// Each child is copied through IElement.Clone, keeping its position, and the name
        /// reference is copied as-is.
        /// </summary>
        public ElseElement Clone()
        {
            ElseElement copy            = new ElseElement();
            
            foreach(IElement element in elements)
			{
				copy.elements.Add(element.Clone());
			}
			
			copy.name					= this.name;
            
            return copy;
        }

        /// <summary>
        /// The name is passed through Util.EncodeEscapeCharacters before it goes inside the
        /// attribute quotes. The element always has open and close tags.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";
			
			if(name != null)
			{
				attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
            			
			string xml = "<dgm:else" + attributes + ">";
			
			for(int i = 0; i < elements.Count; i++)
			{
					xml = xml + elements[i].ToString();
			}
			
			xml += "</dgm:else>";
			
			return xml;
        }

		/// <summary>
		/// Has no setter and returns the field's own list. Adding to or removing from it changes
		/// what ToString and Clone produce.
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
