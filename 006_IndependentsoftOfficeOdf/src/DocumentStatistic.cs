/*
 * Holds the fifteen document-statistic counts of an ODF package's metadata, using -1 for "not
 * present". The internal constructor reads them from the attributes of a meta:document-statistic
 * element and leaves the reader at that element's end. Clone copies every count into a new object.
 * ToString writes the counts back as a self-closing element. Parsing and writing use the same
 * attribute names, so a count that was read in is written out again under the same name. The
 * public properties read and write the fields directly and do no range checks.
 */
using System;
using Independentsoft.Office.Odf.Drawing;
using Independentsoft.Office.Odf.Fields;
using Independentsoft.Office.Odf.Styles;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Specifies information about the contents of the document.
    /// </summary>
	public class DocumentStatistic
    {
        /// <summary>
        /// Each count starts at -1, so a new object writes no attributes from ToString. Any value
        /// of zero or more is written, including 0; any negative value is left out.
        /// </summary>
        private int pageCount = -1;
        private int tableCount = -1;
        private int drawCount = -1;
        private int imageCount = -1;
        private int objectCount = -1;
        private int oleObjectCount = -1;
        private int paragraphCount = -1;
        private int wordCount = -1;
        private int characterCount = -1;
        private int rowCount = -1;
        private int frameCount = -1;
        private int sentanceCount = -1;
        private int syllableCount = -1;
        private int nonWhitespaceCharacterCount = -1;
        private int cellCount = -1;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DocumentStatistic()
        {
        }

        /// <summary>
        /// The reader must be on the start tag of meta:document-statistic, because GetAttribute
        /// reads the attributes of the current element node. When Parse returns, the reader is on
        /// that element's end tag, or still on its start tag if the element is self-closing.
        /// </summary>
        internal DocumentStatistic(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// These two values are used only by the skip loop at the end of Parse; the attribute
			// lookups below repeat the same namespace literal.
			String name = "document-statistic";
			String nameSpace = "urn:oasis:names:tc:opendocument:xmlns:meta:1.0";

            // XmlReader.GetAttribute returns null when the attribute is absent, so a count missing
            // from the XML keeps its -1 default.
            String pageCountString = reader.XmlReader.GetAttribute("page-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String tableCountString = reader.XmlReader.GetAttribute("table-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String drawCountString = reader.XmlReader.GetAttribute("draw-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            String imageCountString = reader.XmlReader.GetAttribute("image-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String objectCountString = reader.XmlReader.GetAttribute("object-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            String oleObjectCountString = reader.XmlReader.GetAttribute("ole-object-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
            String paragraphCountString = reader.XmlReader.GetAttribute("paragraph-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String wordCountString = reader.XmlReader.GetAttribute("word-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String characterCountString = reader.XmlReader.GetAttribute("character-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String rowCountString = reader.XmlReader.GetAttribute("row-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String frameCountString = reader.XmlReader.GetAttribute("frame-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			// The attribute is looked up under this exact local name, and ToString writes the same
			// name back, so the value passes through load and save unchanged.
			String sentanceCountString = reader.XmlReader.GetAttribute("sentance-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String syllableCountString = reader.XmlReader.GetAttribute("syllable-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String nonWhitespaceCharacterCountString = reader.XmlReader.GetAttribute("non-whitespace-character-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");
			String cellCountString = reader.XmlReader.GetAttribute("cell-count", "urn:oasis:names:tc:opendocument:xmlns:meta:1.0");

			// Skipping null and empty strings means only attributes with text reach
			// Util.ParseInteger; for example, page-count="" leaves pageCount at -1 rather than
			// parsing an empty value.
			if (pageCountString != null && pageCountString.Length > 0)
			{
                this.pageCount = Util.ParseInteger(pageCountString);
			}
			
			if (tableCountString != null && tableCountString.Length > 0)
			{
                this.tableCount = Util.ParseInteger(tableCountString);
			}

            if (drawCountString != null && drawCountString.Length > 0)
            {
                this.drawCount = Util.ParseInteger(drawCountString);
            }

			if (imageCountString != null && imageCountString.Length > 0)
			{
                this.imageCount = Util.ParseInteger(imageCountString);
			}

            if (objectCountString != null && objectCountString.Length > 0)
            {
                this.objectCount = Util.ParseInteger(objectCountString);
            }
            
            if (oleObjectCountString != null && oleObjectCountString.Length > 0)
            {
                this.oleObjectCount = Util.ParseInteger(oleObjectCountString);
            }

            if (paragraphCountString != null && paragraphCountString.Length > 0)
			{
                this.paragraphCount = Util.ParseInteger(paragraphCountString);
			}

			if (wordCountString != null && wordCountString.Length > 0)
			{
                this.wordCount = Util.ParseInteger(wordCountString);
			}

			if (characterCountString != null && characterCountString.Length > 0)
			{
                this.characterCount = Util.ParseInteger(characterCountString);
			}

			if (rowCountString != null && rowCountString.Length > 0)
			{
                this.rowCount = Util.ParseInteger(rowCountString);
			}

			if (frameCountString != null && frameCountString.Length > 0)
			{
                this.frameCount = Util.ParseInteger(frameCountString);
			}

			if (sentanceCountString != null && sentanceCountString.Length > 0)
			{
                this.sentanceCount = Util.ParseInteger(sentanceCountString);
			}

			if (syllableCountString != null && syllableCountString.Length > 0)
			{
                this.syllableCount = Util.ParseInteger(syllableCountString);
			}

			if (nonWhitespaceCharacterCountString != null && nonWhitespaceCharacterCountString.Length > 0)
			{
                this.nonWhitespaceCharacterCount = Util.ParseInteger(nonWhitespaceCharacterCountString);
			}

			if (cellCountString != null && cellCountString.Length > 0)
			{
                this.cellCount = Util.ParseInteger(cellCountString);
			}

			// Advances the reader past any child content until it reaches the closing tag of this
			// same element, so the caller continues after the statistic element. A self-closing
			// element has no end tag, so the IsEmptyElement test stops the loop at once, before
			// any Read.
			while (true)
			{
                // Both the local name and the meta namespace must match, so an end tag with the
                // same local name in another namespace does not end the loop.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == nameSpace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

                reader.XmlReader.Read();
			}
		}
        /// <summary>
        /// Returns a deep copy of this document statistic object.
        /// </summary>
        /// <returns>A deep copy of this document statistic object.</returns>
        public DocumentStatistic Clone()
        {
            // All fields are ints, so copying them one by one gives a fully independent object;
            // later changes to the copy's counts do not affect this instance.
            DocumentStatistic documentStatistic = new DocumentStatistic();
            documentStatistic.pageCount = this.pageCount;
            documentStatistic.tableCount = this.tableCount;
            documentStatistic.drawCount = this.drawCount;
            documentStatistic.imageCount = this.imageCount;
            documentStatistic.objectCount = this.objectCount;
            documentStatistic.oleObjectCount = this.oleObjectCount;
            documentStatistic.paragraphCount = this.paragraphCount;
            documentStatistic.wordCount = this.wordCount;
            documentStatistic.characterCount = this.characterCount;
            documentStatistic.rowCount = this.rowCount;
            documentStatistic.frameCount = this.frameCount;
            documentStatistic.sentanceCount = this.sentanceCount;
            documentStatistic.syllableCount = this.syllableCount;
            documentStatistic.nonWhitespaceCharacterCount = this.nonWhitespaceCharacterCount;
            documentStatistic.cellCount = this.cellCount;

            return documentStatistic;
        }
        /// <summary>
        /// Returns the xml representation of this object.
        /// </summary>
        /// <returns>XML representation of this object.</returns>
        public override string ToString()
        {
            // Builds the attribute list by appending one ` meta:name="value"` piece for each count
            // that is zero or more. The output order is fixed here and differs from the parse
            // order: ole-object-count comes before object-count, and row-count and cell-count come
            // last.
            string documentStatistic = "";

            // Worked example: with pageCount 3, wordCount 0 and every other count -1, the result
            // is <meta:document-statistic meta:page-count="3" meta:word-count="0"/>.
            if (pageCount > -1)
            {
                documentStatistic += " meta:page-count=\"" + pageCount.ToString() + "\"";
            }

            if (tableCount > -1)
            {
                documentStatistic += " meta:table-count=\"" + tableCount.ToString() + "\"";
            }

            if (drawCount > -1)
            {
                documentStatistic += " meta:draw-count=\"" + drawCount.ToString() + "\"";
            }

            if (imageCount > -1)
            {
                documentStatistic += " meta:image-count=\"" + imageCount.ToString() + "\"";
            }
          
            if (oleObjectCount > -1)
            {
                documentStatistic += " meta:ole-object-count=\"" + oleObjectCount.ToString() + "\"";
            }

            if (objectCount > -1)
            {
                documentStatistic += " meta:object-count=\"" + objectCount.ToString() + "\"";
            }

            if (paragraphCount > -1)
            {
                documentStatistic += " meta:paragraph-count=\"" + paragraphCount.ToString() + "\"";
            }

            if (wordCount > -1)
            {
                documentStatistic += " meta:word-count=\"" + wordCount.ToString() + "\"";
            }

            if (characterCount > -1)
            {
                documentStatistic += " meta:character-count=\"" + characterCount.ToString() + "\"";
            }

            if (frameCount > -1)
            {
                documentStatistic += " meta:frame-count=\"" + frameCount.ToString() + "\"";
            }

            if (sentanceCount > -1)
            {
                documentStatistic += " meta:sentance-count=\"" + sentanceCount.ToString() + "\"";
            }

            if (syllableCount > -1)
            {
                documentStatistic += " meta:syllable-count=\"" + syllableCount.ToString() + "\"";
            }

            if (nonWhitespaceCharacterCount > -1)
            {
                documentStatistic += " meta:non-whitespace-character-count=\"" + nonWhitespaceCharacterCount.ToString() + "\""; 
            }

            if (rowCount > -1)
            {
                documentStatistic += " meta:row-count=\"" + rowCount.ToString() + "\"";
            }

            if (cellCount > -1)
            {
                documentStatistic += " meta:cell-count=\"" + cellCount.ToString() + "\"";
            }

            // The element is always returned in self-closing form. With every count unset this is
            // <meta:document-statistic/>. Values are integers written with ToString, so no XML
            // escaping is needed.
            return "<meta:document-statistic" + documentStatistic + "/>";
        }
        /// <summary>
        /// Gets or sets number of pages.
        /// </summary>
		public int PageCount
		{
			get
			{
				return pageCount;
			}
			// No validation: setting -1, or any negative number, hides the page count from
			// ToString, and 0 is written as an explicit zero.
			set
			{
				this.pageCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of tables.
        /// </summary>
		public int TableCount
		{
			get
			{
				return tableCount;
			}
			// As with every setter here, the value is stored as given; ToString decides from its
			// sign whether the attribute appears.
			set
			{
				this.tableCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of draws.
        /// </summary>
        public int DrawCount
        {
            get
            {
                return drawCount;
            }
            set
            {
                this.drawCount = value;
            }
        }
        /// <summary>
        /// Gets or sets number of images.
        /// </summary>
		public int ImageCount
		{
			get
			{
				return imageCount;
			}
			set
			{
				this.imageCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of objects.
        /// </summary>
        public int ObjectCount
        {
            get
            {
                return objectCount;
            }
            // The object count is written after the OLE object count in ToString, though it is
            // read before it.
            set
            {
                this.objectCount = value;
            }
        }
        /// <summary>
        /// Gets or sets number of OLE objects.
        /// </summary>
		public int OleObjectCount
		{
			get
			{
				return oleObjectCount;
			}
			set
			{
				this.oleObjectCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of paragraphs.
        /// </summary>
		public int ParagraphCount
		{
			get
			{
				return paragraphCount;
			}
			set
			{
				this.paragraphCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of words.
        /// </summary>
		public int WordCount
		{
			get
			{
				return wordCount;
			}
			set
			{
				this.wordCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of characters.
        /// </summary>
		public int CharacterCount
		{
			get
			{
				return characterCount;
			}
			set
			{
				this.characterCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of rows.
        /// </summary>
		public int RowCount
		{
			get
			{
				return rowCount;
			}
			// The row count is written near the end of the attribute list, after
			// non-whitespace-character-count, not in the position where it is parsed.
			set
			{
				this.rowCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of frames.
        /// </summary>
		public int FrameCount
		{
			get
			{
				return frameCount;
			}
			set
			{
				this.frameCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of sentences.
        /// </summary>
		public int SentanceCount
		{
			get
			{
				return sentanceCount;
			}
			// Property and field keep the same spelling as the XML attribute they map to, so
			// renaming any one of them alone would break the match between the property, Parse and
			// ToString.
			set
			{
				this.sentanceCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of syllables.
        /// </summary>
        public int SyllableCount
		{
			get
			{
				return syllableCount;
			}
			set
			{
				this.syllableCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of non-whitespace characters.
        /// </summary>
		public int NonWhitespaceCharacterCount
		{
			get
			{
				return nonWhitespaceCharacterCount;
			}
			// This count is separate from CharacterCount; the class never derives one from the
			// other or checks that they agree.
			set
			{
				this.nonWhitespaceCharacterCount = value;
			}
		}
        /// <summary>
        /// Gets or sets number of cells.
        /// </summary>
		public int CellCount
		{
			get
			{
				return cellCount;
			}
			// The cell count is the last attribute ToString writes; a negative value leaves it out
			// of the output.
			set
			{
				this.cellCount = value;
			}
		}
        
	}
}
