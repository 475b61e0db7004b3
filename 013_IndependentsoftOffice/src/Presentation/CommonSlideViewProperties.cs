/*
 * Reads and writes the slide view settings element cSldViewPr, which holds three boolean flags, a
 * nested CommonViewProperties object and a list of guides. The internal constructor parses them
 * from a reader and leaves it at the element's end. Clone makes a deep copy, and ToString writes
 * the XML back out, leaving out false flags and empty children.
 */
using System.Xml.Serialization;
using System.Collections;
using System.Xml;
using System.Net.Http;
using System.Xml.XPath;
using System.Collections.Generic;

namespace Independentsoft.Office.Presentation
{
	public class CommonSlideViewProperties
	{
		private bool showGuides;
		private bool snapToGrid;
		private bool snapToObjects;
		private CommonViewProperties commonViewProperties = new CommonViewProperties();
		private IList<Guide> guides = new List<Guide>();

		public CommonSlideViewProperties()
		{
		}

		/// <summary>
		/// The reader must be positioned on the cSldViewPr start tag so that its attributes can be
		/// read.
		/// </summary>
		internal CommonSlideViewProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// The attributes are read before the loop because Read moves the reader off the
			// element. A missing or empty attribute leaves its flag false.
			string showGuidesAttribute = reader.XmlReader.GetAttribute("showGuides");
			string snapToGridAttribute = reader.XmlReader.GetAttribute("snapToGrid");
			string snapToObjectsAttribute = reader.XmlReader.GetAttribute("snapToObjects");

			if (showGuidesAttribute != null && showGuidesAttribute.Length > 0)
			{
				showGuides = Util.ParseBoolean(showGuidesAttribute);
			}

			if (snapToGridAttribute != null && snapToGridAttribute.Length > 0)
			{
				snapToGrid = Util.ParseBoolean(snapToGridAttribute);
			}

			if (snapToObjectsAttribute != null && snapToObjectsAttribute.Length > 0)
			{
				snapToObjects = Util.ParseBoolean(snapToObjectsAttribute);
			}

			// Moves forward one node at a time. The loop stops at the cSldViewPr end tag, or at
			// once if the element is self-closing.
			while (true)
			{
				if (reader.XmlReader.LocalName == "cViewPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					commonViewProperties = new CommonViewProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "guideLst" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
				{
					// Collects each guide until the guideLst end tag, or until the start tag if
					// guideLst is self-closing. The outer loop then goes on from that node.
					while (true)
					{
						if (reader.XmlReader.LocalName == "guide" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
						{
							Guide guide = new Guide(reader);
							guides.Add(guide);
						}

						if (reader.XmlReader.LocalName == "guideLst" && reader.XmlReader.NamespaceURI == Namespace.P)
						{
							if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
							{
								break;
							}
						}

						reader.XmlReader.Read();
					}
				}

				if (reader.XmlReader.LocalName == "cSldViewPr" && reader.XmlReader.NamespaceURI == Namespace.P)
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public CommonSlideViewProperties Clone()
		{
			CommonSlideViewProperties copy = new CommonSlideViewProperties();

			// Nested objects are cloned so that changes to the copy never reach the original's
			// children.
			copy.commonViewProperties = commonViewProperties.Clone();

			foreach (Guide guide in guides)
			{
				copy.guides.Add(guide.Clone());
			}

			copy.showGuides = showGuides;
			copy.snapToGrid = snapToGrid;
			copy.snapToObjects = snapToObjects;

			return copy;
		}

		public override string ToString()
		{
			string xml = "";
			string attributeStr = "";

			// Only true flags are written, as "1". A false flag is shown by leaving the attribute
			// out.
			if (snapToGrid)
			{
				attributeStr += " snapToGrid=\"1\"";
			}

			if (snapToObjects)
			{
				attributeStr += " snapToObjects=\"1\"";
			}

			if (showGuides)
			{
				attributeStr += " showGuides=\"1\"";
			}

			xml = "<p:cSldViewPr" + attributeStr + ">";

			string commonViewPropertiesXml = commonViewProperties.ToString();

			// The common view properties are skipped when their own XML counts as empty.
			if (CommonViewProperties.IsEmpty(commonViewPropertiesXml) == false)
			{
				xml += commonViewPropertiesXml;
			}

			// The guideLst wrapper is written only when there is at least one guide.
			if (guides.Count > 0)
			{
				xml += "<p:guideLst>";

				for (int i = 0; i < guides.Count; i++)
				{
					xml += guides[i].ToString();
				}

				xml += "</p:guideLst>";
			}

			xml += "</p:cSldViewPr>";

			return xml;
		}

		internal static bool IsEmpty(string xml)
		{
			if (xml == "<p:cSldViewPr />")
			{
				return true;
			}

			return false;
		}


		public CommonViewProperties CommonViewProperties
		{
			get
			{ 
				return commonViewProperties;
			}
		}

		/// <summary>
		/// Returns the live list, so adding or removing guides changes what ToString writes.
		/// </summary>
		public IList<Guide> Guides
		{
			get
			{ 
				return guides;
			}
		}

		public bool ShowGuides
		{
			get
			{ 
				return showGuides;
			}
			set
			{
				showGuides = value;
			}
		}

		public bool SnapToGrid
		{
			get
			{ 
				return snapToGrid;
			}
			set
			{
				snapToGrid = value;
			}
		}

		public bool SnapToObjects
		{
			get
			{ return snapToObjects;}
			set
			{
				snapToObjects = value;
			}
		}
	}
}
