/*
 * Reads, copies and writes a diagram layout definition element in the DrawingML diagram namespace.
 * The internal constructor parses a byte array through its own stream and reader. It fills four
 * attribute strings, three lists (titles, descriptions, categories) and four single children
 * (sample data, style data, color transform sample data, layout node). Clone builds a deep copy by
 * calling Clone on every child, and ToString writes the same state back as a dgm:layoutDef element
 * with a fixed child order. The properties expose the fields directly, so edits made through them
 * show up in later Clone and ToString calls.
 */
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// A diagram layout definition.
	/// </summary>
	public class Layout
	{
		/// <summary>
		/// Filled from the cat children of a catLst element; written back inside a catLst wrapper
		/// only when it holds at least one item.
		/// </summary>
		private IList<Category> categories = new List<Category>();

		/// <summary>
		/// Each of these four holds at most one child; if the source has the element more than
		/// once, Parse keeps the last one. Null means the element is absent, and ToString then
		/// leaves it out.
		/// </summary>
		private SampleData sampleData;
		private StyleData styleData;
		private ColorTransformSampleData colorTransformSampleData;
		private LayoutNode layoutNode;

		private IList<Description> descriptions = new List<Description>();
		private IList<Title> titles = new List<Title>();

		/// <summary>
		/// Raw attribute strings: null when the attribute is missing, and ToString then writes no
		/// attribute for it.
		/// </summary>
		private string defaultStyle;
		private string minimumVersion;
		private string resourceID;
		private string uniqueID;

		public Layout()
		{
		}

		/// <summary>
		/// Parses the whole XML in b; settings are only passed on to OpenXmlReader.
		/// </summary>
		internal Layout(byte[] b, OpenSettings settings)
		{
			Parse(b, settings);
		}

		private void Parse(byte[] b, OpenSettings settings)
		{
			using (MemoryStream stream = new MemoryStream(b))
			{
				OpenXmlReader reader = new OpenXmlReader(stream, settings);

				// Attributes are read from whatever node the reader sits on right after
				// construction, before the first Read call below; GetAttribute returns null for a
				// missing attribute.
				defaultStyle = reader.XmlReader.GetAttribute("defStyle");
				minimumVersion = reader.XmlReader.GetAttribute("minVer");
				uniqueID = reader.XmlReader.GetAttribute("uniqueId");
				resourceID = reader.XmlReader.GetAttribute("resourceId");

				// The outer loop matches children by local name and diagram namespace only, not by
				// depth, and skips any start element it does not know.
				while (reader.XmlReader.Read())
				{
					// An empty catLst also matches here; the inner loop then stops at once because
					// IsEmptyElement is true.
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

							// Checked after each child so the loop stops on the catLst end tag, or
							// on the catLst start tag itself when it is empty; the outer Read then
							// moves past it.
							if (reader.XmlReader.LocalName == "catLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
							{
								break;
							}

							reader.XmlReader.Read();
						}
					}
					else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "desc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
					{
						// Descriptions and titles may repeat; each occurrence is appended in
						// document order.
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
					else if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "layoutNode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
						{
							layoutNode = new LayoutNode(reader);
						}
					}
				}
			}
		}

		/// <summary>
		/// Children are copied through their own Clone methods, so the copy shares no lists or
		/// child objects with this instance; the four strings are assigned directly because strings
		/// are immutable.
		/// </summary>
		public Layout Clone()
		{
			Layout copy = new Layout();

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

			if (sampleData != null)
			{
				copy.sampleData = sampleData.Clone();
			}

			if (colorTransformSampleData != null)
			{
				copy.colorTransformSampleData = colorTransformSampleData.Clone();
			}

			if (styleData != null)
			{
				copy.styleData = styleData.Clone();
			}

			if (layoutNode != null)
			{
				copy.layoutNode = layoutNode.Clone();
			}

			copy.defaultStyle = defaultStyle;
			copy.minimumVersion = minimumVersion;
			copy.resourceID = resourceID;
			copy.uniqueID = uniqueID;

			return copy;
		}

		/// <summary>
		/// Attributes are written in the order uniqueId, minVer, resourceId, defStyle, each escaped
		/// with SecurityElement.Escape. For example, a uniqueID of a&amp;b alone gives the opening
		/// tag &lt;dgm:layoutDef  uniqueId="a&amp;amp;b"&gt;, with two spaces because both the tag
		/// literal and each attribute add one.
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

			// Children follow in a fixed order: titles, descriptions, catLst, sampData, styleData,
			// clrData, then layoutNode, whatever order Parse met them in.
			string value = "<dgm:layoutDef " + attributes + ">";
			foreach (Title title in titles)
			{
				value += title.ToString();
			}

			foreach (Description description in descriptions)
			{
				value += description.ToString();
			}

			// An empty list writes no catLst at all, which Parse reads back as an empty list
			// again.
			if (categories.Count > 0)
			{
				value += "<dgm:catLst>";
				foreach (Category category in categories)
				{
					value += category.ToString();
				}
				value += "</dgm:catLst>";
			}

			if (sampleData != null)
			{
				value += sampleData.ToString();
			}

			if (styleData != null)
			{
				value += styleData.ToString();
			}

			if (colorTransformSampleData != null)
			{
				value += colorTransformSampleData.ToString();
			}

			if (layoutNode != null)
			{
				value += layoutNode.ToString();
			}

			value += "</dgm:layoutDef>";

			return value;
		}

		/// <summary>
		/// Gets a list of category elements.
		/// </summary>
		public IList<Category> Categories
		{
			// The live list is returned, so callers add or remove categories through it; there is
			// no setter.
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

		/// <summary>
		/// Gets or sets sample data element of this layout.
		/// </summary>
		public SampleData SampleData
		{
			get
			{
				return sampleData;
			}
			// Null is accepted and makes ToString leave the element out.
			set
			{
				sampleData = value;
			}
		}

		/// <summary>
		/// Gets or sets color transform sample data element of this layout.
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
		/// Gets or sets style data element of this layout.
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
		/// Gets or sets layout node element of this layout.
		/// </summary>
		public LayoutNode LayoutNode
		{
			get
			{
				return layoutNode;
			}
			set
			{
				layoutNode = value;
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
