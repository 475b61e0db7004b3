using System;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Provides members for inline scripting.
    /// </summary>
    public class Script
    {
        /// <summary>
        /// Initializes a new instance of the Script class.
        /// </summary>
        public Script()
        {
        }

        /// <summary>
        /// Builds a script from the reader positioned on an office:script start tag.
        /// </summary>
        internal Script(XmlReaderManager reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReaderManager reader)
        {
            language = reader.GetAttribute("language", OdfNamespace.SCRIPT);

            // ReadInnerXml keeps the child markup unescaped, so Content can hold elements as well
            // as text. Read through a subtree, it leaves the reader on the closing tag (or on the
            // self-closing tag), where the caller's next Read steps past this element.
            using (XmlReader subtree = reader.ReadSubtree())
            {
                subtree.Read();
                content = subtree.ReadInnerXml();
            }

            // The reader is already on the closing office:script tag or the self-closing tag, so
            // the loop stops at once.
            while (true)
            {
                if (reader.LocalName == "script" && reader.NamespaceURI == OdfNamespace.OFFICE)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.Read();
            }
        }

        public Script Clone()
        {
            Script clone = new Script();

            clone.content = content;
            clone.language = language;

            return clone;
        }

        public override String ToString()
        {
            String attributes = "";

            if (language != null)
            {

                attributes = attributes + " script:language=\"" + OdfUtility.ParseString(language) + "\"";
            }

            String xml = "<office:script" + attributes + ">";

            // Content is appended verbatim, without escaping, so it must already be well-formed
            // markup or text that is valid inside the element.
            if (content != null)
            {
                xml = xml + content;
            }

            xml = xml + "</office:script>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the script content.
        /// </summary>
        public String Content
        {
            get
            { return content; }
            set
            { content = value; }
        }

        /// <summary>
        /// Gets or sets the programming language that is used. 
        /// The format of the string is defined by the script language used.
        /// </summary>
        public String Language
        {
            get
            { return language; }
            set
            { language = value; }
        }

        private String content = null;
        private String language = null;
    }
}
