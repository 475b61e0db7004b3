using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    ///<summary>
    ///Defines the end of a section of text marked for the alphabetical index.
    ///</summary>
	public class AlphabeticalIndexMarkEnd : IParagraphContent
    {
        ///<summary>
        ///Represents the id of this element.
        ///</summary>
        string id;
        private IContentElement parent;

        ///<summary>
        ///Creates a new instance of AlphabeticalIndexMarkEnd class.
        ///</summary>
        public AlphabeticalIndexMarkEnd()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of text:alphabetical-index-mark-end.
        /// </summary>
        internal AlphabeticalIndexMarkEnd(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "alphabetical-index-mark-end";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The id is what pairs this end with its start mark; nothing here checks that a
            // matching start exists.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        ///<summary>
        ///Returns a copy of this AlphabeticalIndexMarkEnd object.
        ///</summary>
        ///<returns>A copy of AlphabeticalIndexMarkEnd.</returns>
        public AlphabeticalIndexMarkEnd Clone()
        {
            AlphabeticalIndexMarkEnd copy = new AlphabeticalIndexMarkEnd();

            copy.id = id;

            return copy;
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string attributes = "";

            // The id attribute is always written; a null id becomes an empty string.
            attributes += " text:id=\"" + (id != null ? Util.EncodeEscapeCharacters(id) : "") + "\"";

            return "<text:alphabetical-index-mark-end" + attributes + "/>";
        }

		///<summary>
        ///Gets or sets the id of this element.
        ///</summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
    }
}
