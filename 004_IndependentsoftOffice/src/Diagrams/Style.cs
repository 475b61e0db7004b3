using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    /// <summary>
    /// A Drawing Library style definition. Represents the formatting of single part of content, based on the category (or categories) that it applies to. Each style definition can specify 3-D settings and can reference theme formatting. As a result, several different styles can be combined to create a standard look across a set of shapes, and the shapes can then be mapped to any color or style that is appropriate given the purpose of the diagram.
    /// </summary>
    public class Style
    {
        /// <summary>
        /// All four lists start empty and are never reassigned, so callers can always add to them
        /// through the read-only properties.
        /// </summary>
        private IList<Category> categories = new List<Category>();
        private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        private IList<StyleLabel> styleLabels = new List<StyleLabel>();
        private Scene3D scene3d;
        private string minimumVersion = null;
        private string uniqueID = null;

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public Style()
        {
            
        }

        /// <summary>
        /// The constructor takes a whole part as bytes, not a positioned reader, because Style is
        /// the root styleDef element of its own part.
        /// </summary>
        internal Style(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream, relationship);

                // These attributes are read before the first Read call. Whether they come from
                // styleDef depends on where the InternalXmlReader constructor leaves the reader.
                minimumVersion = reader.XmlReader.GetAttribute("minVer");
                uniqueID = reader.XmlReader.GetAttribute("uniqueId");

                // Every child of the styleDef document is visited. Elements are matched by name
                // anywhere under the root, not just as direct children.
                while (reader.XmlReader.Read())
                {
                    // Nodes that IsNonStructuralNode reports are skipped before any element test.
                    if (reader.IsNonStructuralNode())
                    {
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // Category parsing runs in its own loop until the catLst end tag, or until
                        // an empty catLst, so categories are collected only inside their list.
                        while(true)
                        {
                            if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cat" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                            {
                                Category category = new Category(reader);
                                categories.Add(category);
                            }

                            if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Description description = new Description(reader);
                        descriptions.Add(description);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        Title title = new Title(reader);
                        titles.Add(title);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "styleLbl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        StyleLabel styleLabel = new StyleLabel(reader);
                        styleLabels.Add(styleLabel);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "scene3d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // A later scene3d element replaces an earlier one.
                        scene3d = new Scene3D(reader);
                    }
                }
            }
        }

        /// <summary>
        /// Creates new object that is a copy of the current instance.
        /// </summary>
        /// <returns></returns>
        public Style Clone()
        {
            Style style = new Style();

            foreach(Category category in this.categories)
            {
                style.categories.Add(category.Clone());
            }

            foreach (Description description in this.descriptions)
            {
                style.descriptions.Add(description.Clone());
            }

            foreach (Title title in this.titles)
            {
                style.titles.Add(title.Clone());
            }

            foreach (StyleLabel styleLabel in this.styleLabels)
            {
                style.styleLabels.Add(styleLabel.Clone());
            }

            if(scene3d != null)
            {
                style.scene3d = scene3d.Clone();
            }

            // Strings are immutable, so assigning them directly gives the copy the same values.
            style.minimumVersion = this.minimumVersion;
            style.uniqueID = this.uniqueID;

            return style;
        }

        /// <summary>
        /// Returns element xml string representation.
        /// </summary>
        /// <returns></returns>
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

            // A full document is returned, including the XML declaration and the namespace
            // declarations for the dgm, a and r prefixes that child elements rely on.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
            xml += "<dgm:styleDef xmlns:dgm=\"http://schemas.openxmlformats.org/drawingml/2006/diagram\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + attributes + ">";

            // The write order titles, descriptions, catLst, scene3d, styleLbl follows the element
            // order of styleDef. catLst is left out when there are no categories.
            for(int i=0; i < titles.Count; i++)
            {
                xml += titles[i].ToString();
            }

            for (int i = 0; i < descriptions.Count; i++)
            {
                xml += descriptions[i].ToString();
            }

            if(categories.Count > 0)
            {
                xml += "<dgm:catLst>";

                for (int i = 0; i < categories.Count; i++)
                {
                    xml += categories[i].ToString();
                }
                xml += "</dgm:catLst>";
            }

            if(scene3d != null)
            {
                xml += scene3d.ToString();
            }

            for (int i = 0; i < styleLabels.Count; i++)
            {
                xml += styleLabels[i].ToString();
            }

            xml += "</dgm:styleDef>";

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
        /// Gets a list of style labels. Cannot be null.
        /// </summary>
        public IList<StyleLabel> StyleLabels
        {
            get{return styleLabels;}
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
        /// Gets or sets the 3D scene properties.
        /// </summary>
        public Scene3D Scene3D
        {
            get{return scene3d;}
            set{scene3d = value;}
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
        /// Gets or sets a string that represents a unique identification for this style definition. 
        /// </summary>
        public string UniqueID
        {
            get{return uniqueID;}
            set{uniqueID = value;}
        }
    }
}
