/*
 * Holds one diagram style header, made of three string attributes plus lists of titles,
 * descriptions and categories. The internal constructor reads the header from an XmlPartReader
 * positioned on its start tag and hands each recognised child to that child type's own reader
 * constructor. ToString writes the header back as a dgm:styleHeaderLst element. Clone builds a
 * separate copy by cloning every list item.
 */
using System.Collections.Generic;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Diagrams
{
	public class StyleHeader
	{
		public StyleHeader()
		{
		}

        internal StyleHeader(XmlPartReader b)
		{
			Parse(b);
		}

		private void Parse(XmlPartReader b)
		{
			// The attributes are read first, while the reader still sits on the start tag. An
			// absent attribute leaves its property null.
			MinimumVersion = b.Reader.GetAttribute("minVer");
			ResourceID = b.Reader.GetAttribute("resId");
			UniqueID = b.Reader.GetAttribute("uniqueId");

			while (true)
			{
				if (b.Reader.IsStartElement() && b.Reader.LocalName == "catLst" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
				{
					// This inner loop collects every cat inside catLst. It stops on the catLst end
					// tag, or at once when catLst is self-closing, and the outer loop then reads
					// past that tag.
					while (true)
					{
						if (b.Reader.IsStartElement() && b.Reader.LocalName == "cat" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
						{
							Category category = new Category(b);
							categories.Add(category);
						}

						if (b.Reader.LocalName == "catLst" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram && (b.Reader.NodeType == System.Xml.XmlNodeType.EndElement || b.Reader.IsEmptyElement))
						{
							break;
						}

						b.Reader.Read();
					}
				}
				else if (b.Reader.IsStartElement() && b.Reader.LocalName == "desc" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
				{
					Description description = new Description(b);
					descriptions.Add(description);
				}
				else if (b.Reader.IsStartElement() && b.Reader.LocalName == "title" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram)
				{
					Title title = new Title(b);
					titles.Add(title);
				}

				// The loop ends only on a styleHeaderLst end tag or a self-closing styleHeaderLst.
				// Any child not matched above is stepped over without being stored.
				if (b.Reader.LocalName == "styleHeaderLst" && b.Reader.NamespaceURI == DiagramNamespaces.Diagram && (b.Reader.NodeType == System.Xml.XmlNodeType.EndElement || b.Reader.IsEmptyElement))
				{
					break;
				}

				b.Reader.Read();
			}
		}

        private IList<Category> categories = new List<Category>();

        public IList<Category> Categories
        {
            get 
            { 
                return categories;
            }
        }

        private IList<Description> descriptions = new List<Description>();

        public IList<Description> Descriptions
        {
            get 
            { 
                return descriptions;
            }
        }

        private IList<Title> titles = new List<Title>();

        public IList<Title> Titles
        {
            get 
            { 
                return titles;
            }
        }

		private string minVer;

		public string MinimumVersion
		{
			get 
			{ 
                return minVer;
			} 
			set
            {
                minVer = value;
            }
		}

		private string resId;

		public string ResourceID
		{
			get 
			{
				return resId;
			} 
			set
            {
                resId = value;
            }
		}

        private string uniqueId;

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

		/// <summary>
		/// The lists are copied item by item through each element's Clone, so editing the copy's
		/// lists leaves this header untouched.
		/// </summary>
		public StyleHeader Clone()
		{
			StyleHeader styleHeader = new StyleHeader();

			foreach (Category category in categories)
			{
				styleHeader.categories.Add(category.Clone());
			}

			foreach (Description description in descriptions)
			{
				styleHeader.descriptions.Add(description.Clone());
			}

			foreach (Title title in titles)
			{
				styleHeader.titles.Add(title.Clone());
			}

			styleHeader.minVer = minVer;
			styleHeader.resId = resId;
			styleHeader.uniqueId = uniqueId;

			return styleHeader;
		}

		/// <summary>
		/// Attributes are written in the order uniqueId, minVer, resId, and only when they are
		/// non-null. Children follow as all titles, then all descriptions, then one catLst,
		/// whatever order they were read in.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			string attributes = "";

			if (uniqueId != null)
			{
				attributes = attributes + " uniqueId=\"" + SchemaNames.EncodeXml(uniqueId) + "\"";
			}

			if (minVer != null)
			{
				attributes = attributes + " minVer=\"" + SchemaNames.EncodeXml(minVer) + "\"";
			}

			if (resId != null)
			{
				attributes = attributes + " resId=\"" + SchemaNames.EncodeXml(resId) + "\"";
			}

			xml = "<dgm:styleHeaderLst" + attributes + ">";

			for (int i = 0; i < titles.Count; i++)
			{
				xml += titles[i].ToString();
			}

			for (int i = 0; i < descriptions.Count; i++)
			{
				xml += descriptions[i].ToString();
			}

			// When there are no categories, the catLst wrapper is left out rather than written
			// empty.
			if (categories.Count > 0)
			{
				xml += "<dgm:catLst>";

				for (int i = 0; i < categories.Count; i++)
				{
					xml += categories[i].ToString();
				}

				xml += "</dgm:catLst>";
			}

			xml += "</dgm:styleHeaderLst>";

			return xml;
		}
	}
}
