using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    /// <summary>
    /// Represents a dsp:dataModelExt element (§5.5.2.1.1) that specifies an extension to an SmartArt data model part.
    /// </summary>
    public class DataModelExtension : IExtensionContent
    {
        /// <summary>
        /// The dsp prefix is declared on the element itself when written, so the output does not
        /// depend on a declaration in the enclosing part.
        /// </summary>
        internal const string DspNamespace = "http://schemas.microsoft.com/office/drawing/2008/diagram";

        private string relationshipId;

        private string minimumVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModelExtension"/> class.
        /// <para />
        /// Represents a dsp:dataModelExt element (§5.5.2.1.1) that specifies an extension to an SmartArt data model part.
        /// </summary>
        public DataModelExtension()
        {
        }

        internal DataModelExtension(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The attributes are read first, while the reader is still on the start tag. After that,
        /// any child content is skipped and not kept.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "dataModelExt";

            relationshipId = reader.XmlReader.GetAttribute("relId");       
            minimumVersion = reader.XmlReader.GetAttribute("minVer");

            // An empty element has no end tag, so the method returns here. Otherwise the loop
            // would read past this element.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {                
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == DspNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new deep copy of this instance.
        /// </summary>
        /// <returns>A deep copy of this instance.</returns>
        public IExtensionContent Clone()
        {
            // Both fields are immutable strings, so copying the references gives an independent
            // clone.
            return new DataModelExtension()
            {
                relationshipId = relationshipId,
                minimumVersion = minimumVersion
            };
        }

        /// <summary>
        /// Returns the XML representation for the current instance.
        /// </summary>
        /// <returns>The XML representation for the current instance.</returns>
        public override string ToString()
        {
            string attributes = "";

            if (relationshipId != null)
            {
                attributes += " relId=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
            }

            if (minimumVersion != null)
            {
                attributes += " minVer=\"" + Util.EncodeEscapeCharacters(minimumVersion) + "\"";
            }

            // The element is always written as self-closing, so any child content read earlier is
            // not written back. The empty xmlns resets the default namespace so that the element
            // does not inherit one from its container.
            return "<dsp:dataModelExt xmlns:dsp=\"" + DataModelExtension.DspNamespace + "\" xmlns=\"\"" + attributes + "/>";  
        }

        /// <summary>
        /// Gets or sets the relationship identifier for this data model extension.
        /// </summary>
        public string RelationshipId
        {
            get
            {
                return relationshipId;
            }
            set
            {
                relationshipId = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum version for this data model extension.
        /// </summary>
        public string MinimumVersion
        {
            get
            {
                return minimumVersion;
            }
            set
            {
                minimumVersion = value;
            }
        }
    }
}
