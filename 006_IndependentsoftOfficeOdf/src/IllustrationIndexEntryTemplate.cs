/*
 * Holds the layout of an illustration index entry as an ordered list of parts: page number, entry
 * text, span and tab stop. The constructor that takes a reader fills the list from the matching
 * text: child elements in document order. ToString writes the parts back inside a
 * text:illustration-index-entry-template element. Clone copies each part through the part's own
 * Clone.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents an illustration index entry template.
	/// </summary>
	public class IllustrationIndexEntryTemplate
	{
		private string style;
		/// <summary>
		/// ToString emits the parts in list order, so the order of this list is the order of the
		/// output.
		/// </summary>
		private IList<IIllustrationIndexEntryTemplateContent> content = new List<IIllustrationIndexEntryTemplateContent>();

		/// <summary>
		/// Initializes a new instance of the IllustrationIndexEntryTemplate class.
		/// </summary>
		public IllustrationIndexEntryTemplate()
		{
		}


		internal IllustrationIndexEntryTemplate(InternalXmlReader reader)
		{
			Parse(reader);
		}


		private void Parse(InternalXmlReader reader)
		{
			string elementName = "illustration-index-entry-template";
			string space = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// Walks the reader node by node; Read passes over child elements other than the four
			// handled kinds without storing them.
			while (true)
			{
				// The else-if chain builds at most one part per node, and each part's constructor
				// gets the same reader positioned on its start tag.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-page-number" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					PageNumberIndexEntry pageNumberIndexEntry = new PageNumberIndexEntry(reader);
					content.Add(pageNumberIndexEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-text" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TextIndexEntry textIndexEntry = new TextIndexEntry(reader);
					content.Add(textIndexEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					SpanIndexEntry spanIndexEntry = new SpanIndexEntry(reader);
					content.Add(spanIndexEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					TabStopIndexEntry tabStopIndexEntry = new TabStopIndexEntry(reader);
					content.Add(tabStopIndexEntry);
				}

				// Ends on this element's closing tag, or at once if the element is empty, so a
				// template with no children gives an empty content list.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == space && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		/// <summary>
		/// Creates a new copy of this object.
		/// </summary>
		/// <returns></returns>
		public IllustrationIndexEntryTemplate Clone()
		{
			IllustrationIndexEntryTemplate illustrationIndexEntryTemplate = new IllustrationIndexEntryTemplate();

			foreach (IIllustrationIndexEntryTemplateContent indexEntryTemplateContent in content)
			{
				// Parts are added through their Clone rather than shared by reference; style is a
				// string, so a plain assignment copies it.
				illustrationIndexEntryTemplate.content.Add(indexEntryTemplateContent.Clone());
			}

			illustrationIndexEntryTemplate.style = style;

			return illustrationIndexEntryTemplate;
		}


		/// <summary>
		/// Converts the object to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string attributes = "";

			// A null style is written as "Standard", so style-name is always present. For example,
			// a template built with the default constructor and never given a style serializes
			// with text:style-name="Standard", while Style still returns null.
			attributes += " text:style-name=\"" + (style != null ? Util.EncodeEscapeCharacters(style) : "Standard") + "\"";

			string xml = "<text:illustration-index-entry-template" + attributes + ">";

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:illustration-index-entry-template>";

			return xml;
		}


		/// <summary>
		/// Null by default; only ToString substitutes "Standard", this getter does not.
		/// </summary>
		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public IList<IIllustrationIndexEntryTemplateContent> Content
		{
			get { return content; }
		}
	}
}
