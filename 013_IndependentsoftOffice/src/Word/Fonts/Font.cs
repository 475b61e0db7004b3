/*
 * Holds one font entry's properties and moves them between XML and objects. Parse starts on a
 * w:font start element, reads its name attribute, then walks forward through the children with the
 * shared XmlReader and fills a field for each recognised element. The sig element and the four
 * embed elements are handed to their own types' reader constructors. ToString writes the fields
 * back as a w:font element. It omits null strings and the None or False defaults, and it calls
 * ToString on each child object. Clone copies the strings and enum values and gives the copy its
 * own clones of the glyph and the embedded fonts.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Fonts
{
    /// <summary>
    /// Represents information about a font.
    /// </summary>
    public class Font
    {
        private string name;
        private string alternateName;
        private string characterSet;
        private string characterSetName;
        private string panose;
        /// <summary>
        /// The defaults FontFamily.None, ExtendedBoolean.False and Pitch.None mean "not set", and
        /// ToString writes no element for them.
        /// </summary>
        private FontFamily fontFamily = FontFamily.None;
        /// <summary>
        /// This uses three states: False writes nothing, True writes an empty w:notTrueType, and
        /// Off writes w:val="off". A value read as false still survives a round trip this way.
        /// </summary>
        private ExtendedBoolean notTrueType = ExtendedBoolean.False;
        private Pitch pitch = Independentsoft.Office.Word.Fonts.Pitch.None;
        /// <summary>
        /// Filled from the w:sig child element.
        /// </summary>
        private Glyph glyph;
        private EmbeddedFontBold embeddedFontBold;
        private EmbeddedFontBoldItalic embeddedFontBoldItalic;
        private EmbeddedFontItalic embeddedFontItalic;
        private EmbeddedFontRegular embeddedFontRegular;

        /// <summary>
        /// Initializes a new instance of the <see cref="Font"/> class.
        /// </summary>
        public Font()
        {

        }

        /// <summary>
        /// The reader must be positioned on the w:font start element, because Parse reads the name
        /// attribute from the current node before it moves the reader.
        /// </summary>
        internal Font(InternalXmlReader reader)
        {
            Parse(reader);            
        }

        /// <summary>
        /// Elements are matched by local name and the W namespace only. Unknown children and their
        /// contents are stepped over node by node, and a repeated element overwrites the value read
        /// earlier.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {  
            // Read first, while the reader is still on w:font, since the attribute is lost once
            // Read moves to the children.
            name = reader.XmlReader.GetAttribute("name", Namespace.W);

            // On each pass the current node is examined as a possible child and then tested as the
            // closing node, and only after both is the reader advanced. Example: for <w:font
            // w:name="Arial"/>, no branch matches "font", the empty-element test succeeds and the
            // loop ends without reading further.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "altName" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                        // A missing or empty val leaves alternateName unchanged, so it stays null
                        // unless an earlier altName set it.
                        if (val != null && val.Length > 0)
                        {
                            this.alternateName = val;
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "charset" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);
                        // This local variable hides the name field, so the charset's own name
                        // attribute goes only into characterSetName and never replaces the font
                        // name.
                        string name = reader.XmlReader.GetAttribute("name", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            this.characterSet = val;
                        }

                        if (name != null && name.Length > 0)
                        {
                            this.characterSetName = name;
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "panose1" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            this.panose = val;
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "family" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            // The attribute text is mapped through EnumHelper. A missing or empty
                            // val keeps the None default, so no family element is written back.
                            this.fontFamily = EnumHelper.GetFontFamily(val);
                        }
                    }                   
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "notTrueType" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        // A notTrueType element without val counts as true, which the else branch
                        // below handles. An explicit val is parsed, and a false result becomes Off
                        // rather than False. Example: w:val="0" gives Off, which ToString writes
                        // back as w:val="off".
                        if (val != null)
                        {
                            if (Util.ParseBoolean(val))
                            {
                                notTrueType = ExtendedBoolean.True;
                            }
                            else
                            {                               
                                notTrueType = ExtendedBoolean.Off;
                            }
                        }
                        else
                        {
                            notTrueType = ExtendedBoolean.True;
                        }
                    }                    
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pitch" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        string val = reader.XmlReader.GetAttribute("val", Namespace.W);

                        if (val != null && val.Length > 0)
                        {
                            // The pitch text is converted by WordEnumConverter, and ToString
                            // formats it back with the matching FormatPitch.
                            pitch = global::WordEnumConverter.ParsePitch(val);
                        }
                    } 
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sig" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // The Glyph constructor takes over the same reader at the sig element.
                        // Reading then continues from wherever that constructor leaves it.
                        glyph = new Glyph(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedBold" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // Each embedded-font variant is built from the shared reader at its own
                        // start element, in the same way as embedRegular below.
                        embeddedFontBold = new EmbeddedFontBold(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedBoldItalic" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        embeddedFontBoldItalic = new EmbeddedFontBoldItalic(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedItalic" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        embeddedFontItalic = new EmbeddedFontItalic(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "embedRegular" && reader.XmlReader.NamespaceURI == Namespace.W)
                    {
                        // EmbeddedFontRegular's Parse reads its attributes and then advances until
                        // it sits on its own end tag or self-closing element. The close check
                        // below does not match that node, so the next Read moves past it.
                        embeddedFontRegular = new EmbeddedFontRegular(reader);
                    }                 
                }               

                // The loop stops only on the node that closes this font: its end tag, or the font
                // element itself when it is self-closing. End tags of children fail the name test
                // and are skipped.
                if (reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new <see cref="Independentsoft.Office.Word.Fonts.Font"/> that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="Independentsoft.Office.Word.Fonts.Font"/> that is a copy of this instance.</returns>
        public Font Clone()
        {
            // Strings are immutable and enums are values, so assigning them directly is enough.
            // Only the reference-type children need their own Clone calls.
            Font font = new Font();
            font.alternateName = alternateName;
            font.characterSet = characterSet;
            font.characterSetName = characterSetName;

            if (embeddedFontBold != null)
            {
                font.embeddedFontBold = embeddedFontBold.Clone();
            }

            if (embeddedFontBoldItalic != null)
            {
                font.embeddedFontBoldItalic = embeddedFontBoldItalic.Clone();
            }
            if (embeddedFontItalic != null)
            {
                font.embeddedFontItalic = embeddedFontItalic.Clone();
            }

            if (embeddedFontRegular != null)
            {
                // EmbeddedFontRegular.Clone allocates a new byte array, so the copy's font data is
                // independent of this instance.
                font.embeddedFontRegular = embeddedFontRegular.Clone();
            }

            font.fontFamily = fontFamily;

            if (glyph != null)
            {
                font.glyph = glyph.Clone();
            }

            font.name = name;
            font.notTrueType = notTrueType;
            font.panose = panose;
            font.pitch = pitch;

            return font;
        }

        /// <summary>
        /// Returns a String that represents the current <see cref="Independentsoft.Office.Word.Fonts.Font"/>.
        /// </summary>
        /// <returns>A String that represents the current <see cref="Independentsoft.Office.Word.Fonts.Font"/>.</returns>
        public override string ToString()
        {
            // Children are written in a fixed order, whatever order they were read in: altName,
            // panose1, charset, family, notTrueType, pitch, sig, then the embed elements in the
            // order regular, bold, italic, bold-italic.
            string attributes = "";

            if (name != null)
            {
                // Values pass through Util.EncodeEscapeCharacters before being placed inside
                // quoted attributes.
                attributes = " w:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            string tag = "<w:font" + attributes + ">";

            if (alternateName != null)
            {
                tag += "<w:altName w:val=\"" + Util.EncodeEscapeCharacters(alternateName) + "\"/>";
            }

            if (panose != null)
            {
                tag += "<w:panose1 w:val=\"" + Util.EncodeEscapeCharacters(panose) + "\"/>";
            }

            if (characterSet != null)
            {
                // The charset element is built in pieces: the val attribute, an optional name
                // attribute added after a string-table prefix, and then a string-table piece for
                // the ending. characterSetName alone is never written, because without
                // characterSet the whole element is skipped.
                tag += "<w:charset w:val=\"" + Util.EncodeEscapeCharacters(characterSet) + "\"";
                if (characterSetName != null)
                {
                    tag += StringTable.Get(94723) + Util.EncodeEscapeCharacters(characterSetName) + "\"";
                }

                tag += StringTable.Get(23685);
            }

            if (fontFamily != FontFamily.None)
            {
                tag += "<w:family w:val=\"" + EnumHelper.GetString(fontFamily) + "\"/>";
            }

            // Only True and Off produce output. Example: Off gives <w:notTrueType w:val="off"/>,
            // and False gives nothing.
            if (notTrueType != ExtendedBoolean.False)
            {
                if (notTrueType == ExtendedBoolean.True)
                {
                    tag += "<w:notTrueType/>";
                }
                else
                {
                    tag += "<w:notTrueType w:val=\"off\"/>";
                }
            }

            if (pitch != Independentsoft.Office.Word.Fonts.Pitch.None)
            {
                tag += "<w:pitch w:val=\"" + global::WordEnumConverter.FormatPitch(pitch) + "\"/>";
            }

            if (glyph != null)
            {
                tag += glyph.ToString();
            }

            // EmbeddedFontRegular.ToString does more than format text. When it holds bytes, it
            // passes them to SharedObjects.AddFont and stores the returned relationship ID, and it
            // does this on every call.
            if (embeddedFontRegular != null)
            {
                tag += embeddedFontRegular.ToString();
            }

            if (embeddedFontBold != null)
            {
                tag += embeddedFontBold.ToString();
            }

            if (embeddedFontItalic != null)
            {
                tag += embeddedFontItalic.ToString();
            }

            if (embeddedFontBoldItalic != null)
            {
                tag += embeddedFontBoldItalic.ToString();
            }

            tag += "</w:font>";

            return tag;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            // None of the setters validate their values. Setting Name to null only removes the
            // w:name attribute from the output.
            get { return name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Gets or sets the alternate name.
        /// </summary>
        /// <value>The alternate name.</value>
        public string AlternateName
        {
            get { return alternateName; }
            set { this.alternateName = value; }
        }

        /// <summary>
        /// Gets or sets the character set.
        /// </summary>
        /// <value>The character set.</value>
        public string CharacterSet
        {
            get { return characterSet; }
            set { this.characterSet = value; }
        }

        /// <summary>
        /// Gets or sets the character set name.
        /// </summary>
        /// <value>The character set name.</value>
        public string CharacterSetName
        {
            get { return characterSetName; }
            set { this.characterSetName = value; }
        }

        /// <summary>
        /// Gets or sets the panose.
        /// </summary>
        /// <value>The panose.</value>
        public string Panose
        {
            get { return panose; }
            set { this.panose = value; }
        }

        /// <summary>
        /// Gets or sets the family.
        /// </summary>
        /// <value>The family.</value>
        public FontFamily Family
        {
            get { return fontFamily; }
            set { this.fontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the not true type.
        /// </summary>
        /// <value>The not true type.</value>
        public ExtendedBoolean NotTrueType
        {
            // Set Off instead of False when an explicit w:val="off" should appear in the output.
            // False writes no element at all.
            get { return notTrueType; }
            set { this.notTrueType = value; }
        }

        /// <summary>
        /// Gets or sets the pitch.
        /// </summary>
        /// <value>The pitch.</value>
        public Pitch Pitch
        {
            get { return pitch; }
            set { this.pitch = value; }
        }

        /// <summary>
        /// Gets or sets the glyph.
        /// </summary>
        /// <value>The glyph.</value>
        public Glyph Glyph
        {
            get { return glyph; }
            set { this.glyph = value; }
        }

        /// <summary>
        /// Gets or sets the embedded font bold.
        /// </summary>
        /// <value>The embedded font bold.</value>
        public EmbeddedFontBold EmbeddedFontBold
        {
            get { return embeddedFontBold; }
            set { this.embeddedFontBold = value; }
        }

        /// <summary>
        /// Gets or sets the embedded font bold italic.
        /// </summary>
        /// <value>The embedded font bold italic.</value>
        public EmbeddedFontBoldItalic EmbeddedFontBoldItalic
        {
            get { return embeddedFontBoldItalic; }
            set { this.embeddedFontBoldItalic = value; }
        }

        /// <summary>
        /// Gets or sets the embedded font italic.
        /// </summary>
        /// <value>The embedded font italic.</value>
        public EmbeddedFontItalic EmbeddedFontItalic
        {
            get { return embeddedFontItalic; }
            set { this.embeddedFontItalic = value; }
        }

        /// <summary>
        /// Gets or sets the embedded font regular.
        /// </summary>
        /// <value>The embedded font regular.</value>
        public EmbeddedFontRegular EmbeddedFontRegular
        {
            get { return embeddedFontRegular; }
            // Assigning null removes the embedRegular element from the ToString output. Clone also
            // skips it, so the copy gets none either.
            set { this.embeddedFontRegular = value; }
        }

    }
}
