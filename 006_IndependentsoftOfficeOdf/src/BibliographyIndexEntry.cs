/*
 * Models a text:index-entry-bibliography element, which carries only a style name and a data field
 * and is always written as an empty element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class BibliographyIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
	{
		private string style;
		private BibliographyDataField dataField;

		public BibliographyIndexEntry()
		{
		}

		internal BibliographyIndexEntry(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string node = "index-entry-bibliography";
			string ns = Namespace.Text;

			style = reader.XmlReader.GetAttribute("style-name", Namespace.Text);

			// A missing or empty attribute leaves dataField at the enum's default value.
			string dataFieldString = reader.XmlReader.GetAttribute("bibliography-data-field", Namespace.Text);

			if (dataFieldString != null && dataFieldString.Length > 0)
			{
				dataField = EnumUtil.ParseBibliographyDataField(dataFieldString);
			}

			// No children are kept; the loop only moves the reader to the element's end, or stops
			// at once when the element is empty.
			while (true)
			{
				if (reader.XmlReader.LocalName == node && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The two fields are a string and an enum value, so copying them gives a clone that shares
		/// nothing changeable with this entry.
		/// </summary>
		public BibliographyIndexEntry Clone()
		{
			BibliographyIndexEntry clone = new BibliographyIndexEntry();

			clone.style = style;
			clone.dataField = dataField;

			return clone;
		}

		ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
		{
			return Clone();
		}

		IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			string xml = "";

			if (style != null)
			{
				xml += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			// An unset field (value 0) or None is written as "identifier"; any other value is
			// converted to text through EnumUtil.
			xml += " text:bibliography-data-field=\"" + ((dataField == 0 || dataField == BibliographyDataField.None)?"identifier": EnumUtil.ParseBibliographyDataField(dataField)) + "\"";

			xml = "<text:index-entry-bibliography" + xml + "/>";

			return xml;
		}

		public string Style
		{
			get { return style; }
			set { style = value; }
		}

		public BibliographyDataField DataField
		{
			get { return dataField; }
			set { dataField = value; }
		}
	}
}
