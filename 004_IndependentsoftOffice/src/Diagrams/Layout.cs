/*
 * Reads and writes a whole diagram layout definition part. The part holds root attributes, any
 * number of titles, descriptions and categories, at most one each of sample, style and
 * color-transform sample data, and a root layout node. The internal constructor parses a part from
 * its raw bytes and relationship, handing each recognised element to its own type. ToString
 * produces a complete XML document, starting with an XML declaration and a root that declares the
 * namespace prefixes the nested elements use. Clone copies every held object through that object's
 * own Clone.
 */
using Independentsoft.Office.Spreadsheet;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// Represents the diagram layout definition part class. The layout definition specifies the relative shape positions and moves required to convert from one node to another.
    /// </summary>
    public class Layout
    {
        /// <summary>
        /// Single-valued children. Each stays null when absent, and if the source repeats one,
        /// Parse keeps the last one read.
        /// </summary>
        private SampleData sampleData;
        private StyleData styleData;
        private ColorTransformSampleData colorTransformSampleData;
        private LayoutNode layoutNode;
        private string defaultStyle;
        private string minimumVersion;
        private string resourceID;
        private string uniqueID;
        /// <summary>
        /// Repeatable children, kept in source order. These lists are created once and exposed live
        /// through getter-only properties.
        /// </summary>
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();

        /// <summary>
        /// Initializes a new instance of the Layout class.
        /// </summary>
        public Layout()
        {

        }

        /// <summary>
        /// Parses from the part's bytes. The relationship is only passed on to InternalXmlReader.
        /// </summary>
        internal Layout(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            // All parsing, including every child constructor, runs inside this block before the
            // stream is disposed.
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // Root attributes are read from whatever node the reader is on right after
                // construction, before the first Read. A missing attribute leaves its field null,
                // and ToString then omits it.
                defaultStyle = reader.XmlReader.GetAttribute("defStyle");
                minimumVersion = reader.XmlReader.GetAttribute("minVer");
                resourceID = reader.XmlReader.GetAttribute("resId");
                uniqueID = reader.XmlReader.GetAttribute("uniqueId");

                // Read steps through every remaining node at any depth, so elements are matched by
                // name wherever they occur, not only as direct children of the root. The loop ends
                // when Read returns false at the end of the input.
                while (reader.XmlReader.Read())
                {
                    if (!reader.IsNonStructuralNode())
                    {

                        // The category list is built inline, starting on the catLst start tag.
                        // Each cat start tag adds a Category, and the loop stops on the catLst end
                        // tag; the outer Read then moves past it.
                        if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            while (true)
                            {
                                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                                {
                                    Category category = new Category(reader);
                                    categories.Add(category);
                                }

                                // An empty catLst tag breaks on the first pass and adds no
                                // categories.
                                if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                                {
                                    break;
                                }

                                reader.XmlReader.Read();
                            }
                        }

                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            // Each desc and title is appended rather than replacing the last, so
                            // entries in several languages accumulate in source order.
                            Description description = new Description(reader);
                            descriptions.Add(description);
                        }

                          else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            Title title = new Title(reader);
                            titles.Add(title);
                        }

                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sampData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            // Assignment overwrites any earlier sampData, so only the last one
                            // survives. The same holds for styleData, clrData and layoutNode
                            // below.
                            sampleData = new SampleData(reader);
                        }

                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            styleData = new StyleData(reader);
                        }

                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "clrData" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            colorTransformSampleData = new ColorTransformSampleData(reader);
                        }

                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                        {
                            layoutNode = new LayoutNode(reader);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes a copy of the Layout element.
        /// </summary>
        public Layout Clone()
        {
            // Every list entry and every non-null single child is replaced by the result of its
            // own Clone. The four strings are shared because they cannot change.
            Layout clone = new Layout();

            foreach (Category category in categories)
            {
                clone.categories.Add(category.Clone());
            }


            foreach (Description description in descriptions)
            {
                clone.descriptions.Add(description.Clone());
            }


            foreach (Title title in titles)
            {
                clone.titles.Add(title.Clone());
            }


            if (sampleData != null)
            {
                clone.sampleData = sampleData.Clone();
            }

            if (colorTransformSampleData != null)
            {
                clone.colorTransformSampleData = colorTransformSampleData.Clone();
            }

            if (styleData != null)
            {
                clone.styleData = styleData.Clone();
            }

            if (layoutNode != null)
            {
                clone.layoutNode = layoutNode.Clone();
            }

            clone.defaultStyle = defaultStyle;
            clone.minimumVersion = minimumVersion;
            clone.resourceID = resourceID;
            clone.uniqueID = uniqueID;
            return clone;
        }

        /// <summary>
        /// Attributes are written as uniqueId, minVer, resId and defStyle. Children follow in a
        /// fixed order: titles, descriptions, categories, sample data, style data, color-transform
        /// data, then the layout node, whatever order the source part used.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (uniqueID != null)
            {
                attributes = attributes + " uniqueId=\"" + Util.EncodeEscapeCharacters(uniqueID) + "\"";
            }

            if (minimumVersion != null)
            {
                attributes = attributes + " minVer=\"" + Util.EncodeEscapeCharacters(minimumVersion) + "\"";
            }

            if (resourceID != null)
            {
                attributes = attributes + " resId=\"" + Util.EncodeEscapeCharacters(resourceID) + "\"";
            }

            if (defaultStyle != null)
            {
                attributes = attributes + " defStyle=\"" + Util.EncodeEscapeCharacters(defaultStyle) + "\"";
            }
            
            string internalString = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
            // The root declares the dgm, a and r prefixes. Child ToString methods such as those of
            // ForEachElement and IfElement emit dgm-prefixed tags without declaring the prefix
            // themselves.
            internalString = internalString + "<dgm:layoutDef xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributes + ">";

            for (int i = 0; i < titles.Count; i++)
            {
                internalString += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                internalString += descriptions[i].ToString();
            }

            // The catLst wrapper is written only when at least one category exists, so a parsed
            // empty catLst does not reappear. A new Layout with nothing set produces only the
            // declaration and an empty layoutDef element with its namespace declarations.
            if (categories.Count > 0)
            {
                internalString += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    internalString += categories[i].ToString();
                }

                internalString += "</dgm:catLst>";
            }

            if (sampleData != null)
            {
                internalString += sampleData.ToString();
            }

            if (styleData != null)
            {
                internalString += styleData.ToString();
            }

            if (colorTransformSampleData != null)
            {
                internalString += colorTransformSampleData.ToString();
            }

            if (layoutNode != null)
            {
                internalString += layoutNode.ToString();
            }

            internalString += "</dgm:layoutDef>";

            return internalString;
        }

        /// <summary>
        /// The set of category types defined by this diagram type.
        /// </summary>
        public IList<Category> Categories
        {
            get
            {
                // Returns the live list, so categories added here are written by ToString inside a
                // catLst wrapper.
                return categories;
            }
        }

        /// <summary>
        /// The collection of Description elements that represent descriptions in various languages
        /// </summary>
        public IList<Description> Descriptions
        {
            get
            {
                return descriptions;
            }
        }

        /// <summary>
        /// The collection of Title elements that represent titles in various languages
        /// </summary>
        public IList<Title> Titles
        {
            get
            {
                return titles;
            }
        }

        /// <summary>
        /// The sample data of a diagram.
        /// </summary>
        public SampleData SampleData
        {
            get
            {
                return sampleData;
            }
            set
            {
                sampleData = value;
            }
        }

        /// <summary>
        /// The tables containing various Color Transform (Color Transform Part) data to be used for sample data.
        /// </summary>
        public ColorTransformSampleData ColorTransformSampleData
        {
            get
            {
                return colorTransformSampleData;
            }
            set
            {
                colorTransformSampleData = value;
            }
        }

        /// <summary>
        /// The tables containing various Style (Style part) data to be used for sample data.
        /// </summary>
        public StyleData StyleData
        {
            get
            {
                return styleData;
            }
            set
            {
                styleData = value;
            }
        }

        /// <summary>
        /// The layout node to be used.
        /// </summary>
        public LayoutNode LayoutNode
        {
            get
            {
                return layoutNode;
            }
            // Stores the object by reference without cloning it. Setting null omits the layout
            // node from ToString.
            set
            {
                layoutNode = value;
            }
        }
        
        /// <summary>
        /// The Id of the default QuickStyle for the diagram drawing.
        /// </summary>
        public string DefaultStyle
        {
            get
            {
                return defaultStyle;
            }
            set
            {
                // Null removes the defStyle attribute from ToString output. The value is escaped
                // when written.
                defaultStyle = value;
            }
        }

        /// <summary>
        /// Specifies the minimum version of the application which can 'fully' render this Diagram.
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
       /// Specifies an identifier that is unique between all versions of the diagram.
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
        /// Specifies an identifier that is unique to this version of the diagram.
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
