using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    ///<summary>
    ///Defines the start of a section of text marked for the alphabetical index.
    ///</summary>
	public class AlphabeticalIndexMark : IParagraphContent
    {
        ///<summary>
        ///Represents the string-value attribute of this element.
        ///</summary>
        string value;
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
        ///Creates a new instance of AlphabeticalIndexMark class.
        ///</summary>
        public AlphabeticalIndexMark()
        {
        }

        /// <summary>
        /// Expects the reader on the start tag of text:alphabetical-index-mark, which has no stored
        /// children.
        /// </summary>
        internal AlphabeticalIndexMark(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "alphabetical-index-mark";
            string elementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The entry text lives in the string-value attribute rather than in element content,
            // since the mark is written as an empty element.
            value = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key1 = reader.XmlReader.GetAttribute("key1", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key2 = reader.XmlReader.GetAttribute("key2", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            valuePhonetic = reader.XmlReader.GetAttribute("string-value-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key1Phonetic = reader.XmlReader.GetAttribute("key1-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            key2Phonetic = reader.XmlReader.GetAttribute("key2-phonetic", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string isMainEntryString = reader.XmlReader.GetAttribute("main-entry", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // isMainEntrySpecified records that the attribute was present, so a document that
            // stated main-entry="false" writes it back, while one that omitted it writes nothing.
            if (isMainEntryString != null && isMainEntryString.Length > 0)
            {
                isMainEntry = Util.ParseBoolean(isMainEntryString);
                isMainEntrySpecified = true;
            }

            // Only advances to the element's end; any child content is skipped and not kept.
            while (true)
            {
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The mark holds no child elements, so a new empty list is returned on every call.
        /// </summary>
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
        ///Returns a copy of this AlphabeticalIndexMark object.
        ///</summary>
        ///<returns>A copy of AlphabeticalIndexMark.</returns>
        public AlphabeticalIndexMark Clone()
        {
            // The parent link is not copied, so the copy starts detached.
            AlphabeticalIndexMark copy = new AlphabeticalIndexMark();

            copy.value = value;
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

            // string-value is always written; a null value becomes an empty string.
            attributes += " text:string-value=\"" + (value != null ? Util.EncodeEscapeCharacters(value) : "") + "\"";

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

            // Always written self-closing, since nothing is kept inside the mark.
            return "<text:alphabetical-index-mark" + attributes + "/>";
        }

		///<summary>
        ///Gets or sets the string-value attribute of this element.
        ///</summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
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
            // Setting the value also marks it specified, so any assignment, even false, is written
            // out. Clearing IsMainEntrySpecified afterwards suppresses it again.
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
