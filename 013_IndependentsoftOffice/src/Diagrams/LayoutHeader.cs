/*
 * Reads, copies and writes a diagram layout definition header. It carries the same four attributes
 * and the titles, descriptions and categories of Layout, but no sample data, style data, color
 * data or layout node. Unlike Layout, parsing works on a reader shared with the caller. The
 * caller's reader is expected to be on the layoutDefHdr start tag, since the attributes are read
 * from the current node. Clone makes a deep copy of the three lists, and ToString writes a
 * dgm:layoutDefHdr element in the same child order as Layout.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// A diagram layout definition header.
	/// </summary>
	public class LayoutHeader
	{
		private IList<Category> categories = new List<Category>();

		private IList<Description> descriptions = new List<Description>();
		private IList<Title> titles = new List<Title>();

		private string defaultStyle;
		private string minimumVersion;
		private string resourceID;
		private string uniqueID;

		public LayoutHeader()
		{
		}

		/// <summary>
		/// The reader is not owned here; it is left on the layoutDefHdr end tag, or on the start
		/// tag when the element is empty, for the caller to advance.
		/// </summary>
		internal LayoutHeader(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			defaultStyle = reader.XmlReader.GetAttribute("defStyle");
			minimumVersion = reader.XmlReader.GetAttribute("minVer");
			uniqueID = reader.XmlReader.GetAttribute("uniqueId");
			resourceID = reader.XmlReader.GetAttribute("resourceId");

			// The loop tests the current node before reading, so the start tag itself is checked
			// first, and an empty layoutDefHdr ends the loop without any Read.
			string elementName = "layoutDefHdr";
			while (true)
			{
				// Same catLst handling as Layout.Parse: an empty catLst breaks its inner loop at
				// once.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
				{
					while (true)
					{
						if (reader.XmlReader.IsStartElement())
						{
							if (reader.XmlReader.LocalName == "cat")
							{
								if (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
								{
									Category category = new Category(reader);
									categories.Add(category);
								}
							}
						}

						// Stopping here leaves the reader on the catLst end tag; the outer end
						// check does not match it, and the Read below moves on.
						if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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

				// Runs after every branch, including right after a child constructor returns, so
				// the loop ends on the first layoutDefHdr end tag or empty tag in the diagram
				// namespace.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Categories, descriptions and titles are cloned item by item; the attribute strings are
		/// shared since strings are immutable.
		/// </summary>
		public LayoutHeader Clone()
		{
			LayoutHeader copy = new LayoutHeader();

			foreach (Category category in categories)
			{
				copy.categories.Add(category.Clone());
			}

			foreach (Description description in descriptions)
			{
				copy.descriptions.Add(description.Clone());
			}

			foreach (Title title in titles)
			{
				copy.titles.Add(title.Clone());
			}

			copy.defaultStyle = defaultStyle;
			copy.minimumVersion = minimumVersion;
			copy.resourceID = resourceID;
			copy.uniqueID = uniqueID;

			return copy;
		}

		/// <summary>
		/// Same attribute order and escaping as Layout.ToString; with no attributes the tag opens
		/// as &lt;dgm:layoutDefHdr &gt;.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			if (uniqueID != null)
			{
				attributes = attributes + " uniqueId=\"" + System.Security.SecurityElement.Escape(uniqueID) + "\"";
			}
			if (minimumVersion != null)
			{
				attributes = attributes + " minVer=\"" + System.Security.SecurityElement.Escape(minimumVersion) + "\"";
			}
			if (resourceID != null)
			{
				attributes = attributes + " resourceId=\"" + System.Security.SecurityElement.Escape(resourceID) + "\"";
			}
			if (defaultStyle != null)
			{
				attributes = attributes + " defStyle=\"" + System.Security.SecurityElement.Escape(defaultStyle) + "\"";
			}

			string value = "<dgm:layoutDefHdr " + attributes + ">";
			foreach (Title title in titles)
			{
				value += title.ToString();
			}

			foreach (Description description in descriptions)
			{
				value += description.ToString();
			}

			// Omitted when empty, so a header without categories writes no catLst.
			if (categories.Count > 0)
			{
				value += "<dgm:catLst>";
				foreach (Category category in categories)
				{
					value += category.ToString();
				}
				value += "</dgm:catLst>";
			}

			value += "</dgm:layoutDefHdr>";

			return value;
		}

		/// <summary>
		/// Gets a list of category elements.
		/// </summary>
		public IList<Category> Categories
		{
			// Returns the live list; there is no setter, so contents are changed through it.
			get
			{
				return categories;
			}
		}

		/// <summary>
		/// Gets a list of description elements.
		/// </summary>
		public IList<Description> Descriptions
		{
			get
			{
				return descriptions;
			}
		}

		/// <summary>
		/// Gets a list of title elements.
		/// </summary>
		public IList<Title> Titles
		{
			get
			{
				return titles;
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
