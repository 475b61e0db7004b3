using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents a line break element between two lines of text.
	/// </summary>
	public class TextLineBreak : ITextParagraphContent
	{
        /// <summary>
        /// Initialised so that every delegating property below works without a null check, even
        /// when no rPr was parsed.
        /// </summary>
        private TextRunProperties properties = new TextRunProperties();

		/// <summary>
        /// Default constructor.
		/// </summary>
		public TextLineBreak()
		{

		}

        /// <summary>
        /// The reader is expected to be on the start of a br element.
        /// </summary>
        internal TextLineBreak(AXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(AXmlReader reader)
        {
            // Reads until the br end tag, or stops at once when br is self-closing; the caller's
            // Read then moves past it.
            while (!(reader.XmlReader.LocalName == "br" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // A later rPr replaces an earlier one, so only the last rPr inside br is kept.
                    properties = new TextRunProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new instance of the TextLineBreak class.
        /// </summary>
        public TextLineBreak Clone()
        {
            // The properties are deep-copied so the clone's formatting can change independently of
            // the source.
            TextLineBreak lineBreak = new TextLineBreak();
            lineBreak.properties = properties.Clone();
            return lineBreak;
        }
        ITextParagraphContent ITextParagraphContent.Clone()
        {
            return Clone();
        }

		/// <summary>
        /// Returns a string that represents the current line break.
		/// </summary>
        /// <returns>String that represents the current line break.</returns>
		public override string ToString()
		{
            // Always written with separate start and end tags, even when there are no run
            // properties.
            string xml = "<a:br>";

            string propertiesXml = properties.ToString();

            // Run properties are only included when they produce markup, so a line break with no
            // formatting writes just the start and end tags.
            if (!string.IsNullOrEmpty(propertiesXml))
            {
                xml += propertiesXml;
            }

            xml += "</a:br>";

            return xml;
		}

        /// <summary>
        /// Gets or sets a string containing a language code for a secondary language to be used if this language is East Asian.
        /// </summary>
        public string AlternativeLanguage
        {
            // This property and all those below read and write the shared run properties object
            // directly, so any change shows in ToString and is carried over by Clone.
            get { return properties.AlternativeLanguage; }
            set { properties.AlternativeLanguage = value; }
        }

        /// <summary>
        /// Gets or sets the bold attribute, which describes whether a run of text is displayed in a bold style.
        /// </summary>
        public bool Bold
        {
            get { return properties.Bold; }
            set { properties.Bold = value; }
        }

        /// <summary>
        /// Gets or sets the percentage of point size to raise or lower text.
        /// </summary>
        public int Baseline
        {
            get { return properties.Baseline; }
            set { properties.Baseline = value; }
        }

        /// <summary>
        /// Gets or sets the hyperlinked target.
        /// </summary>
        public string BookmarkLinkTarget
        {
            get { return properties.BookmarkLinkTarget; }
            set { properties.BookmarkLinkTarget = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the capitalization that is to be applied to the text of a given run when displayed.
        /// </summary>
        public TextCapsType Cap
        {
            get { return properties.Cap; }
            set { properties.Cap = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the run of text has been modified since the last save operation.
        /// </summary>
        public bool Dirty
        {
            get { return properties.Dirty; }
            set { properties.Dirty = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the run of text has been checked for spelling errors.
        /// </summary>
        public bool SpellingError
        {
            get { return properties.SpellingError; }
            set { properties.SpellingError = value; }
        }

        /// <summary>
        /// Gets or sets the italic attribute that describes whether a run of text is displayed in an italic style.
        /// </summary>
        public bool Italic
        {
            get { return properties.Italic; }
            set { properties.Italic = value; }
        }

        /// <summary>
        /// Gets or sets the minimum font size at which character level kerning occurs for this run of text.
        /// </summary>
        public int Kerning
        {
            get { return properties.Kerning; }
            set { properties.Kerning = value; }
        }

        /// <summary>
        /// Gets or sets a value that describes whether the specified text has Kumimoji tags to separate them from the other text in an East Asian document.
        /// </summary>
        public bool Kumimoji
        {
            get { return properties.Kumimoji; }
            set { properties.Kumimoji = value; }
        }

        /// <summary>
        /// Gets or sets the string language code that is to be used to format this text.
        /// </summary>
        public string Language
        {
            get { return properties.Language; }
            set { properties.Language = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether spell checking shall be ignored for the specified text.
        /// </summary>
        public bool NoProofing
        {
            get { return properties.NoProofing; }
            set { properties.NoProofing = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a run of text is normalized.
        /// </summary>
        public bool NormalizeHeights
        {
            get { return properties.NormalizeHeights; }
            set { properties.NormalizeHeights = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the smart tag has been verified by user.
        /// </summary>
        public bool SmartTagClean
        {
            get { return properties.SmartTagClean; }
            set { properties.SmartTagClean = value; }
        }

        /// <summary>
        /// Gets or sets the unique smart tag identifier.
        /// </summary>
        public int SmartTagID
        {
            get { return properties.SmartTagID; }
            set { properties.SmartTagID = value; }
        }

        /// <summary>
        /// Gets or sets the spacing between characters in text.
        /// </summary>
        public int Spacing
        {
            get { return properties.Spacing; }
            set { properties.Spacing = value; }
        }

        /// <summary>
        /// Gets or sets a value which specifies the strike through effect for this run of text.
        /// </summary>
        public TextStrikeType Strike
        {
            get { return properties.Strike; }
            set { properties.Strike = value; }
        }

        /// <summary>
        /// Gets or sets the size of the corresponding region of text.
        /// </summary>
        public double FontSize
        {
            get { return properties.FontSize; }
            set { properties.FontSize = value; }
        }

        /// <summary>
        /// Gets or sets a value which specifies the underline that is to be applied to this run of text.
        /// </summary>
        public TextUnderlineType Underline
        {
            get { return properties.Underline; }
            set { properties.Underline = value; }
        }

        /// <summary>
        /// Gets or sets a PictureFill object, whose properties are used to define picture fill.
        /// </summary>
        public PictureFill PictureFill
        {
            // Assigning null here passes null through to the run properties; how that is written
            // out is decided by TextRunProperties.
            get { return properties.PictureFill; }
            set { properties.PictureFill = value; }
        }

        /// <summary>
        /// Gets or sets a ComplexScriptFont object which specifies the complex script font typeface that is to be applied to this run of text.
        /// </summary>
        public ComplexScriptFont ComplexScriptFont
        {
            get { return properties.ComplexScriptFont; }
            set { properties.ComplexScriptFont = value; }
        }

        /// <summary>
        /// Gets or sets a EastAsianFont object which specifies the East Asian typeface that is to be applied to a run of text.
        /// </summary>
        public EastAsianFont EastAsianFont
        {
            get { return properties.EastAsianFont; }
            set { properties.EastAsianFont = value; }
        }

        /// <summary>
        /// Gets or sets an Outline object, whose properties are used to create a border around text.
        /// </summary>
        public Outline Outline
        {
            get { return properties.Outline; }
            set { properties.Outline = value; }
        }
	}
}
