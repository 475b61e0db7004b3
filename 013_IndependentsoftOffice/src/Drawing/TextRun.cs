using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Generic text run object. This element is the lowest level text separation mechanism inside a text paragraph.
	/// </summary>
	public class TextRun : ITextParagraphContent
	{
		private string text;
		/// <summary>
		/// Made up front so every formatting accessor below can reach it on a new run with no null
		/// check. Parse and Clone swap in a new instance rather than editing this one.
		/// </summary>
		private TextRunProperties properties = new TextRunProperties();
		/// <summary>
		/// Initializes a new instance of the TextRun class.
		/// </summary>
		public TextRun()
		{
		}

		/// <summary>
		/// Initializes a new instance of the TextRun class.
		/// </summary>
		public TextRun(string text)
		{
			// Only the text is set; the formatting keeps the defaults from the field.
			this.text = text;
		}

		internal TextRun(XmlPartReaderExtended reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// The reader must already be on the opening r element. Child elements are read one by one
		/// until the matching end tag, or at once when the r element is empty.
		/// </summary>
		private void Parse(XmlPartReaderExtended reader)
		{
			while(true)
			{
				if(reader.Reader.LocalName == "rPr" && reader.Reader.NamespaceURI == OfficeDocument.DrawingNamespace && reader.Reader.IsStartElement())
				{
					// Replaces the default set made at the field. If the markup holds more than
					// one rPr, the last one read wins.
					properties = new TextRunProperties(reader);
				}
				else if(reader.Reader.LocalName == "t" && reader.Reader.NamespaceURI == OfficeDocument.DrawingNamespace && reader.Reader.IsStartElement())
				{
					// When more than one t element appears, the last one read wins. A run with no
					// t keeps text null, not empty.
					text = reader.ReadInnerText();
				}

				// Runs after the child checks, so an empty start tag ends the loop on its first
				// pass with the defaults kept. Only an end tag or empty tag for r stops the loop;
				// end tags of child elements fall through to Read.
				if(reader.Reader.LocalName == "r" && reader.Reader.NamespaceURI == OfficeDocument.DrawingNamespace && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				
				// Moves past any node that was not the end of the run, including unknown children,
				// which are skipped without being stored.
				reader.Reader.Read();
			}	
		}

		public TextRun Clone()
		{
			TextRun copy = new TextRun();
			// The formatting is cloned, not shared, so changing the copy's formatting leaves this
			// run unchanged. The text string can be shared because strings are immutable.
			copy.properties = properties.Clone();
			copy.text = text;

			return copy;
		}

		/// <summary>
		/// Lets paragraph code that only knows the interface get a full copy that includes the
		/// run's formatting.
		/// </summary>
		ITextParagraphContent ITextParagraphContent.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			// This local and the next one hide the fields of the same names, so the fields are
			// reached through this.
			string text = "";
			string properties = this.properties.ToString();

			// An empty formatting string adds nothing, so a run with default formatting writes
			// just its text and closing tag.
			if(!string.IsNullOrEmpty(properties))
			{
				text += properties;
			}

			// Null text leaves out the t element, while an empty string still writes an empty t
			// element. Parsing maps these back the same way.
			if(this.text != null)
			{
				// The text is passed through Util.Encode before it goes between the tags.
				text += " <t>" + Util.Encode(this.text) + "</t>";
			}

			// Always added, even when both formatting and text are missing.
			text += " </r>";
			
			return text;
		}

		/// <summary>
		/// Gets or sets the contents of the text run.
		/// </summary>
		public string Text
		{
			get{ return text;}
			set{ text = value;}
		}

		/// <summary>
		/// Gets or sets the picture fill info for the run of text. 
		/// </summary>
		public PictureFill PictureFill
		{
			// This and every accessor below read and write straight through to the current
			// formatting object. A value set before Parse or before a copy is taken belongs to the
			// formatting object that was current at that time.
			get{ return properties.PictureFill;}
			set{ properties.PictureFill = value;}
		}	
		
		/// <summary>
		/// Gets or sets Font information for the run of text.
		/// </summary>
		public ComplexScriptFont ComplexScriptFont
		{
			get{ return properties.ComplexScriptFont;}
			set{ properties.ComplexScriptFont = value;}
		}

		/// <summary>
		/// Gets or sets the East Asian font for the run of text.
		/// </summary>
		public EastAsianFont EastAsianFont
		{
			get{ return properties.EastAsianFont;}
			set{ properties.EastAsianFont = value;}
		}
		
		/// <summary>
		/// Gets or sets the effect DAG element that is used as a container object and in the document. This element holds a directed acyclic graph of effects that funnel from the unmodified image of the DrawingML object or text to the altered object that is visibly displayed in the document.
		/// </summary>
		public EffectDag EffectDag
		{
			get{ return properties.EffectDag;}
			set{ properties.EffectDag = value;}
		}
		
		/// <summary>
		/// Gets or sets the effect list element that specifies all the effects that are to be applied to an object in the document.
		/// </summary>
		public EffectList EffectList
		{
			get{ return properties.EffectList;}
			set{ properties.EffectList = value;}
		}
		
		/// <summary>
		/// Gets or sets the gradient fill info for the run of text.
		/// </summary>
		public GradientFill GradientFill
		{
			get{ return properties.GradientFill;}
			set{ properties.GradientFill = value;}
		}
				
		/// <summary>
		/// Gets or sets the group fill info for the run of text.
		/// </summary>
		public GroupFill GroupFill
		{
			get{ return properties.GroupFill;}
			set{ properties.GroupFill = value;}
		}
		
		/// <summary>
		/// Gets or sets the highlight color element that specifies the color to be used for the highlighting of the run.
		/// </summary>
		public HighlightColor HighlightColor
		{
			get{ return properties.HighlightColor;}
			set{ properties.HighlightColor = value;}
		}
				
		/// <summary>
		/// Gets or sets the Latin font information for a run of text. 
		/// </summary>
		public LatinFont LatinFont
		{
			get{ return properties.LatinFont;}
			set{ properties.LatinFont = value;}
		}
		
		/// <summary>
		///  Gets or sets the outline for a run of text. 
		/// </summary>
		public Outline Outline
		{
			get{ return properties.Outline;}
			set{ properties.Outline = value;}
		}
		
		/// <summary>
		///  Gets or sets the no fill for a text run formatting. 
		/// </summary>
		public NoFill NoFill
		{
			get{ return properties.NoFill;}
			set{ properties.NoFill = value;}
		}
		
		/// <summary>
		///  Gets or sets the pattern fill element a run of text. 
		/// </summary>
		public PatternFill PatternFill
		{
			get{ return properties.PatternFill;}
			set{ properties.PatternFill = value;}
		}
		
		/// <summary>
		///  Gets or sets the solid fill element for an run of text. 
		/// </summary>
		public SolidFill SolidFill
		{
			get{ return properties.SolidFill;}
			set{ properties.SolidFill = value;}
		}
			
		/// <summary>
		///  Gets or sets the symbol font element for text a run.
		/// </summary>
		public SymbolFont SymbolFont
		{
			get{ return properties.SymbolFont;}
			set{ properties.SymbolFont = value;}
		}		
		
		/// <summary>
		/// Gets or sets the underline fill element for a run of text. 
		/// </summary>
		public UnderlineFill UnderlineFill
		{
			get{ return properties.UnderlineFill;}
			set{ properties.UnderlineFill = value;}
		}
		
		/// <summary>
		/// Gets or sets whether the underline fill follows the text fill for a run of text. 
		/// </summary>
		public bool UnderlineFillPropertiesFollowText
		{
			get{ return properties.UnderlineFillPropertiesFollowText;}
			set{ properties.UnderlineFillPropertiesFollowText = value;}
		}
			
		/// <summary>
		/// Gets or sets the underline stroke element for a run of text. 
		/// </summary>
		public UnderlineStroke UnderlineStroke
		{
			get{ return properties.UnderlineStroke ;}
			set{ properties.UnderlineStroke  = value;}
		}
	
		/// <summary>
		/// Gets or sets the element for underline that follows text info for a run of text.
		/// </summary>
		public bool UnderlineFollowsText
		{
			get{ return properties.UnderlineFollowsText;}
			set{ properties.UnderlineFollowsText = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies an alternate language for to use by east Asian fonts for the run of text. 
		///The text is to be specified in a RFC 3066 language code in ISO 639.
		/// </summary>
		public string AlternativeLanguage
		{
			get{ return properties.AlternativeLanguage;}
			set{ properties.AlternativeLanguage = value;}
		}
		
		/// <summary>
		/// Gets or sets the bold element for a run of text.
		/// </summary>
		public bool Bold
		{
			get{ return properties.Bold;}
			set{ properties.Bold = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies the level for a run of text. 
		/// A positive value specifies a superscript, while a negative value specifies a subscript.
		/// </summary>
		public int Baseline
		{
			get{ return properties.Baseline;}
			set{ properties.Baseline = value;}
		}

		/// <summary>
		///  Gets or sets the URI for the bookmark for a run of text.
		/// </summary>
		public string BookmarkLinkTarget
		{
			get{ return properties.BookmarkLinkTarget;}
			set{ properties.BookmarkLinkTarget = value;}
		}

		/// <summary>
		/// Gets or sets the capitalization for a run of text.
		/// </summary>
		public TextCapsType Cap
		{
			get{ return properties.Cap;}
			set{ properties.Cap = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies the text for a run of text is "dirty".
		/// </summary>
		public bool Dirty
		{
			get{ return properties.Dirty;}
			set{ properties.Dirty = value;}
		}
		
		/// <summary>
		/// Gets or sets the element that specifies the spelling state for a run of text. 
		/// </summary>
		public bool SpellingError
		{
			get{ return properties.SpellingError;}
			set{ properties.SpellingError = value;}
		}

		/// <summary>
		/// Gets or sets an element that specifies whether a run of text is formatted as italic.
		/// </summary>
		public bool Italic
		{
			get{ return properties.Italic;}
			set{ properties.Italic = value;}
		}

		/// <summary>
		/// Gets or sets the minimum font size at which character kerning shall occur for this run of text.
		/// </summary>
		public int Kerning
		{
			get{ return properties.Kerning;}
			set{ properties.Kerning = value;}
		}

		/// <summary>
		/// Gets or sets the kumimoji setting for the run of text.
		/// </summary>
		public bool Kumimoji
		{
			get{ return properties.Kumimoji;}
			set{ properties.Kumimoji = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies the language for the run of text. 
		/// The text to be specified in a RFC 3066 language code in ISO 639.
		/// </summary>
		public string Language
		{
			get{ return properties.Language;}
			set{ properties.Language = value;}
		}

		/// <summary>
		/// This element specifies whether spell checking shall be ignored for a run of text.
		/// </summary>
		public bool NoProofing
		{
			get{ return properties.NoProofing;}
			set{ properties.NoProofing = value;}
		}

		/// <summary>
		/// This element specifies whether uppercase and lowercase characters shall be
		/// rendered with a single height for a run of text.
		/// </summary>
		public bool NormalizeHeights
		{
			get{ return properties.NormalizeHeights;}
			set{ properties.NormalizeHeights = value;}
		}
			
		/// <summary>
		/// Gets or sets an element that specifies whether a run of text is to be rendered as "clean".
		/// </summary>
		public bool SmartTagClean
		{
			get{ return properties.SmartTagClean    ;}
			set{ properties.SmartTagClean  = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies the ID of the smart tag used for the run of text. 
		/// </summary>
		public int SmartTagID
		{
			get{ return properties.SmartTagID;}
			set{ properties.SmartTagID = value;}
		}

		/// <summary>
		/// Gets or sets the element that specifies the spacing of characters in a run of text.
		/// </summary>
		public int Spacing
		{
			get{ return properties.Spacing;}
			set{ properties.Spacing = value;}
		}
			
		/// <summary>
		/// Gets or sets element that specifies the strike through for the run of text.
		/// </summary>
		public TextStrikeType Strike
		{
			get{ return properties.Strike;}
			set{ properties.Strike = value;}
		}

		/// <summary>
		/// Gets or sets the font size for the run of text.
		/// </summary>
		public double FontSize
		{
			get{ return properties.FontSize;}
			set{ properties.FontSize = value;}
		}
			
		/// <summary>
		/// Gets or sets the element that specifies the underline stroke formatting for run of text.
		/// </summary>
		public TextUnderlineType Underline
		{
			get{ return properties.Underline;}
			set{ properties.Underline  = value;}
		}		
	}
}
