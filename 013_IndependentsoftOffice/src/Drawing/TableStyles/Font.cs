/*
 * Reads and writes a DrawingML font element inside table styles. The internal constructor reads
 * the b and i attributes and the cs, ea, font, latin and extLst children from an XmlReaderWrapper,
 * and ToString writes them back as an a:font element string. ExtendedBoolean.False marks an absent
 * attribute, so a bold or italic attribute that was present but false still gets written. Clone
 * copies each child font through its own Clone and keeps the same extension XML string.
 */
using System;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Represents the font type for a text run.
    /// </summary>
    public class Font
    {
        private ComplexScriptFont complexScriptFont;
        private EastAsianFont eastAsianFont;
        private SupplementalFont supplementalFont;
        private LatinFont latinFont;
        private string extensionListXml;
        /// <summary>
        /// False is the "not specified" state: ParseFont only ever replaces it with True or Off,
        /// and ToString writes no attribute for it.
        /// </summary>
        private ExtendedBoolean bold = ExtendedBoolean.False;
        private ExtendedBoolean italic = ExtendedBoolean.False;

        public Font()
        {            
        }

        internal Font(XmlReaderWrapper reader)
        {
            ParseFont(reader);
        }

        /// <summary>
        /// Expects the reader on the font start tag. It returns either still on that tag, if the
        /// element is self-closing, or on its matching end tag.
        /// </summary>
        private void ParseFont(XmlReaderWrapper reader)
        {
            string boldString = reader.GetAttribute("b");
            string italicString = reader.GetAttribute("i");

            // A present attribute that parses as false is stored as Off rather than False. For
            // example, b="0" becomes Off, and ToString then writes b="0" instead of dropping it.
            if (boldString != null)
            {
                 if (OnOff.Parse(boldString))
                 {
                     bold = ExtendedBoolean.True;
                 } 
                 else
                 {
                     bold = ExtendedBoolean.Off;
                 }
            }            

            if (italicString != null)
            {
                if (OnOff.Parse(italicString))
                {
                    italic = ExtendedBoolean.True;
                }
                else
                {
                    italic = ExtendedBoolean.Off;
                }
            }         

            // A self-closing font has no children. Otherwise step inside and stop on its end tag.
            if (reader.IsEmptyElement)
            {
                return;
            }

            // Moves off the start tag so the loop begins at the first child node.
            reader.Read();

            while (!reader.IsEndElement("font", Namespace.Drawing))
            {
                if (reader.IsStartElement("cs", Namespace.Drawing))
                {
                    complexScriptFont = new ComplexScriptFont(reader);
                }
                else if (reader.IsStartElement("ea", Namespace.Drawing))
                {
                    eastAsianFont = new EastAsianFont(reader);
                }
                else if (reader.IsStartElement("font", Namespace.Drawing))
                {
                    // A font element nested inside this one is read as a supplemental font. Only a
                    // start tag matches here, so the loop's end-tag test is what tells this font's
                    // closing tag apart.
                    supplementalFont = new SupplementalFont(reader);
                }
                else if (reader.IsStartElement("latin", Namespace.Drawing))
                {
                    latinFont = new LatinFont(reader);
                }
                else if (reader.IsStartElement("extLst", Namespace.Drawing))
                {
                    // Both branches use continue to skip the Read at the bottom of the loop,
                    // leaving the reader wherever Skip or ReadInnerXml put it.
                    if (reader.IsEmptyElement)
                    {         
                        reader.Skip();
                        continue;
                    }
                    else
                    {
                        // Only the inner XML is kept, and ToString wraps it in a:extLst again. A
                        // self-closing extLst leaves the field null, so no extLst is written back.
                        extensionListXml = reader.ReadInnerXml();
                        continue;
                    }
                }

                // Unrecognised elements, whitespace and text are passed over one node at a time.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public Font Clone()
        {
            Font clone = new Font();

            if (complexScriptFont != null)
            {
                clone.complexScriptFont = complexScriptFont.Clone();
            }

            if (eastAsianFont != null)
            {
                clone.eastAsianFont = eastAsianFont.Clone();
            }

            if (supplementalFont != null)
            {
                clone.supplementalFont = supplementalFont.Clone();
            }

            if (latinFont != null)
            {
                clone.latinFont = latinFont.Clone();
            }

            clone.bold = bold;
            clone.italic = italic;
            
            // Strings are immutable, so sharing the same instance between original and clone is
            // enough.
            clone.extensionListXml = extensionListXml;

            return clone;
        }

        /// <summary>
        /// Converts this object to it's equivalent string representation.
        /// </summary>
        /// <returns>String representation for this object.</returns>
        public override string ToString()
        {
            string outString = "";

            // False writes no attribute. On writes "1", Off writes "0", and any other value writes "true".
            if (bold != ExtendedBoolean.False)
            {
                if (bold == ExtendedBoolean.On)
                {
                    outString += " b=\"1\"";
                }
                else if (bold == ExtendedBoolean.Off)
                {
                    outString += " b=\"0\"";
                }
                else
                {
                    outString += " b=\"true\"";
                }
            }

            if (italic != ExtendedBoolean.False)
            {
                if (italic == ExtendedBoolean.On)
                {
                    outString += " i=\"1\"";
                }
                else if (italic == ExtendedBoolean.Off)
                {
                    outString += " i=\"0\"";
                }
                else
                {
                    outString += " i=\"true\"";
                }
            }

            // The attributes are gathered first and then placed inside the opening tag. With Bold
            // On and Italic False, the result so far is <a:font b="1">.
            outString = "<a:font" + outString + ">";

            // Children are written in a fixed order (latin, ea, cs, font, then extLst), whatever
            // order they had in the parsed input.
            if (latinFont != null)
            {
                outString += latinFont.ToString();
            }

            if (eastAsianFont != null)
            {
                outString += eastAsianFont.ToString();
            }

            if (complexScriptFont != null)
            {
                outString += complexScriptFont.ToString();
            }

            if (supplementalFont != null)
            {
                outString += supplementalFont.ToString();
            }

            if (extensionListXml != null)
            {
                outString += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            outString += "</a:font>";

            return outString;
        }

        /// <summary>
        /// These setters do no checks. Assigning null to a child font removes that element from the
        /// ToString output.
        /// </summary>
        public ComplexScriptFont ComplexScriptFont
        {
            get { return complexScriptFont; }
            set { complexScriptFont = value; }
        }

        public EastAsianFont EastAsianFont
        {
            get { return eastAsianFont; }
            set { eastAsianFont = value; }
        }

        public SupplementalFont SupplementalFont
        {
            get { return supplementalFont; }
            set { supplementalFont = value; }
        }

        public LatinFont LatinFont
        {
            get { return latinFont; }
            set { latinFont = value; }
        }

        /// <summary>
        /// Setting True writes b="true" and On writes b="1", while a parsed true value is stored as
        /// True.
        /// </summary>
        public ExtendedBoolean Bold
        {
            get { return bold; }
            set { bold = value; }
        }

        public ExtendedBoolean Italic
        {
            get { return italic; }
            set { italic = value; }
        }

        /// <summary>
        /// Holds the raw XML between the extLst tags; ToString inserts it unescaped.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }
    }
}
