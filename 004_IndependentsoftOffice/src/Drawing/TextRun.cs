/*
 * Represents one text run inside a DrawingML paragraph: an optional text string plus a
 * TextRunProperties object that holds its formatting. Parse reads an "r" element, taking the rPr
 * child as the formatting and the t child as the text, and stops at the run's end tag. ToString
 * writes the run back as "<a:r>", with formatting included only when TextRunProperties.IsEmpty
 * does not report it empty, and with the text escaped. Nearly all public properties forward to the
 * held TextRunProperties, so callers can format a run without touching that object. Clone copies
 * the text and clones the formatting.
 */
namespace Independentsoft.Office.Drawing
{
    public class TextRun : ITextParagraphContent
    {
        /// <summary>
        /// Gives code in the same assembly direct access to the formatting object. Every forwarding
        /// property below reads and writes through whatever object is stored here, so replacing it
        /// replaces all of them at once.
        /// </summary>
        internal TextRunProperties Properties
        {
            get
            {
                return properties;
            }
            set
            {
                properties = value;
            }
        }

        /// <summary>
        /// Starts as an empty instance, so a run created in code can be formatted straight away
        /// through the forwarding properties.
        /// </summary>
        private TextRunProperties properties = new TextRunProperties();
        /// <summary>
        /// Null means the run has no text, and ToString then writes no "&lt;a:t&gt;" element.
        /// </summary>
        private string text;

        public TextRun()
        {
        }

        public TextRun(string text)
        {
            this.text = text;
        }

        internal TextRun(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader is expected to be on the start of an "r" element. Each pass checks the
        /// current node, then advances one node, until the "r" end tag or a self-closing "r" is
        /// reached.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "r";

            while (true)
            {
                if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default formatting object with the one read from rPr.
                    properties = new TextRunProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "t" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // If several t elements appear, the last one read wins.
                    text = reader.ReadString();
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public TextRun Clone()
        {
            TextRun textRunCopy = new TextRun();

            // The formatting is cloned so the copy can be restyled independently. The text string
            // is shared, which is safe because strings are immutable.
            textRunCopy.properties = properties.Clone();

            textRunCopy.text = text;

            return textRunCopy;
        }

        /// <summary>
        /// The explicit interface version returns the typed copy, so cloning through
        /// ITextParagraphContent gives the same result as calling Clone directly.
        /// </summary>
        ITextParagraphContent ITextParagraphContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // For a run with null text whose formatting is reported empty, the result is just
            // "<a:r></a:r>".
            string runString = "<a:r>";

            string runProperties = properties.ToString();

            // The formatting is serialised first and added only when TextRunProperties.IsEmpty
            // does not classify the string as empty.
            if (!TextRunProperties.IsEmpty(runProperties))
            {
                runString += runProperties;
            }
            
            if (text != null)
            {
                // The text goes through Util.EncodeEscapeCharacters before being placed inside the
                // t element.
                runString = runString + "<a:t>" + Util.EncodeEscapeCharacters(text) + "</a:t>";
            }

            runString += "</a:r>";

            return runString;
       }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// This and the following properties each read and write the member of the same name on the
        /// held TextRunProperties. They store no state of their own in TextRun.
        /// </summary>
        public PictureFill PictureFill
        {
            get
            {
                return properties.PictureFill;
            }
            set
            {
                properties.PictureFill = value;
            }
        }

        public ComplexScriptFont ComplexScriptFont
        {
            get
            {
                return properties.ComplexScriptFont;
            }
            set
            {
                properties.ComplexScriptFont = value;
            }
        }

        public EastAsianFont EastAsianFont
        {
            get
            {
                return properties.EastAsianFont;
            }
            set
            {
                properties.EastAsianFont = value;
            }
        }
        
        public EffectDag EffectDag
        {
            get
            {
                return properties.EffectDag;
            }
            set
            {
                properties.EffectDag = value;
            }
        }

        public EffectList EffectList
        {
            get
            {
                return properties.EffectList;
            }
            set
            {
                properties.EffectList = value;
            }
        }

        public GradientFill GradientFill
        {
            get
            {
                return properties.GradientFill;
            }
            set
            {
                properties.GradientFill = value;
            }
        }

        public GroupFill GroupFill
        {
            get
            {
                return properties.GroupFill;
            }
            set
            {
                properties.GroupFill = value;
            }
        }
        
        public HighlightColor HighlightColor
        {
            get
            {
                return properties.HighlightColor;
            }
            set
            {
                properties.HighlightColor = value;
            }
        }

        public LatinFont LatinFont
        {
            get
            {
                return properties.LatinFont;
            }
            set
            {
                properties.LatinFont = value;
            }
        }

        public Outline Outline
        {
            get
            {
                return properties.Outline;
            }
            set
            {
                properties.Outline = value;
            }
        }

        public NoFill NoFill
        {
            get
            {
                return properties.NoFill;
            }
            set
            {
                properties.NoFill = value;
            }
        }

        public PatternFill PatternFill
        {
            get
            {
                return properties.PatternFill;
            }
            set
            {
                properties.PatternFill = value;
            }
        }

        public SolidFill SolidFill
        {
            get
            {
                return properties.SolidFill;
            }
            set
            {
                properties.SolidFill = value;
            }
        }

        public SymbolFont SymbolFont
        {
            get
            {
                return properties.SymbolFont;
            }
            set
            {
                properties.SymbolFont = value;
            }
        }

        public UnderlineFill UnderlineFill
        {
            get
            {
                return properties.UnderlineFill;
            }
            set
            {
                properties.UnderlineFill = value;
            }
        }

        /// <summary>
        /// Forwards to a different member than UnderlineFollowsText below. The two are separate
        /// settings on the properties object.
        /// </summary>
        public bool UnderlineFillPropertiesFollowText
        {
            get
            {
                return properties.UnderlineFillPropertiesFollowText;
            }
            set
            {
                properties.UnderlineFillPropertiesFollowText = value;
            }
        }

        public UnderlineStroke UnderlineStroke
        {
            get
            {
                return properties.UnderlineStroke;
            }
            set
            {
                properties.UnderlineStroke = value;
            }
        }

        public bool UnderlineFollowsText
        {
            get
            {
                return properties.UnderlineFollowsText;
            }
            set
            {
                properties.UnderlineFollowsText = value;
            }
        }
        
        public string AlternativeLanguage
        {
            get
            {
                return properties.AlternativeLanguage;
            }
            set
            {
                properties.AlternativeLanguage = value;
            }
        }
        
        /// <summary>
        /// Bold, Italic and the other run flags are stored only on the properties object, so they
        /// appear in ToString output only through its serialisation.
        /// </summary>
        public bool Bold
        {
            get
            {
                return properties.Bold;
            }
            set
            {
                properties.Bold = value;
            }
        }
    
        public int Baseline
        {
            get
            {
                return properties.Baseline;
            }
            set
            {
                properties.Baseline = value;
            }
        }
        
        public string BookmarkLinkTarget
        {
            get
            {
                return properties.BookmarkLinkTarget;
            }
            set
            {
                properties.BookmarkLinkTarget = value;
            }
        }

        public TextCapsType Cap
        {
            get
            {
                return properties.Cap;
            }
            set
            {
                properties.Cap = value;
            }
        }
        
        public bool Dirty
        {
            get
            {
                return properties.Dirty;
            }
            set
            {
                properties.Dirty = value;
            }
        }
    
        public bool SpellingError
        {
            get
            {
                return properties.SpellingError;
            }
            set
            {
                properties.SpellingError = value;
            }
        }

        public bool Italic
        {
            get
            {
                return properties.Italic;
            }
            set
            {
                properties.Italic = value;
            }
        }

        public int Kerning
        {
            get
            {
                return properties.Kerning;
            }
            set
            {
                properties.Kerning = value;
            }
        }

        public bool Kumimoji
        {
            get
            {
                return properties.Kumimoji;
            }
            set
            {
                properties.Kumimoji = value;
            }
        }

        public string Language
        {
            get
            {
                return properties.Language;
            }
            set
            {
                properties.Language = value;
            }
        }

        public bool NoProofing
        {
            get
            {
                return properties.NoProofing;
            }
            set
            {
                properties.NoProofing = value;
            }
        }
        
        public bool NormalizeHeights
        {
            get
            {
                return properties.NormalizeHeights;
            }
            set
            {
                properties.NormalizeHeights = value;
            }
        }
 
        public bool SmartTagClean
        {
            get
            {
                return properties.SmartTagClean;
            }
            set
            {
                properties.SmartTagClean = value;
            }
        }

        public int SmartTagID
        {
            get
            {
                return properties.SmartTagID;
            }
            set
            {
                properties.SmartTagID = value;
            }
        }

        public int Spacing
        {
            get
            {
                return properties.Spacing;
            }
            set
            {
                properties.Spacing = value;
            }
        }

        public TextStrikeType Strike
        {
            get
            {
                return properties.Strike;
            }
            set
            {
                properties.Strike = value;
            }
        }
        
        /// <summary>
        /// Unlike the int-valued members, the font size is forwarded as a double.
        /// </summary>
        public double FontSize
        {
            get
            {
                return properties.FontSize;
            }
            set
            {
                properties.FontSize = value;
            }
        }
 
        /// <summary>
        /// The underline kind is set here, while its fill and stroke are set through the
        /// UnderlineFill and UnderlineStroke properties above.
        /// </summary>
        public TextUnderlineType Underline
        {
            get
            {
                return properties.Underline;
            }
            set
            {
                properties.Underline = value;
            }
        }
    }
}
