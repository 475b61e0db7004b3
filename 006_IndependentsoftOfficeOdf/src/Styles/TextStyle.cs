using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// A text style can be applied to formatted text (text span).
    /// </summary>
    public class TextStyle : BaseStyle
    {
        /// <summary>
        /// This holds the raw XML of child elements that have no model here, kept so they can be
        /// written back. It is filled only while parsing, and the copy made by Clone takes its own
        /// list.
        /// </summary>
        IList<string> verbatimChildren = new List<string>();
        /// <summary>
        /// This always holds an instance, never null. Parse or Clone replaces it, and the property
        /// accessors below depend on that.
        /// </summary>
        TextProperties textProperties = new TextProperties();

        /// <summary>
        /// Creates a new text style.
        /// </summary>
        public TextStyle()
        {
            // Text styles always carry the text family. The base class uses the family when the
            // style is written and when it is told apart from other style kinds.
            this.family = StyleFamily.Text;
        }

        /// <summary>
        /// Creates a new text style with name.
        /// </summary>
        /// <param name="name">The name of the style.</param>
        public TextStyle(string name)
        {
            // The name is set through the property, so any handling the base setter applies to the
            // name also applies here.
            Name = name;
            this.family = StyleFamily.Text;
        }

        /// <summary>
        /// Chaining to the parameterless constructor fixes the family as text and gives a default,
        /// empty TextProperties before parsing starts. That default is kept only when the markup
        /// contains no text-properties child.
        /// </summary>
        internal TextStyle(InternalXmlReader reader) : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// This reads the style's attributes first, while the reader is still on the start tag.
        /// Once the child loop advances the reader, those attributes are no longer reachable.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "style";
            string nsURI = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

            // GetAttribute returns null for an attribute that is absent, so any of these
            // properties can be null after parsing.
            Name = reader.XmlReader.GetAttribute("name", nsURI);
            DisplayName = reader.XmlReader.GetAttribute("display-name", nsURI);
            ParentStyle = reader.XmlReader.GetAttribute("parent-style-name", nsURI);
            NextStyle = reader.XmlReader.GetAttribute("next-style-name", nsURI);
            // The linked style name lives in a different namespace from the other attributes. It
            // is written to the field directly instead of through a property.
            linkedStyleName = reader.XmlReader.GetAttribute("linked-style-name", "urn:org:documentfoundation:names:experimental:office:xmlns:loext:1.0");
            ListStyle = reader.XmlReader.GetAttribute("list-style-name", nsURI);
            MasterPageName = reader.XmlReader.GetAttribute("master-page-name", nsURI);
            DataStyle = reader.XmlReader.GetAttribute("data-style-name", nsURI);
            Class = reader.XmlReader.GetAttribute("class", nsURI);

            // This is the same namespace as nsURI, written out in full.
            string autoUpdate = reader.XmlReader.GetAttribute("auto-update", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");

            string outlineLevel = reader.XmlReader.GetAttribute("default-outline-level", nsURI);

            // A missing or empty auto-update attribute leaves the base default in place instead of
            // being parsed. Only a non-empty value reaches the boolean parser.
            if (autoUpdate != null && autoUpdate.Length > 0)
            {
                EnableAutoUpdate = Util.ParseBoolean(autoUpdate);
            }

            // The same rule applies to the outline level: it is parsed only when the attribute is
            // present and non-empty, otherwise the existing default stands.
            if (outlineLevel != null && outlineLevel.Length > 0)
            {
                OutlineNumberingLevel = Util.ParseInteger(outlineLevel);
            }

            // The reader enters positioned on the style element's own start tag and leaves
            // positioned on its end tag, or on the start tag when the element is empty. Each pass
            // examines the current node and then advances one node at the end. Each branch below
            // must therefore leave the reader on the last node it consumed, not past it.
            while (true)
            {
                // IsStartElement moves past whitespace, comments and processing instructions
                // before testing, so the branches only ever see element or end-element nodes. A
                // second text-properties child replaces the first rather than merging with it, so
                // only the last one read survives.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "text-properties" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // The child reader is handed the shared reader and consumes the whole
                    // text-properties element. The Read at the bottom of the loop then steps past
                    // wherever it stopped.
                    textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "map" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    // Map children may repeat. Each one is appended, so conditional mappings keep
                    // their document order and duplicates are retained.
                    StyleMapping mapping = new StyleMapping(reader);
                    styleMappings.Add(mapping);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    // The first pass lands on the style element itself, which is also a start
                    // element. Without this test the style's own markup would be captured into the
                    // verbatim list and then written out again nested inside itself.
                    if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == nsURI))
                    {
                        // Any child this class does not model is stored as its raw XML text, so it
                        // can be written back unchanged on save. ToString emits these before the
                        // text properties, so on a round trip their position relative to
                        // text-properties can change. For example, a document with text-properties
                        // followed by an unknown element comes back with the unknown element
                        // first.
                        verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                    }
                }

                // This is the only exit from the loop. It fires on the closing tag of the style
                // element, or on the style element itself when it was written self-closed, which
                // has no end tag. The namespace check stops an element of the same local name from
                // another vocabulary from ending the parse early.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == nsURI && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this text style.
        /// </summary>
        public TextStyle Clone()
        {
            // The parameterless constructor already sets the family to text. The family is still
            // copied below, so the clone's family always matches the source's family rather than
            // the default.
            TextStyle textStyle = new TextStyle();

            // Fields are assigned directly rather than through properties, so the copy is a
            // field-for-field duplicate of the current state.
            textStyle.className = className;
            textStyle.dataStyle = dataStyle;
            textStyle.displayName = displayName;
            textStyle.enableAutoUpdate = enableAutoUpdate;
            textStyle.family = family;
            textStyle.listStyle = listStyle;
            textStyle.masterPageName = masterPageName;
            textStyle.name = name;
            textStyle.nextStyle = nextStyle;
            textStyle.outlineNumberingLevel = outlineNumberingLevel;
            textStyle.parentStyle = parentStyle;
            textStyle.linkedStyleName = linkedStyleName;

            // Each mapping is cloned individually. Editing a mapping on the copy therefore does
            // not reach the original's list, and the original list is left unchanged.
            foreach (StyleMapping item in styleMappings)
            {
                textStyle.styleMappings.Add(item.Clone());
            }

            // The text properties are cloned as well. Every formatting wrapper property below
            // reads and writes through this object, so sharing it would make changes to the copy
            // visible on the original.
            textStyle.textProperties = textProperties.Clone();

            // The verbatim entries are strings, which are immutable, so copying the references
            // into the new list is enough to keep the two styles independent.
            foreach (string item in verbatimChildren)
            {
                textStyle.verbatimChildren.Add(item);
            }

            return textStyle;
        }

        internal override Style CloneStyle()
        {
            return Clone();
        }

        internal override BaseStyle CloneBaseStyle()
        {
            return Clone();
        }

        /// <summary>
        /// Returns an Odf formatted string that represents this object.
        /// </summary>
        public override string ToString()
        {
            string textStyleXml = "";

            // Verbatim children are concatenated in the order they were read, which is the order
            // they appeared in the source.
            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                textStyleXml += verbatimChildren[i];
            }

            string textPropertiesXml = textProperties.ToString();

            // Text properties are written when they were read from the document, even if they
            // carry no attributes, or when they hold any content. An empty text-properties element
            // therefore survives a round trip, while a style that never had one does not gain one.
            if (textProperties.present || !Independentsoft.Office.Odf.Styles.TextProperties.IsEmpty(textPropertiesXml))
            {
                textStyleXml += textPropertiesXml;
            }

            // The base class wraps the collected child markup in the style element and its
            // attributes.
            return ToString(textStyleXml);
        }

        /// <summary>
        /// Gets a text properties object.
        /// </summary>
        public TextProperties TextProperties
        {
            // The live instance is returned, not a copy. Changes made to it are the same changes
            // that the wrapper properties on this class read and write.
            get { return textProperties; }
        }

        /// <summary>
        /// Gets or sets the value of the font variant (fo:font-variant) attribute.
        /// </summary>
        public FontVariant FontVariant 
        { 
            // This and every formatting property below pass straight through to the text
            // properties object. The style keeps no separate copy of these values, so the two
            // views can never disagree.
            get { return textProperties.FontVariant; }
            set { textProperties.FontVariant = value; } 
        }

        /// <summary>
        /// Gets or sets the value of the text transformation (fo:text-transform) attribute.
        /// </summary>
        public TextTransformation TextTransformation 
        { 
            get { return textProperties.TextTransformation; }
            set { textProperties.TextTransformation = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the text transformation will be used.
        /// </summary>
        public bool TextTransformationSpecified
        {
            // Each Specified flag is stored beside its value on the same text properties object.
            // Setting the value through this class does not set the flag.
            get { return textProperties.TextTransformationSpecified; }
            set { textProperties.TextTransformationSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        public string Color 
        { 
            get { return textProperties.Color; } 
            set { textProperties.Color = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if window font color is used.
        /// </summary>
        public bool UseWindowFontColor 
        { 
            get { return textProperties.UseWindowFontColor; } 
            set { textProperties.UseWindowFontColor = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if window font color will be used.
        /// </summary>
        public bool UseWindowFontColorSpecified
        {
            get { return textProperties.UseWindowFontColorSpecified; }
            set { textProperties.UseWindowFontColorSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the text outline will be shown.
        /// </summary>
        public bool TextOutline 
        { 
            get { return textProperties.TextOutline; } 
            set { textProperties.TextOutline = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the text outline will be used.
        /// </summary>
        public bool TextOutlineSpecified
        {
            get { return textProperties.TextOutlineSpecified; }
            // As with the other Specified pairs, the flag and the outline value are changed
            // independently of each other.
            set { textProperties.TextOutlineSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through type (style:text-line-through-type) attribute.
        /// </summary>
        public LineType TextLineThrough 
        { 
            get { return textProperties.TextLineThrough; } 
            set { textProperties.TextLineThrough = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the text line through will be used.
        /// </summary>
        public bool TextLineThroughSpecified
        {
            get { return textProperties.TextLineThroughSpecified; }
            set { textProperties.TextLineThroughSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through style (style:text-line-through-style) attribute.
        /// </summary>
        public LineStyle TextLineThroughStyle 
        { 
            get { return textProperties.TextLineThroughStyle; } 
            set { textProperties.TextLineThroughStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through (style:text-line-through-width) attribute.
        /// </summary>
        public string TextLineThroughWidth 
        { 
            get { return textProperties.TextLineThroughWidth; } 
            set { textProperties.TextLineThroughWidth = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through color (style:text-line-through-color) attribute.
        /// </summary>
        public string TextLineThroughColor 
        { 
            get { return textProperties.TextLineThroughColor; } 
            set { textProperties.TextLineThroughColor = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through text (style:text-line-through-text) attribute.
        /// </summary>
        public string TextLineThroughText 
        { 
            get { return textProperties.TextLineThroughText; } 
            set { textProperties.TextLineThroughText = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text line through text style (style:text-line-through-text-style) attribute.
        /// </summary>
        public string TextLineThroughTextStyle 
        { 
            get { return textProperties.TextLineThroughTextStyle; }
            set { textProperties.TextLineThroughTextStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text position (style:text-position) attribute.
        /// </summary>
        public TextPosition TextPosition
        { 
            get { return textProperties.TextPosition; }
            set { textProperties.TextPosition = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font name (style:font-name).
        /// </summary>
        public string Font 
        { 
            get { return textProperties.Font; }
            set { textProperties.Font = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font name for Asian text portion (style:font-name-asian).
        /// </summary>
        public string AsianFont 
        { 
            get { return textProperties.AsianFont; }
            set { textProperties.AsianFont = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font name for complex text portion (style:font-name-complex).
        /// </summary>
        public string ComplexFont 
        { 
            get { return textProperties.ComplexFont; }
            set { textProperties.ComplexFont = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style name (style:font-style-name) attribute.
        /// </summary>
        public string FontStyle 
        { 
            get { return textProperties.FontStyle; }
            set { textProperties.FontStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style name for Asian text portion (style:font-style-name-asian) attribute.
        /// </summary>
        public string AsianFontStyle
        {
            get { return textProperties.AsianFontStyle; }
            set { textProperties.AsianFontStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style name for complex text portion (style:font-style-name-complex) attribute.
        /// </summary>
        public string ComplexFontStyle
        {
            get { return textProperties.ComplexFontStyle; }
            set { textProperties.ComplexFontStyle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font size (fo:font-size) attribute.
        /// </summary>
        public Size FontSize
        {
            get { return textProperties.FontSize; }
            set { textProperties.FontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value of the Asian font size (style:font-size-asian) attribute.
        /// </summary>
        public Size AsianFontSize
        {
            get { return textProperties.AsianFontSize; }
            set { textProperties.AsianFontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value of the complex font size (style:font-size-complex) attribute.
        /// </summary>
        public Size ComplexFontSize
        {
            get { return textProperties.ComplexFontSize; }
            set { textProperties.ComplexFontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font size rekative (style:font-size-rel) attribute.
        /// </summary>
        public Size RelativeFontSize 
        {
            // The relative size properties pass through the same way as the absolute ones. This
            // class does not check whether both an absolute and a relative size are set together.
            get { return textProperties.RelativeFontSize; } 
            set { textProperties.RelativeFontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value of the Asian font size rekative (style:font-size-rel-asian) attribute.
        /// </summary>
        public Size RelativeAsianFontSize
        {
            get { return textProperties.RelativeAsianFontSize; }
            set { textProperties.RelativeAsianFontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value complex font size rekative (style:font-size-rel-complex) attribute.
        /// </summary>
        public Size RelativeComplexFontSize
        {
            get { return textProperties.RelativeComplexFontSize; }
            set { textProperties.RelativeComplexFontSize = value; }
        }

        /// <summary>
        /// Gets or sets the value of the country (fo:country) attribute.
        /// </summary>
        public string Country
        {
            get { return textProperties.Country; }
            set { textProperties.Country = value; }
        }

        /// <summary>
        /// Gets or sets the value of the country for Asian text portion (style:country-asian) attribute.
        /// </summary>
        public string AsianCountry
        {
            get { return textProperties.AsianCountry; }
            set { textProperties.AsianCountry = value; }
        }

        /// <summary>
        /// Gets or sets the value of the country for complex text portion (style:country-complex) attribute.
        /// </summary>
        public string ComplexCountry
        {
            get { return textProperties.ComplexCountry; }
            set { textProperties.ComplexCountry = value; }
        }

        /// <summary>
        /// Gets or sets the value of the language (fo:language) attribute.
        /// </summary>
        public string Language
        {
            get { return textProperties.Language; }
            set { textProperties.Language = value; }
        }

        /// <summary>
        /// Gets or sets the value of the language for Asian text portion (style:language-asian) attribute.
        /// </summary>
        public string AsianLanguage 
        { 
            get { return textProperties.AsianLanguage; }
            set { textProperties.AsianLanguage = value; }
        }

        /// <summary>
        /// Gets or sets the value of the language for complex text portion (style:language-complex) attribute.
        /// </summary>
        public string ComplexLanguage
        {
            get { return textProperties.ComplexLanguage; }
            set { textProperties.ComplexLanguage = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font character set (style:font-charset) attribute.
        /// </summary>
        public string FontCharacterSet
        {
            get { return textProperties.FontCharacterSet; }
            set { textProperties.FontCharacterSet = value; }
        }
  
        /// <summary>
        /// Gets or sets the value of the font character set for Asian text portion (style:font-charset-asian) attribute.
        /// </summary>
        public string AsianFontCharacterSet 
        {
            get { return textProperties.AsianFontCharacterSet; }
            set { textProperties.AsianFontCharacterSet = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font character set for complex text portion (style:font-charset-complex) attribute.
        /// </summary>
        public string ComplexFontCharacterSet 
        {
            get { return textProperties.ComplexFontCharacterSet; }
            set { textProperties.ComplexFontCharacterSet = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font picth (style:font-pitch) attribute.
        /// </summary>
        public FontPitch FontPitch 
        {
            get { return textProperties.FontPitch; }
            set { textProperties.FontPitch = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font picth for Asian text portion (style:font-pitch-asian) attribute.
        /// </summary>
        public FontPitch AsianFontPitch
        {
            get { return textProperties.AsianFontPitch; }
            set { textProperties.AsianFontPitch = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font picth for complex text portion (style:font-pitch-complex) attribute.
        /// </summary>
        public FontPitch ComplexFontPitch
        {
            get { return textProperties.ComplexFontPitch; }
            set { textProperties.ComplexFontPitch = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font family (fo:font-family) attribute.
        /// </summary>
        public string FontFamily 
        {
            get { return textProperties.FontFamily; }
            set { textProperties.FontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font family for Asian text portion (style:font-family-asian) attribute.
        /// </summary>
        public string AsianFontFamily 
        {
            get { return textProperties.AsianFontFamily; }
            set { textProperties.AsianFontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font family for complex text portion (style:font-family-complex) attribute.
        /// </summary>
        public string ComplexFontFamily
        {
            get { return textProperties.ComplexFontFamily; }
            set { textProperties.ComplexFontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font weight (fo:font-weight) attribute.
        /// </summary>
        public FontWeight FontWeight 
        {
            get { return textProperties.FontWeight; }
            set { textProperties.FontWeight = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font weight (style:font-weight-asian) attribute.
        /// </summary>
        public FontWeight AsianFontWeight 
        {
            get { return textProperties.AsianFontWeight; }
            set { textProperties.AsianFontWeight = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font weight (style:font-weight-complex) attribute.
        /// </summary>
        public FontWeight ComplexFontWeight 
        {
            get { return textProperties.ComplexFontWeight; }
            set { textProperties.ComplexFontWeight = value; }
        }

        /// <summary>
        /// Gets or sets the value of the generic font family (style:font-family-generic) attribute.
        /// </summary>
        public GenericFontFamily GenericFontFamily
        {
            get { return textProperties.GenericFontFamily; }
            set { textProperties.GenericFontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the generic font family (style:font-family-generic-asian) attribute.
        /// </summary>
        public GenericFontFamily AsianGenericFontFamily
        {
            get { return textProperties.AsianGenericFontFamily; }
            set { textProperties.AsianGenericFontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the generic font family (style:font-family-generic-complex) attribute.
        /// </summary>
        public GenericFontFamily ComplexGenericFontFamily
        {
            get { return textProperties.ComplexGenericFontFamily; }
            set { textProperties.ComplexGenericFontFamily = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style (fo:font-style).
        /// </summary>
        public FontStyleType FontStyleType 
        {
            get { return textProperties.FontStyleType; }
            set { textProperties.FontStyleType = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style (style:font-style-asian).
        /// </summary>
        public FontStyleType AsianFontStyleType 
        {
            get { return textProperties.AsianFontStyleType; }
            set { textProperties.AsianFontStyleType = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font style (style:font-style-complex).
        /// </summary>
        public FontStyleType ComplexFontStyleType 
        {
            get { return textProperties.ComplexFontStyleType; }
            set { textProperties.ComplexFontStyleType = value; }
        }

        /// <summary>
        /// Gets or sets the value of the background color (fo:background-color) attribute.
        /// Specifies the character background color.
        /// </summary>
        public string BackgroundColor 
        { 
            get { return textProperties.BackgroundColor; }
            set { textProperties.BackgroundColor = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text shadow (fo:text-shadow) attribute.
        /// </summary>
        public string Shadow 
        { 
            get { return textProperties.Shadow; } 
            set { textProperties.Shadow = value; }
        }

        /// <summary>
        /// Gets or sets the value of the style script (style:script-type) attribute.
        /// </summary>
        public ScriptType ScriptType
        { 
            get { return textProperties.ScriptType; } 
            set { textProperties.ScriptType = value; }
        }

        /// <summary>
        /// Gets or sets the value of the font relief (style:font-relief) attribute.
        /// </summary>
        public FontRelief FontRelief 
        { 
            get { return textProperties.FontRelief; } 
            set { textProperties.FontRelief = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the font relief text will be used.
        /// </summary>
        public bool FontReliefSpecified
        {
            get { return textProperties.FontReliefSpecified; }
            set { textProperties.FontReliefSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the underline type (style:text-underline-type) attribute.
        /// </summary>
        public UnderlineType UnderlineType 
        { 
            get { return textProperties.UnderlineType; } 
            set { textProperties.UnderlineType = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the underline type text will be used.
        /// </summary>
        public bool UnderlineTypeSpecified
        {
            get { return textProperties.UnderlineTypeSpecified; }
            set { textProperties.UnderlineTypeSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the underline style (style:text-underline-style) attribute.
        /// </summary>
        public UnderlineStyle UnderlineStyle 
        { 
            get { return textProperties.UnderlineStyle; } 
            set { textProperties.UnderlineStyle = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the underline style text will be used.
        /// </summary>
        public bool UnderlineStyleSpecified
        {
            get { return textProperties.UnderlineStyleSpecified; }
            set { textProperties.UnderlineStyleSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the underline word mode (style:text-underline-mode) attribute.
        /// </summary>
        public LineMode UnderlineWordMode 
        { 
            get { return textProperties.UnderlineWordMode; } 
            set { textProperties.UnderlineWordMode = value; }
        }

        /// <summary>
        /// Gets or sets the value of the underline width (style:text-underline-width) attribute.
        /// </summary>
        public string UnderlineWidth 
        { 
            get { return textProperties.UnderlineWidth; } 
            set { textProperties.UnderlineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the underline color.
        /// </summary>
        public string UnderlineColor 
        { 
            get { return textProperties.UnderlineColor; } 
            set { textProperties.UnderlineColor = value; }
        }

        /// <summary>
        /// Gets or sets the value of the line through word mode (style:text-line-through-mode) attribute.
        /// </summary>
        public LineMode LineThroughWordMode 
        { 
            get { return textProperties.LineThroughWordMode; } 
            set { textProperties.LineThroughWordMode = value; }
        }

        /// <summary>
        /// Gets or sets the value of the enable letter kerning (style:letter-kerning) attribute.
        /// </summary>
        public bool EnableLetterKerning 
        { 
            get { return textProperties.EnableLetterKerning; } 
            set { textProperties.EnableLetterKerning = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the enable letter kerning will be used.
        /// </summary>
        public bool EnableLetterKerningSpecified
        {
            get { return textProperties.EnableLetterKerningSpecified; }
            set { textProperties.EnableLetterKerningSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the enable text blinking (style:text-blinking) attribute.
        /// </summary>
        public bool EnableTextBlinking 
        { 
            get { return textProperties.EnableTextBlinking; } 
            set { textProperties.EnableTextBlinking = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the enable text blinking will be used.
        /// </summary>
        public bool EnableTextBlinkingSpecified
        {
            get { return textProperties.EnableTextBlinkingSpecified; }
            set { textProperties.EnableTextBlinkingSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text combine (style:text-combine) attribute.
        /// </summary>
        public TextCombine TextCombine 
        { 
            get { return textProperties.TextCombine; } 
            set { textProperties.TextCombine = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the text combine will be used.
        /// </summary>
        public bool TextCombineSpecified
        {
            get { return textProperties.TextCombineSpecified; }
            set { textProperties.TextCombineSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text combine start char (style:text-combine-start-char) attribute.
        /// </summary>
        public Char TextCombineStartChar
        { 
            // The value is a single character, so a combine start or end marker longer than one
            // character cannot be held here.
            get { return textProperties.TextCombineStartChar; } 
            set { textProperties.TextCombineStartChar = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text combine end char (style:text-combine-end-char) attribute.
        /// </summary>
        public Char TextCombineEndChar
        { 
            get { return textProperties.TextCombineEndChar; } 
            set { textProperties.TextCombineEndChar = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text rotation angle (style:text-rotation-angle) attribute.
        /// </summary>
        public int TextRotationAngle
        { 
            // The angle is passed through as an int with no range check at this level.
            get { return textProperties.TextRotationAngle; } 
            set { textProperties.TextRotationAngle = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text rotation scale (style:text-rotation-scale) attribute.
        /// </summary>
        public TextRotationScale TextRotationScale
        { 
            get { return textProperties.TextRotationScale; } 
            set { textProperties.TextRotationScale = value; }
        }

        /// <summary>
        /// Gets or sets the value of the enable hyphenation (fo:hyphenate) attribute.
        /// </summary>
        public bool EnableHyphenation
        { 
            get { return textProperties.EnableHyphenation; } 
            set { textProperties.EnableHyphenation = value; }
        }

        /// <summary>
        /// Gets or sets the boolean value that specifies if the enable hyphenation will be used.
        /// </summary>
        public bool EnableHyphenationSpecified
        {
            get { return textProperties.EnableHyphenationSpecified; }
            set { textProperties.EnableHyphenationSpecified = value; }
        }

        /// <summary>
        /// Gets or sets the value of the hyphenation remain char count (fo:hyphenation-remain-char-count) attribute.
        /// </summary>
        public int HyphenationRemainCharCount 
        { 
            // Both hyphenation counts are passed through as given. A zero or negative value is not
            // rejected here.
            get { return textProperties.HyphenationRemainCharCount; } 
            set { textProperties.HyphenationRemainCharCount = value; }
        }

        /// <summary>
        /// Gets or sets the value of the hyphenation push char count (fo:hyphenation-push-char-count) attribute.
        /// </summary>
        public int HyphenationPushCharCount 
        { 
            get { return textProperties.HyphenationPushCharCount; } 
            set { textProperties.HyphenationPushCharCount = value; }
        }

        /// <summary>
        /// Gets or sets the value of the letter spacing (fo:letter-spacing) attribute.
        /// </summary>
        public Size LetterSpacing 
        { 
            get { return textProperties.LetterSpacing; } 
            set { textProperties.LetterSpacing = value; }
        }

        /// <summary>
        /// Gets or sets the value of the text scale (style:text-scale) attribute.
        /// </summary>
        public int TextScale 
        { 
            // The scale is an int and is passed through unvalidated, like the other numeric
            // settings.
            get { return textProperties.TextScale; } 
            set { textProperties.TextScale = value; }
        }
    }
}
