/*
 * Holds the character formatting of a WordprocessingML run and converts it to and from a w:rPr
 * element. The internal reader constructor walks the children of w:rPr once. It stores each
 * recognized element in a field and keeps a few special or foreign elements as raw XML strings.
 * ToString rebuilds w:rPr from those fields in a fixed element order, and Clone copies every field
 * into a new instance. Each field starts at a sentinel (ExtendedBoolean.False, int.MinValue, -1,
 * 0, null or a None enum value) that ToString treats as "not specified" and leaves out, so only
 * values set by parsing or through the public properties reach the output. The parsed flag, set
 * when reading finishes, changes what ToString returns when nothing else would be written.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word
{
    /// <summary>Represents a set of run properties.</summary>
    public class RunProperties
    {	
	    /// <summary>
	    /// These ExtendedBoolean toggles use False to mean "absent", and ToString writes nothing
	    /// for them. Parse only ever stores True or Off, never False. ToString writes True as the
	    /// bare element and any other non-False value as the element with w:val="0", so an explicit
	    /// "off" survives a round trip while an unset toggle disappears.
	    /// </summary>
	    internal ExtendedBoolean bold			    = ExtendedBoolean.False;
        internal ExtendedBoolean complexScriptBold  = ExtendedBoolean.False;
        internal ExtendedBoolean italic			    = ExtendedBoolean.False;
        internal ExtendedBoolean complexScriptItalic= ExtendedBoolean.False;
        internal ExtendedBoolean noProof            = ExtendedBoolean.False;
        /// <summary>
        /// Read from a W-namespace child whose local name is "w14". ToString writes it as
        /// w14:ligatures: standardContextual for True, standard for Off.
        /// </summary>
        internal ExtendedBoolean math               = ExtendedBoolean.False;
        internal ExtendedBoolean outline            = ExtendedBoolean.False;
        internal ExtendedBoolean capitalLetters	    = ExtendedBoolean.False;
        internal ExtendedBoolean shadow             = ExtendedBoolean.False;
        internal ExtendedBoolean imprint            = ExtendedBoolean.False;
        internal ExtendedBoolean emboss			    = ExtendedBoolean.False;
        /// <summary>
        /// Maps to w:vanish. The parsed fallback in ToString writes a literal w:vanish without
        /// consulting this field.
        /// </summary>
        internal ExtendedBoolean hiddenText		    = ExtendedBoolean.False;
        internal ExtendedBoolean webHiddenText	    = ExtendedBoolean.False;
        internal ExtendedBoolean smallCaps		    = ExtendedBoolean.False;      
        /// <summary>
        /// Maps to w:specVanish, which ToString writes near the end of the element list.
        /// </summary>
        internal ExtendedBoolean hiddenParagraphMark= ExtendedBoolean.False;
        internal ExtendedBoolean doubleStrikethrough= ExtendedBoolean.False;
        internal ExtendedBoolean singleStrikethrough= ExtendedBoolean.False;
        /// <summary>
        /// Maps to the w:cs toggle.
        /// </summary>
        internal ExtendedBoolean useComplexScriptFormating = ExtendedBoolean.False;
        internal ExtendedBoolean rightToLeft        = ExtendedBoolean.False;
        internal ExtendedBoolean snapToGrid         = ExtendedBoolean.False;

        /// <summary>
        /// int.MinValue marks "unset". ToString writes any larger value, including zero and
        /// negative numbers, so a lowered position such as -6 is still emitted.
        /// </summary>
        internal int position                = int.MinValue;        
        /// <summary>
        /// Compared against TextEffect.None in ToString; None means no w:effect element is written.
        /// </summary>
        internal TextEffect textEffect              = Word.TextEffect.None;
        /// <summary>
        /// EmphasisMarkType.None means no w:em element is written.
        /// </summary>
        internal EmphasisMarkType emphasisMark      = EmphasisMarkType.None;
        /// <summary>
        /// -1 marks "unset". ToString writes w:kern for 0 and every positive value.
        /// </summary>
        internal int fontKern                = -1;
        /// <summary>
        /// Null means no language element is written.
        /// </summary>
        internal Language language                  = null;

        /// <summary>
        /// Starts as an empty RunFonts rather than null. ToString writes it only when both non-null
        /// and reporting IsEmpty() false, so a fresh instance emits no w:rFonts.
        /// </summary>
        internal Fonts.RunFonts fonts             = new Fonts.RunFonts();
        /// <summary>
        /// Same sentinel rule as position: int.MinValue is unset, and any other value, negative or
        /// not, is written as w:spacing.
        /// </summary>
        internal int spacing                = int.MinValue;
        /// <summary>
        /// -1 marks "unset". 0 and larger values are written as w:sz exactly as stored, with no
        /// conversion.
        /// </summary>
        internal int fontSize               = -1;
        /// <summary>
        /// 0 marks "unset", and ToString writes w:w only for values above 0. The TextScale setter
        /// rejects values outside 1 to 600, so once set through the property this field cannot
        /// return to 0. Parse stores whatever Util.ParseInt returns without that check.
        /// </summary>
        internal int textScale                = 0;
        /// <summary>
        /// Null means no w:rStyle. ToString passes the name through Util.EncodeEscapeCharacters
        /// before placing it in the attribute.
        /// </summary>
        internal string styleName                 = null;
        /// <summary>
        /// Same -1 sentinel as fontSize, written as w:szCs.
        /// </summary>
        internal int complexScriptFontSize  = -1;
        /// <summary>
        /// Null means no underline element. Clone shares this object with the copy instead of
        /// cloning it.
        /// </summary>
        internal Underline underline                = null;
        /// <summary>
        /// VerticalAlignment.None means no w:vertAlign element.
        /// </summary>
        internal VerticalAlignment verticalAlignment  = VerticalAlignment.None;         
        internal EastAsianLayout eastAsianLayout  = null;
        internal ManualRunWidth manualWidth       = null;
		/// <summary>
		/// Separates "highlight explicitly none" from "highlight not specified", which
		/// highlightColor alone cannot express because both use HighlightColor.None. When this flag
		/// is true and the color is None, ToString writes w:highlight with val "none". When the
		/// flag is false, no highlight element appears at all.
		/// </summary>
		internal bool highlightColorSetted     = false;
        internal HighlightColor highlightColor    = HighlightColor.None;
        internal Border border                    = null;
        internal RunContentColor color            = null;
        internal Shading shading                  = null;
        /// <summary>
        /// Raw outer XML of children in the MC namespace, or whose namespace URI is literally
        /// "AlternateContent". Pieces are concatenated in the order read, and ToString writes the
        /// result unchanged just before the revision element.
        /// </summary>
        internal string extendedPropertiesXml     = null;
        /// <summary>
        /// Raw outer XML of oMathPara, oMath, footnoteRef and endnoteRef children met inside w:rPr.
        /// ToString writes it first, ahead of w:rStyle.
        /// </summary>
        internal string markRevisionXml           = null;

        /// <summary>
        /// Built from a w:rPrChange child and written last inside w:rPr.
        /// </summary>
        internal RunPropertiesRevision revision   = null;
        /// <summary>
        /// Set only at the end of Parse. When true, ToString replaces an otherwise empty "&lt;w:rPr
        /// /&gt;" with one that contains w:vanish.
        /// </summary>
        internal bool parsed                      = false;

        /// <summary>Initializes a new instance of the RunProperties class.</summary>
        public RunProperties()
        { 

        }

        /// <summary>
        /// Expects the reader to sit on the w:rPr start element. Field initializers run before
        /// Parse, so any element the XML does not contain keeps its sentinel default.
        /// </summary>
        internal RunProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader forward node by node. W-namespace start elements are dispatched by
        /// local name to a field. Four special names and MC-namespace elements are captured as raw
        /// XML. Every other node is passed over by the Read at the bottom. Reading stops at the
        /// closing w:rPr tag, or immediately if w:rPr is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {   
            // The loop exits only through the two breaks in the w:rPr check below.
            while (true)
            {
                // XmlReader.IsStartElement first calls MoveToContent, which skips whitespace,
                // comments and processing instructions, so the name tests below see the next
                // content node. The opening w:rPr itself is a W start element that matches no
                // branch, so it falls through to the end check.
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.NamespaceURI == Namespace.W)
                {                    
                    if (reader.XmlReader.LocalName == "b")
                    {
                        // Every on/off toggle follows this pattern. An element with no w:val, such
                        // as <w:b />, sets True. A w:val that Util.ParseBoolean reads as true also
                        // sets True, and one it reads as false sets Off. Because Off is kept
                        // distinct from the default False, an explicit "not bold" is written back
                        // with w:val="0".
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.bold = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.bold = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.bold = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "sz")
                    {
                        // A missing or empty w:val leaves fontSize at -1, so ToString omits w:sz.
                        // Otherwise the value from Util.ParseInt is stored without any range
                        // check.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    fontSize= Util.ParseInt(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "szCs")
                    {
                        // Same rule as w:sz: only a non-empty w:val replaces the -1 sentinel of
                        // complexScriptFontSize.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    complexScriptFontSize= Util.ParseInt(wmlAttributeValue);				
                        }
                    }
                    else if (reader.XmlReader.LocalName == "color")
                    {
                        // The child constructor reads from the same shared reader. After it
                        // returns, this loop still runs the w:rPr end check and the Read at the
                        // bottom.
                        color = new Word.RunContentColor(reader); 
                    }
                    else if (reader.XmlReader.LocalName == "u")
                    {
                        // A later w:u element, if any, replaces the Underline built here, because
                        // each element assignment overwrites the field.
                        underline = new Word.Underline(reader);
                    }
                    else if (reader.XmlReader.LocalName == "lang")
                    {
                        language = new Word.Language(reader);
                    }
                    else if (reader.XmlReader.LocalName == "rFonts")
                    {
                        // Replaces the empty RunFonts created by the field initializer with one
                        // built from the w:rFonts element.
                        fonts = new Word.Fonts.RunFonts(reader);
                    }
					else if (reader.XmlReader.LocalName == "rStyle")
                    {
                        // An empty w:val keeps styleName null, so ToString never writes an rStyle
                        // with an empty value.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if (wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    styleName = wmlAttributeValue;
                        }
                    }
					else if (reader.XmlReader.LocalName == "i")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.italic = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.italic = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.italic = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "iCs")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.complexScriptItalic = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.complexScriptItalic = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.complexScriptItalic = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "noProof")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.noProof = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.noProof = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.noProof = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "spacing")
                    {
                        // Only a non-empty w:val replaces the int.MinValue sentinel. A parsed
                        // value of int.MinValue itself would be indistinguishable from "unset" and
                        // omitted on output.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    spacing= Util.ParseInt(wmlAttributeValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "shd")
                    {
                        // Shading is read from the shared reader in the same way as color and
                        // underline.
                        shading = new Shading(reader);
                    }
					else if (reader.XmlReader.LocalName == "caps")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.capitalLetters = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.capitalLetters = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.capitalLetters = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "smallCaps")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.smallCaps = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.smallCaps = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.smallCaps = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "snapToGrid")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.snapToGrid = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.snapToGrid = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.snapToGrid = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "position")
                    {
                        // Same sentinel handling as w:spacing: a missing or empty value leaves
                        // int.MinValue, and ToString then skips w:position.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    position= Util.ParseInt(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "kern")
                    {
                        // A missing or empty value leaves -1. Any parsed value of 0 or more is
                        // later written back as w:kern.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    fontKern= Util.ParseInt(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "w")
                    {
                        // Writes textScale directly, bypassing the 1 to 600 check in the TextScale
                        // setter. A parsed 0 or negative value is therefore stored but not written
                        // back, because ToString emits w:w only when the value is above 0.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    textScale= Util.ParseInt(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "effect")
                    {
                        // The text value is turned into a TextEffect by
                        // WordEnumConverter.ParseTextEffect. ToString converts it back with
                        // TextEffectToString.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    textEffect= global::WordEnumConverter.ParseTextEffect(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "em")
                    {
                        // Converted by WordEnumConverter.ParseEmphasisMarkType and written back
                        // with EmphasisMarkTypeToString, so both directions go through the same
                        // converter class.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if(wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    emphasisMark= global::WordEnumConverter.ParseEmphasisMarkType(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "vanish")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.hiddenText = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.hiddenText = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.hiddenText = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "webHidden")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.webHiddenText = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.webHiddenText = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.webHiddenText = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "vertAlign")
                    {
                        // Converted by EnumHelper.GetVerticalAlignment. ToString uses
                        // EnumHelper.GetString for the reverse step.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);
                        if (wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
						    verticalAlignment= EnumHelper.GetVerticalAlignment(wmlAttributeValue);
                        }
                    }
					else if (reader.XmlReader.LocalName == "strike")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.singleStrikethrough = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.singleStrikethrough = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.singleStrikethrough = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "dstrike")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.doubleStrikethrough = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.doubleStrikethrough = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.doubleStrikethrough = ExtendedBoolean.True;
                        }
                    }
					else if (reader.XmlReader.LocalName == "highlight")
                    {
                        // The flag is set before the value is checked, so a w:highlight with no
                        // usable w:val still counts as specified. With highlightColor left at
                        // None, ToString then writes w:highlight w:val="none".
                        highlightColorSetted = true;

                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (wmlAttributeValue != null && wmlAttributeValue.Length > 0)
                        {
                            // Any value WordEnumConverter.ParseHighlightColor maps to a color
                            // other than None is written back in its converted form. A value it
                            // maps to None comes back as "none", because the flag is already true.
                            highlightColor = global::WordEnumConverter.ParseHighlightColor(wmlAttributeValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "bdr")
                    {
                        // Builds the run border from the w:bdr element using the shared reader.
                        border = new Border(reader);                       
                    }
                    else if (reader.XmlReader.LocalName == "eastAsianLayout")
                    {
                        // Builds the East Asian layout settings from the shared reader.
                        eastAsianLayout = new EastAsianLayout(reader);                       
                    }
                    else if (reader.XmlReader.LocalName == "shadow")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.shadow = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.shadow = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.shadow = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "emboss")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.emboss = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.emboss = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.emboss = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "imprint")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.imprint = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.imprint = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.imprint = ExtendedBoolean.True;
                        }
                    }                   
                    else if (reader.XmlReader.LocalName == "outline")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.outline = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.outline = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.outline = ExtendedBoolean.True;
                        }
                    }  
                    else if (reader.XmlReader.LocalName == "rtl")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.rightToLeft = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.rightToLeft = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.rightToLeft = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "cs")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.useComplexScriptFormating = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.useComplexScriptFormating = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.useComplexScriptFormating = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "bCs")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.complexScriptBold = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.complexScriptBold = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.complexScriptBold = ExtendedBoolean.True;
                        }
                    }                                      
                    else if (reader.XmlReader.LocalName == "specVanish")
                    {
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.hiddenParagraphMark = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.hiddenParagraphMark = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.hiddenParagraphMark = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "w14")
                    {
                        // A W-namespace child with local name "w14" is read as a toggle into math.
                        // ToString emits that field as w14:ligatures rather than as an element
                        // named w14.
                        string wmlAttributeValue = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if(wmlAttributeValue != null)
                        {
                            if (Util.ParseBoolean(wmlAttributeValue))
                            {
                                this.math = ExtendedBoolean.True;
                            }
                            else
                            {
                                this.math = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            this.math = ExtendedBoolean.True;
                        }
                    }
                    else if (reader.XmlReader.LocalName == "fitText")
                    {
                        // The w:fitText element is stored as a ManualRunWidth and later written by
                        // its own ToString.
                        manualWidth = new ManualRunWidth(reader);
                    }
                    else if (reader.XmlReader.LocalName == "rPrChange")
                    {
                        // The revision object is built from the shared reader and written last by
                        // ToString.
                        revision = new RunPropertiesRevision(reader);
                    }                    
                    else
                    {
						// Only these four names are captured. Any other unrecognized W-namespace
						// element matches no branch and is passed over by the Read at the bottom,
						// so it is dropped from the output.
						if(reader.XmlReader.LocalName == "oMathPara" || reader.XmlReader.LocalName == "oMath" || reader.XmlReader.LocalName == "footnoteRef" || reader.XmlReader.LocalName == "endnoteRef" )
						{
							// ReadOuterXml returns the element's markup and moves the reader past
							// its end. The continue skips the Read below, which would otherwise
							// step over the next sibling unexamined. Appending to a null string
							// gives just the appended markup.
							markRevisionXml +=  reader.XmlReader.ReadOuterXml();
                            continue;
						}                       
                    }                    
                }
                else if (reader.XmlReader.IsStartElement())
                {
					// Start elements outside the W namespace are kept only when their namespace is
					// MC or the literal "AlternateContent". Elements in any other namespace are
					// skipped and lost.
					if(reader.XmlReader.NamespaceURI == Namespace.MC || reader.XmlReader.NamespaceURI == "AlternateContent")
					{
                        // As with markRevisionXml, ReadOuterXml has already advanced the reader,
                        // so continue avoids an extra Read.
                        extendedPropertiesXml += reader.XmlReader.ReadOuterXml();
                        continue;
					}                    
                }


                // Runs for every node, including the opening w:rPr: a non-empty opening tag is
                // neither an end element nor empty, so reading continues.
                if( reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.W)
                {
                    if(reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.XmlReader.IsEmptyElement)
                    {
                        // A self-closing <w:rPr /> has no matching end tag, so the loop must stop
                        // here or it would run into the following content.
                        break;
                    }
                }

                // Advances one node for everything not consumed above, including elements handled
                // by reading only their attributes.
                reader.XmlReader.Read();
            }

            // Marks the instance as coming from XML. ToString uses this to choose between "<w:rPr
            // />" and a w:rPr containing w:vanish when no other element is set.
            parsed = true;
        }

        /// <summary>Returns an exact copy of this RunProperties.</summary>
        /// <returns>A copy of this RunProperties.</returns>
        public RunProperties Clone()
        {
            // The public constructor gives the clone every sentinel default, including a fresh
            // empty RunFonts, before the fields are overwritten below.
            RunProperties clone = new RunProperties();

            clone.bold              = bold;
            clone.complexScriptBold = complexScriptBold;
     
            if(border != null)
            {            
                // Owned objects such as border, color, language, layout, width, revision and
                // shading are copied through their own Clone, and only when non-null, so a null
                // stays null in the copy.
                clone.border = border.Clone();
            }

            clone.capitalLetters     = capitalLetters;

            if(color != null)
            {            
                clone.color = color.Clone();
            }
         
            clone.useComplexScriptFormating  = useComplexScriptFormating;
            clone.verticalAlignment = verticalAlignment;
            clone.fontKern = fontKern;         
         
            if(language != null)
            {            
                clone.language = language.Clone();
            }

            if(eastAsianLayout != null)
            {            
                clone.eastAsianLayout = eastAsianLayout.Clone();
            }

            clone.hiddenText        = hiddenText;
         
            if(fonts != null)
            {            
                // When the source's fonts is null, this branch is skipped and the clone keeps the
                // fresh RunFonts from its constructor instead of null. That object is written only
                // if its IsEmpty() reports false.
                clone.fonts = fonts.Clone();
            }

            clone.fontSize          = fontSize;
            clone.complexScriptFontSize = complexScriptFontSize;

            clone.italic            = italic;
            clone.complexScriptItalic = complexScriptItalic;
  
            if(manualWidth != null)
            {            
                clone.manualWidth = manualWidth.Clone();
            }
  
            clone.noProof           = noProof;
            clone.hiddenParagraphMark = hiddenParagraphMark;
            clone.webHiddenText     = webHiddenText;
            // Both highlight fields are copied together so the copy keeps the same explicit-none
            // versus unset distinction.
            clone.highlightColorSetted = highlightColorSetted;
            clone.highlightColor    = highlightColor;
            clone.singleStrikethrough = singleStrikethrough;
            clone.doubleStrikethrough = doubleStrikethrough;
            clone.styleName         = styleName;
            clone.textEffect        = textEffect;
            clone.emphasisMark      = emphasisMark;
            clone.textScale         = textScale;
            // Unlike the other object fields, underline is assigned without Clone, so the source
            // and the copy refer to the same Underline object, and a change to its members shows
            // through both.
            clone.underline         = underline;
            clone.outline           = outline;
            clone.math              = math;

             if(revision != null)
            {            
                clone.revision = revision.Clone();
            }

            // Strings are immutable in .NET, so sharing these raw XML fragments between source and
            // copy is enough.
            clone.extendedPropertiesXml = extendedPropertiesXml;
            clone.markRevisionXml = markRevisionXml;
            // Copying parsed means a clone of a read instance keeps the w:vanish fallback when it
            // has nothing else to write.
            clone.parsed = parsed;

            clone.smallCaps         = smallCaps;

            if(shading != null)
	        {            
                clone.shading = shading.Clone();
            }

            clone.snapToGrid        = snapToGrid;
            clone.imprint           = imprint;
            clone.emboss            = emboss;
            clone.rightToLeft       = rightToLeft;
            clone.shadow            = shadow;
            clone.spacing           = spacing;
            clone.position          = position;

            return clone;
        }
        
        /// <summary>Returns the XML representation of the RunProperties.</summary>
        /// <returns>The XML representation of the RunProperties.</returns>
        public override string ToString()
        {
            // Builds the children of w:rPr by string concatenation in a fixed order. Each part is
            // written only when its field differs from its sentinel default.
            string xml = "";

            // The captured math and note-reference markup goes first. Concatenating a null string
            // adds nothing.
            xml += markRevisionXml;

            if(styleName != null)
            {
                // Escaping keeps characters such as quotes or angle brackets in a style name from
                // breaking the attribute.
                xml = xml + "<w:rStyle w:val=\"" + Util.EncodeEscapeCharacters(styleName) + "\" />";
            }
            
            if(fonts != null)
            {
                // The RunFonts object decides for itself whether it has anything to write. An
                // empty one is skipped so no bare w:rFonts appears.
                if(!fonts.IsEmpty())
                {
                    xml += fonts.ToString();
                }
            }
 
            // Toggle output pattern used for every ExtendedBoolean below: False writes nothing,
            // True writes the bare element, and any other value writes w:val="0". For example,
            // bold = Off produces <w:b w:val="0" />.
            if(bold != ExtendedBoolean.False)
            {
                if(bold == ExtendedBoolean.True)
                {
                    xml += "<w:b />";
                }
                else
                {
                    xml += "<w:b w:val=\"0\" />";
                }
            }

            if(complexScriptBold != ExtendedBoolean.False)
            {
                if(complexScriptBold == ExtendedBoolean.True)
                {
                    xml += "<w:bCs />";
                }
                else
                {
                    xml += "<w:bCs w:val=\"0\" />";
                }
            }

            if(italic != ExtendedBoolean.False)
            {
                if(italic == ExtendedBoolean.True)
                {
                    xml += "<w:i />";
                }
                else
                {
                    xml += "<w:i w:val=\"0\" />";
                }
            }

            if(complexScriptItalic != ExtendedBoolean.False)
            {
                if(complexScriptItalic == ExtendedBoolean.True)
                {
                    xml += "<w:iCs />";
                }
                else
                {
                    xml += "<w:iCs w:val=\"0\" />";
                }
            }

            if(capitalLetters != ExtendedBoolean.False)
            {
                if(capitalLetters == ExtendedBoolean.True)
                {
                    xml += "<w:caps />";
                }
                else
                {
                    xml += "<w:caps w:val=\"0\" />";
                }
            }

            if(smallCaps != ExtendedBoolean.False)
            {
                if(smallCaps == ExtendedBoolean.True)
                {
                    xml += "<w:smallCaps />";
                }
                else
                {
                    xml += "<w:smallCaps w:val=\"0\" />";
                }
            }

            if(singleStrikethrough != ExtendedBoolean.False)
            {
                if(singleStrikethrough == ExtendedBoolean.True)
                {
                    xml += "<w:strike />";
                }
                else
                {
                    xml += "<w:strike w:val=\"0\" />";
                }
            }

            if(doubleStrikethrough != ExtendedBoolean.False)
            {
                if(doubleStrikethrough == ExtendedBoolean.True)
                {
                    xml += "<w:dstrike />";
                }
                else
                {
                    xml += "<w:dstrike w:val=\"0\" />";
                }
            }

            if(outline != ExtendedBoolean.False)
            {
                if(outline == ExtendedBoolean.True)
                {
                    xml += "<w:outline />";
                }
                else
                {
                    xml += "<w:outline w:val=\"0\" />";
                }
            }

            if(shadow != ExtendedBoolean.False)
            {
                if(shadow == ExtendedBoolean.True)
                {
                    xml += "<w:shadow />";
                }
                else
                {
                    xml += "<w:shadow w:val=\"0\" />";
                }
            }

            if(emboss != ExtendedBoolean.False)
            {
                if(emboss == ExtendedBoolean.True)
                {
                    xml += "<w:emboss />";
                }
                else
                {
                    xml += "<w:emboss w:val=\"0\" />";
                }
            }

            if(imprint != ExtendedBoolean.False)
            {
                if(imprint == ExtendedBoolean.True)
                {
                    xml += "<w:imprint />";
                }
                else
                {
                    xml += "<w:imprint w:val=\"0\" />";
                }
            }

            if(noProof != ExtendedBoolean.False)
            {
                if(noProof == ExtendedBoolean.True)
                {
                    xml += "<w:noProof />";
                }
                else
                {
                    xml += "<w:noProof w:val=\"0\" />";
                }
            }

            if(snapToGrid != ExtendedBoolean.False)
            {
                if(snapToGrid == ExtendedBoolean.True)
                {
                    xml += "<w:snapToGrid />";
                }
                else
                {
                    xml += "<w:snapToGrid w:val=\"0\" />";
                }
            }

            if(hiddenText != ExtendedBoolean.False)
            {
                if(hiddenText == ExtendedBoolean.True)
                {
                    xml += "<w:vanish />";
                }
                else
                {
                    xml += "<w:vanish w:val=\"0\" />";
                }
            }

            if(webHiddenText != ExtendedBoolean.False)
            {
                if(webHiddenText == ExtendedBoolean.True)
                {
                    xml += "<w:webHidden />";
                }
                else
                {
                    xml += "<w:webHidden w:val=\"0\" />";
                }
            }

            // The color object produces its own markup. Null means no color element.
            if(color != null)
            {
                xml += color.ToString();
            }
        
            // Any value above int.MinValue is written. For example, spacing = -20 produces
            // <w:spacing w:val="-20" />, and spacing = 0 produces w:val="0".
            if(spacing > int.MinValue)
            {
                xml = xml + "<w:spacing w:val=\"" + spacing.ToString() + "\" />";
            }

            // 0 is the unset value. For example, textScale = 150 produces <w:w w:val="150" />,
            // while 0 writes nothing.
            if(textScale > 0)
            {
                xml = xml + "<w:w w:val=\"" + textScale.ToString() + "\" />";
            }

            // -1 is the unset value, so fontKern = 0 still produces <w:kern w:val="0" />.
            if(fontKern > -1)
            {
                xml = xml + "<w:kern w:val=\"" + fontKern.ToString() + "\" />";
            }

            // Same int.MinValue rule as spacing. For example, position = -6 produces <w:position
            // w:val="-6" />.
            if(position > int.MinValue)
            {
                xml = xml + "<w:position w:val=\"" + position.ToString() + "\" />";
            }

            // fontSize = 24 produces <w:sz w:val="24" />. The value is written as stored, with no
            // conversion.
            if(fontSize > -1)
            {
                xml = xml + "<w:sz w:val=\"" + fontSize.ToString() + "\" />";              
            }

            // Written separately from w:sz, so the two sizes can differ. Only -1 suppresses this
            // element.
            if(complexScriptFontSize > -1)
            {
                xml = xml + "<w:szCs w:val=\"" + complexScriptFontSize.ToString() + "\" />";
            }

            // There are three outcomes. A real color writes its converted name. None with
            // highlightColorSetted true writes val "none". None without the flag writes nothing.
            if(highlightColor != HighlightColor.None)
            {
                xml = xml + "<w:highlight w:val=\"" + global::WordEnumConverter.HighlightColorToString(highlightColor) + "\" />";
            }
            else if(highlightColorSetted)
            {
                xml += "<w:highlight w:val=\"none\" />";
            }

            // The shared Underline object writes its own element.
            if(underline != null)
            {
                xml += underline.ToString();
            }

            // Converted back to text with WordEnumConverter.TextEffectToString.
            if(textEffect != Word.TextEffect.None)
            {
                xml = xml + "<w:effect w:val=\"" + global::WordEnumConverter.TextEffectToString(textEffect) + "\" />";
            }

            // Border, shading and manual width each produce their own markup and are skipped when
            // null.
            if(border != null)
            {
                xml += border.ToString();
            }

            if(shading != null)
            {
                xml += shading.ToString();
            }

            if(manualWidth != null)
            {
                xml += manualWidth.ToString();
            }

            // The text comes from EnumHelper.GetString, the reverse of the GetVerticalAlignment
            // call used in Parse.
            if(verticalAlignment != Word.VerticalAlignment.None)
            {
                xml = xml + "<w:vertAlign w:val=\"" + EnumHelper.GetString(verticalAlignment) + "\" />";
            }

            // Uses the same True, Off and False toggle pattern as the earlier flags, here for
            // w:rtl.
            if(rightToLeft != ExtendedBoolean.False)
            {
                if(rightToLeft == ExtendedBoolean.True)
                {
                    xml += "<w:rtl />";
                }
                else
                {
                    xml += "<w:rtl w:val=\"0\" />";
                }
            }

            // Same toggle pattern for w:cs.
            if(useComplexScriptFormating != ExtendedBoolean.False)
            {
                if(useComplexScriptFormating == ExtendedBoolean.True)
                {
                    xml += "<w:cs />";
                }
                else
                {
                    xml += "<w:cs w:val=\"0\" />";
                }
            }

            // Converted with WordEnumConverter.EmphasisMarkTypeToString and omitted when None.
            if(emphasisMark != EmphasisMarkType.None)
            {
                xml = xml + "<w:em w:val=\"" + global::WordEnumConverter.EmphasisMarkTypeToString(emphasisMark) + "\" />";
            }

            // Language and East Asian layout each write their own element when non-null.
            if(language != null)
            {
                xml += language.ToString();
            }

            if(eastAsianLayout != null)
            {
                xml += eastAsianLayout.ToString();
            }

            // The hiddenParagraphMark field maps to w:specVanish, using the same three-way toggle.
            if(hiddenParagraphMark != ExtendedBoolean.False)
            {
                if(hiddenParagraphMark == ExtendedBoolean.True)
                {
                    xml += "<w:specVanish />";
                }
                else
                {
                    xml += "<w:specVanish w:val=\"0\" />";
                }
            }

            // The math field is emitted as w14:ligatures: True writes standardContextual and Off
            // writes standard. This markup uses the w14 prefix, so the surrounding document must
            // declare it.
            if(math != ExtendedBoolean.False)
            {
                if(math == ExtendedBoolean.True)
                {
                    xml += "<w14:ligatures w14:val=\"standardContextual\" />";
                }
                else
                {
                    xml += "<w14:ligatures w14:val=\"standard\" />";
                }
            }

            // The raw MC fragments go in verbatim, without validation, after all typed elements.
            if(extendedPropertiesXml != null)
            {
                xml += extendedPropertiesXml;
            }

            // The revision element is always the last child written inside w:rPr.
            if (revision != null)
            {
                xml += revision.ToString();
            }

            // The elements are wrapped in w:rPr. If nothing was written, the whole result is
            // exactly "<w:rPr />", which is the string IsEmpty tests for.
            xml = xml.Length == 0 ? "<w:rPr />" : "<w:rPr>" + xml + "</w:rPr>";

            // Only parsed instances take this path. For example, reading <w:rPr /> and then
            // calling ToString returns <w:rPr><w:vanish /></w:rPr>, whereas a RunProperties made
            // with the public constructor and left untouched returns <w:rPr />.
            if (parsed)
            {
                if (xml == "<w:rPr />")
                {
                    return "<w:rPr><w:vanish /></w:rPr>";
                }
            }
                       
            return xml;
        }

        /// <summary>
        /// An exact, case-sensitive string comparison with "&lt;w:rPr /&gt;". Any other spelling,
        /// and the w:vanish form returned for parsed instances, counts as not empty.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if(xml == "<w:rPr />")
            {
                return true;
            }

            return false;
        }

        /// <summary>Gets or sets if the run text is rendered as bold text thorughout all non-complex script regions. Bold text is drawn with thicker stem widths than the normal text and is easy to distinguish from non-bold text.</summary>
        public ExtendedBoolean Bold
	    {
            // Returns the raw three-state value. False here means the element is absent, not that
            // bold is turned off.
            get
            {
                return bold;
            }
            // Assigning False removes w:b from the output. Assigning Off writes <w:b w:val="0" />,
            // which overrides bold inherited from a style.
            set
            {
                bold= value;
            }
	    }

        /// <summary>Gets or sets if the run text is rendered as bold text in complex script regions. Bold text is drawn with thicker stem widths than the normal text and is easy to distinguish from non-bold text.</summary>
        public ExtendedBoolean ComplexScriptBold
	    {
            get
            {
                return complexScriptBold;
            }
            // Same three-state rule as Bold, written as w:bCs.
            set
            {
                complexScriptBold= value;
            }
	    }

        /// <summary>Gets or sets if the run text is rendered as italic text thorughout all non-complex script regions. Italicized text is drawn with a slight slant when compared to the text in its adjacent runs.</summary>
        public ExtendedBoolean Italic
	    {
            get
            {
                return italic;
            }
            // Off writes w:i with w:val="0", and False omits the element entirely.
            set
            {
                italic= value;
            }
	    }

        /// <summary>Gets or sets if the run is rendered using the defined linepitch of the document around it. Use this element only in East Asian documents where contents are snapped to document grid by default.</summary>
        public ExtendedBoolean SnapToGrid
	    {
            get
            {
                return snapToGrid;
            }
            // The stored value feeds the w:snapToGrid toggle in ToString.
            set
            {
                snapToGrid= value;
            }
	    }

        /// <summary>Gets or sets if the run's lower case characters are formatted to be small capital characters. Small capital text appears as upper case but is slightly smaller than standard upper case text.</summary>
        public ExtendedBoolean SmallCaps
	    {
            get
            {
                return smallCaps;
            }
            // Feeds the w:smallCaps toggle. False omits it and Off writes w:val="0".
            set
            {
                smallCaps= value;
            }
	    }

        /// <summary>Gets or sets if the run content is displayed with shadows around each text character in the run.</summary>
        public ExtendedBoolean Shadow
	    {
            get
            {
                return shadow;
            }
            // Feeds the w:shadow toggle.
            set
            {
                shadow= value;
            }
	    }

        /// <summary>Gets or sets if the run content is displayed right to left. If the run properties are specified in this way, the run is defined as a right-to-left run with a language specified which supports right to left text.</summary>
        public ExtendedBoolean RightToLeft
	    {
            get
            {
                return rightToLeft;
            }
            // Feeds the w:rtl toggle, which ToString writes after the vertical alignment.
            set
            {
                rightToLeft= value;
            }
	    }
	    
        /// <summary>Gets or sets if the run content is displayed as embedded into the page beneath it, instead of raised from it. Imprinted embedded text appears as if it takes on the background color of the page underneath it.</summary>
        public ExtendedBoolean Imprint
	    {
            get
            {
                return imprint;
            }
            // Feeds the w:imprint toggle.
            set
            {
                imprint= value;
            }
	    }

        /// <summary>Gets or sets if the run content is displayed such that all character edges (outside, top, bottom, inside) are outlined.</summary>
        public ExtendedBoolean Outline
	    {
            get
            {
                return outline;
            }
            // Feeds the w:outline toggle.
            set
            {
                outline = value;
            }
        }
	    
        /// <summary>Gets or sets if the run contains Office Math Markup Language (OMML) Math content.</summary>
        public ExtendedBoolean Math
        {
            get
            {
                return math;
            }
            // This value is not written as a math element. ToString turns True into w14:ligatures
            // standardContextual and Off into w14:ligatures standard.
            set
            {
                math = value;
            }
        }

        /// <summary>Gets or sets if the run's text is marked as not being checked for spelling and grammar errors when the appropriate language properties are enabled.</summary>
        public ExtendedBoolean NoProof
	    {
            get
            {
                return noProof;
            }
            // Feeds the w:noProof toggle.
            set
            {
                noProof= value;
            }
	    }

        /// <summary>Gets or sets if the run content is rendered as italic text in complex script regions. Italicized text is drawn with a slight slant when compared to the text in its adjacent runs.</summary>
        public ExtendedBoolean ComplexScriptItalic
	    {
            get
            {
                return complexScriptItalic;
            }
            // Feeds the w:iCs toggle.
            set
            {
                complexScriptItalic= value;
            }
	    }

        /// <summary>Gets or sets the border displayed around the run content.</summary>
        public Border Border
	    {
            get
            {
                return border;
            }
            // Null removes the w:bdr element from the output. The object is cloned when the
            // RunProperties is cloned.
            set
            {
                border= value;
            }
	    }


	    /// <summary>Gets or sets if the run's lower case glyphs are rendered using their upper case glyph counterparts. Capitalized text appears as upper case and not as lower case, but no shift on the ascender or descender layout occurs. When this property is encountered, the underlying run content is unchanged.</summary>
        public ExtendedBoolean CapitalLetters
	    {
            get
            {
                return capitalLetters;
            }
            // Feeds the w:caps toggle.
            set
            {
                capitalLetters= value;
            }
	    }
	    
	    
        /// <summary>Gets or sets run content color.</summary>
        public RunContentColor Color
	    {
            get
            {
                return color;
            }
            // Null removes the color element. Otherwise its own ToString is called.
            set
            {
                color= value;
            }
	    }

        /// <summary>Gets or sets if the current run has its complex script and right-to-left formatting properties applied on the display properties of the current run, or those properties defined at this run's parent level.</summary>
        public ExtendedBoolean UseComplexScriptFormating
	    {
            get
            {
                return useComplexScriptFormating;
            }
            // Feeds the w:cs toggle.
            set
            {
                useComplexScriptFormating= value;
            }
	    }

        /// <summary>Gets or sets if the run content is marked as hidden text. Content is not generally displayed, except to identify this as content that is specifically hidden.</summary>
        public ExtendedBoolean HiddenText
	    {
            get
            {
                return hiddenText;
            }
            // Feeds w:vanish. On a parsed instance with nothing else set, ToString writes w:vanish
            // even when this is False.
            set
            {
                hiddenText= value;
            }
	    }

     
        /// <summary>Gets or sets if the run content is marked as hidden text when the document is displayed in a web page view.</summary>
        public ExtendedBoolean WebHiddenText
	    {
            get
            {
                return webHiddenText;
            }
            // Feeds the w:webHidden toggle.
            set
            {
                webHiddenText= value;
            }
	    }
	    
        /// <summary>Gets or sets if the run properties character formatting is marked as being hidden. This property does not specify that content is not displayed, only that it is specifically hidden.</summary>
        public ExtendedBoolean HiddenParagraphMark
	    {
            get
            {
                return hiddenParagraphMark;
            }
            // Stored in hiddenParagraphMark and written as w:specVanish.
            set
            {
                hiddenParagraphMark= value;
            }
	    }

        /// <summary>Gets or sets if two lines are drawn through the middle of the run text.</summary>
        public ExtendedBoolean DoubleStrikethrough
        {
            get
            {
                return doubleStrikethrough;
            }
            // Feeds w:dstrike, which is independent of SingleStrikethrough, so both can be written
            // at once.
            set
            {
                doubleStrikethrough = value;
            }
        }

        /// <summary>Gets or sets if a line is drawn through the middle of the run text.</summary>
        public ExtendedBoolean SingleStrikethrough
        {
            get
            {
                return singleStrikethrough;
            }
            // Feeds w:strike.
            set
            {
                singleStrikethrough = value;
            }
        }

        /// <summary>Gets or sets if the run content is displayed with an embossed appearance away from the page backgrounds (raised from the page).</summary>
        public ExtendedBoolean Emboss
	    {
            get
            {
                return emboss;
            }
            // Feeds the w:emboss toggle.
            set
            {
                emboss= value;
            }
	    }

        /// <summary>Gets or sets size of Latin script text in run.</summary>
        public int FontSize
	    {
            get
            {
                return fontSize;
            }
            // There is no range check. Setting -1 or any lower value means w:sz is no longer
            // written.
            set
            {
                fontSize= value;
            }
        }

        /// <summary>Gets or sets height of this run relative to normal height of an average run of text.</summary>
        public int TextScale
        {
            get
            {
                return textScale;
            }
            set
            {
                // Rejects values outside 1 to 600 with ArgumentException. For example, 0 or 601
                // throws, while 100 is stored and written as <w:w w:val="100" />.
                if (value<1 || value > 600)
                {
                    throw new System.ArgumentException("Invalid text scale value");
                }

                textScale = value;
            }
        }

        /// <summary>Gets or sets the style name of the run.</summary>
        public string StyleName
	    {
            get
            {
                return styleName;
            }
            // Setting null removes w:rStyle. An empty string is written as an empty value, because
            // ToString only checks for null.
            set
            {
                styleName= value;
            }
	    }

        /// <summary>Gets or sets raising or lowering of surrounding text.</summary>
        public int Position
        {
            get
            {
                return position;
            }
            // There is no range check. Setting int.MinValue returns the property to "unset" and
            // omits w:position.
            set
            {
                position = value;
            }
        }

        /// <summary>Gets or sets size of complex script text in run.</summary>
        public int ComplexScriptFontSize
	    {
            get
            {
                return complexScriptFontSize;
            }
            // Setting a negative value suppresses w:szCs in the output.
            set
            {
                complexScriptFontSize= value;
            }
        }

        /// <summary>Gets or sets underline.</summary>
        public Underline Underline
        {
            get
            {
                return underline;
            }
            // The object is written as is, and Clone shares it rather than copying it.
            set
            {
                underline = value;
            }
        }

        /// <summary>Gets or sets whether the vertical position of the current run should be at the baseline, superscript, or subscript position.</summary>
        public VerticalAlignment VerticalAlignment
	    {
            get
            {
                return verticalAlignment;
            }
            // VerticalAlignment.None removes w:vertAlign from the output.
            set
            { 
                verticalAlignment = value;
            }
	    }
        
        /// <summary>Gets or sets asian typography opeation.</summary>
        public EastAsianLayout EastAsianLayout
	    {
            get
            {
                return eastAsianLayout;
            }
            // Null removes the East Asian layout element.
            set
            {
                eastAsianLayout = value;
            }
	    }

        /// <summary>Gets or sets ongoing animated text effect displayed around the contents of the parent run.</summary>
        public TextEffect TextEffect
	    {
            get
            {
                return textEffect;
            }
            // TextEffect.None removes w:effect from the output.
            set
            {
                textEffect = value;
            }
	    }

        /// <summary>Gets or sets in East Asian locales, type of emphasis mark that will be applied to each character occupying a grid space in the parent run.</summary>
        public EmphasisMarkType EmphasisMark
	    {
            get
            {
                return emphasisMark;
            }
            // EmphasisMarkType.None removes w:em from the output.
            set
            {
                emphasisMark = value;
            }
	    }

        /// <summary>Gets or sets manual width to be assigned to the specified run.</summary>
        public ManualRunWidth ManualWidth
        {
            get
            {
                return manualWidth;
            }
            // Null removes the manual width element.
            set
            {
                manualWidth = value;
            }
        }

        /// <summary>Gets or sets highlight color.</summary>
        public HighlightColor HighlightColor
	    {
            get
            {
                return highlightColor;
            }
            // Setting any value, including HighlightColor.None, also marks the highlight as
            // specified. Assigning None therefore writes w:highlight w:val="none" instead of
            // removing it, and no public member clears the flag.
            set
            {
                highlightColor = value;
                highlightColorSetted = true;
            }
        }

        /// <summary>Gets or sets extended properties Xml.</summary>
        public string ExtendedPropertiesXml
	    {
            get
            {
                return extendedPropertiesXml;
            }
            // The string is inserted into the output unchanged, so it must already be well-formed
            // XML with declared prefixes.
            set
            {
                extendedPropertiesXml = value;
            }
	    }

        /// <summary>Gets or sets mark revision Xml.</summary>
        public string MarkRevisionXml
        {
            get
            {
                return markRevisionXml;
            }
            // The string is placed first inside w:rPr, unchanged.
            set
            {
                markRevisionXml = value;
            }
        }

        /// <summary>Gets or sets the font type size to begin applying kerning to a run of text.</summary>
        public int FontKern
        {
            get
            {
                return fontKern;
            }
            // Any value of 0 or more is written. Setting -1 or lower means w:kern is omitted.
            set
            {
                fontKern = value;
            }
        }

        /// <summary>Gets or sets the language for the font.</summary>
        public Language Language
        {
            get
            {
                return language;
            }
            // Null removes the language element.
            set
            {
                language = value;
            }
        }

        /// <summary>Gets or sets font.</summary>
        public Word.Fonts.RunFonts Fonts
        {
            get
            {
                return fonts;
            }
            // Null is accepted and simply skipped by ToString. A later Clone, however, gives the
            // copy a fresh RunFonts instead of null.
            set
            {
                fonts = value;
            }
        }

        /// <summary>Gets or sets character spacing adjustment.</summary>
        public int Spacing
        {
            get
            {
                return spacing;
            }
            // Same int.MinValue sentinel as Position, with no range check.
            set
            {
                this.spacing = value;
            }
        }

        /// <summary>Gets or sets shading.</summary>
        public Shading Shading
        {
            get
            {
                return shading;
            }
            // Null removes the shading element, and Clone copies a non-null one through its own
            // Clone.
            set
            {
                shading = value;
            }
        }

        /// <summary>Gets or sets run properties revision.</summary>
        public RunPropertiesRevision Revision
        {
            get
            {
                return revision;
            }
            // The revision object is written last inside w:rPr, and null omits it.
            set
            {
                revision = value;
            }
        }


    }
}
