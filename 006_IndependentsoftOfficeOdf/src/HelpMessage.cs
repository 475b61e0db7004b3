/*
 * Reads and writes a table:help-message element. The constructor that takes a reader first reads
 * the title and display attributes. It then collects each text:p child as a Paragraph until the
 * element closes. ToString writes the same shape back as XML, and Clone copies the attributes and
 * clones each paragraph.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents a help message.
	/// </summary>
	public class HelpMessage
	{
		private string title;
		/// <summary>
		/// Nullable so that a missing display attribute can be told apart from an explicit false;
		/// ToString leaves the attribute out only while this is null.
		/// </summary>
		private bool? displayMessage;

		private IList<Paragraph> paragraphs = new List<Paragraph>();


		/// <summary>
		/// Initializes a new instance of the HelpMessage class.
		/// </summary>
		public HelpMessage()
		{
		}


		internal HelpMessage(InternalXmlReader reader)
		{
			Parse(reader);
		}


		private void Parse(InternalXmlReader reader)
		{
			string elementName = "help-message";
			string space = "urn:oasis:names:tc:opendocument:xmlns:table:1.0";

			title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");
			string displayMessageAttribute = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:table:1.0");

			// A missing or empty attribute leaves displayMessage null, not false.
			if (displayMessageAttribute != null && displayMessageAttribute.Length > 0)
			{
				displayMessage = Util.ParseBoolean(displayMessageAttribute);
			}

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					Paragraph paragraph = new Paragraph(reader);
					paragraphs.Add(paragraph);
				}

				// This is checked after the paragraph test, so the loop stops on the closing tag.
				// It also stops at once on an empty <table:help-message/>, and then no Read moves
				// past the element.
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
		public HelpMessage Clone()
		{
			HelpMessage helpMessage = new HelpMessage();
			helpMessage.displayMessage = this.displayMessage;

			foreach (Paragraph paragraph in paragraphs)
			{
				helpMessage.paragraphs.Add(paragraph.Clone());
			}

			helpMessage.title = this.title;

			return helpMessage;
		}


		/// <summary>
		/// Converts the object to string.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string attributes = "";

			if (title != null)
			{
				attributes += " table:title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}

			// Null means the attribute was never read or set; after DisplayMessage has been
			// assigned, table:display is always written, even as false.
			if (displayMessage != null)
			{
				attributes += " table:display=\"" + (displayMessage.Value ? "true" : "false") + "\"";
			}

			string xml = "<table:help-message" + attributes + ">";

			for (int i = 0; i < paragraphs.Count; i++)
			{
				xml += paragraphs[i].ToString();
			}

			xml += "</table:help-message>";

			return xml;
		}


		public IList<Paragraph> Paragraphs
		{
			get { return paragraphs; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Reads as false while unset; setting any value, false included, makes ToString emit
		/// table:display.
		/// </summary>
		public bool DisplayMessage
		{
			get { return displayMessage.GetValueOrDefault(); }
			set { displayMessage = value; }
		}
	}
}
