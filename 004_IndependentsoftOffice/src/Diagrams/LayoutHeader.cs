/*
 * Reads, copies and writes the header of a diagram layout definition: four optional attributes
 * plus lists of titles, descriptions and categories. The internal constructor runs Parse on a
 * reader positioned at the layoutDefHdr start tag. Parse fills the fields and stops on the
 * matching end tag, or on the start tag itself when the element is self-closing. Clone builds an
 * independent copy by cloning every list item. ToString writes the same data back as dgm-prefixed
 * XML with a fixed attribute and child order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class LayoutHeader
    {
        /// <summary>
        /// Optional attributes; null means the attribute was absent, and ToString then leaves it
        /// out.
        /// </summary>
        private string defaultStyle;
        private string minimumVersion;
        private string resourceID;
        private string uniqueID;
        /// <summary>
        /// Live lists handed out by the read-only properties; callers edit them in place, and
        /// ToString emits each one in the order held here.
        /// </summary>
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();

        public LayoutHeader()
        {
        }

        /// <summary>
        /// Expects the reader on the layoutDefHdr start tag, because the attributes are read from
        /// the current node before any Read call.
        /// </summary>
        internal LayoutHeader(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "layoutDefHdr";
            // GetAttribute returns null for a missing attribute, which leaves the field in its
            // absent state.
            defaultStyle = reader.XmlReader.GetAttribute("defStyle");
            minimumVersion = reader.XmlReader.GetAttribute("minVer");
            resourceID = reader.XmlReader.GetAttribute("resId");
            uniqueID = reader.XmlReader.GetAttribute("uniqueId");

            // Walks forward node by node. Each branch hands the reader to a child constructor at
            // that child's start tag. The loop stops only on the layoutDefHdr end tag, or on the
            // start tag itself when it is self-closing.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // Inner walk over the catLst subtree: only cat start tags become Category
                        // objects. Other nodes are stepped over until the catLst end tag, or the
                        // walk ends at once when catLst is written as an empty element.
                        while (true)
                        {

                            if (reader.XmlReader.IsStartElement())
                            {
                                if (reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    Category category = new Category(reader);
                                    categories.Add(category);
                                }
                            }

                            if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Description description = new Description(reader);
                        descriptions.Add(description);
                    }
                    else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Title title = new Title(reader);
                        titles.Add(title);
                    }
                }

                // The IsEmptyElement test covers <dgm:layoutDefHdr/>, which has no separate end
                // node and would otherwise keep the loop reading past the header.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Deep copy: each list item is cloned, so changing a category, description or title in the
        /// copy leaves the source untouched. The string attributes are immutable and are shared.
        /// </summary>
        public LayoutHeader Clone()
        {
            LayoutHeader layoutHeader = new LayoutHeader();

            foreach (Category category in categories)
            {
                layoutHeader.categories.Add(category.Clone());
            }

            foreach (Description description in descriptions)
            {
                layoutHeader.descriptions.Add(description.Clone());
            }

            foreach (Title title in titles)
            {
                layoutHeader.titles.Add(title.Clone());
            }

            layoutHeader.defaultStyle = defaultStyle;
            layoutHeader.minimumVersion = minimumVersion;
            layoutHeader.resourceID = resourceID;
            layoutHeader.uniqueID = uniqueID;

            return layoutHeader;
        }

        /// <summary>
        /// Attribute values pass through Util.EncodeEscapeCharacters before being quoted, in the
        /// order uniqueId, minVer, resId, defStyle. Children go out as titles, then descriptions,
        /// then categories, whatever order they had in the source.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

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

            if (defaultStyle != null)
            {
                attributes += " defStyle=\"" + Util.EncodeEscapeCharacters(defaultStyle) + "\"";
            }

            string xml = "<dgm:layoutDefHdr" + attributes + ">";

            for (int i = 0; i < titles.Count; i++)
            {
                xml += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                xml += descriptions[i].ToString();
            }

            // The catLst wrapper is written only when there is at least one category, so an empty
            // <dgm:catLst/> that was read in is not reproduced.
            if (categories.Count > 0)
            {
                xml += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    xml += categories[i].ToString();
                }

                xml += "</dgm:catLst>";
            }

            xml += "</dgm:layoutDefHdr>";

            return xml;
        }

        /// <summary>
        /// Returns a reference to the live list and has no setter, so the list itself cannot be
        /// replaced, only edited.
        /// </summary>
        public IList<Category> Categories
        {
            get
            {
                return this.categories;
            }
        }

        public IList<Description> Descriptions
        {
            get
            {
                return this.descriptions;
            }
        }

        public IList<Title> Titles
        {
            get
            {
                return this.titles;
            }
        }

        public string DefaultStyle
        {
            get
            {
                return defaultStyle;
            }
            set
            {
                defaultStyle = value;
            }
        }

        public string MinimumVersion
        {
            get
            {
                return minimumVersion;
            }
            set
            {
                minimumVersion = value;
            }
        }

        public string ResourceID
        {
            get
            {
                return resourceID;
            }
            set
            {
                resourceID = value;
            }
        }

        public string UniqueID
        {
            get
            {
                return uniqueID;
            }
            set
            {
                uniqueID = value;
            }
        }
    }
}
