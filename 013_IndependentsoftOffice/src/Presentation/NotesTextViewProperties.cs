using System.Xml;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// View settings for the notes text view; holds only the common view properties, which always
    /// start non-null.
    /// </summary>
    public class NotesTextViewProperties
    {
        private CommonViewProperties commonViewProperties = new CommonViewProperties();

        public NotesTextViewProperties()
        {
        }

        internal NotesTextViewProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the common view properties child if present, then stops at this element's end tag
        /// or at once if it is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = jv.vtr(104934);
            
            while (reader.XmlReader != null)
            {
                // Only a start element is parsed, so the matching end tag is passed over.
                if (reader.XmlReader.LocalName == jv.vtr(99974) && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    commonViewProperties = new CommonViewProperties(reader);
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
        /// Creates a new deep copy of this notes text view properties object.
        /// </summary>
        /// <returns>A new deep copy of this notes text view properties object.</returns>
        public NotesTextViewProperties Clone()
        {
            NotesTextViewProperties properties = new NotesTextViewProperties();

            // Clone is called without a null check, so the field must stay non-null; it is only
            // assigned in the initializer and in Parse.
            properties.commonViewProperties = commonViewProperties.Clone();

            return properties;
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string str = jv.vtr(104950);

            string cVPrString = commonViewProperties.ToString();

            // The common view properties text is added only when it is not empty.
            if (!CommonViewProperties.IsEmpty(cVPrString))
            {
                str += cVPrString;
            }

            str += jv.vtr(104922);

            return str;
        }

        /// <summary>
        /// True only when the name equals one fixed element name; a null name gives false.
        /// </summary>
        internal static bool jsr(string name)
        {
            if (name != null && name == jv.vtr(104877))
            {
                return true;
            }

            return false;
        }

        public CommonViewProperties CommonViewProperties
        {
            get
            {
                return commonViewProperties;
            }
        }

        /// <summary>
        /// Notes text view properties that serialise to a bare p:notesTextViewPr pair carry nothing.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:notesTextViewPr></p:notesTextViewPr>";
        }
    }
}
