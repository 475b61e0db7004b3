using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Specifies a conditional construct for a layout node or algorithm. Layout nodes are conditional only with the choose element.
    /// </summary>
    public class Choose : IElement, ILayoutNodeElement
    {
        /// <summary>
        /// Keeps the if branches in document order, which ToString writes back unchanged.
        /// </summary>
        private IList<IfElement> ifElements = new List<IfElement>();
        private ElseElement elseElement;
        private string name;

        /// <summary>
        /// Initializes a new instance of the Choose class.
        /// </summary>
        public Choose()
        { 
        }

        internal Choose(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Gathers if and else children until the matching choose end tag or a self-closing choose.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            const string CHOOSE_ELEMENT = "choose";

            name = reader.XmlReader.GetAttribute("name");

            while (true)
            {
                // Each IfElement parses its own subtree, and several of them are allowed.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "if" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    IfElement ifElement = new IfElement(reader);
                    ifElements.Add(ifElement);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "else" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    // Only one else is kept; if several appear, the last one read replaces the
                    // earlier ones.
                    elseElement = new ElseElement(reader);
                }

                // The name check keeps nested children from ending the loop early; only the choose
                // element itself stops it.
                if (reader.XmlReader.LocalName == CHOOSE_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new Choose that is a copy of the current instance.
        /// </summary>
        /// <returns>A new Choose that is a copy of this instance.</returns>
        public Choose Clone()
        {
            Choose choose = new Choose();

            // Each if branch is cloned, so later changes to the copy's branches leave this
            // instance alone.
            foreach (IfElement ifElement in this.ifElements)
            {
                choose.ifElements.Add(ifElement.Clone());
            }

            choose.elseElement = elseElement;
            choose.name = name;

            return choose;
        }

        IElement IElement.Clone()
        {
            return Clone();
        }

        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            if (name != null)
            {
                attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            // Always writes an open and a close tag, even with no branches, which gives an empty
            // choose element.
            string text = "<dgm:choose" + attributes + ">";

            // The if branches come before the else, in list order.
            for (int i = 0; i < ifElements.Count; i++)
            {
                text += ifElements[i].ToString();
            }

            if (elseElement != null)
            {
                text += elseElement.ToString();
            }

            text += "</dgm:choose>";

            return text;
        }       

        /// <summary>
        /// Gets a list of conditional (if) elements.
        /// </summary>
        public IList<IfElement> IfElements
        {
            get
            {
                return ifElements;
            }
        }

        /// <summary>
        /// Gets or sets conditional (else) elements.
        /// </summary>
        public ElseElement ElseElement
        {
            get
            {
                return elseElement;
            }
            set
            {
                elseElement = value;
            }
        }

        /// <summary>
        /// Gets or sets the choose name.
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
    }
}
