/*
 * Reads and writes a diagram layout algorithm element. The internal constructor parses its
 * optional revision and type attributes and collects each parameter child. ToString writes the
 * same state back as markup, and Clone gives an independent copy whose parameter list holds cloned
 * entries. Missing attributes are marked by sentinel values, -1 for the revision and
 * AlgorithmType.None for the type, and ToString uses these to leave the attributes out.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public class Algorithm : IElement, ILayoutNodeElement
    {
        private IList<Parameter> parameters = new List<Parameter>();
        /// <summary>
        /// -1 stands for a missing rev attribute; ToString writes any value from 0 upward.
        /// </summary>
        private long revisionNumber = -1;
        private AlgorithmType type = AlgorithmType.None;

        public Algorithm()
        {
        }

        internal Algorithm(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the alg start tag. Each param child in the diagram namespace is
        /// handed to Parameter, which reads from the same shared reader; other child elements are
        /// stepped over. The loop stops on the alg end tag. A self-closing alg stops it on the
        /// first pass, because its start tag already meets the exit test.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "alg";

            string rev = reader.XmlReader.GetAttribute("rev");
            string typeValue = reader.XmlReader.GetAttribute("type");

            // An empty or missing rev keeps -1; a non-numeric value makes long.Parse throw.
            if (rev != null && rev.Length > 0)
            {
                revisionNumber = long.Parse(rev);
            }

            if (typeValue != null && typeValue.Length > 0)
            {
                type = DiagramsEnumUtil.ParseAlgorithmType(typeValue);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "param" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Parameter item = new Parameter(reader);
                        parameters.Add(item);
                    }
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public Algorithm Clone()
        {
            Algorithm item = new Algorithm();

            // Each parameter is cloned, so changing an entry in the copy's list leaves the
            // original untouched.
            foreach (Parameter parameter in parameters)
            {
                item.parameters.Add(parameter.Clone());
            }

            item.revisionNumber = this.revisionNumber;
            item.type = this.type;

            return item;
        }

        /// <summary>
        /// Both interface Clone members return the same typed deep copy.
        /// </summary>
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
            string str = "";

            // Type is written before rev. For example, rev 2 with no type and no parameters gives
            // <dgm:alg rev="2"></dgm:alg>.
            if (type != AlgorithmType.None)
            {
                str += " type=\"" + DiagramsEnumUtil.ParseAlgorithmType(type) + "\"";
            }

            if (revisionNumber > -1)
            {
                str += " rev=\"" + revisionNumber.ToString() + "\"";
            }

            string element = "<dgm:alg" + str + ">";

            for (int i = 0; i < parameters.Count; i++)
            {
                element += parameters[i].ToString();
            }

            element += "</dgm:alg>";

            return element;
        }

        public IList<Parameter> Parameters
        {
            get { return parameters; }
        }

        public long RevisionNumber
        {
            get { return revisionNumber; }
            set { revisionNumber = value; }
        }

        public AlgorithmType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
