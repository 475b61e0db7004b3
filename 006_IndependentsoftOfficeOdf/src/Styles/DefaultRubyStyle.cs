/*
 * Models the default style for the ruby family: one typed ruby-properties block plus any other
 * child elements kept as raw XML. Position and Alignment read and write the held RubyProperties
 * instance. Parse replaces that instance from a ruby-properties element, and ToString writes the
 * raw children and then the ruby block when it is present or not empty.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultRubyStyle : DefaultStyle
    {
        /// <summary>
        /// Raw XML of child elements other than ruby-properties.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();

        public RubyPosition Position
        {
            get
            {
                return rubyProperties.Position;
            }

            set
            {
                rubyProperties.Position = value;
            }
        }

        public RubyAlignment Alignment
        {
            get
            {
                return rubyProperties.Alignment;
            }

            set
            {
                rubyProperties.Alignment = value;
            }
        }

        /// <summary>
        /// A default instance, so Position and Alignment work on a style built with the public
        /// constructor.
        /// </summary>
        private RubyProperties rubyProperties = new RubyProperties();

        public DefaultRubyStyle()
        {
            this.family = StyleFamily.Ruby;
        }

        /// <summary>
        /// this() sets the ruby family first.
        /// </summary>
        internal DefaultRubyStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ruby-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.rubyProperties = new RubyProperties(reader);
                }
                else
                {
                    // Any other start element, excluding the wrapper, is captured verbatim.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                // Stops at the closing tag, or at once for an empty element.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The ruby block is deep-cloned; the raw strings go into a new list.
        /// </summary>
        public DefaultRubyStyle Clone()
        {
            DefaultRubyStyle cloned = new DefaultRubyStyle();
            cloned.family = this.family;
            cloned.rubyProperties = this.rubyProperties.Clone();

            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = rubyProperties.ToString();

            // Included when it is marked present or when IsEmpty reports its XML as not empty.
            if (rubyProperties.present || !RubyProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            return ToString(outerXml);
        }
    }
}
