/*
 * Models a DrawingML line break inside a paragraph, together with the run formatting attached to
 * it. The internal constructor hands an XML reader to Parse, which reads an optional rPr child
 * into a TextRunProperties. ToString writes the break back as an a:br element, and Clone copies
 * it. Every public property forwards to that one TextRunProperties object, so reading or setting
 * the formatting and serializing it all go through the same shared state.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class TextLineBreak : ITextParagraphContent
	{
		/// <summary>
		/// Starts as an empty TextRunProperties, so the forwarding properties, Clone and ToString
		/// all work on a break made with the public constructor.
		/// </summary>
		private TextRunProperties properties = new TextRunProperties();

		public TextLineBreak()
		{

		}

		/// <summary>
		/// Expects the reader on the br start element. It returns with the reader on the br end tag
		/// or on the empty br element, and the paragraph parser then reads past that node.
		/// </summary>
		internal TextLineBreak(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string breakElementName = "br";

			// Steps one node at a time until the closing br is reached. For a self-closing br the
			// first pass breaks at once without reading anything, so rPr keeps its default.
			while (true)
			{
				if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					// Only a start element triggers parsing, so meeting an rPr end tag in this
					// loop leaves the parsed properties alone.
					if (reader.XmlReader.IsStartElement())
					{
						properties = new TextRunProperties(reader);
					}
				}

				if (reader.XmlReader.LocalName == breakElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		public TextLineBreak Clone()
		{
			TextLineBreak copy = new TextLineBreak();
			copy.properties = properties.Clone();
			return copy;
		}

		/// <summary>
		/// This explicit interface implementation lets TextParagraph.Clone copy its mixed content
		/// list through ITextParagraphContent, while the public Clone still returns a
		/// TextLineBreak.
		/// </summary>
		ITextParagraphContent ITextParagraphContent.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Always emits an opening and a closing a:br tag, never a self-closing one. The run
		/// properties go between them only when TextRunProperties.IsEmpty finds that their
		/// serialized form carries something. For a break with default formatting, the result is
		/// just the two tags.
		/// </summary>
		public override string ToString()
		{
			string xml = "<a:br>";

			// The local variable shadows the field, which is why the field is reached through
			// this.
			string properties = this.properties.ToString();

			if(!TextRunProperties.IsEmpty(properties))
			{
				xml += properties;
			}

			xml += "</a:br>";

			return xml;
		}


        /// <summary>
        /// All properties from here down read and write the shared TextRunProperties field. A
        /// change therefore appears in the next ToString and is carried into a Clone.
        /// </summary>
        public string AlternativeLanguage
        {
            get { return properties.AlternativeLanguage; }
            set { properties.AlternativeLanguage = value; }
        }

        public bool Bold
        {
            get { return properties.Bold; }
            set { properties.Bold = value; }
        }

        public int Baseline
        {
            get { return properties.Baseline; }
            set { properties.Baseline = value; }
        }

        public string BookmarkLinkTarget
        {
            get { return properties.BookmarkLinkTarget; }
            set { properties.BookmarkLinkTarget = value; }
        }

        public TextCapsType Cap
        {
            get { return properties.Cap; }
            set { properties.Cap = value; }
        }

        public bool Dirty
        {
            get { return properties.Dirty; }
            set { properties.Dirty = value; }
        }

        public bool SpellingError
        {
            get { return properties.SpellingError; }
            set { properties.SpellingError = value; }
        }

        public bool Italic
        {
            get { return properties.Italic; }
            set { properties.Italic = value; }
        }

        public int Kerning
        {
            get { return properties.Kerning; }
            set { properties.Kerning = value; }
        }

        public bool Kumimoji
        {
            get { return properties.Kumimoji; }
            set { properties.Kumimoji = value; }
        }

        public string Language
        {
            get { return properties.Language; }
            set { properties.Language = value; }
        }

        public bool NoProofing
        {
            get { return properties.NoProofing; }
            set { properties.NoProofing = value; }
        }

        public bool NormalizeHeights
        {
            get { return properties.NormalizeHeights; }
            set { properties.NormalizeHeights = value; }
        }

        public bool SmartTagClean
        {
            get { return properties.SmartTagClean; }
            set { properties.SmartTagClean = value; }
        }

        public int SmartTagID
        {
            get { return properties.SmartTagID; }
            set { properties.SmartTagID = value; }
        }

        public int Spacing
        {
            get { return properties.Spacing; }
            set { properties.Spacing = value; }
        }

        public TextStrikeType Strike
        {
            get { return properties.Strike; }
            set { properties.Strike = value; }
        }

        public double FontSize
        {
            get { return properties.FontSize; }
            set { properties.FontSize = value; }
        }

        public TextUnderlineType Underline
        {
            get { return properties.Underline; }
            set { properties.Underline = value; }
        }

        public PictureFill PictureFill
        {
            get { return properties.PictureFill; }
            set { properties.PictureFill = value; }
        }

        public ComplexScriptFont ComplexScriptFont
        {
            get { return properties.ComplexScriptFont; }
            set { properties.ComplexScriptFont = value; }
        }

        public EastAsianFont EastAsianFont
        {
            get { return properties.EastAsianFont; }
            set { properties.EastAsianFont = value; }
        }

        public Outline Outline
        {
            get { return properties.Outline; }
            set { properties.Outline = value; }
        }
	}
}
