/*
 * Reads and writes an Open Packaging Conventions content-type table, which maps file extensions
 * (Default entries) and single part names (Override entries) to content types. The byte-buffer
 * constructor parses the table's XML into two dictionaries, and the lookup methods search those
 * dictionaries by content-type value rather than by key. ToString turns the same dictionaries back
 * into XML, writing all Default entries before any Override entry. Clone gives the copy its own
 * dictionaries.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office
{
    public class ContentTypeTable
    {
        /// <summary>
        /// Key is the Extension attribute as read, value is its ContentType attribute.
        /// </summary>
        private IDictionary<string, string> defaultContentTypes = new Dictionary<string, string>();
        /// <summary>
        /// Key is the PartName attribute, normally with a leading slash that the part-name lookups
        /// strip.
        /// </summary>
        private IDictionary<string, string> overrideContentTypes = new Dictionary<string, string>();

        public IDictionary<string, string> DefaultContentTypes
        {
            get
            {
                return defaultContentTypes;
            }
        }

        public IDictionary<string, string> OverrideContentTypes
        {
            get
            {
                return overrideContentTypes;
            }
        }

        /// <summary>
        /// Starts with both dictionaries empty; Clone relies on this before replacing them.
        /// </summary>
        internal ContentTypeTable()
        {

        }

        internal ContentTypeTable(byte[] buffer)
        {
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                while (reader.XmlReader.Read())
                {
                    if (!reader.IsNonStructuralNode())
                    {
                        // Only start elements with this local name in the content-types namespace
                        // are taken, so the Types root and any foreign element fall through both
                        // branches.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Default" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/package/2006/content-types")
                        {
                            string extension = reader.XmlReader.GetAttribute("Extension");
                            string contentType = reader.XmlReader.GetAttribute("ContentType");

                            // Dictionary.Add throws on a repeated extension, and on a missing
                            // Extension attribute, since GetAttribute then gives null.
                            defaultContentTypes.Add(extension, contentType);
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "Override" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/package/2006/content-types")
                        {
                            string partName = reader.XmlReader.GetAttribute("PartName");
                            string contentType = reader.XmlReader.GetAttribute("ContentType");

                            overrideContentTypes.Add(partName, contentType);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares values with ordinal string equality and returns the first matching extension in
        /// dictionary enumeration order, or null if none matches.
        /// </summary>
        public string GetExtension(string contentType)
        {
            foreach (string key in defaultContentTypes.Keys)
            {
                if (defaultContentTypes[key] == contentType)
                {
                    return key;
                }
            }

            return null;
        }

        /// <summary>
        /// Takes the first matching part name and drops one leading slash, so "/word/document.xml"
        /// comes back as "word/document.xml"; null if nothing matches.
        /// </summary>
        public string GetPartName(string contentType)
        {
            string name = null;

            foreach (string key in overrideContentTypes.Keys)
            {
                if (overrideContentTypes[key] == contentType)
                {
                    name = key;
                    break;
                }
            }

            if (name != null && name.Length > 0 && name.StartsWith("/", System.StringComparison.Ordinal))
            {
                name = name.Substring(1);
            }

            return name;
        }

        /// <summary>
        /// Like GetPartName but collects every match, each with its leading slash removed; the
        /// array is empty, not null, when nothing matches.
        /// </summary>
        public string[] GetPartNames(string contentType)
        {
            IList<string> temp = new List<string>();

            foreach (string key in overrideContentTypes.Keys)
            {
                if (overrideContentTypes[key] == contentType)
                {
                    string name = key;

                    if (name != null && name.Length > 0 && name.StartsWith("/", System.StringComparison.Ordinal))
                    {
                        name = name.Substring(1);
                    }

                    temp.Add(name);
                }
            }

            string[] array = new string[temp.Count];

            for (int i = 0; i < temp.Count; i++)
            {
                array[i] = temp[i];
            }

            return array;
        }

        public ContentTypeTable Clone()
        {
            ContentTypeTable clone = new ContentTypeTable();
            // The clone gets its own copies of both dictionaries, so changes made through
            // either one are not seen by the other.
            clone.defaultContentTypes = new Dictionary<string, string>(defaultContentTypes);
            clone.overrideContentTypes = new Dictionary<string, string>(overrideContentTypes);
            return clone;
        }

        public override string ToString()
        {
            // The result is one unindented line; the declaration names UTF-8, but the returned
            // string carries no encoding of its own.
            string text = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";
            text += "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">";

            foreach (string key in defaultContentTypes.Keys)
            {
                // Only the extension goes through Util.EncodeEscapeCharacters; the content type is
                // inserted exactly as stored.
                text += "<Default Extension=\"" + Util.EncodeEscapeCharacters(key) + "\" ContentType=\"" + defaultContentTypes[key] + "\"/>";
            }

            foreach (string key in overrideContentTypes.Keys)
            {
                // Part names are written as stored, keeping the leading slash.
                text += "<Override PartName=\"" + Util.EncodeEscapeCharacters(key) + "\" ContentType=\"" + overrideContentTypes[key] + "\"/>";
            }

            text += "</Types>";
            return text;
        }
    }
}
