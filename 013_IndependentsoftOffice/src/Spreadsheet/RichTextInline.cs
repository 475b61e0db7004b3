/*
 * Reads an inline rich-text element from spreadsheet XML into an optional plain text, a list of
 * formatted runs and phonetic properties, and writes them back as an "is" element. Parsing moves
 * the shared reader forward until the closing or empty "is" element. Each "r" child is handed to
 * Run's parser, which consumes up to its own "r" end before this loop reads on. Clone deep-copies
 * each of the three parts.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	public class RichTextInline
	{
		private Text text;
		private IList<Run> runs = new List<Run>();
		private PhoneticProperties phoneticProperties = new PhoneticProperties();

		public RichTextInline()
		{
		}

		internal RichTextInline(XmlReaderWrapper reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must start on the "is" element; each node is tested before Read is called, so
		/// the start element itself is checked first.
		/// </summary>
		private void Parse(XmlReaderWrapper reader)
		{
			while (true)
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "r" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					Run item = new Run(reader);
					runs.Add(item);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "t" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					string text = reader.ReadElementText();
					if (text != null)
					{
						bool preserve = false;
						if (reader.Reader.XmlSpace == XmlSpace.Preserve)
						{
							preserve = true;
						}
						// A later "t" element replaces an earlier one; only the last is kept.
						this.text = new Text(text, preserve);
					}
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "phoneticPr" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet)
				{
					phoneticProperties = new PhoneticProperties(reader);
				}
				// This test runs after every branch, so an empty "is" element ends parsing at once
				// without reading past it.
				if (reader.Reader.LocalName == "is" && reader.Reader.NamespaceURI == Namespaces.Spreadsheet && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				reader.Reader.Read();
			}
		}

		public RichTextInline Clone()
		{
			RichTextInline richTextInline = new RichTextInline();
			foreach (Run run in runs)
			{
				richTextInline.runs.Add(run.Clone());
			}
			if (text != null)
			{
				richTextInline.text = text.Clone();
			}
			richTextInline.phoneticProperties = phoneticProperties.Clone();
			return richTextInline;
		}

		public override string ToString()
		{
			// Plain text is written before the runs, and phonetic properties go last and only when
			// IsEmpty does not report them empty.
			string text = "<is>";
			if (this.text != null)
			{
				text += this.text.ToString();
			}
			for (int i = 0; i < runs.Count; i++)
			{
				text += runs[i].ToString();
			}
			string text2 = phoneticProperties.ToString();
			if (!PhoneticProperties.IsEmpty(text2))
			{
				text += text2;
			}
			text += "</is>";
			return text;
		}

		public PhoneticProperties PhoneticProperties
		{
			get
			{
				return phoneticProperties;
			}
		}

		public Text Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
			}
		}

		public IList<Run> Runs
		{
			get
			{
				return runs;
			}
		}
	}
}
