/*
 * Holds a diagram layout algorithm entry: a type, a revision number and an ordered list of
 * parameters. They are filled either through the public properties or by the internal constructor,
 * which reads two attributes and then the child parameter elements from the reader. Clone rebuilds
 * the list element by element, and ToString writes the markup back, leaving out any attribute
 * still at its unset value.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    public class Algorithm : IElement, ILayoutNodeElement
    {
        private IList<Parameter> parameters = new List<Parameter>();

        /// <summary>
        /// -1 marks the revision as unset, and ToString writes it only when it is 0 or more, so
        /// revision 0 is written but -1 is not.
        /// </summary>
        private long revisionNumber = -1;

        private AlgorithmType type = AlgorithmType.None;

        public IList<Parameter> Parameters
        {
            get
            {
                return parameters;
            }
        }

        public long RevisionNumber
        {
            get
            {
                return revisionNumber;
            }

            set
            {
                revisionNumber = value;
            }
        }

        public AlgorithmType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public Algorithm()
        {
        }

        internal Algorithm(af reader)
        {
            Parse(reader);
        }

        private void Parse(af reader)
        {
            string elementName = jv.vtr(189040);

            // Both attributes are read before the loop, while the reader still sits on the
            // algorithm element itself.
            string revisionAttribute = reader.wat.GetAttribute(jv.vtr(102142));
            string typeAttribute = reader.wat.GetAttribute(jv.vtr(16618));

            if (revisionAttribute != null && revisionAttribute.Length > 0)
            {
                // long.Parse throws on text that is not a whole number or lies outside the long
                // range; a missing or empty attribute keeps -1.
                revisionNumber = long.Parse(revisionAttribute);
            }

            if (typeAttribute != null && typeAttribute.Length > 0)
            {
                type = hp.njb(typeAttribute);
            }

            // Each pass hands a parameter start element in the expected namespace to a new
            // Parameter. The loop ends on this element's end tag, or on the first pass if the
            // element is empty, which leaves the list empty.
            while (true)
            {
                if (reader.wat.IsStartElement() && reader.wat.LocalName == jv.vtr(63812) && reader.wat.NamespaceURI == jv.vtr(84314))
                {
                    Parameter parameter = new Parameter(reader);
                    parameters.Add(parameter);
                }

                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == jv.vtr(84314) && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement))
                {
                    break;
                }

                reader.wat.Read();
            }
        }

        public Algorithm Clone()
        {
            Algorithm algorithm = new Algorithm();

            foreach (Parameter parameter in parameters)
            {
                // The copy gets its own list of cloned parameters, so adding to or removing from
                // one list leaves the other unchanged.
                algorithm.parameters.Add(parameter.Clone());
            }

            algorithm.revisionNumber = revisionNumber;
            algorithm.type = type;

            return algorithm;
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

            if (type != AlgorithmType.None)
            {
                attributes = attributes + jv.vtr(87175) + hp.njc(type) + jv.vtr(24950);
            }

            if (revisionNumber > -1)
            {
                attributes = attributes + jv.vtr(135502) + revisionNumber.ToString() + jv.vtr(24950);
            }

            string text = jv.vtr(189044) + attributes + jv.vtr(32431);

            for (int i = 0; i < parameters.Count; i++)
            {
                text += parameters[i].ToString();
            }

            text += jv.vtr(188995);

            return text;
        }
    }
}
