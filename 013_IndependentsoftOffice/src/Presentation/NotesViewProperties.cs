using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// View settings for notes; holds only the common slide view properties, which always start
    /// non-null.
    /// </summary>
    public class NotesViewProperties
    {
        private CommonSlideViewProperties commonSlideViewProperties = new CommonSlideViewProperties();

        public NotesViewProperties()
        {
        }

        internal NotesViewProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the common slide view properties child if present, then stops at this element's
        /// end tag or at once if it is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = jv.vtr(104837);
            
            while (reader.XmlReader != null)
            {
                // Only a start element is parsed, so the matching end tag is passed over.
                if (reader.XmlReader.LocalName == jv.vtr(100002) && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonSlideViewProperties = new CommonSlideViewProperties(reader);
                }

                // The end tag is matched in a namespace given as a literal string here, not
                // through Namespace.P as the child check above is.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == jv.vtr(32737))
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Creates a new deep copy of this notes view properties object.
        /// </summary>
        /// <returns>A new deep copy of this notes view properties object.</returns>
        public NotesViewProperties Clone()
        {
            NotesViewProperties properties = new NotesViewProperties();

            // Clone is called without a null check, so the field must stay non-null; it is only
            // assigned in the initializer and in Parse.
            properties.commonSlideViewProperties = commonSlideViewProperties.Clone();

            return properties;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string str = jv.vtr(104849);

            string cslideVPrString = commonSlideViewProperties.ToString();

            // The common slide view properties text is added only when it is not empty.
            if (!CommonSlideViewProperties.IsEmpty(cslideVPrString))
            {
                str += cslideVPrString;
            }

            str += jv.vtr(104801);

            return str;
        }

        /// <summary>
        /// True only when the name equals one fixed element name; a null name gives false.
        /// </summary>
        internal static bool jsu(string name)
        {
            if (name != null && name == jv.vtr(104816))
            {
                return true;
            }

            return false;
        }

        public CommonSlideViewProperties CommonSlideViewProperties
        {
            get
            {
                return commonSlideViewProperties;
            }
        }

        /// <summary>
        /// Notes view properties that serialise to a bare p:notesViewPr pair carry nothing.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:notesViewPr></p:notesViewPr>";
        }
    }
}
