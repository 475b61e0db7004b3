/*
 * Holds the data and v:ext attributes of an o:idmap element. The internal constructor reads both
 * from a reader positioned on the element and then advances to the element's end. Clone copies
 * both fields, and ToString writes them back as self-closing markup.
 */
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Identifies a shape in a different Vector Markup Language (VML) schema.
    /// </summary>
    public class IDMap
    {
        private string data;
        /// <summary>
        /// None is the "unset" value: ToString writes v:ext only when this differs from None.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public IDMap()
        {

        }

        internal IDMap(AttributeParser xmlParser)
        {
            Parse(xmlParser);
        }

        private void Parse(AttributeParser xmlParser)
        {
            string elementName = "idmap";

            Data = xmlParser.Reader.GetAttribute("data");

            // The ext attribute is looked up in the VML namespace, while the element itself is
            // matched in the Office namespace below. A missing or empty value leaves the field at
            // None.
            string extensionHandlingBehaviorString = xmlParser.Reader.GetAttribute("ext", Namespace.Vml);
            if (extensionHandlingBehaviorString != null && extensionHandlingBehaviorString.Length > 0)
            {
                extensionHandlingBehavior = Enums.ParseExtensionHandlingBehavior(extensionHandlingBehaviorString);
            }

            // Consumes the reader up to this element's own end tag. For an empty element it stops
            // at once, leaving the reader on the idmap node.
            while (true)
            {
                if (xmlParser.Reader.LocalName == elementName && xmlParser.Reader.NamespaceURI == Namespace.Office)
                {
                    if (xmlParser.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    if (xmlParser.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                xmlParser.Reader.Read();
            }
        }

        /// <summary>
        /// Clones this object.
        /// </summary>        
        public IDMap Clone()
        {
            IDMap newIDMap = new IDMap();
            newIDMap.data = data;
            newIDMap.extensionHandlingBehavior = extensionHandlingBehavior;

            return newIDMap;
        }

        /// <summary>
        /// Returns the markup of the current element.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                attributes += " v:ext=\"" + Enums.FormatExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }

            // A null Data is omitted, but an empty string still produces data="". The value is
            // escaped before it is written.
            if (data != null)
            {
                attributes += " data=\"" + Util.EncodeEscapeCharacters(data) + "\"";
            }

            // The v:ext attribute comes before data, so a round trip may reorder the attributes
            // relative to the source markup.
            return "<o:idmap" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>
        /// Gets or sets the file format to which element data should be persisted.
        /// </summary>        
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }

    }
}
