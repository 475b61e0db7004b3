namespace Independentsoft.Office
{
    /// <summary>
    /// Determines the relationship between a content type and the contents of a
    /// part.
    /// </summary>
    public class ContentTypeTable
    {
        /// <summary>
        /// Keys are extensions for Default entries and part names, as stored in the XML, for
        /// Override entries; both compare ordinally and case-sensitively.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> defaultContentTypes = new System.Collections.Generic.Dictionary<string, string>();
        private System.Collections.Generic.IDictionary<string, string> overrideContentTypes = new System.Collections.Generic.Dictionary<string, string>();

        internal ContentTypeTable()
        {}

        internal ContentTypeTable(byte[] b)
        {
            Parse(b);
        }

        private void Parse(byte[] b)
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream(b);
            
            try
            {
                XMLReader reader = new XMLReader(stream);

                // Only start elements are examined; Default and Override are recognised anywhere
                // in the document, not only directly under Types.
                while (reader.wat.Read())
                {
                    if (reader.wat.IsStartElement())
                    {
                        if (reader.wat.LocalName == "Default" && reader.wat.NamespaceURI == Namespace.CONTENT_TYPES)
                        {
                            string extension = reader.wat.GetAttribute("Extension");
                            string contentType = reader.wat.GetAttribute("ContentType");
                            
                            // Add throws on a repeated extension, so a table with duplicate
                            // Default entries fails to load; a missing Extension attribute passes
                            // null and throws as well.
                            defaultContentTypes.Add(extension, contentType);
                        }
                        else if (reader.wat.IsStartElement())
                        {
                            if (reader.wat.LocalName == "Override" && reader.wat.NamespaceURI == Namespace.CONTENT_TYPES)
                            {
                                string partName = reader.wat.GetAttribute("PartName");
                                string contentType = reader.wat.GetAttribute("ContentType");

                                // Same duplicate and null rules as for Default entries, keyed by
                                // the PartName exactly as written, leading slash included.
                                overrideContentTypes.Add(partName, contentType);
                            }
                        }
                    }
                }
            }
            finally
            {
                if (stream != null)
                {
                    stream.Dispose();
                }
            }
        }

        /// <summary>
        /// The getExtension method returns the path extension of a part.
        /// </summary>
        /// <param name="contentType">the contentType parameter specifies the content type to use to determine the extension</param>
        /// <returns>the path extension if it can be determined</returns>
        public string GetExtension(string contentType)
        {
            // Dictionary order is unspecified, so if several extensions share a content type,
            // which one is returned is not defined.
            foreach (string extension in defaultContentTypes.Keys)
            {
                if (defaultContentTypes[extension] == contentType)
                {
                    return extension;
                }
            }

            return null;
        }

        /// <summary>
        /// The getPartName method returns the part name of a content type.
        /// </summary>
        /// <param name="contentType">the contentType parameter specifies the content type to use to determine the part name</param>
        /// <returns>the part name if it can be determined</returns>
        public string GetPartName(string contentType)
        {
            // Returns the first match in dictionary order only; use GetPartNames when a content
            // type may cover several parts.
            string partName = null;

            foreach (string name in overrideContentTypes.Keys)
            {
                if (overrideContentTypes[name] == contentType)
                {
                    partName = name;
                    break;
                }
            }

            if (partName != null && partName.Length > 0)
            {
                // The leading slash is stripped so the result is relative to the package root,
                // e.g. "/word/document.xml" becomes "word/document.xml".
                if (partName.StartsWith("/"))
                {
                    partName = partName.Substring(1);
                }
            }

            return partName;
        }

        /// <summary>
        /// The getPartNames method returns all part names of a content type.
        /// </summary>
        /// <param name="contentType">the contentType parameter specifies the content type to use to determine the part name</param>
        /// <returns>the part names if it can be determined</returns>
        public string[] GetPartNames(string contentType)
        {
            // Result is empty, never null, when nothing matches.
            System.Collections.Generic.IList<string> partNames = new System.Collections.Generic.List<string>();

            foreach (string name in overrideContentTypes.Keys)
            {
                if (overrideContentTypes[name] == contentType)
                {
                    string partName = name;

                    if (partName != null && partName.Length > 0)
                    {
                        if (partName.StartsWith("/"))
                        {
                            partName = partName.Substring(1);
                        }
                    }

                    partNames.Add(partName);
                }
            }

            string[] partNamesArray = new string[partNames.Count];

            for (int i = 0; i < partNames.Count; i++)
            {
                partNamesArray[i] = partNames[i];
            }

            return partNamesArray;
        }

        public ContentTypeTable Clone()
        {
            // The dictionaries are shared, not copied, so adding or removing entries through
            // either table changes both.
            ContentTypeTable contentTypeTable = new ContentTypeTable();

            contentTypeTable.defaultContentTypes = this.defaultContentTypes;
            contentTypeTable.overrideContentTypes = this.overrideContentTypes;

            return contentTypeTable;
        }

        public override string ToString()
        {
            string value = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>";

            value += "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">";

            foreach (string extension in defaultContentTypes.Keys)
            {
                // The content type value is inserted without escaping, unlike the extension; a
                // quote or ampersand in it produces malformed XML.
                value += "<Default Extension=\"" + XmlFormatHelper.EscapeText(extension) + "\" ContentType=\"" + defaultContentTypes[extension] + "\"/>";
            }

            foreach (string partName in overrideContentTypes.Keys)
            {
                value += "<Override PartName=\"" + XmlFormatHelper.EscapeText(partName) + "\" ContentType=\"" + overrideContentTypes[partName] + "\"/>";
            }

            value += "</Types>";

            return value;
        }

        /// <summary>
        /// The getDefaultContentTypes method returns all default content types.
        /// </summary>
        /// <returns>a dictionary containing the default content types</returns>
        public System.Collections.Generic.IDictionary<string, string> DefaultContentTypes
        {
            get
            {
                return defaultContentTypes;
            }
        }

        /// <summary>
        /// The getOverrideContentTypes method returns all content types defined
        /// for a particular part, overriding a default content type.
        /// </summary>
        /// <returns>a dictionary containing the override content types</returns>
        public System.Collections.Generic.IDictionary<string, string> OverrideContentTypes
        {
            get
            {
                return overrideContentTypes;
            }
        }
    }
}
