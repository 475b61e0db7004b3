/*
 * Holds a help message: an optional title, an on/off display flag and a list of paragraphs. It is
 * either built in code or read from an XML element through a DocumentReader, and ToString writes
 * it back as XML text. The reading constructor calls Parse. Parse takes two attributes from the
 * current element, then moves the reader forward, turning each matching child start element into a
 * Paragraph until it reaches the end of its own element. Clone copies the title and flag and calls
 * Clone on each paragraph, so it does not add the same Paragraph objects to the copy.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class HelpMessage
	{
		public System.Collections.Generic.IList<Paragraph> Paragraphs
		{
			get
			{
				return paragraphs;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		public bool DisplayMessage
		{
			get
			{
				return displayMessage;
			}
			set
			{
				displayMessage = value;
			}
		}

		private string title;

		private bool displayMessage;

		/// <summary>
		/// The list is created with the object and has no setter, so the Paragraphs getter always
		/// returns this same instance, and callers add paragraphs to it directly.
		/// </summary>
		private System.Collections.Generic.IList<Paragraph> paragraphs = new System.Collections.Generic.List<Paragraph>();

		public HelpMessage()
			: base()
		{
		}

		internal HelpMessage(DocumentReader reader)
			: base()
		{
			Parse(reader);
		}

		private void Parse(DocumentReader reader)
		{
			string elementName = StringTable.Get(177860);
			string elementNamespace = StringTable.Get(172258);

			title = reader.Reader.GetAttribute(StringTable.Get(26743), StringTable.Get(172258));

			string displayMessageAttribute = reader.Reader.GetAttribute(StringTable.Get(36357), StringTable.Get(172258));

			// A missing or empty attribute leaves displayMessage at its default of false.
			if (displayMessageAttribute != null && displayMessageAttribute.Length > 0)
			{
				displayMessage = Util.ParseBoolean(displayMessageAttribute);
			}

			// The loop stops when the reader is on this element's end tag, or on the element
			// itself if it is empty, so an empty element ends the loop before any Read. The reader
			// is left on that node.
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == StringTable.Get(31245) && reader.Reader.NamespaceURI == StringTable.Get(174000))
				{
					paragraphs.Add(new Paragraph(reader));
				}

				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == elementNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		public HelpMessage Clone()
		{
			HelpMessage helpMessage = new HelpMessage();
			helpMessage.displayMessage = displayMessage;

			foreach (Paragraph paragraph in paragraphs)
			{
				helpMessage.paragraphs.Add(paragraph.Clone());
			}

			helpMessage.title = title;
			return helpMessage;
		}

		public override string ToString()
		{
			string attributes = "";

			// A null title leaves the attribute out, but an empty string still writes it with an
			// empty value.
			if (title != null)
			{
				attributes = attributes + StringTable.Get(167182) + Util.EncodeEscapeCharacters(title) + StringTable.Get(24950);
			}

			// Only true writes the flag, so false and never set produce the same output.
			if (displayMessage)
			{
				attributes += StringTable.Get(167199);
			}

			string result = StringTable.Get(166746) + attributes + StringTable.Get(32431);

			for (int i = 0; i < paragraphs.Count; i++)
			{
				result += paragraphs[i].ToString();
			}

			result += StringTable.Get(166702);
			return result;
		}
	}
}
