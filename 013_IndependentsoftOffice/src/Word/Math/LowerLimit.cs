/*
 * Holds an Office Math lower-limit structure (m:limLow), made of a base expression, the limit
 * written beneath it and a property block. The internal constructor reads these parts from an XML
 * reader. It passes the same reader to Base, Limit and LowerLimitProperties as their child tags
 * come up. ToString writes the parts back as OMML markup, and Clone copies them. Base and Limit
 * start null and stay null unless they are parsed or set, while the property block is always
 * present.
 */
using Independentsoft.Office.Word.Tables;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class LowerLimit : IMathMathElement
    {
        /// <summary>
        /// Null until an e child is parsed or Base is set; while null, no e element is written.
        /// </summary>
        private Base baseProperty;
        private Limit limit;
        /// <summary>
        /// Starts as a fresh object and has no setter, so no code shown here makes it null; Clone
        /// and ToString use it without a null check.
        /// </summary>
        private LowerLimitProperties lowerLimitProperties = new LowerLimitProperties();

        public LowerLimit()
        {
        }

        /// <summary>
        /// Expects the reader on the opening limLow tag. Returns with the reader on the closing
        /// tag, or still on the tag itself if the element is empty.
        /// </summary>
        internal LowerLimit(InternalXmlReader tokenStream)
        {
            Parse(tokenStream);
        }

        private void Parse(InternalXmlReader tokenStream)
        {
            while (true)
            {
                // Each child parser gets the shared reader and moves it, so the end checks below
                // test whatever node that parser stopped on. A second e child replaces the Base
                // taken from the first.
                if (tokenStream.XmlReader.LocalName == "e" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    baseProperty = new Base(tokenStream);
                }
                else if (tokenStream.XmlReader.LocalName == "lim" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    limit = new Limit(tokenStream);
                }
                else if (tokenStream.XmlReader.LocalName == "limLowPr" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    lowerLimitProperties = new LowerLimitProperties(tokenStream);
                }

                // The loop stops at the closing limLow tag or at an empty limLow element.
                // Otherwise it reads one more node and tests again.
                if (tokenStream.XmlReader.LocalName == "limLow" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (tokenStream.XmlReader.LocalName == "limLow" && tokenStream.XmlReader.IsEmptyElement)
                {
                    break;
                }

                tokenStream.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public LowerLimit Clone()
        {
            LowerLimit lowerLimit = new LowerLimit();

            if (baseProperty != null)
            {
                lowerLimit.baseProperty = baseProperty.Clone();
            }

            if (limit != null)
            {
                lowerLimit.limit = limit.Clone();
            }

            // No null check is needed here, because lowerLimitProperties always holds an object.
            lowerLimit.lowerLimitProperties = lowerLimitProperties.Clone();

            return lowerLimit;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outputXML = "<m:limLow>";

            // The property block is left out only when its markup equals the single form that
            // IsDefault accepts.
            if (!LowerLimitProperties.IsDefault(lowerLimitProperties.ToString()))
            {
                outputXML += lowerLimitProperties.ToString();
            }

            // The parts are appended in a fixed order: properties, then base, then limit. Null
            // parts are skipped.
            if (baseProperty != null)
            {
                outputXML += baseProperty.ToString();
            }

            if (limit != null)
            {
                outputXML += limit.ToString();
            }

            outputXML += "</m:limLow>";

            return outputXML;
        }

        public Base Base
        {
            get { return baseProperty; }
            set { baseProperty = value; }
        }

        public Limit Limit
        {
            get { return limit; }
            set { limit = value; }
        }

        /// <summary>
        /// Read-only. Returns the object held inside the property block, so edits to it appear in
        /// later ToString and Clone results.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get { return lowerLimitProperties.ControlProperties; }
        }
    }
}
