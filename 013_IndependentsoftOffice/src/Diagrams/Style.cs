/*
 * Models a diagram style definition. It is parsed from a raw XML part held in a byte array and
 * kept as lists of titles, descriptions, categories and style labels, plus an optional 3D scene
 * and two root attributes. Parsing makes a single forward pass over the whole part and dispatches
 * each recognised element to its type's constructor, which reads from the same reader. Clone
 * builds a copy item by item. ToString writes the root element with its namespace declarations,
 * followed by the children in a fixed order.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Style
	{
		/// <summary>
		/// The lists start empty and are never replaced, so the get-only list properties expose the
		/// same instances that Parse fills and ToString reads. Callers add or remove items through
		/// those properties.
		/// </summary>
		private IList<Category> categories = new List<Category>();
		private IList<Description> descriptions = new List<Description>();
        private IList<Title> titles = new List<Title>();
        private IList<StyleLabel> styleLabels = new List<StyleLabel>();

		private Scene3D scene3D;
		/// <summary>
		/// minimumVersion and uniqueId stay null when the attribute is missing, and a null value
		/// means the attribute is not written.
		/// </summary>
		private string minimumVersion;
		private string uniqueId;

        public Style()
        {
        }

        internal Style(byte[] attachment, OpenXmlReaderSettings settings)
		{
            Parse(attachment, settings);
		}

        private void Parse(byte[] attachment, OpenXmlReaderSettings settings)
        {
            // The stream lives only for this call; all parsed content is stored in fields before
            // it is disposed.
            using (MemoryStream stream = new MemoryStream(attachment))
            {
                OpenXmlReader reader = new OpenXmlReader(stream, settings);

                // Both attributes are read before the loop's first Read, so they come from
                // whatever node the reader is on right after it is constructed.
                minimumVersion = reader.Reader.GetAttribute("minVer");
                uniqueId = reader.Reader.GetAttribute("uniqueId");

                // Reads every node of the part, and elements other than those matched below are
                // passed over without effect.
                while (reader.Reader.Read())
                {
                    if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "catLst" && reader.Reader.NamespaceURI == Namespace.DGM14)
                    {
                        // Collects each cat child of catLst and stops on the closing catLst tag,
                        // or at once when catLst is self-closing, which leaves no categories.
                        while (true)
                        {
                            if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "cat" && reader.Reader.NamespaceURI == Namespace.DGM14)
                            {
                                Category category = new Category(reader);
                                categories.Add(category);
                            }

                            if (reader.Reader.LocalName == "catLst" && reader.Reader.NamespaceURI == Namespace.DGM14 && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Reader.Read();
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "desc" && reader.Reader.NamespaceURI == Namespace.DGM14)
                    {
                        Description description = new Description(reader);
                        descriptions.Add(description);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "title" && reader.Reader.NamespaceURI == Namespace.DGM14)
                    {
                        Title title = new Title(reader);
                        titles.Add(title);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "styleLbl" && reader.Reader.NamespaceURI == Namespace.DGM14)
                    {
                        StyleLabel styleLabel = new StyleLabel(reader);
                        styleLabels.Add(styleLabel);
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "scene3d" && reader.Reader.NamespaceURI == Namespace.DGM14)
                    {
                        // Only one scene is kept, so a second scene3d element replaces the first.
                        scene3D = new Scene3D(reader);
                    }
                }
            }
        }

		public Style Clone()
		{
			Style styleCopy = new Style();

			foreach(Category category in categories)
			{
				styleCopy.categories.Add(category.Clone());
			}

			foreach(Description description in descriptions)
			{
				styleCopy.descriptions.Add(description.Clone());
			}

			foreach(Title title in titles)
			{
				styleCopy.titles.Add(title.Clone());
			}

			foreach(StyleLabel styleLabel in styleLabels)
			{
				styleCopy.styleLabels.Add(styleLabel.Clone());
			}

			if(scene3D != null)
			{
				styleCopy.scene3D = scene3D.Clone();
			}

			// Strings are immutable, so sharing these references with the original still gives an
			// independent copy.
			styleCopy.minimumVersion	= minimumVersion;
			styleCopy.uniqueId			= uniqueId;
		
			return styleCopy;
		}

		public override string ToString()
		{
			string xml = "";

			// Attribute values are escaped so that quotes or angle brackets in them do not break
			// the markup.
			if(uniqueId != null)
			{
				xml += " uniqueId=\"" + StringHelper.EncodeXML(uniqueId) + "\"";
			}

			if(minimumVersion != null)
			{
				xml += " minVer=\"" + StringHelper.EncodeXML(minimumVersion) + "\"";
			}

			// The a and dgm prefixes are declared on the root so that prefixed child output
			// resolves within this document.
			string result = "<dgm:styleDef" + xml + " xmlns:a=\"" + Namespace.A + "\" xmlns:dgm=\"" + Namespace.DGM14 + "\">";
						
			// Output order is titles, descriptions, categories, scene and then style labels,
			// regardless of the order in which they were parsed.
			foreach(Title title in titles)
			{
				result += title.ToString();
			}

			foreach(Description description in descriptions)
			{
				result += description.ToString();
			}

			// catLst is written only when at least one category exists, so an empty list produces
			// no wrapper element.
			if(categories.Count > 0)
			{
				result += "<dgm:catLst>";

				foreach(Category category in categories)
				{
					result += category.ToString();
				}

				result += "</dgm:catLst>";
			}

			if(scene3D != null)
			{
				result += scene3D.ToString();
			}
			
			foreach (StyleLabel item in styleLabels)
			{
				result += item.ToString();
			}
					
			result += "</dgm:styleDef>";
			
			return result;			
		}

        public IList<Category> Categories
        {
            get
            {
                return categories;
            }
        }

        public IList<StyleLabel> StyleLabels
        {
            get
            {
                return styleLabels;
            }
        }

		public IList<Description> Descriptions
		{
			get
			{
				return descriptions;
			}
		}

        public IList<Title> Titles
        {
            get
            {
                return titles;
            }
        }

		public Scene3D Scene3D
		{
			get
			{
				return scene3D;
			}
			set
			{
				scene3D = value;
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

		public string UniqueID
		{
			get
			{
				return uniqueId;
			}
			set
			{
				uniqueId = value;
			}
		}
	}
}
