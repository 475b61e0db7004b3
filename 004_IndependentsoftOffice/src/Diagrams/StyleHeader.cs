using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents data attributes within a diagram style definition part.
    /// </summary>
    public class StyleHeader
    {
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        /// <summary>
        /// Null string attributes are left out on output. An empty string is still written as an
        /// empty attribute.
        /// </summary>
        private string minimumVersion = null;
        private string resourceID = null;
        private string uniqueID = null;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public StyleHeader()
        {
            
        }

        internal StyleHeader(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string qName = "styleDefHdr";

            // GetAttribute returns null for missing attributes. That null is stored as is and
            // means "do not write" in ToString.
            minimumVersion = reader.XmlReader.GetAttribute("minVer");
            resourceID = reader.XmlReader.GetAttribute("resId");
            uniqueID = reader.XmlReader.GetAttribute("uniqueId");

            while (true)
            {
                // Only cat elements inside catLst are collected. The inner loop stops at the
                // catLst end tag, or at once for an empty catLst.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            Category category = new Category(reader);
                            categories.Add(category);
                        }

                        // After each Category parse the reader sits on that cat node. This check
                        // keeps the loop from reading past the end of the list.
                        if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    Description description = new Description(reader);
                    descriptions.Add(description);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    Title title = new Title(reader);
                    titles.Add(title);
                }

                // Parsing stops at the matching styleDefHdr end tag, or at once for a self-closing
                // header, so the caller's reader resumes after it.
                if (reader.XmlReader.LocalName == qName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public StyleHeader Clone()
        {
            StyleHeader styleHeader = new StyleHeader();

            foreach (Category category in this.categories)
            {
                styleHeader.categories.Add(category.Clone());
            }

            foreach (Description description in this.descriptions)
            {
                styleHeader.descriptions.Add(description.Clone());
            }

            foreach (Title title in this.titles)
            {
                styleHeader.titles.Add(title.Clone());
            }
       
            styleHeader.minimumVersion = this.minimumVersion;
            styleHeader.resourceID = this.resourceID;
            styleHeader.uniqueID = this.uniqueID;

            return styleHeader;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string attributes = "";

            // Attributes are written in the order uniqueId, minVer, resId. Each is escaped because
            // it sits inside double quotes.
            if (uniqueID != null)
            {
                attributes += " uniqueId=\"" + Util.EncodeEscapeCharacters(uniqueID) + "\"";
            }

            if (minimumVersion != null)
            {
                attributes += " minVer=\"" + Util.EncodeEscapeCharacters(minimumVersion) + "\"";
            }

            if (resourceID != null)
            {
                attributes += " resId=\"" + Util.EncodeEscapeCharacters(resourceID) + "\"";
            }

            string xml = "<dgm:styleDefHdr" + attributes + ">";

            // Children are written in the order titles, descriptions, then catLst. catLst is left
            // out entirely when there are no categories.
            for (int i = 0; i < titles.Count; i++)
            {
                xml += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                xml += descriptions[i].ToString();
            }

            if (categories.Count > 0)
            {
                xml += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    xml += categories[i].ToString();
                }
                xml += "</dgm:catLst>";
            }

            xml += "</dgm:styleDefHdr>";

            return xml;
        }

        /// <summary>
        /// Gets a list of categories. Cannot be null.
        /// </summary>
        public IList<Category> Categories
        {
            get{return categories;}
        }

        /// <summary>
        /// Gets a list of descriptions. Cannot be null.
        /// </summary>
        public IList<Description> Descriptions
        {
            get{return descriptions;}
        }

        /// <summary>
        /// Gets a list of titles. Cannot be null.
        /// </summary>
        public IList<Title> Titles
        {
            get{return titles;}
        }

        /// <summary>
        /// Gets or sets a string that specifies the minimum version of the specified definition file
        /// that a consumer shall use to apply this definition. 
        /// </summary>
        public string MinimumVersion
        {
            get{return minimumVersion;}
            set{minimumVersion = value;}
        }

        /// <summary>
        /// Gets or sets a Extensible Markup Language (XML) string that specifies a unique identifier for the definition file 
        /// that corresponds with the definition contained.
        /// </summary>
        public string ResourceID
        {
            get{return resourceID;}
            set{resourceID = value;}
        }

        /// <summary>
        /// Gets or sets a string that represents a unique identification for this style definition. 
        /// </summary>
        public string UniqueID
        {
            get{return uniqueID;}
            set{uniqueID = value;}
        }
    }
}
