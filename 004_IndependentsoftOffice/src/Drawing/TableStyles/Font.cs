using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents font collection for a formatted drawing text.
    /// </summary>
    public class Font
    {
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;
        private SupplementalFont supplementalFont;
        private LatinFont latinFont;
        private ExtensionList extensionList;
        /// <summary>
        /// False here means the attribute was absent, not that the value is off; an explicit off is
        /// held as Off so it can be written back.
        /// </summary>
        private ExtendedBoolean bold = ExtendedBoolean.False;
        private ExtendedBoolean italic = ExtendedBoolean.False;

        /// <summary>
        /// A parameter-less constructor that creates an empty table style font.
        /// </summary>
        public Font()
        {
        }

        internal Font(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startTagName = "font";

            // Both attributes are read before the loop, because moving the reader leaves the font
            // start tag.
            string bValue = reader.XmlReader.GetAttribute("b");
            string iValue = reader.XmlReader.GetAttribute("i");

            // A present attribute maps to True when ParseOnOff accepts it and to Off otherwise. An
            // absent attribute leaves the default False, so "not stated" and "stated off" stay
            // distinct.
            if (bValue != null)
            {
                if (EnumUtil.ParseOnOff(bValue))
                {
                    bold = ExtendedBoolean.True; 
                }
                else
                {
                    bold = ExtendedBoolean.Off;
                }
            }

            if (iValue != null)
            {
                if (EnumUtil.ParseOnOff(iValue))
                {
                    italic = ExtendedBoolean.True; 
                }
                else
                {
                    italic = ExtendedBoolean.Off;
                }
            }

            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            reader.XmlReader.Read();

            // The child element for a supplemental font has the same local name, font, as this
            // element. Its start tag is caught by the branch before the end test runs, so a nested
            // font start does not stop the loop.
            while (true)
            {
                if (reader.XmlReader.LocalName == "cs" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.XmlReader.LocalName == "ea" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.XmlReader.LocalName == "font" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    supplementalFont = new SupplementalFont(reader);
                    reader.XmlReader.Read();
                    continue;
                }
                else if (reader.XmlReader.LocalName == "latin" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    latinFont = new LatinFont(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.drawingNamespace && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // A supplemental font child, with the local name font, skips this end test, as the
                // reader is moved past it first. Reading stops at the parent's end tag.
                if (reader.XmlReader.LocalName == startTagName && reader.XmlReader.NamespaceURI == Util.drawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a deep copy of the current table style font.
        /// </summary>
        /// <returns>A deep copy of the current table style font.</returns>		
        public Font Clone()
        {
            Font font = new Font();

            if (complexScriptFont != null)
            {
                font.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                font.eastAsianFont = eastAsianFont.Clone();
            }

            if (supplementalFont != null)
            {
                font.supplementalFont = supplementalFont.Clone();
            }

            if (latinFont != null)
            {
                font.latinFont = latinFont.Clone();
            }

            // The extended values are copied as they are, so the three-way state of absent, on and
            // off carries over to the copy.
            font.bold = bold;
            font.italic = italic;

            if (extensionList != null)
            {
                font.extensionList = extensionList.Clone();
            }

            return font;
        }

        /// <summary>
        /// Returns a XML string of the current table style font.
        /// </summary>	
        /// <returns>A XML string.</returns>			
        public override string ToString()
        {
            string attributes = "";

            // False writes no attribute, True writes "1", and Off writes "0". This keeps an
            // explicit off apart from a missing attribute when the element is written back.
            if (bold != ExtendedBoolean.False)
            {
                if (bold == ExtendedBoolean.True)
                {
                    attributes += " b=\"1\"";
                }
                else
                {
                    attributes += " b=\"0\"";
                }
            }

            if (italic != ExtendedBoolean.False)
            {
                if (italic == ExtendedBoolean.True)
                {
                    attributes += " i=\"1\"";
                }
                else
                {
                    attributes += " i=\"0\"";
                }
            }

            string font = "<a:font" + attributes + ">";

            // Fonts are written in the order latin, east asian, complex script, supplemental, and
            // then the extension list; this differs from the order they are read in.
            if (latinFont != null )
            {
                font += latinFont.ToString();
            }

            if (eastAsianFont != null )
            {
                font += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                font += complexScriptFont.ToString();
            }

            if (supplementalFont != null)
            {
                font += supplementalFont.ToString();
            }

            if (extensionList != null)
            {
                font += extensionList.ToXml("a:extLst");
            }

            font += "</a:font>";

            return font;
        }
        
        /// <summary>
        /// Gets or sets the extension list associated with the current table style font.
        /// </summary>		
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Gets or sets the complex script font associated with the current table style font.
        /// </summary>		
        public ComplexScriptFont ComplexScriptFont
        {
            get { return complexScriptFont; }
            set { complexScriptFont = value; }
        }

        /// <summary>
        /// Gets or sets the East Asian font associated with the current table style font.
        /// </summary>		
        public EastAsianFont EastAsianFont
        {
            get { return eastAsianFont; }
            set { eastAsianFont = value; }
        }

        /// <summary>
        /// Gets or sets the supplemental font associated with the current table style font.
        /// </summary>		
        public SupplementalFont SupplementalFont
        {
            get { return supplementalFont; }
            set { supplementalFont = value; }
        }

        /// <summary>
        /// Gets or sets the latin font associated with the current table style font.
        /// </summary>		
        public LatinFont LatinFont
        {
            get { return latinFont; }
            set { latinFont = value; }
        }

        /// <summary>
        /// Gets or sets a value specifying whether to turn on bold in this table style font.
        /// </summary>		
        public ExtendedBoolean Bold
        {
            // Setting False removes the attribute from the output, while Off writes b="0".
            get{ return bold;} 
            set{ bold = value;} 
        }

        /// <summary>
        /// Gets or sets a boolean value specifying whether to turn on emphasis in this table style font.
        /// </summary>		
        public ExtendedBoolean Italic
        {
            get { return italic; }
            set { italic = value; }
        }
    }
}
