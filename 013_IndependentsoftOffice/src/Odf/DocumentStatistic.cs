/*
 * Holds the document counts carried on a meta:statistic element and turns them back into that
 * element's XML text. The internal constructor reads each count attribute from the current element
 * of an OdfReader and then moves the reader to the element's end. Every count starts at -1,
 * meaning absent. ToString writes only counts above -1, so an unread or unset count is left out of
 * the output. Clone and the public properties give a separate copy and direct read and write
 * access to the same fields.
 */
using System;

namespace Independentsoft.Office.Odf
{
	public class DocumentStatistic
	{		
		/// <summary>
		/// Each count defaults to -1 so that "not present" differs from a real zero. Parse keeps -1
		/// when an attribute is missing, and ToString skips any value not above -1.
		/// </summary>
		private int pageCount=-1;
		private int tableCount =-1;
		private int drawCount =-1;
		private int imageCount =-1;
		private int objectCount = -1;
		private int oleObjectCount =-1;
		private int paragraphCount=-1;
		private int wordCount=-1;
		private int characterCount =-1;
		private int rowCount = -1;
		private int frameCount =-1;
		private int sentanceCount =-1;
		private int syllableCount =-1;
		private int nonWhitespaceCharacterCount =-1;
		private int cellCount =-1;

		/// <summary>
		/// A statistic built this way has every count at -1, so ToString gives just
		/// "&lt;meta:statistic/&gt;" until a property is set.
		/// </summary>
		public DocumentStatistic()
		{
		}

		/// <summary>
		/// The caller must have the reader positioned on the meta:statistic start element, since
		/// Parse reads its attributes from the current node.
		/// </summary>
		internal DocumentStatistic(OdfReader reader)
		{
			Parse(reader);
		}

		private void Parse(OdfReader reader)
		{
			string elementName = "statistic";
			string uri = Namespace.META;

			// Each attribute is looked up by local name in the META namespace, so a same-named
			// attribute in another namespace is not picked up.
			string documentStatisticPageCount = reader.reader.GetAttribute("page-count", Namespace.META);
			string documentStatisticTableCount = reader.reader.GetAttribute("table-count", Namespace.META);
			string documentStatisticDrawCount = reader.reader.GetAttribute("draw-count", Namespace.META);
			string documentStatisticImageCount = reader.reader.GetAttribute("image-count", Namespace.META);
			string documentStatisticObjectCount = reader.reader.GetAttribute("object-count", Namespace.META);
			string documentStatisticOleObjectCount = reader.reader.GetAttribute("ole-object-count", Namespace.META);
			string documentStatisticParagraphCount = reader.reader.GetAttribute("paragraph-count", Namespace.META);
			string documentStatisticWordCount = reader.reader.GetAttribute("word-count", Namespace.META);
			string documentStatisticCharacterCount = reader.reader.GetAttribute("character-count", Namespace.META);
			string documentStatisticRowCount = reader.reader.GetAttribute("row-count", Namespace.META);
			string documentStatisticFrameCount = reader.reader.GetAttribute("frame-count", Namespace.META);
			string documentStatisticSentanceCount = reader.reader.GetAttribute("sentance-count", Namespace.META);
			string documentStatisticSyllableCount = reader.reader.GetAttribute("syllable-count", Namespace.META);
			string documentStatisticNonWhitespaceCharacterCount = reader.reader.GetAttribute("non-whitespace-character-count", Namespace.META);
			string documentStatisticCellCount = reader.reader.GetAttribute("cell-count", Namespace.META);

			// A missing or empty attribute leaves the field at -1. Convert.ToInt32 throws
			// FormatException for non-numeric text and OverflowException for values outside the
			// int range; neither is caught here.
			if (documentStatisticPageCount != null && documentStatisticPageCount.Length > 0)
			{
				pageCount = Convert.ToInt32(documentStatisticPageCount);
			}

			if (documentStatisticTableCount != null && documentStatisticTableCount.Length > 0)
			{
				tableCount = Convert.ToInt32(documentStatisticTableCount);
			}

			if (documentStatisticDrawCount != null && documentStatisticDrawCount.Length > 0)
			{
				drawCount = Convert.ToInt32(documentStatisticDrawCount);
			}

			if (documentStatisticImageCount != null && documentStatisticImageCount.Length > 0)
			{
				imageCount = Convert.ToInt32(documentStatisticImageCount);
			}

			if (documentStatisticObjectCount != null && documentStatisticObjectCount.Length > 0)
			{
				objectCount = Convert.ToInt32(documentStatisticObjectCount);
			}

			if (documentStatisticOleObjectCount != null && documentStatisticOleObjectCount.Length > 0)
			{
				oleObjectCount = Convert.ToInt32(documentStatisticOleObjectCount);
			}

			if (documentStatisticParagraphCount != null && documentStatisticParagraphCount.Length > 0)
			{
				paragraphCount = Convert.ToInt32(documentStatisticParagraphCount);
			}

			if (documentStatisticWordCount != null && documentStatisticWordCount.Length > 0)
			{
				wordCount = Convert.ToInt32(documentStatisticWordCount);
			}

			if (documentStatisticCharacterCount != null && documentStatisticCharacterCount.Length > 0)
			{
				characterCount = Convert.ToInt32(documentStatisticCharacterCount);
			}

			if (documentStatisticRowCount != null && documentStatisticRowCount.Length > 0)
			{
				rowCount = Convert.ToInt32(documentStatisticRowCount);
			}

			if (documentStatisticFrameCount != null && documentStatisticFrameCount.Length > 0)
			{
				frameCount = Convert.ToInt32(documentStatisticFrameCount);
			}

			if (documentStatisticSentanceCount != null && documentStatisticSentanceCount.Length > 0)
			{
				sentanceCount = Convert.ToInt32(documentStatisticSentanceCount);
			}

			if (documentStatisticSyllableCount != null && documentStatisticSyllableCount.Length > 0)
			{
				syllableCount = Convert.ToInt32(documentStatisticSyllableCount);
			}

			if (documentStatisticNonWhitespaceCharacterCount != null && documentStatisticNonWhitespaceCharacterCount.Length > 0)
			{
				nonWhitespaceCharacterCount = Convert.ToInt32(documentStatisticNonWhitespaceCharacterCount);
			}

			if (documentStatisticCellCount != null && documentStatisticCellCount.Length > 0)
			{
				cellCount = Convert.ToInt32(documentStatisticCellCount);
			}

			// Parsing is finished only when the reader rests on this element's end tag or on a
			// self-closing start tag. For "<meta:statistic page-count=\"2\"/>" IsEmptyElement is
			// already true and no Read happens. Otherwise any child nodes are read past, so the
			// caller resumes after this element.
			while (!(reader.reader.LocalName == elementName && reader.reader.NamespaceURI == uri && (reader.reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
			{
				reader.reader.Read();
			}
		}

		/// <summary>
		/// The object initializer can set the private fields because it runs inside the same class.
		/// All fields are ints, so the copy shares no state with the original.
		/// </summary>
		public DocumentStatistic Clone()
		{
			return new DocumentStatistic() { pageCount = pageCount, tableCount = tableCount, drawCount = drawCount, imageCount = imageCount, objectCount = objectCount, oleObjectCount = oleObjectCount, paragraphCount = paragraphCount, wordCount = wordCount, characterCount = characterCount, rowCount = rowCount, frameCount = frameCount, sentanceCount = sentanceCount, syllableCount = syllableCount, nonWhitespaceCharacterCount = nonWhitespaceCharacterCount, cellCount = cellCount };
		}

		/// <summary>
		/// Builds the attribute text by appending each present count in turn. For example, with
		/// PageCount 3, WordCount 0 and all else -1 it returns "&lt;meta:statistic page-count=\"3\"
		/// word-count=\"0\"/&gt;". Zero is written because the test is greater than -1.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			// Any negative value, not only -1, fails this test, so setting a count to -5 drops it
			// from the output just as -1 does.
			if (pageCount > -1)
			{
				xml = xml + " page-count=\"" + pageCount.ToString() + "\"";
			}

			if (tableCount > -1)
			{
				xml = xml + " table-count=\"" + tableCount.ToString() + "\"";
			}

			if (drawCount > -1)
			{
				xml = xml + " draw-count=\"" + drawCount.ToString() + "\"";
			}

			if (imageCount > -1)
			{
				xml = xml + " image-count=\"" + imageCount.ToString() + "\"";
			}

			// The output order differs from Parse's reading order: ole-object-count comes before
			// object-count here. XML attribute order carries no meaning, so a read and write round
			// trip keeps the values but may reorder them.
			if (oleObjectCount > -1)
			{
				xml = xml + " ole-object-count=\"" + oleObjectCount.ToString() + "\"";
			}

			if (objectCount > -1)
			{
				xml = xml + " object-count=\"" + objectCount.ToString() + "\"";
			}

			if (paragraphCount > -1)
			{
				xml = xml + " paragraph-count=\"" + paragraphCount.ToString() + "\"";
			}

			if (wordCount > -1)
			{
				xml = xml + " word-count=\"" + wordCount.ToString() + "\"";
			}

			if (characterCount > -1)
			{
				xml = xml + " character-count=\"" + characterCount.ToString() + "\"";
			}

			if (frameCount > -1)
			{
				xml = xml + " frame-count=\"" + frameCount.ToString() + "\"";
			}

			if (sentanceCount > -1)
			{
				xml = xml + " sentance-count=\"" + sentanceCount.ToString() + "\"";
			}

			if (syllableCount > -1)
			{
				xml = xml + " syllable-count=\"" + syllableCount.ToString() + "\"";
			}

			if (nonWhitespaceCharacterCount > -1)
			{
				xml = xml + " non-whitespace-character-count=\"" + nonWhitespaceCharacterCount.ToString() + "\"";
			}

			// row-count and cell-count are written last, after the text counts, unlike their
			// places in Parse.
			if (rowCount > -1)
			{
				xml = xml + " row-count=\"" + rowCount.ToString() + "\"";
			}

			if (cellCount > -1)
			{
				xml = xml + " cell-count=\"" + cellCount.ToString() + "\"";
			}

			// The numbers come from int.ToString and the names are fixed, so the attribute text
			// needs no escaping. The "meta" prefix is written as literal text, so the surrounding
			// XML must bind it to the META namespace.
			return "<meta:statistic" + xml + "/>";
		}

		/// <summary>
		/// The setters accept any int without checks. Setting -1 or any other negative value makes
		/// ToString omit the attribute.
		/// </summary>
		public int PageCount
		{
			get { return pageCount; }
			set { this.pageCount = value; }
		}

		public int TableCount
		{
			get { return tableCount; }
			set { this.tableCount = value; }
		}

		public int DrawCount
		{
			get { return drawCount; }
			set { this.drawCount = value; }
		}

		public int ImageCount
		{
			get { return imageCount; }
			set { this.imageCount= value; }
		}

		public int ObjectCount
		{
			get { return objectCount; }
			set { this.objectCount = value; }
		}

		public int OleObjectCount
		{
			get { return oleObjectCount; }
			set { this.oleObjectCount = value; }
		}

		public int ParagraphCount
		{
			get { return paragraphCount; }
			set { this.paragraphCount = value; }
		}

		public int WordCount
		{
			get { return wordCount; }
			set { this.wordCount = value; }
		}

		public int CharacterCount
		{
			get { return characterCount; }
			set { this.characterCount = value; }
		}

		public int RowCount
		{
			get { return rowCount; }
			set { this.rowCount = value; }
		}

		public int FrameCount
		{
			get { return frameCount; }
			set { this.frameCount = value; }
		}

		public int SentanceCount
		{
			get { return sentanceCount; }
			set { this.sentanceCount = value; }
		}

		public int SyllableCount
		{
			get { return syllableCount; }
			set { this.syllableCount = value; }
		}

		public int NonWhitespaceCharacterCount
		{
			get { return nonWhitespaceCharacterCount; }
			set { this.nonWhitespaceCharacterCount = value; }
		}

		/// <summary>
		/// Like the other counts, CellCount returns -1 when the parsed element had no cell-count
		/// attribute and no value has been set since.
		/// </summary>
		public int CellCount
		{
			get { return cellCount; }
			set { this.cellCount = value; }
		}
	}
}
