using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// The contents of this element specify properties that are to be associated with this
    /// superscript object.
    /// </summary>
    public class SuperscriptProperties
    {
        /// <summary>
        /// Non-null by default and only replaced by parsing, so Clone and ToString need no null
        /// check.
        /// </summary>
        private ControlProperties properties = new ControlProperties();

        /// <summary>
        /// Creates a new instance of the SuperscriptProperties class.
        /// </summary>
        public SuperscriptProperties()
        {
        }

        internal SuperscriptProperties(InternalXmlReader parser)
        {
            Parse(parser);
        }

        private void Parse(InternalXmlReader parser)
        {
            while (true)
            {
                // Only ctrlPr is kept; any other child of sSupPr is passed over and lost on
                // output.
                if ((parser.XmlReader.LocalName == "ctrlPr" && parser.XmlReader.NamespaceURI == Namespace.M && parser.XmlReader.IsStartElement()))
                {
                    properties = new ControlProperties(parser);
                }

                // Also stops on an empty sSupPr start tag, which has no end tag to wait for.
                if (parser.XmlReader.LocalName == "sSupPr" && parser.XmlReader.NamespaceURI == Namespace.M && (parser.XmlReader.NodeType == XmlNodeType.EndElement || parser.XmlReader.IsEmptyElement))
                {
                    break;
                }

                parser.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new instance of the SuperscriptProperties class as a copy of the current object
        /// </summary>
        public SuperscriptProperties Clone()
        {
            return new SuperscriptProperties() { properties = this.properties.Clone() };
        }

        /// <summary>
        /// Returns the XML presentation of the SuperscriptProperties object
        /// </summary>
        public override string ToString()
        {
            string xml = "<math:sSupPr>";

            string propertiesXml = properties.ToString();
            // An empty ctrlPr is omitted, so default properties give exactly the string IsEmptyXml
            // matches.
            if (ControlProperties.IsEmpty(propertiesXml) == false)
            {
                xml += propertiesXml;
            }

            xml += "</math:sSupPr>";

            return xml;
        }

        internal static bool IsEmptyXml(string xml)
        {
            // Must match ToString's output with no children character for character.
            if (xml == "<math:sSupPr></math:sSupPr>")
            {
                return true;
            }

            return false;
        }

        public ControlProperties ControlProperties
        {
            get
            {
                return properties;
            }
        }
    }
}
