using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    ///<summary>
    ///Defines the start of a section of text marked for the alphabetical index.
    ///</summary>
	public class AlphabeticalIndexMarkStart : IParagraphContent
    {
        ///<summary>
        ///Represents the id of this element.
        ///</summary>
        string id;
        ///<summary>
        ///Represents the first key attribute of this element.
        ///</summary>
        string key1;
        ///<summary>
        ///Represents the second key attribute of this element.
        ///</summary>
        string key2;
        ///<summary>
        ///Represents the string-value-phonetic attribute of this element.
        ///</summary>
        string valuePhonetic;
        ///<summary>
        ///Represents the key1-phonetic attribute of this element.
        ///</summary>
        string key1Phonetic;
        ///<summary>
        ///Represents the key2-phonetic attribute of this element.
        ///</summary>
        string key2Phonetic;
        ///<summary>
        ///Represents the main-entry attribute of this element.
        ///</summary>
        bool isMainEntry;
        ///<summary>
        ///Represents the main-entry attribute is specified for this element.
        ///</summary>
        bool isMainEntrySpecified;
        private IContentElement parent;

        ///<summary>
        ///Creates a new instance of AlphabeticalIndexMarkStart class.
        ///</summary>
        public AlphabeticalIndexMarkStart()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of text:alphabetical-index-mark-start.
        /// </summary>
        internal AlphabeticalIndexMarkStart(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "alphabetical-index-mark-start";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The id pairs this start with the end mark bearing the same id. Unlike the single
            // mark, there is no string-value here, since the entry text is the marked span between
            // start and end.
            id = reader.XmlReader.GetAttribute("id", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key1 = reader.XmlReader.GetAttribute("key1", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key2 = reader.XmlReader.GetAttribute("key2", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            valuePhonetic = reader.XmlReader.GetAttribute("string-value-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key1Phonetic = reader.XmlReader.GetAttribute("key1-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key2Phonetic = reader.XmlReader.GetAttribute("key2-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string isMainEntryString = reader.XmlReader.GetAttribute("main-entry", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // isMainEntrySpecified records that the attribute was present, so a stated false
            // survives a round trip and an absent one is not added.
            if (isMainEntryString != null && isMainEntryString.Length > 0)
            {
                isMainEntry = Util.ParseBoolean(isMainEntryString);
                isMainEntrySpecified = true;
            }

            // Only advances to the element's end; any content inside is skipped.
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
        ///Returns a copy of this AlphabeticalIndexMarkStart object.
        ///</summary>
        ///<returns>A copy of AlphabeticalIndexMarkStart.</returns>
        public AlphabeticalIndexMarkStart Clone()
        {
            // The parent link is not copied, so the copy starts detached.
            AlphabeticalIndexMarkStart copy = new AlphabeticalIndexMarkStart();

            copy.id = id;
            copy.key1 = key1;
            copy.key2 = key2;
            copy.valuePhonetic = valuePhonetic;
            copy.key1Phonetic = key1Phonetic;
            copy.key2Phonetic = key2Phonetic;
            copy.isMainEntry = isMainEntry;
            copy.isMainEntrySpecified = isMainEntrySpecified;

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

            if (key1 != null)
            {
                attributes += " text:key1=\"" + Util.EncodeEscapeCharacters(key1) + "\"";
            }

            if (key2 != null)
            {
                attributes += " text:key2=\"" + Util.EncodeEscapeCharacters(key2) + "\"";
            }

            if (valuePhonetic != null)
            {
                attributes += " text:string-value-phonetic=\"" + Util.EncodeEscapeCharacters(valuePhonetic) + "\"";
            }

            if (key1Phonetic != null)
            {
                attributes += " text:key1-phonetic=\"" + Util.EncodeEscapeCharacters(key1Phonetic) + "\"";
            }

            if (key2Phonetic != null)
            {
                attributes += " text:key2-phonetic=\"" + Util.EncodeEscapeCharacters(key2Phonetic) + "\"";
            }

            // main-entry is written only when specified, and then as false as well as true.
            if (isMainEntrySpecified)
            {
                attributes += " text:main-entry=\"" + (isMainEntry == true ? "true" : "false") + "\"";
            }

            return "<text:alphabetical-index-mark-start" + attributes + "/>";
        }

		///<summary>
        ///Gets or sets the id of this element.
        ///</summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        ///<summary>
        ///Gets or sets the first key attribute of this element.
        ///</summary>
        public string Key1
        {
            get { return key1; }
            set { key1 = value; }
        }

        ///<summary>
        ///Gets or sets the second key attribute of this element.
        ///</summary>
        public string Key2
        {
            get { return key2; }
            set { key2 = value; }
        }

        ///<summary>
        ///Gets or sets the string-value-phonetic attribute of this element.
        ///</summary>
        public string ValuePhonetic
        {
            get { return valuePhonetic; }
            set { valuePhonetic = value; }
        }

        ///<summary>
        ///Gets or sets the key1-phonetic attribute of this element.
        ///</summary>
        public string Key1Phonetic
        {
            get { return key1Phonetic; }
            set { key1Phonetic = value; }
        }

        ///<summary>
        ///Gets or sets the key2-phonetic attribute of this element.
        ///</summary>
        public string Key2Phonetic
        {
            get { return key2Phonetic; }
            set { key2Phonetic = value; }
        }

        ///<summary>
        ///Gets or sets the main-entry attribute of this element.
        ///</summary>
        public bool IsMainEntry
        {
            get { return isMainEntry; }
            // Any assignment marks the value specified, so even false is then written out.
            set { isMainEntry = value; isMainEntrySpecified = true; }
        }

        ///<summary>
        ///Gets or sets the main-entry attribute is specified for this element.
        ///</summary>
        public bool IsMainEntrySpecified
        {
            get { return isMainEntrySpecified; }
            set { isMainEntrySpecified = value; }
        }
    }
}
