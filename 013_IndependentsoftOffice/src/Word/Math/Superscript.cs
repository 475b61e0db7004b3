using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// This element places a superscript after a base, arranging the elements side-by-side.
    /// This element is meant to be used for inline content.
    /// </summary>
    public class Superscript : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// Base and superscript stay null until parsed or set; Clone and ToString skip them when
        /// null.
        /// </summary>
        private Base _base;
        private SupSuperscript supSuperscript;
        /// <summary>
        /// Non-null by default and has no public setter, so Clone and ToString can call it without
        /// a null check.
        /// </summary>
        private SuperscriptProperties properties = new SuperscriptProperties();

        /// <summary>
        /// Creates a new instance of the Superscript class.
        /// </summary>
        public Superscript()
        {
        }

        /// <summary>
        /// Expects the reader on the sSup start tag and leaves it on the matching end tag, or on
        /// the tag itself when it is empty.
        /// </summary>
        internal Superscript(InternalXmlReader parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Sub-parsers read to the end of their own child, so the loop only sees direct children;
        /// anything unrecognised, including a sub element, is skipped and dropped.
        /// </summary>
        private void Parse(InternalXmlReader parser)
        {
            while (true)
            {
                if (parser.XmlReader.LocalName == "e" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    _base = new Base(parser);
                }
                else if (parser.XmlReader.LocalName == "sup" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    supSuperscript = new SupSuperscript(parser);
                }
                else if (parser.XmlReader.LocalName == "sSupPr" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    properties = new SuperscriptProperties(parser);
                }

                // Checked after the child tests so an empty sSup start tag ends parsing at once.
                if (parser.XmlReader.LocalName == "sSup" && parser.XmlReader.NamespaceURI == Namespace.M && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Always a new empty list; base and superscript are not reported as content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates new instance of the Superscript class as a copy of the current object
        /// </summary>
        public Superscript Clone()
        {
            Superscript clone = new Superscript();

            if (_base != null)
            {
                clone._base = _base.Clone();
            }

            // Properties are always deep-copied, never shared with the clone.
            clone.properties = properties.Clone();

            if (supSuperscript != null)
            {
                clone.supSuperscript = supSuperscript.Clone();
            }

            return clone;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML presentation of the Superscript object
        /// </summary>
        public override string ToString()
        {
            string xml = "<math:sSup>";

            // Skipped when it serialises to an empty sSupPr element.
            string propertiesXml = properties.ToString();
            if (SuperscriptProperties.IsEmptyXml(propertiesXml) == false)
            {
                xml += propertiesXml;
            }

            // Output order is fixed as properties, base, superscript.
            if (_base != null)
            {
                xml += _base.ToString();
            }

            if (supSuperscript != null)
            {
                xml += supSuperscript.ToString();
            }

            xml += "</math:sSup>";
            return xml;
        }

        /// <summary>
        /// This element encloses all mathematical content that appears in the base position
        /// for this mathematical object.
        /// </summary>
        public Base Base
        {
            get
            {
                return _base;
            }
            set
            {
                _base = value;
            }
        }

        /// <summary>
        /// Specifies the superscript of this object.
        /// </summary>
        public SupSuperscript SupSuperscript
        {
            get
            {
                return supSuperscript;
            }
            set
            {
                supSuperscript = value;
            }
        }

        public ControlProperties ControlProperties
        {
            get
            {
                return properties.ControlProperties;
            }
        }
    }
}
