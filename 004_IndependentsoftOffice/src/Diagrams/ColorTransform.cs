/*
 * Loads, copies and writes the color-definition part of a diagram. Parse walks the whole XML
 * buffer once and hands each cat, desc, title and styleLbl element to that type's own reader-based
 * constructor, which consumes the element. The four lists filled there are the state that Clone
 * deep-copies item by item and that ToString serializes back into a complete XML document. The
 * public list properties return those same list instances, so callers add or remove items in place
 * rather than replacing the lists.
 */
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Specifies a color transformation to be applied to a diagram data. Color transformations generate color schemes, which are definitions of the colors for all of the diagram shapes.
    /// </summary>
    public class ColorTransform
    {
        /// <summary>
        /// Each list keeps the order in which its elements were read, but ToString writes the lists
        /// grouped by kind, so interleaved input comes back out grouped.
        /// </summary>
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        private IList<ColorTransformStyleLabel> styleLabels = new List<ColorTransformStyleLabel>();
        /// <summary>
        /// Null means the attribute was absent, and ToString then omits it, so a missing attribute
        /// stays missing on output.
        /// </summary>
        private string minimumVersion;
        private string uniqueID;

        /// <summary>
        /// Initializes a new instance of the ColorTransform class.
        /// </summary>
        public ColorTransform()
        {
        }

        /// <summary>
        /// Used when loading an existing part; the public constructor instead starts with empty
        /// lists and null attributes.
        /// </summary>
        internal ColorTransform(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // These attributes are read before the first Read call, from whatever node the
                // reader is on right after construction.
                minimumVersion = reader.XmlReader.GetAttribute("minVer");
                uniqueID = reader.XmlReader.GetAttribute("uniqueId");

                // Elements are matched by local name plus the diagram namespace, at any depth that
                // a child parser has not already consumed; elements that are not recognized are
                // stepped through one node at a time.
                while (reader.XmlReader.Read())
                {
                    // Nodes the reader reports as non-structural are skipped before any name test
                    // is made.
                    if (reader.IsNonStructuralNode())
                    {
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // Gathers every cat child. A self-closing catLst breaks on the first pass
                        // because IsEmptyElement is true, and a full list breaks on its end tag,
                        // which the outer Read then steps past.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                            {
                                // The Category constructor reads forward until it reaches the cat
                                // end tag or a self-closing cat, and stays there. The catLst test
                                // below therefore sees that node and not the next one.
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
                        // Description, Title and ColorTransformStyleLabel each take the shared
                        // reader and advance it themselves; the outer Read then moves on from
                        // wherever they stop.
                        Description description = new Description(reader);
                        descriptions.Add(description);                    
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Title title = new Title(reader);
                        titles.Add(title);                    
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleLbl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        ColorTransformStyleLabel colorTransformStyleLabel = new ColorTransformStyleLabel(reader);
                        styleLabels.Add(colorTransformStyleLabel);
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new ColorTransform that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ColorTransform that is a copy of this instance.</returns>
        public ColorTransform Clone()
        {
            // Makes a deep copy: every list item is cloned, so editing the copy's items never
            // reaches the original. The two strings are shared, which is harmless because strings
            // are immutable.
            ColorTransform colorTransform = new ColorTransform();

            foreach (Category category in this.categories)
            {
                colorTransform.categories.Add(category.Clone());
            }

            foreach (Description description in this.descriptions)
            {
                colorTransform.descriptions.Add(description.Clone());
            }

            foreach (Title title in this.titles)
            {
                colorTransform.titles.Add(title.Clone());
            }

            foreach (ColorTransformStyleLabel styleLabel in this.styleLabels)
            {
                colorTransform.styleLabels.Add(styleLabel.Clone());
            }

            colorTransform.minimumVersion = minimumVersion;
            colorTransform.uniqueID = uniqueID;

            return colorTransform;
        }

        public override string ToString()
        {
            string attributes = "";

            // Attributes are written in a fixed order, uniqueId then minVer, and each value is
            // passed through Util.EncodeEscapeCharacters before it is quoted.
            if (uniqueID != null)
            {
                attributes += " uniqueId=\"" + Util.EncodeEscapeCharacters(uniqueID) + "\"";
            }

            if (minimumVersion != null)
            {
                attributes += " minVer=\"" + Util.EncodeEscapeCharacters(minimumVersion) + "\"";
            }

            // Produces a whole part, XML declaration included, with the dgm, a and r prefixes
            // bound on the root element.
            string text = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";

            text += "<dgm:colorsDef xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributes + ">";

            for (int i = 0; i < titles.Count; i++)
            {
                text += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                text += descriptions[i].ToString();
            }

            // catLst is written only when at least one category exists, so an empty list gives no
            // wrapper element. For example, one category with type "x" and priority 2 gives
            // <dgm:catLst><dgm:cat type="x" pri="2"/></dgm:catLst>.
            if (categories.Count > 0)
            {
                text += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    text += categories[i].ToString();
                }

                text += "</dgm:catLst>";
            }

            for (int i = 0; i < styleLabels.Count; i++)
            {
                text += styleLabels[i].ToString();
            }

            text += "</dgm:colorsDef>";

            return text;
        }

        /// <summary>
        /// Gets a list of color categories.
        /// </summary>
        public IList<Category> Categories
        {
            // Returns the live list, not a copy; with no setter, the list instance itself never
            // changes for the life of the object.
            get
            {
                return categories;
            }
        }

        /// <summary>
        /// Gets a list of style label definition lists.
        /// </summary>
        public IList<ColorTransformStyleLabel> StyleLabels
        {
            get
            {
                return styleLabels;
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
