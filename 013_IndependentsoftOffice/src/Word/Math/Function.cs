/*
 * Models an Office Math function application: a function name, an argument held as a Base, and
 * FunctionProperties. The parse constructor reads the m:func element from the shared reader and
 * dispatches the e, fName and funcPr children to their parsers until the closing func tag.
 * ToString writes the properties unless FunctionProperties.IsEmpty returns true for them, then the
 * name, then the argument, whatever order they were read in. Clone builds a new instance from
 * copies of each non-null part.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents function application.
    /// </summary>
    public class Function : IMathMathElement
    {
        private Base element;
        private FunctionName functionName;
        /// <summary>
        /// Initialized here and only swapped for another instance by Parse or Clone, so
        /// ControlProperties can delegate without a null check.
        /// </summary>
        private FunctionProperties properties = new FunctionProperties();

        public Function()
        {
        }
   
        /// <summary>
        /// Expects the reader on the func start element; on return the reader rests on the closing
        /// func, or on the self-closing element, and the caller's Read moves on.
        /// </summary>
        internal Function(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Unmatched nodes are skipped one Read at a time, while matched children are consumed
            // whole by their own parsers before the Read here steps past their end tags.
            while (!((reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    element = new Base(reader);
                }
                else if (reader.XmlReader.LocalName == "fName" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    functionName = new FunctionName(reader);
                }
                else if (reader.XmlReader.LocalName == "funcPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    properties = new FunctionProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // Returns a fresh empty list each time, so the name and argument are not reachable
            // through it.
            return new List<IContentElement>();
        }

        public Function Clone()
        {
            Function clone = new Function();

            if (element != null)
            {
                clone.element = element.Clone();
            }

            if (functionName != null)
            {
                clone.functionName = functionName.Clone();
            }

            clone.properties = properties.Clone();

            return clone;
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "<m:func>";

            if (!FunctionProperties.IsEmpty(properties.ToString()))
            {
                outerXml += properties.ToString();
            }

            // A null name or argument is left out, so a new Function with nothing set serializes
            // to <m:func>, any properties XML, and </m:func>.
            if (functionName != null)
            {
                outerXml += functionName.ToString();
            }

            if (element != null)
            {
                outerXml += element.ToString();
            }

            outerXml += "</m:func>";

            return outerXml;
        }
        /// <summary>
        /// Gets or sets the current function argument.
        /// </summary>
        public Base Base
        {
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }
        /// <summary>
        /// Gets or sets the function name.
        /// </summary>
        public FunctionName FunctionName
        {
            get
            {
                return functionName;
            }
            set
            {
                functionName = value;
            }
        }
        /// <summary>
        /// Gets the control paragraph properties for the mark that ends the function.
        /// </summary>
        public ControlProperties ControlProperties
        {
            // Reads through whichever properties object this instance holds at the time of the
            // call.
            get
            {
                return properties.ControlProperties;
            }
        }
    }
}
