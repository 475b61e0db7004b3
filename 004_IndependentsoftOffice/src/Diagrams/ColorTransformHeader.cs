/*
 * Reads, copies and writes the colorsDefHdr element, which carries categories, descriptions,
 * titles and three identifying attributes. Parse runs on a reader already positioned on that
 * element, hands cat, desc and title children to their own reader-based constructors, and stops on
 * the header's end tag. Clone deep-copies the three lists item by item. ToString emits the element
 * as a fragment that uses the dgm prefix without declaring it.
 */
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Specifies the header structure for a color transformation to be applied to a diagram data.
    /// </summary>
    public class ColorTransformHeader
    {      
        /// <summary>
        /// Unlike ColorTransform, the header keeps no style-label list; only categories,
        /// descriptions and titles are stored.
        /// </summary>
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        private string minimumVersion;
        /// <summary>
        /// resId is the header's extra attribute. A null in any of these three fields means the
        /// attribute was absent, and ToString does not write it.
        /// </summary>
        private string resourceID;
        private string uniqueID;

        /// <summary>
        /// Initializes a new instance of the ColorTransformHeader class.
        /// </summary>
        public ColorTransformHeader()
        {
        }

        internal ColorTransformHeader(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            const string COLOR_TRANSFORM_HEADER_ELEMENT = "colorsDefHdr";

            // Attributes come from the node the reader is on when Parse starts, so the caller must
            // pass a reader positioned on the colorsDefHdr start element.
            minimumVersion = reader.XmlReader.GetAttribute("minVer");
            resourceID = reader.XmlReader.GetAttribute("resId");
            uniqueID = reader.XmlReader.GetAttribute("uniqueId");

            // The first pass tests that start element itself. A self-closing colorsDefHdr meets
            // the exit test at once and leaves all three lists empty.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                {
                    // Collects cat children until the catLst end tag. A self-closing catLst exits
                    // on the first pass because IsEmptyElement is true.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            // Category reads forward to its own end (or stays put if
                            // self-closing), so the catLst test that follows sees that node.
                            Category category = new Category(reader);
                            categories.Add(category);
                        }

                        if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                               (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

                // The loop stops on the header's end tag without reading past it, so the caller's
                // next Read continues after the header. Descendants other than catLst, desc and
                // title are stepped over one node at a time.
                if (reader.XmlReader.LocalName == COLOR_TRANSFORM_HEADER_ELEMENT && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" &&
                    (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new ColorTransformHeader that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ColorTransformHeader that is a copy of this instance.</returns>
        public ColorTransformHeader Clone()
        {
            // Every list item is cloned, so the copy shares no mutable objects with the original;
            // the strings are shared because they are immutable.
            ColorTransformHeader colorTransformHeader = new ColorTransformHeader();

            foreach (Category category in this.categories)
            {
                colorTransformHeader.categories.Add(category.Clone());
            }

            foreach (Description description in this.descriptions)
            {
                colorTransformHeader.descriptions.Add(description.Clone());
            }

            foreach (Title title in this.titles)
            {
                colorTransformHeader.titles.Add(title.Clone());
            }

            colorTransformHeader.minimumVersion = minimumVersion;
            colorTransformHeader.resourceID = resourceID;
            colorTransformHeader.uniqueID = uniqueID;
           
            return colorTransformHeader;
        }

        public override string ToString()
        {
            string attributes = "";

            // Attributes are written in a fixed order, uniqueId, minVer, then resId, each passed
            // through Util.EncodeEscapeCharacters.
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

            // This is a fragment with no XML declaration and no xmlns attribute, so the dgm prefix
            // must be bound by the markup it is embedded in.
            string text = "<dgm:colorsDefHdr" + attributes + ">";

            for (int i = 0; i < titles.Count; i++)
            {
                text += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                text += descriptions[i].ToString();
            }

            // The catLst wrapper appears only when there is at least one category. With no
            // categories, the output holds only titles and descriptions.
            if (categories.Count > 0)
            {
                text += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    text += categories[i].ToString();
                }

                text += "</dgm:catLst>";
            }

            text += "</dgm:colorsDefHdr>";

            return text;
        }

        /// <summary>
        /// Gets a list of color categories.
        /// </summary>
        public IList<Category> Categories
        {
            // Returns the live list rather than a copy, so callers edit the header's categories
            // directly through it.
            get
            {
                return categories;
            }
        }

        /// <summary>
        /// Gets a list of descriptions.
        /// </summary>
        public IList<Description> Descriptions
        {
            get
            {
                return descriptions;
            }
        }

        /// <summary>
        /// Gets a list of titles.
        /// </summary>
        public IList<Title> Titles
        {
            get
            {
                return titles;
            }
        }

        /// <summary>
        /// Gets or sets the minimum version of the application which can fully process and render this diagram data only.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the resource identifier used for support resources. Support resources are items like fonts and colors that are needed to display the diagram.
        /// </summary>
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

        /// <summary>
        /// Gets or sets the unique ID used to identify the color definition.
        /// </summary>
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
