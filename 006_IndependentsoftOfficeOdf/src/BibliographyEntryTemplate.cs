/*
 * Models a text:bibliography-entry-template: a bibliography type, a style and an ordered list of
 * template parts. Parse collects span, tab-stop and bibliography entries in document order until
 * the template's end tag. ToString writes these parts back in list order, and Clone copies each
 * part.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class BibliographyEntryTemplate
    {
		/// <summary>
		/// Stays at the enum's default value when the attribute is missing or empty.
		/// </summary>
		private BibliographyType type;
		private string style;

		private IList<ITableOfContentsEntryTemplateContent> content = new List<ITableOfContentsEntryTemplateContent>();

		public BibliographyEntryTemplate()
		{

		}

        internal BibliographyEntryTemplate(InternalXmlReader reader)
        {
			Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
			string node = "bibliography-entry-template";
			string ns = Namespace.Text;

			string typeString = reader.XmlReader.GetAttribute("bibliography-type", Namespace.Text);

			if (typeString != null && typeString.Length > 0)
			{
				type = EnumUtil.ParseBibliographyType(typeString);
			}

			style = reader.XmlReader.GetAttribute("style-name", Namespace.Text);

			// Children other than the three handled kinds are read past and dropped; the loop ends
			// on the end tag or on an empty start element.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-span" && reader.XmlReader.NamespaceURI == Namespace.Text)
				{
					SpanIndexEntry indexEntry = new SpanIndexEntry(reader);
					content.Add(indexEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-tab-stop" && reader.XmlReader.NamespaceURI == Namespace.Text)
				{
					TabStopIndexEntry indexEntry = new TabStopIndexEntry(reader);
					content.Add(indexEntry);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-entry-bibliography" && reader.XmlReader.NamespaceURI == Namespace.Text)
				{
					BibliographyIndexEntry indexEntry = new BibliographyIndexEntry(reader);
					content.Add(indexEntry);
				}

				if (reader.XmlReader.LocalName == node && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public BibliographyEntryTemplate Clone()
        {
			// Each part is cloned through its interface, so the new template shares no parts with
			// this one.
			BibliographyEntryTemplate clone = new BibliographyEntryTemplate();

			foreach (ITableOfContentsEntryTemplateContent entry in content)
			{
				clone.content.Add(entry.Clone());
			}

			clone.type = type;
			clone.style = style;

			return clone;
		}

		public override string ToString()
		{
			string xml = "";

			// Both attributes are always written; a null style becomes an empty style-name value.
			xml += " text:bibliography-type=\"" + EnumUtil.ParseBibliographyType(type) + "\"";
			xml += " text:style-name=\"" + (style != null?Util.EncodeEscapeCharacters(style):"") + "\"";

			xml = "<text:bibliography-entry-template" + xml + ">";

			for (int i = 0; i < content.Count; i++)
			{
				xml += content[i].ToString();
			}

			xml += "</text:bibliography-entry-template>";

			return xml;
		}

		/// <summary>
		/// Live list of parts; entries added here appear in the ToString output in the order they
		/// were added.
		/// </summary>
		public IList<ITableOfContentsEntryTemplateContent> Content
		{
			get { return content; }
		}

		public BibliographyType Type
		{
			get { return type; }
			set { type = value; }
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}
	}
}
