/*
 * Represents the txBody of a spreadsheet drawing shape: its body properties, an optional list
 * style and its paragraphs in document order. Parse fills these from the reader, Clone deep-copies
 * them, and ToString writes bodyPr, then lstStyle if it is set, then every paragraph.
 */
using Independentsoft.Office.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
	public class ShapeTextBody
	{
		private Independentsoft.Office.Drawing.TextListStyle textListStyle;
		/// <summary>
		/// Starts as an empty instance and has no setter, so it is never null, and Clone and
		/// ToString call it without checks.
		/// </summary>
		private TextBodyProperties textBodyProperties = new TextBodyProperties();
		/// <summary>
		/// Paragraphs are appended in the order they are met. The Paragraphs property returns this
		/// same list, so callers add or remove paragraphs through it directly.
		/// </summary>
		private IList<TextParagraph> paragraphs = new List<TextParagraph>();

		public ShapeTextBody()
		{
		}

		internal ShapeTextBody(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Expects the reader on the txBody start tag and stops at its end tag, or at once for a
		/// self-closing txBody. Each p child becomes one TextParagraph, so two p elements give a
		/// list of two.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "txBody";

			while (true)
			{
				if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					textBodyProperties = new TextBodyProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					textListStyle = new Independentsoft.Office.Drawing.TextListStyle(reader);
				}
				else if (reader.XmlReader.LocalName == "p" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
					TextParagraph paragraph = new TextParagraph(reader);
					paragraphs.Add(paragraph);
				}
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.SpreadsheetDrawing && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

		public ShapeTextBody Clone()
		{
			ShapeTextBody body = new ShapeTextBody();
			
			body.textBodyProperties = textBodyProperties.Clone();
			// Each paragraph is cloned into the new body's list in the same order.
			foreach(TextParagraph paragraph in paragraphs)
			{
				body.paragraphs.Add(paragraph.Clone());
			}

			if (textListStyle != null)
			{
				body.textListStyle = textListStyle.Clone();
			}

			return body;
		}

		public override string ToString()
		{
			string nodeString = "<xdr:txBody>";

			string bodyPropertiesXml = textBodyProperties.ToString();
			nodeString += bodyPropertiesXml;

			if (textListStyle != null)
			{
				nodeString += textListStyle.ToString();
			}

			for (int i = 0; i < paragraphs.Count; i++)
			{
				nodeString += paragraphs[i].ToString();
			}

			nodeString += "</xdr:txBody>";

			return nodeString;
		}

		public TextBodyProperties TextBodyProperties
		{
			get
			{
				return textBodyProperties;
			}
		}

		public Independentsoft.Office.Drawing.TextListStyle TextListStyle
		{
			get
			{
				return textListStyle;
			}
			set
			{
				textListStyle = value;
			}
		}

		public IList<TextParagraph> Paragraphs
		{
			get
			{
				return paragraphs;
			}
		}
	}
}
