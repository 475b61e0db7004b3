using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// This element puts a subscript and a superscript on a given base, arranging the elements
    /// side-by-side. This element is meant to be used for inline content.
    /// </summary>
    public class SubSuperscript : IMathMathElement, IMathElement, IContentElement, IRunTrackChangeContent
    {
        /// <summary>
        /// The base, subscript and superscript stay null until parsed or set; Clone and ToString
        /// skip whichever are null.
        /// </summary>
        private Base _base;
        private SubPreSubSuperscript subSuperscript;
        private SupSuperscript supSuperscript;
        /// <summary>
        /// Starts with default properties, so properties is non-null unless a caller assigns null
        /// through SubSuperscriptProperties, which Clone and ToString would then fail on.
        /// </summary>
        private SubSuperscriptProperties properties = new SubSuperscriptProperties();

        /// <summary>
        /// Creates a new instance of the SubSuperscript class.
        /// </summary>
        public SubSuperscript()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the sSubSup start tag; on return it sits on the matching
        /// end tag, or on the tag itself when it is empty.
        /// </summary>
        internal SubSuperscript(InternalXmlReader parser)
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            // Each recognised child is handed to its own parser, which reads to that child's end,
            // so the loop resumes after it and never sees the child's inner tags.
            while (true)
            {
                if (parser.XmlReader.LocalName == "e" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    _base = new Base(parser);
                }
                else if (parser.XmlReader.LocalName == "sub" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    subSuperscript = new SubPreSubSuperscript(parser);
                }
                else if (parser.XmlReader.LocalName == "sup" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    supSuperscript = new SupSuperscript(parser);
                }
                else if (parser.XmlReader.LocalName == "sSubSupPr" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement())
                {
                    properties = new SubSuperscriptProperties(parser);
                }

                // The end test runs after the child checks so an empty sSubSup start tag also ends
                // the loop. A nested sSubSup would be consumed by its own parser first, so this
                // matches only the closing tag of this object.
                if (parser.XmlReader.LocalName == "sSubSup" && parser.XmlReader.NamespaceURI == Namespace.M && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Unrecognised elements are stepped over node by node and dropped, so they are
                // lost on a round trip.
                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new empty list on every call; the base and scripts are not exposed as content
        /// elements here.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates new instance of the SubSuperscript class as a copy of the current object
        /// </summary>
        public SubSuperscript Clone()
        {
            SubSuperscript clone = new SubSuperscript();

            if (_base != null)
            {
                clone._base = _base.Clone();
            }
            if (subSuperscript != null)
            {
                clone.subSuperscript = subSuperscript.Clone();
            }

            // Properties are always cloned rather than shared, so editing the clone's options
            // leaves the original alone.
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
        /// Returns the XML presentation of the SubSuperscript object
        /// </summary>
        public override string ToString()
        {
            string xml = "<math:sSubSup>";

            // Properties are written only when they hold something; the default serialises to an
            // empty sSubSupPr element, which IsEmptyXml matches exactly.
            string propertiesXml = properties.ToString();
            if (SubSuperscriptProperties.IsEmptyXml(propertiesXml) == false)
            {
                xml += propertiesXml;
            }

            // Children are written in a fixed order, properties, base, subscript, superscript,
            // whatever order they were read in.
            if (_base != null)
            {
                xml += _base.ToString();
            }

            if (subSuperscript != null)
            {
                xml += subSuperscript.ToString();
            }

            if (supSuperscript != null)
            {
                xml += supSuperscript.ToString();
            }

            xml += "</math:sSubSup>";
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
        /// Specifies the properties for this sSubSup.
        /// </summary>
        public SubSuperscriptProperties SubSuperscriptProperties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }

        /// <summary>
        /// Specifies the superscript of this object.
        /// </summary>
        public SupSuperscript Superscript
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

        /// <summary>
        /// Read-only view into the current properties object; replacing SubSuperscriptProperties
        /// changes what this returns.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                return properties.ControlProperties;
            }
        }
    }
}
