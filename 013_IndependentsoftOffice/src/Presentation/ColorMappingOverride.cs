using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Specifies the optional overriding color map to use for all text and images in a slide.
    /// </summary>
    public class ColorMappingOverride
    {
        /// <summary>
        /// Either, both or neither child may be set. Each one that is set is written, master first.
        /// </summary>
        private MasterColorMapping masterColorMapping;
        private OverrideColorMapping overrideColorMapping;               
        
        /// <summary>
        /// Initializes a new instance of the ColorMappingOverride class.
        /// </summary>
        public ColorMappingOverride()
        {
        }

        internal ColorMappingOverride(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            string startElement = "clrMapOvr";

            // Children are checked before the end test so each start tag reaches its own parser. A
            // self-closing p:clrMapOvr ends on the first pass, since neither child name matches.
            while (true)
            {
                // The children are matched in the DrawingML namespace, while the container is
                // matched in the presentation namespace. A repeated child replaces the earlier
                // one.
                if (reader.XmlReader.LocalName == "masterClrMapping" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        masterColorMapping = new MasterColorMapping(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "overrideClrMapping" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        overrideColorMapping = new OverrideColorMapping(reader);
                    }
                }

                // Both tests are needed because a self-closing element produces no end tag.
                if (reader.XmlReader.LocalName == startElement && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each child is cloned through its own clone method, so the copy shares no mapping object
        /// with this instance. Null children stay null.
        /// </summary>
        internal ColorMappingOverride DeepClone()
        {
            ColorMappingOverride copy = new ColorMappingOverride();

            if (masterColorMapping != null)
            {
                copy.masterColorMapping = masterColorMapping.CloneMasterColorMapping();
            }

            if (overrideColorMapping != null)
            {
                copy.overrideColorMapping = overrideColorMapping.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>String that represents current object</returns>
        public override string ToString()
        {
            // The element is always written, even as an empty <p:clrMapOvr></p:clrMapOvr> when
            // both children are null.
            string colorMappingOverride = "<p:clrMapOvr>";

            if(masterColorMapping != null)
            {
                colorMappingOverride = colorMappingOverride + masterColorMapping.ToString();
            }

            if(overrideColorMapping != null)
            {
                colorMappingOverride = colorMappingOverride + overrideColorMapping.ToString();
            }

            colorMappingOverride = colorMappingOverride + "</p:clrMapOvr>";

            return colorMappingOverride;
        }

        /// <summary>
        /// Gets or sets  color mapping that indicates to use the master's color mapping for the slide.
        /// </summary>
        public MasterColorMapping MasterColorMapping
        {
            get { return masterColorMapping; }
            set { masterColorMapping = value; }
        }

        /// <summary>
        /// Gets or sets  color mapping that overrides the final color mapping in all slides.
        /// </summary>
        public OverrideColorMapping OverrideColorMapping
        {
            get { return overrideColorMapping; }
            set { overrideColorMapping = value; }
        }        
	}
}
